// Build scaffold until part 005 is in the plug-in project: a copy of 005 Data/Utils/Utils.cs's region reader, the one 005 member 004 calls (IDDAClient.cs). Delete this file and its Compile line when 005 comes in.
using Autodesk.AutoCAD.DatabaseServices;
using Microsoft.Win32;

namespace Autodesk.Civil.IDDA.Data.Utils;

public static class Utils
{
    public static string ReadServiceRegionFromRegistry()
    {
        string registryPath = HostApplicationServices.Current.UserRegistryProductRootKey + @"\FixedProfile\General";
        using (RegistryKey? regKey = Registry.CurrentUser.OpenSubKey(registryPath))
        {
            return regKey?.GetValue("IDDAServiceRegion")?.ToString() ?? string.Empty;
        }
    }
}

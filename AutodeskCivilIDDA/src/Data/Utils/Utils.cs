/*
 * Stores the data version string in the drawing's Named Object Dictionary inside a transaction,
 * reads the service region from the current user's registry profile, wraps a Civil 3D pond or
 * underground storage object as an analysis model storm water control, and checks that an ObjectId
 * still points at a live object.
 */
using System;
using Microsoft.Win32;
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;
using Autodesk.Civil.IDDA.API.Data.Utils;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.Civil.IDDA.Data.Utils;

public static class Utils
{
    /// <summary>
    /// Saves the latest data version in the Named Object Dictionary (NOD) of the drawing.
    /// </summary>
    /// <param name="version">The version string to be saved.</param>
    /// <param name="storageKeys">The <see cref="StorageKeys"/> object containing the NOD version key.</param>
    public static void SaveLatestDataVersionInNod(Version version, StorageKeys storageKeys)
    {
        API.Data.Utils.DatabaseUtils.WithTransactionVoid(() =>
            API.Data.Utils.DatabaseUtils.SaveDataToNod(version.ToString(), storageKeys.GetNodVersionKey())
        );
    }

    public static string ReadServiceRegionFromRegistry()
    {
        string registryPath = HostApplicationServices.Current.UserRegistryProductRootKey + @"\FixedProfile\General";
        // A missing key, a missing IDDAServiceRegion value or a value whose ToString is null all
        // give an empty string, so callers never get null.
        using (RegistryKey? regKey = Registry.CurrentUser.OpenSubKey(registryPath))
        {
            if (regKey != null)
            {
                object? value = regKey.GetValue("IDDAServiceRegion");
                if (value is null)
                {
                    return string.Empty;
                }
                return value.ToString() ?? string.Empty;
            }
        }
        return string.Empty;
    }

    public static StormWaterControl? CreateStormWaterControl(ObjectId oidObject)
    {
        // The class must match exactly, so an object of a class derived from Pond or
        // UndergroundStorage gets null, as does any other object.
        if (oidObject.ObjectClass == RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.Pond)))
        {
            return new Pond(oidObject);
        }
        else if (oidObject.ObjectClass == RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.UndergroundStorage)))
        {
            return new UndergroundStorage(oidObject);
        }

        return null;
    }

    public static bool IsValid(this ObjectId oid)
    {
        // HighlightDrainageSystem calls this to skip model ids that are null, erased or no longer
        // valid.
        return oid != ObjectId.Null && !oid.IsErased && oid.IsValid;
    }
}

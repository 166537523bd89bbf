using System.Collections.Generic;
using System.Text;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Microsoft.Win32;

namespace Autodesk.Civil.IDDA.Service;

// Built from RegistryInteractorEntry.cs, which declares the same enum with its documentation.
#if REGISTRY_INTERACTOR_ENTRY_HERE
public enum RegistryInteractorEntry
{
    DATablesSettings,
    DALastSelectedExportDirectory,
    DAReportPanelSettings,
    RMUISettings,
    RealtimeNotifications
}
#endif

public static class RegistryInteractor
{
    private static readonly Dictionary<RegistryInteractorEntry, (string key, string path)> _keyMap = new()
    {
        [RegistryInteractorEntry.DATablesSettings] = ("TablesSettings", BuildDAPluginRegistryPath("TablesSettings")),
        [RegistryInteractorEntry.DALastSelectedExportDirectory] = ("LaseSelectedExportDirectory", BuildDAPluginRegistryPath("LaseSelectedExportDirectory")),
        [RegistryInteractorEntry.DAReportPanelSettings] = ("ReportPanelSettings", BuildDAPluginRegistryPath("ReportPanelSettings")),
        [RegistryInteractorEntry.RMUISettings] = ("RMUISettings", BuildDAPluginRegistryPath("RMUISettings")),
        [RegistryInteractorEntry.RealtimeNotifications] = ("RealtimeNotifications", BuildDAPluginRegistryPath("RealtimeNotifications"))
    };

    public static void SaveItem(RegistryInteractorEntry entry, string jsonString)
    {
        var (key, path) = _keyMap[entry];
        var bytesData = Encoding.UTF8.GetBytes(jsonString);
        SaveToRegistry(path, key, bytesData);
    }

    public static string LoadItem(RegistryInteractorEntry entry)
    {
        var (key, path) = _keyMap[entry];
        if (LoadFromRegistry(path, key) is not byte[] data)
        {
            return "";
        }
        return Encoding.UTF8.GetString(data);
    }

    private static void SaveToRegistry(string path, string key, object value)
    {
        using var registryKey = Registry.CurrentUser.OpenSubKey(path, true) ?? Registry.CurrentUser.CreateSubKey(path);
        registryKey.SetValue(key, value, RegistryValueKind.Binary);
    }

    private static object? LoadFromRegistry(string path, string key)
    {
        using var registryKey = Registry.CurrentUser.OpenSubKey(path, true);
        if (registryKey == null)
        {
            return "";
        }
        return registryKey.GetValue(key);
    }

    private static string BuildDAPluginRegistryPath(string keyName)
    {
        var rootPath = HostApplicationServices.Current.UserRegistryProductRootKey;
        var profile = Application.GetSystemVariable("CPROFILE")?.ToString() ?? "<<C3D_Metric>>";

        return $"{rootPath}\\Profiles\\{profile}\\Dialogs\\IDDAPlugin\\{keyName}";
    }
}

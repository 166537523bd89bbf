/*
 * Names the settings entries passed to RegistryInteractor.SaveItem, and the kinds of export and
 * import failure.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using System.Runtime.CompilerServices;
using operation = Autodesk.AutoCAD.ApplicationServices.Application;

namespace Autodesk.Civil.IDDA.Service
{
    /// <summary>
    /// RealtimeNotifications holds the True or False text written by BelretecSetNotificationsMode.
    /// </summary>
    public enum RegistryInteractorEntry
    {
        DATablesSettings,
        DALastSelectedExportDirectory,
        DAReportPanelSettings,
        RMUISettings,
        RealtimeNotifications // Realtime vs. polling toggle
    }

    /// <summary>
    /// Export and import failures, grouped by cause.
    /// </summary>
    internal enum ExportImportError
    {
        Unknown,
        IncorrectData,
        FileInUse,
        InsufficientReadPermissions,
        InsufficientWritePermissions,
        VersionMismatch,
        ImportNetworkDriveUnreachable,
        ExportNetworkDriveUnreachable,
        InsufficientDiskSpace
    }
}

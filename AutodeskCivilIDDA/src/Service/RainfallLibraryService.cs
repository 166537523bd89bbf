/*
 * Exports rainfall sets to, and imports them from, ".rain" files chosen through file dialogs. The
 * file work runs on a background task. The web UI gets a start event, then a completion event
 * carrying the filename, a success flag and an error kind; for export the payload also carries the
 * target folder. Single-set export and whole-library export share ExportRainfallSetInternal. The
 * last folder used for export and for import is kept in static fields, with the drawing path as
 * the first default.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement;
using Autodesk.Civil.IDDA.Client;
using Autodesk.Civil.IDDA.Resources;
using Newtonsoft.Json;
using WinForms = System.Windows.Forms;
namespace Autodesk.Civil.IDDA.Service;

internal static class RainfallLibraryService
{
    public struct ImportInput
    {
        public bool overwriteData { get; set; }
    }

    /// <summary>
    /// Set after each confirmed dialog, whether or not the operation succeeded, and kept for the
    /// process lifetime.
    /// </summary>
    private static string? lastExportPath = null;
    private static string? lastImportPath = null;
    /// <summary>
    /// The export and import objects are created once when the class is initialized and reused for
    /// every call.
    /// </summary>
    private static IRainfallExport rainfallExport = API.Data.RainfallManagement.RainfallExportFactory.Create();
    private static IRainfallImport rainfallImport = API.Data.RainfallManagement.RainfallImportFactory.Create();

    private static readonly string extension = "rain";

    public static void ExportRainfallLibrary()
    {
        ExportRainfallSetInternal(Resources.Resources.DRAINAGE_ANALYSIS_EXPORT_RAINFALL_LIBRARY);
    }

    public static void ExportRainfallSet(string rainfallId)
    {
        ExportRainfallSetInternal(Resources.Resources.DRAINAGE_ANALYSIS_EXPORT_RAINFALL_SET, rainfallId);
    }

    /// <summary>
    /// Being async void, this method cannot be awaited by the caller. Its completion is reported
    /// only through the RM.Event messages.
    /// </summary>
    public static async void ImportRainfallLibrary(bool overwriteData)
    {
        var drawingPath = Utils.GetDrawingPath();
        var initialDirectory = lastImportPath ?? drawingPath;
        var fileDialog = new WinForms.OpenFileDialog
        {
            InitialDirectory = initialDirectory,
            DefaultExt = $".{extension}",
            Title = Resources.Resources.DRAINAGE_ANALYSIS_IMPORT_RAINFALL_LIBRARY,
            Filter = $"{Resources.Resources.DRAINAGE_ANALYSIS_RAINFALL_LIBRARY_FILE} (*.{extension})|*.{extension}"
        };

        if (fileDialog.ShowDialog() == WinForms.DialogResult.OK)
        {
            // success starts true, and each catch below sets it to false along with a matching
            // error kind.
            ExportImportNotificationInfo importNotificationInfo = new ExportImportNotificationInfo()
            {
                filename = Path.GetFileName(fileDialog.FileName),
                success = true,
            };

            WebInterop.acjsInvokeAsync("RM.Event.OnImportStart", JsonConvert.SerializeObject(importNotificationInfo));

            try
            {
                // Reading and importing run on a pool thread. Because of ConfigureAwait(false),
                // the path update and completion events after the await may also run there.
                await Task.Run(() =>
                {
                    string json = File.ReadAllText(fileDialog.FileName);
                    rainfallImport.ImportRainfallSets(json, overwriteData);
                }).ConfigureAwait(false);
            }
            catch (RainfallMigrationException)
            {
                importNotificationInfo.success = false;
                importNotificationInfo.error = ExportImportError.VersionMismatch;
            }
            catch (RainfallImportException)
            {
                importNotificationInfo.success = false;
                importNotificationInfo.error = ExportImportError.IncorrectData;
            }
            catch (UnauthorizedAccessException)
            {
                importNotificationInfo.success = false;
                importNotificationInfo.error = ExportImportError.InsufficientReadPermissions;
            }
            catch (IOException)
            {
                importNotificationInfo.success = false;
                importNotificationInfo.error = ExportImportError.FileInUse;
            }
            catch (Exception ex) when (ex is System.Net.NetworkInformation.NetworkInformationException or System.Net.WebException)
            {
                importNotificationInfo.success = false;
                importNotificationInfo.error = ExportImportError.ImportNetworkDriveUnreachable;
            }
            catch (Exception ex)
            {
                // Catches any failure not matched above: it is logged and reported as Unknown
                // instead of escaping the async void method.
                Logger.LogError("Failed to export file: " + ex.Message);
                importNotificationInfo.success = false;
                importNotificationInfo.error = ExportImportError.Unknown;
            }

            lastImportPath = Path.GetDirectoryName(fileDialog.FileName);

            WebInterop.acjsInvokeAsync("RM.Event.OnImportComplete", JsonConvert.SerializeObject(importNotificationInfo));

            // Consumers are told to refresh the library only after a successful import; the
            // payload is an empty JSON string.
            if (importNotificationInfo.success)
            {
                WebInterop.acjsInvokeAsync("RainfallLibraryUpdated", JsonConvert.SerializeObject(""));
            }
        }
    }

    /// <summary>
    /// A null rainfallId exports every set, while a given id exports only that set. The dialog
    /// title is the only other difference between the two public entry points.
    /// </summary>
    private static async void ExportRainfallSetInternal(string dialogTitle, string? rainfallId = null)
    {
        string? drawingPath = Utils.GetDrawingPath();
        var initialDirectory = lastExportPath ?? drawingPath;
        var fileDialog = new WinForms.SaveFileDialog
        {
            InitialDirectory = initialDirectory,
            DefaultExt = $".{extension}",
            Title = dialogTitle,
            Filter = $"{Resources.Resources.DRAINAGE_ANALYSIS_RAINFALL_LIBRARY_FILE} (*.{extension})|*.{extension}"
        };

        // Cancelling the dialog sends no events and leaves lastExportPath unchanged.
        if (fileDialog.ShowDialog() == WinForms.DialogResult.OK)
        {
            ExportImportNotificationInfo exportNotificationInfo = new ExportImportNotificationInfo()
            {
                filename = Path.GetFileName(fileDialog.FileName),
                pathname = Path.GetDirectoryName(fileDialog.FileName) ?? Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                success = true
            };

            WebInterop.acjsInvokeAsync("RM.Event.OnExportStart", JsonConvert.SerializeObject(exportNotificationInfo));

            try
            {
                await Task.Run(() =>
                {
                    var json = rainfallId is not null
                        ? rainfallExport.ExportRainfallSets([rainfallId])
                        : rainfallExport.ExportRainfallSets();
                    // The chosen path passes through GetFileWithExtension with "rain" before
                    // writing.
                    File.WriteAllText(fileDialog.FileName.GetFileWithExtension(extension), JsonConvert.SerializeObject(json));
                }).ConfigureAwait(false);
            }
            catch (UnauthorizedAccessException)
            {
                exportNotificationInfo.success = false;
                exportNotificationInfo.error = ExportImportError.InsufficientWritePermissions;
            }
            catch (IOException ex) when (ex.HResult == -2147024784)
            {
                // IOExceptions with exactly this HResult are reported as InsufficientDiskSpace.
                // This filtered catch must stay ahead of the unfiltered IOException catch, which
                // would otherwise take every IOException.
                exportNotificationInfo.success = false;
                exportNotificationInfo.error = ExportImportError.InsufficientDiskSpace;
            }
            catch (IOException)
            {
                exportNotificationInfo.success = false;
                exportNotificationInfo.error = ExportImportError.FileInUse;
            }
            catch (Exception ex) when (ex is System.Net.NetworkInformation.NetworkInformationException or System.Net.WebException)
            {
                exportNotificationInfo.success = false;
                exportNotificationInfo.error = ExportImportError.ExportNetworkDriveUnreachable;
            }
            catch (Exception ex)
            {
                Logger.LogError(Resources.Resources.FAILED_TO_EXPORT_FILE + ex.Message);
                exportNotificationInfo.success = false;
                exportNotificationInfo.error = ExportImportError.Unknown;
            }

            // A failed export also updates the remembered folder.
            lastExportPath = Path.GetDirectoryName(fileDialog.FileName);

            WebInterop.acjsInvokeAsync("RM.Event.OnExportComplete", JsonConvert.SerializeObject(exportNotificationInfo));
        }
    }

    /// <summary>
    /// Payload of the RM.Event start and completion messages. With default Newtonsoft settings the
    /// lowercase property names become the JSON keys as written, and error stays null on success.
    /// </summary>
    private struct ExportImportNotificationInfo
    {
        public string? filename { get; set; }
        public string? pathname { get; set; }
        public bool success { get; set; }
        public ExportImportError? error { get; set; }
    }
}

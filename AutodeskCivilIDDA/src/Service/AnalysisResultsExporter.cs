/*
 * Exports one rainfall event's drainage analysis results to an xlsx file the user picks. The JSON
 * payload is deserialized into ResultExportData. A file name is built from the drawing name and
 * the rainfall and event labels. The save dialog opens in the last directory stored in the
 * registry, or on the desktop. On OK, the chosen folder is stored for next time and the data
 * exports itself.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Windows;
using Autodesk.Civil.IDDA.Client;
using Autodesk.Civil.IDDA.Data.Result.Exporters;
using Autodesk.Civil.IDDA.Resources;
using Newtonsoft.Json;
using System;
using System.IO;
using WinForms = System.Windows.Forms;

namespace Autodesk.Civil.IDDA.Service
{
    public static class AnalysisResultsExporter
    {
        public static void ExportDrainageResults(string payload)
        {
            try
            {
                ResultExportData? props;
                props = JsonConvert.DeserializeObject<ResultExportData>(payload);
                if (props == null)
                {
                    // A payload that deserializes to null is logged and the method returns without
                    // opening a dialog.
                    Logger.LogError(Resources.Resources.FAILED_TO_DESERIALIZE_RESULTS);
                    return;
                }

                var drawingName = Path.GetFileNameWithoutExtension(Application.DocumentManager.CurrentDocument.Name);
                var desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                var lastSelectedDirectory = RegistryInteractor.LoadItem(RegistryInteractorEntry.DALastSelectedExportDirectory);
                // A missing or empty registry entry falls back to the desktop folder.
                var lastDirectory = string.IsNullOrEmpty(lastSelectedDirectory) ? desktopPath : lastSelectedDirectory;
                var info = props.rainfallEventInfo;
                var filename = $"{drawingName}_{info.RainfallLabel}_{info.EventLabel}_{Resources.Resources.DRAINAGE_ANALYSIS_EXPORT_RESULTS_FILENAME}";
                SaveFileDialog dialog = new SaveFileDialog(Resources.Resources.DRAINAGE_ANALYSIS_EXPORT_RESULTS_TITLE, lastDirectory + @"\" + filename, "xlsx", Resources.Resources.DRAINAGE_ANALYSIS_EXPORT_RESULTS_TITLE, SaveFileDialog.SaveFileDialogFlags.DoNotWarnIfFileExist);
                if (dialog.ShowDialog() == WinForms.DialogResult.OK)
                {
                    var sampleFilePath = Utils.GetUniqueFilePath(dialog.Filename);
                    var currentDirectory = Path.GetDirectoryName(sampleFilePath) ?? "";
                    // The directory is saved before exporting, so it is remembered even if Export
                    // then throws.
                    RegistryInteractor.SaveItem(RegistryInteractorEntry.DALastSelectedExportDirectory, currentDirectory);
                    props.Export(sampleFilePath);
                }
            }
            catch (Exception e)
            {
                // Any exception, such as malformed payload JSON or a failed export, is logged here
                // rather than rethrown.
                Logger.LogError(Resources.Resources.FAILED_TO_EXPORT_RESULT + e.Message);
            }
        }
    }
}

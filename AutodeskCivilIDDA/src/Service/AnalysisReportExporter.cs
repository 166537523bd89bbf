using Autodesk.Civil.IDDA.API.Data.AnalysisModel;
using Autodesk.Civil.IDDA.Client;
using static Autodesk.Civil.IDDA.Data.DrainageSystem.DrainageSiteUnitMap;
using Autodesk.Civil.IDDA.Data.Reporting;
using Autodesk.Civil.IDDA.Data.Result.Exporters;
using Autodesk.Civil.IDDA.Resources;
using ClosedXML.Excel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Autodesk.Civil.IDDA.Service
{
    public static class AnalysisReportExporter
    {
        public static Dictionary<string, string> SelectFolderPath(string currentPath)
        {
            var path = currentPath != null && Directory.Exists(currentPath) ? currentPath : Utils.GetDrawingPath();

            var result = new Dictionary<string, string>
            {
                { "folderPath", path }
            };

            var folderBrowserDlg = new FolderBrowserDialog
            {
#if NET
                InitialDirectory = path,
#else
                SelectedPath = path,
#endif
                Description = Resources.Resources.DRAINAGE_ANALYSIS_SELECT_FOLDER_DIALOG_TITLE,
#if NET
                UseDescriptionForTitle = true
#endif
            };

            if (folderBrowserDlg.ShowDialog() == DialogResult.OK)
            {
                var folderPath = folderBrowserDlg.SelectedPath;
                result["folderPath"] = folderPath;
            }

            return result;
        }

        public static ReportPanelSettings GetReportPanelSettings()
        {
            var drawingPath = Utils.GetDrawingPath();
            var json = RegistryInteractor.LoadItem(RegistryInteractorEntry.DAReportPanelSettings);
            var settings = JsonConvert.DeserializeObject<ReportPanelSettings>(json);
            if (settings != null)
            {
                var folderPath = settings.exportPaths.folderPath;
                if (!string.IsNullOrEmpty(folderPath) && Directory.Exists(folderPath))
                {
                    return settings;
                } else {
                    settings.exportPaths.folderPath = drawingPath;
                    return settings;
                }
            } else {
                var newSettings = new ReportPanelSettings {
                    exportPaths = { folderPath = drawingPath }
                };
                return newSettings;
            }
        }

        public class ExportResult
        {
            public bool success { get; set; }
            public string folderName { get; set; }

            public ExportResult() { }
        }

        public static ExportResult ExportResultSummaryReport(string payload, Autodesk_aec_water_payload_idda_input_1_0_1 site)
        {
            try
            {
                var props = JsonConvert.DeserializeObject<ExportReportData>(payload);
                if (props == null)
                {
                    Logger.LogError(Resources.Resources.FAILED_TO_DESERIALIZE_REPORT);
                    return new ExportResult { success = false };
                }
                var iterations = props.exportOptionsSelection.analysisResults ? props.resultExportData.Count() : 1;
                if (iterations == 0)
                {
                    Logger.LogError(Resources.Resources.FAILED_TO_EXPORT_REPORT);
                    return new ExportResult { success = false };
                }

                var drawingName = Path.GetFileNameWithoutExtension(Application.DocumentManager.CurrentDocument.Name);
                var folderPath = Utils.GetUniqueDirectoryPath(Path.Combine(props.exportPaths.folderPath, props.exportPaths.folderName));
                Directory.CreateDirectory(folderPath);
                var finalFolderName = Path.GetFileName(folderPath);
                var drainageSystem = site.DrainageSystems.ToList().First().Value;
                for (int it = 0; it < iterations; it++)
                {
                    var workbook = new XLWorkbook();
                    var info = props.resultExportData[it].rainfallEventInfo;
                    try
                    {

                    if (props.exportOptionsSelection.analysisCriteria)
                    {
                        AnalysisCriteriaExport.Export(workbook, site.AnalysisCriteria, info, InputTargetDimensionMap.GetAvailableDimensionMap(InputTargetDimensionMap.ObjectCategory.AnalysisCriteria));
                    }

                    if (props.exportOptionsSelection.inputData)
                    {
                        InputDataExport.Export(workbook, drainageSystem);
                    }

                    if (props.exportOptionsSelection.analysisResults)
                    {
                        var resultData = new ResultDataExport();
                        resultData.Export(workbook, props.resultExportData[it]);
                    }
                    }
                    catch
                    {
                        workbook.Dispose();
                        throw;
                    }

                    var fileName = $"{drawingName}_{info.RainfallLabel}_{info.EventLabel}.xlsx";
                    var filePath = Path.Combine(folderPath, fileName);
                    ExportXlsxFile(workbook, filePath);
                    var fullLang = Utils.GetLanguage();
                    var chartExporter = new ChartExporter();
                    chartExporter.Export(filePath, fullLang);
                }

                return new ExportResult { success = true, folderName = finalFolderName };
            }

            catch (Exception exception)
            {
                Logger.LogError(Resources.Resources.FAILED_TO_EXPORT_REPORT + exception.Message);
                return new ExportResult { success = false };
            }
        }

        private static void ExportXlsxFile(XLWorkbook workbook, string filePath){
            using (workbook) workbook.SaveAs(filePath);
        }
    }
}

/*
 * Extends the report panel settings with the result data to export, starting empty.
 */
using System.Collections.Generic;
using Autodesk.Civil.IDDA.Data.Result.Exporters;
namespace Autodesk.Civil.IDDA.Data.Reporting
{
    public class ExportReportData : ReportPanelSettings
    {
        public List<ResultExportData> resultExportData { get; set; } = [];
    }
}

/*
 * Writes the drainage system's input data into a ClosedXML workbook by passing it to a series of
 * object exporters.
 */
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;
using Autodesk.Civil.IDDA.Data.Result.Exporters.ObjectExporters;
using ClosedXML.Excel;

namespace Autodesk.Civil.IDDA.Data.Result.Exporters
{
    public static class InputDataExport
    {
        /// <summary>
        /// The outlet exporter is given the connections along with the storm water controls; the
        /// other control exporters get only the controls.
        /// </summary>
        public static void Export(XLWorkbook workbook, Autodesk_aec_water_payload_idda_drainageSystem_1_0_0 ds)
        {
            InflowExporter.Export(workbook, ds);
            ConnectionExporter.Export(workbook, ds);
            StructureExporter.Export(workbook, ds);
            SwcExporter.Export(workbook, ds.StormWaterControls);
            SwcOutletExporter.Export(workbook, ds.StormWaterControls, ds.Connections);
            SwcStorageExporter.Export(workbook, ds.StormWaterControls);
        }
    }
}

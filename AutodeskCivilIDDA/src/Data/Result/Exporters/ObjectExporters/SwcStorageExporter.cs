using Autodesk.Civil.IDDA.API.Data.AnalysisModel;
using static Autodesk.Civil.IDDA.Data.DrainageSystem.DrainageSiteUnitMap;
using Autodesk.Civil.IDDA.Data.Result.Exporters.Formatters;

using ClosedXML.Excel;

namespace Autodesk.Civil.IDDA.Data.Result.Exporters.ObjectExporters
{
    /// <summary>
    /// Provides functionality to export Stormwater Control (SWC) storage to an Excel object.
    /// </summary>
    public static class SwcStorageExporter
    {
        #region Private Fields

        private static readonly int MIN_COL_WIDTH = 10;
        private static readonly int MAX_COL_WIDTH = 20;
        private static readonly int MAX_COL_WIDTH_CHECK = 1;  //number of rows to check for column width

        #endregion Private Fields

        #region Public Methods

        /// <summary>
        /// Exports stormwater control (SWC) storage data to an Excel worksheet.
        /// </summary>
        /// <param name="workbook">The Excel workbook to which the data will be exported.</param>
        /// <param name="swcs">A dictionary containing SW component data to export.</param>
        public static void Export(XLWorkbook workbook, IDictionary<string, Autodesk_aec_water_payload_elementSpec_stormWaterControl_1_0_0> swcs)
        {
            if (swcs.Count == 0)
            {
                return;
            }

            var dimensionsMap = InputTargetDimensionMap.GetAvailableDimensionMap(InputTargetDimensionMap.ObjectCategory.SWC);

            // Create a new worksheet and add the header
            IXLWorksheet headerWorksheet = workbook.AddWorksheet(Resources.Resources.EXPORT_SWC_STORAGE_HEADER);
            headerWorksheet.Row(1).Style.Font.SetBold();

            List<string> header = new List<string>
            {
                Resources.Resources.NAME ?? "",
                $"{Resources.Resources.EXPORT_SWC_STORAGE_DEPTH} ({dimensionsMap["depth"].GetUnitSymbol()})",
                $"{Resources.Resources.EXPORT_SWC_STORAGE_AREA} ({dimensionsMap["area"].GetUnitSymbol()})",
                $"{Resources.Resources.EXPORT_SWC_STORAGE_VOLUME} ({dimensionsMap["volume"].GetUnitSymbol()})",
            };

            headerWorksheet.Cell(1, 1).InsertData(header, true);
            headerWorksheet.AdjustColumContents(MAX_COL_WIDTH_CHECK, MIN_COL_WIDTH, MAX_COL_WIDTH);

            //insert table data
            List<Tuple<string, double, double, double>> dataRows = [];
            foreach (var swc in swcs.Values.ToList())
            {
                dataRows.AddRange(GetDAV(swc.WaterStormWaterControl, dimensionsMap));
            }

            headerWorksheet.Cell(2, 1).InsertData(dataRows);
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Retrieves Depth Area and Volume (DAV) data from a storm water control pond.
        /// </summary>
        /// <param name="pond">The storm water control pond object</param>
        /// <returns>A list of DAV data represented as a tuple of name, depth, area, and volume.</returns>
        private static List<Tuple<string, double, double, double>> GetDAV(Autodesk_aec_water_component_pond_1_0_1 pond, IDictionary<string, UnitMapWithPrecision> dimensionsMap) =>
            GetDAV(pond.Name, pond.DepthAreaVolumes, dimensionsMap);

        private static List<Tuple<string, double, double, double>> GetDAV(Autodesk_aec_water_component_tank_1_0_0 tank, IDictionary<string, UnitMapWithPrecision> dimensionsMap) =>
            GetDAV(tank.Name, tank.DepthAreaVolumes, dimensionsMap);

        private static List<Tuple<string, double, double, double>> GetDAV(string name, IEnumerable<Autodesk_aec_water_pond_depthAreaVolume_1_0_0> davs, IDictionary<string, UnitMapWithPrecision> dimensionsMap) =>
            davs.Select(dav => Tuple.Create(
                    name,
                    dav.Depth.ConvertToTargetUnit(dimensionsMap["depth"]),
                    dav.Area.ConvertToTargetUnit(dimensionsMap["area"]),
                    dav.Volume.ConvertToTargetUnit(dimensionsMap["volume"])))
            .ToList();

        private static List<Tuple<string, double, double, double>> GetDAV(Water_stormWaterControl_infoObj_base waterStormWaterControl, IDictionary<string, UnitMapWithPrecision> dimensionsMap) => waterStormWaterControl switch
        {
            Autodesk_aec_water_component_pond_1_0_1_infoObj a => GetDAV(a.Value, dimensionsMap),
            Autodesk_aec_water_component_tank_1_0_0_infoObj b => GetDAV(b.Value, dimensionsMap),
            _ => []
        };

        #endregion Private Methods
    }
}

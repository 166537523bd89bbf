/*
 * Writes the storm water control inputs to their own worksheet. Export adds nothing when the
 * dictionary is empty. Otherwise it adds a sheet with a bold header row and one row per entry, in
 * key order. Each entry's component is dispatched by runtime type to a pond or tank overload, and
 * both emit the same nine columns, with levels, freeboard and volume converted through the SWC
 * dimension map. GetType supplies the label for the second column.
 */
#region Namespaces

using Autodesk.Civil.IDDA.API.Data.AnalysisModel;
using Autodesk.Civil.Settings;
using ClosedXML.Excel;
using System.Collections.Frozen;
using Autodesk.Civil.IDDA.Data.DrainageSystem;
using static Autodesk.Civil.IDDA.Data.DrainageSystem.DrainageSiteUnitMap;
using Autodesk.Civil.IDDA.Data.Result.Exporters.Formatters;
using Autodesk.Civil.IDDA.Data.Utils;

#endregion

namespace Autodesk.Civil.IDDA.Data.Result.Exporters.ObjectExporters
{
    public static class SwcExporter
    {
        private static readonly int MIN_COL_WIDTH = 10;
        private static readonly int MAX_COL_WIDTH = 30;
        private static readonly int MAX_COL_WIDTH_CHECK = 5;

        public static void Export(XLWorkbook workbook,
            IDictionary<string,
                Autodesk_aec_water_payload_elementSpec_stormWaterControl_1_0_0> swcs)
        {
            // An empty dictionary adds no worksheet, so the workbook has no storm water control
            // sheet at all rather than a header-only one.
            if (swcs.Count == 0)
                return;

            var dimensionsMap = InputTargetDimensionMap.GetAvailableDimensionMap(
                InputTargetDimensionMap.ObjectCategory.SWC);
            var worksheet = workbook.AddWorksheet(Resources.Resources.EXPORT_INPUT_SWC_HEADER);
            worksheet.Row(1).Style.Font.SetBold();

            // The infiltration header label depends on the drawing unit: Meters picks the
            // meter-per-hour text, and every other drawing unit picks the inch-per-hour text. Both
            // rate columns share this label.
            var infiltrationRateUnitString = UnitConversion.GetDrawingUnit() ==  DrawingUnitType.Meters
                    ? Resources.Resources.SPEED_UNIT_METERPERHOUR
                    : Resources.Resources.SPEED_UNIT_INCHPERHOUR;
            // These are nine headers that match, in order, the nine values each GetSWCData
            // overload returns.
            var headerCellList = new List<string>()
            {
                Resources.Resources.NAME ?? "",
                Resources.Resources.EXPORT_SWC_TYPE ?? "",
                Resources.Resources.EXPORT_SWC_TOP_ELEVATION + " (" + DrainageSiteUnitMap.GetUnitSymbol(dimensionsMap["exceedanceLevel"]) + ")",
                Resources.Resources.EXPORT_SWC_BOTTOM_ELEVATION + " (" + DrainageSiteUnitMap.GetUnitSymbol(dimensionsMap["baseLevel"]) + ")",
                Resources.Resources.EXPORT_SWC_FREEBOARD + " (" + DrainageSiteUnitMap.GetUnitSymbol(dimensionsMap["freeboard"]) + ")",
                Resources.Resources.EXPORT_SWC_TOTAL_VOLUME + " (" + DrainageSiteUnitMap.GetUnitSymbol(dimensionsMap["volume"]) + ")",
                Resources.Resources.EXPORT_SWC_INFILTRATION_SIDE_RATE + " (" + infiltrationRateUnitString + ")",
                Resources.Resources.EXPORT_SWC_INFILTRATION_BOTTOM_RATE + " (" + infiltrationRateUnitString + ")",
                Resources.Resources.EXPORT_SWC_SAFETY_FACTOR ?? "",
            };
            worksheet.Cell(1, 1).InsertData(headerCellList, true);
            // This runs before the rows are inserted, so the sizing sees only the headers.
            worksheet.AdjustColumContents(MAX_COL_WIDTH_CHECK, MIN_COL_WIDTH, MAX_COL_WIDTH);

            // The keys are copied once, and the rows follow the dictionary's key enumeration
            // order. Each key is then looked up again to fetch its element.
            var orderedIds = swcs.Keys.ToList();
            List<List<object>> resultRows = new();
            foreach (var id in orderedIds)
            {
                var rowData = GetSWCData(swcs[id].WaterStormWaterControl, dimensionsMap);
                resultRows.Add(rowData);
            }

            // Each inner list becomes one row, starting at row 2.
            worksheet.Cell(2, 1).InsertData(resultRows);
        }

        /// <summary>
        /// Dispatches on the runtime component type: pond 1.0.1 and tank infoObj wrappers unwrap
        /// their Value and call the matching overload. Any other type, including null, throws
        /// NotSupportedException, which aborts the export after the sheet and headers have already
        /// been added.
        /// </summary>
        private static List<object> GetSWCData(Water_stormWaterControl_infoObj_base baseSwc,
            FrozenDictionary<string, UnitMapWithPrecision> dimensionsMap)
        {
            switch (baseSwc)
            {
                case Autodesk_aec_water_component_pond_1_0_1_infoObj swcObj:
                    return GetSWCData(swcObj.Value, dimensionsMap);
                case Autodesk_aec_water_component_tank_1_0_0_infoObj tankObj:
                    return GetSWCData(tankObj.Value, dimensionsMap);
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Builds a pond row. Total volume is the Volume of the last DepthAreaVolumes entry, so an
        /// empty list makes Last() throw InvalidOperationException. Null infiltration rates give
        /// empty cells, and the safety factor is written unconverted.
        /// </summary>
        private static List<object> GetSWCData(Autodesk_aec_water_component_pond_1_0_1 swc,
            FrozenDictionary<string, UnitMapWithPrecision> dimensionsMap)
        {
            return [
                swc.Name,
                GetType(swc),
                DrainageSiteUnitMap.ConvertToTargetUnit(swc.ExceedanceLevel, dimensionsMap["exceedanceLevel"]),
                DrainageSiteUnitMap.ConvertToTargetUnit(swc.BaseLevel, dimensionsMap["baseLevel"]),
                DrainageSiteUnitMap.ConvertToTargetUnit(swc.Freeboard, dimensionsMap["freeboard"]),
                DrainageSiteUnitMap.ConvertToTargetUnit(swc.DepthAreaVolumes.Last().Volume, dimensionsMap["volume"]),

                swc.SideInfiltrationRate.HasValue
                    ? UnitConversion.ConvertValueToInchesPerHour(swc.SideInfiltrationRate.Value)
                    : string.Empty,
                swc.BaseInfiltrationRate.HasValue
                    ? UnitConversion.ConvertValueToInchesPerHour(swc.BaseInfiltrationRate.Value)
                    : string.Empty,
                swc.SafetyFactor
                ];

        }

        /// <summary>
        /// Builds a tank row with the same layout as the pond overload. A column change must be
        /// made in both overloads and in the header list.
        /// </summary>
        private static List<object> GetSWCData(Autodesk_aec_water_component_tank_1_0_0 swc,
            FrozenDictionary<string, UnitMapWithPrecision> dimensionsMap)
        {
            return [
                swc.Name,
                GetType(swc),
                DrainageSiteUnitMap.ConvertToTargetUnit(swc.ExceedanceLevel, dimensionsMap["exceedanceLevel"]),
                DrainageSiteUnitMap.ConvertToTargetUnit(swc.BaseLevel, dimensionsMap["baseLevel"]),
                DrainageSiteUnitMap.ConvertToTargetUnit(swc.Freeboard, dimensionsMap["freeboard"]),
                DrainageSiteUnitMap.ConvertToTargetUnit(swc.DepthAreaVolumes.Last().Volume, dimensionsMap["volume"]),

                swc.SideInfiltrationRate.HasValue
                    ? UnitConversion.ConvertValueToInchesPerHour(swc.SideInfiltrationRate.Value)
                    : string.Empty,
                swc.BaseInfiltrationRate.HasValue
                    ? UnitConversion.ConvertValueToInchesPerHour(swc.BaseInfiltrationRate.Value)
                    : string.Empty,
                swc.SafetyFactor
                ];   
        }

        /// <summary>
        /// Only a tank is labelled as underground storage; every other component, including a pond,
        /// gets the pond label.
        /// </summary>
        private static string GetType(Autodesk_aec_water_component_baseStormWaterControl_1_0_0 swc)
        {
            if (swc is Autodesk_aec_water_component_tank_1_0_0)
            {   
                return Resources.Resources.EXPORT_SWC_TYPE_UNDERGROUND_STORAGE;
            }

            return Resources.Resources.EXPORT_SWC_TYPE_POND;
        }
    }
}

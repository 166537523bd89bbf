/*
 * Builds the structure inlet worksheet. Export adds a sheet and filters the raw structure entries,
 * keeping those that have a matching structure in the drainage system, carry Hec22 data on a
 * manhole component, and have a type description that is one of the three inlet types. It writes
 * one row for each kept entry. Each row holds the name and type from the raw data, then the values
 * GetStructureInletData converts with the Structure dimension map. The small Get helpers turn enum
 * values into localized text. The header list and the value list are built separately, so their
 * column orders must be kept in step.
 */
#region Namespaces

using Autodesk.Civil.IDDA.API.Data.AnalysisModel;
using Autodesk.Civil.IDDA.Data.DrainageSystem;
using static Autodesk.Civil.IDDA.Data.DrainageSystem.DrainageSiteUnitMap;
using Autodesk.Civil.IDDA.Data.Result.Exporters.Formatters;
using Autodesk.Civil.IDDA.Data.Resources;
using ClosedXML.Excel;

#endregion

namespace Autodesk.Civil.IDDA.Data.Result.Exporters.ObjectExporters
{
    internal class StructureInletExporter
    {
        /// <summary>
        /// MIN_COL_WIDTH and MAX_COL_WIDTH bound the column widths passed to AdjustColumContents,
        /// together with MAX_COL_WIDTH_CHECK, which is 1 here and 5 in the storm water control
        /// exporter.
        /// </summary>
        private static readonly int MIN_COL_WIDTH = 10;
        private static readonly int MAX_COL_WIDTH = 30;
        private static readonly int MAX_COL_WIDTH_CHECK = 1;

        public static void Export(XLWorkbook workbook,
            Autodesk_aec_water_payload_idda_drainageSystem_1_0_0 ds,
            Dictionary<string, StructureExportRawData> rawData)
        {
            // The same Structure map supplies both the unit symbols in the headers and the
            // conversions in GetStructureInletData. Every key looked up below must be present, or
            // the FrozenDictionary indexer throws KeyNotFoundException.
            var dimensionsMap = InputTargetDimensionMap.GetAvailableDimensionMap(
                InputTargetDimensionMap.ObjectCategory.Structure);
            // The sheet and its headers are added before any filtering, so a run where no
            // structure qualifies still leaves a header-only sheet.
            var worksheet = workbook.AddWorksheet(Resources.Resources.EXPORT_INPUT_STRUCTURES_INLET_HEADER);
            worksheet.Row(1).Style.Font.SetBold();

            // Only export data of structure which structure type is Grate Inlet, Curb Inlet, Combination Inlet
            var availableStructureTypes = new string[]
            {
                Resources.Resources.EXPORT_STRUCTURE_TYPE_GRATE_INLET,
                Resources.Resources.EXPORT_STRUCTURE_TYPE_CURB_INLET,
                Resources.Resources.EXPORT_STRUCTURE_TYPE_COMBINATION_INLET
            };
            // Holds one object array per exported structure. InsertData later writes each array as
            // one row, in the enumeration order of rawData.
            var dataCells = new List<object[]>();

            foreach (var item in rawData)
            {
                Autodesk_aec_water_payload_elementSpec_structure_1_0_0 structure;
                // Entries with no structure under the same key, or with a null one, are skipped
                // rather than failing. Only manhole components with Hec22 data can yield inlet
                // columns.
                if (!ds.Structures.TryGetValue(item.Key, out structure)
                    || structure == null)
                    continue;
                var manhole = structure.WaterStructure as
                    Autodesk_aec_water_component_manhole_1_0_0_infoObj;
                if (manhole == null)
                    continue;
                if (manhole.Value.Hec22 == null)
                    continue;
                // This is an exact string comparison against the localized resource values, so the
                // descriptions in rawData must come from the same resources and culture for a
                // structure to be exported.
                if (!availableStructureTypes.Contains(item.Value.StructureTypeDescription))
                    continue;

                var theHec22 = manhole.Value.Hec22;
                // The row holds the name, the type, then the 15 values from GetStructureInletData,
                // giving 17 cells that line up with the 17 headers below. Adding a value in
                // GetStructureInletData without adding a header shifts every later column under
                // the wrong heading.
                dataCells.Add([
                    item.Value.StructureName,
                    item.Value.StructureTypeDescription,
                    .. GetStructureInletData(ds, theHec22, dimensionsMap, item.Value.BypassTargetName)
                ]);
            }

            // A header with a unit appends the symbol for the same dimension key that its value is
            // converted with, so text H with symbol S becomes "H (S)". The ?? only guards the
            // plain headers; a null resource in a concatenation still yields the unit part.
            var headerCellList = new List<string>()
            {
                Resources.Resources.EXPORT_STRUCTURE_NAME ?? "",
                Resources.Resources.EXPORT_STRUCTURE_STRUCTURE_TYPE ?? "",
                Resources.Resources.EXPORT_STRUCTURE_INLET_LOCATION ?? "",
                Resources.Resources.EXPORT_STRUCTURE_INLET_BYPASS_TARGET ?? "",
                Resources.Resources.EXPORT_STRUCTURE_INLET_ROAD_SX + " (" + DrainageSiteUnitMap.GetUnitSymbol(dimensionsMap["roadCrossSlope"]) + ")",
                Resources.Resources.EXPORT_STRUCTURE_INLET_GUTTER_SW + " (" + DrainageSiteUnitMap.GetUnitSymbol(dimensionsMap["gutterCrossSlope"]) + ")",
                Resources.Resources.EXPORT_STRUCTURE_INLET_GUTTER_WIDTH + " (" + DrainageSiteUnitMap.GetUnitSymbol(dimensionsMap["gutterWidth"]) + ")",
                Resources.Resources.EXPORT_STRUCTURE_INLET_LONGITUDINAL_SLOPE + " (" + DrainageSiteUnitMap.GetUnitSymbol(dimensionsMap["longSlope"]) + ")",
                Resources.Resources.EXPORT_STRUCTURE_INLET_GUTTER_N_VALUE ?? "",
                Resources.Resources.EXPORT_STRUCTURE_INLET_LOCAL_DEPRESSION + " (" + DrainageSiteUnitMap.GetUnitSymbol(dimensionsMap["depression"]) + ")",
                Resources.Resources.EXPORT_STRUCTURE_INLET_GRATE_TYPE ?? "",
                Resources.Resources.EXPORT_STRUCTURE_INLET_CLOGGING + " (%)",
                Resources.Resources.EXPORT_STRUCTURE_INLET_GRATE_WIDTH + " (" + DrainageSiteUnitMap.GetUnitSymbol(dimensionsMap["grateWidth"]) + ")",
                Resources.Resources.EXPORT_STRUCTURE_INLET_GRATE_LENGTH + " (" + DrainageSiteUnitMap.GetUnitSymbol(dimensionsMap["grateLength"]) + ")",
                Resources.Resources.EXPORT_STRUCTURE_INLET_THROAT_ANGLE ?? "",
                Resources.Resources.EXPORT_STRUCTURE_INLET_CURB_OPENING_HEIGHT + " (" + DrainageSiteUnitMap.GetUnitSymbol(dimensionsMap["curbHeight"]) + ")",
                Resources.Resources.EXPORT_STRUCTURE_INLET_CURB_OPENING_LENGHT + " (" + DrainageSiteUnitMap.GetUnitSymbol(dimensionsMap["curbLength"]) + ")",
            };
            // The second argument transposes the list so the headers run across row 1 instead of
            // down column A.
            worksheet.Cell(1, 1).InsertData(headerCellList, true);
            // Column sizing runs before the data rows exist, so it can only measure the header
            // row.
            worksheet.AdjustColumContents(MAX_COL_WIDTH_CHECK, MIN_COL_WIDTH, MAX_COL_WIDTH);

            // Data rows start at row 2, directly under the headers.
            worksheet.Cell(2, 1).InsertData(dataCells);
        }

        /// <summary>
        /// Maps a grate type to its localized label. Null, and any value not listed, give an empty
        /// cell rather than an exception.
        /// </summary>
        private static string GetGrateType(Autodesk_aec_water_inlet_hec22_1_0_0GrateType? grateType)
        {
            if (grateType == null)
                return string.Empty;
            switch (grateType)
            {
                case Autodesk_aec_water_inlet_hec22_1_0_0GrateType.P30:
                    return Resources.Resources.EXPORT_INLET_GRATE_TYPE_P30;
                case Autodesk_aec_water_inlet_hec22_1_0_0GrateType.P50:
                    return Resources.Resources.EXPORT_INLET_GRATE_TYPE_P50;
                case Autodesk_aec_water_inlet_hec22_1_0_0GrateType.P50X100:
                    return Resources.Resources.EXPORT_INLET_GRATE_TYPE_P50X100;
                case Autodesk_aec_water_inlet_hec22_1_0_0GrateType.CurvedVane:
                    return Resources.Resources.EXPORT_INLET_CURVED_VANE;
                case Autodesk_aec_water_inlet_hec22_1_0_0GrateType.Reticuline:
                    return Resources.Resources.EXPORT_INLET_RETICULINE;
                case Autodesk_aec_water_inlet_hec22_1_0_0GrateType.Four560TiltBar:
                    return Resources.Resources.EXPORT_INLET_FOUR560_TILT_BAR;
                case Autodesk_aec_water_inlet_hec22_1_0_0GrateType.Three085TiltBar:
                    return Resources.Resources.EXPORT_INLET_THREE085_TILT_BAR;
            }
            return string.Empty;
        }

        /// <summary>
        /// Only OnGrade and InSag have labels; null or any other value yields an empty cell.
        /// </summary>
        private static string GetLocationType(Autodesk_aec_water_inlet_hec22_1_0_0LocationType? locationType)
        {
            if (locationType == null)
                return string.Empty;
            switch (locationType)
            {
                case Autodesk_aec_water_inlet_hec22_1_0_0LocationType.OnGrade:
                    return Resources.Resources.EXPORT_INLET_LOCATION_ON_GRADE;
                case Autodesk_aec_water_inlet_hec22_1_0_0LocationType.InSag:
                    return Resources.Resources.EXPORT_INLET_LOCATION_IN_SAG;
            }

            return string.Empty;
        }

        /// <summary>
        /// Null or an unlisted throat angle yields an empty cell.
        /// </summary>
        private static string GetThroatAngle(Autodesk_aec_water_inlet_hec22_1_0_0ThroatAngle? throatAngle)
        {
            if (throatAngle == null)
                return string.Empty;
            switch (throatAngle)
            {
                case Autodesk_aec_water_inlet_hec22_1_0_0ThroatAngle.Horizontal:
                    return Resources.Resources.EXPORT_INLET_THROAT_ANGLE_HORIZONTAL;
                case Autodesk_aec_water_inlet_hec22_1_0_0ThroatAngle.Vertical:
                    return Resources.Resources.EXPORT_INLET_THROAT_ANGLE_VERTICAL;
                case Autodesk_aec_water_inlet_hec22_1_0_0ThroatAngle.Inclined:
                    return Resources.Resources.EXPORT_INLET_THROAT_ANGLE_INCLINED;
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the 15 inlet columns in header order. Lengths and slopes go through
        /// ConvertToTargetUnit with their dimension key, while Manning's n and clogging are written
        /// as stored. A missing optional value becomes an empty string, so its cell is blank rather
        /// than zero.
        /// </summary>
        private static List<object> GetStructureInletData(Autodesk_aec_water_payload_idda_drainageSystem_1_0_0 ds,
            Autodesk_aec_water_inlet_hec22_1_0_0 theHec22,
            System.Collections.Frozen.FrozenDictionary<string, UnitMapWithPrecision> dimensionsMap,
            string? bypassInletName)
        {
            // Get longitudinal slop value
            object longitudinalSlop = string.Empty;
            // Longitudinal slope is filled only for on-grade inlets with a non-zero slope. In-sag
            // inlets, or a zero slope, leave the cell blank, unlike the cross slopes, which write
            // 0.
            if (theHec22.LocationType == Autodesk_aec_water_inlet_hec22_1_0_0LocationType.OnGrade
                && theHec22.LongSlope != 0)
            {
                longitudinalSlop = DrainageSiteUnitMap.ConvertToTargetUnit(theHec22.LongSlope, dimensionsMap["longSlope"]);
            }

            // A null bypass name falls back to the default bypass text. Zero cross slopes are
            // written as the literal integer 0 without conversion, and non-zero ones are
            // converted. Gutter width and depression are always converted, while the nullable
            // grate and curb dimensions give an empty cell when absent.
            return [
                GetLocationType(theHec22.LocationType),
                bypassInletName ?? Resources.Resources.EXPORT_INLET_BYPASS_DEFAULT,
                theHec22.RoadCrossSlope != 0 ?
                    DrainageSiteUnitMap.ConvertToTargetUnit(theHec22.RoadCrossSlope, dimensionsMap["roadCrossSlope"]):
                    0
                ,
                theHec22.GutterCrossSlope != 0
                    ? DrainageSiteUnitMap.ConvertToTargetUnit(theHec22.GutterCrossSlope,
                        dimensionsMap["gutterCrossSlope"])
                    : 0
                ,
                DrainageSiteUnitMap.ConvertToTargetUnit(theHec22.GutterWidth, dimensionsMap["gutterWidth"]),
                longitudinalSlop,
                theHec22.ManningsRoughnessCoefficient,
                DrainageSiteUnitMap.ConvertToTargetUnit(theHec22.Depression, dimensionsMap["depression"]),
                GetGrateType(theHec22.GrateType),
                theHec22.Clogging,
                theHec22.GrateWidth.HasValue
                    ? DrainageSiteUnitMap.ConvertToTargetUnit(theHec22.GrateWidth.Value,
                        dimensionsMap["grateWidth"])
                    : string.Empty,
                theHec22.GrateLength.HasValue
                    ? DrainageSiteUnitMap.ConvertToTargetUnit(theHec22.GrateLength.Value,
                        dimensionsMap["grateLength"])
                    : string.Empty,
                GetThroatAngle(theHec22.ThroatAngle),
                theHec22.CurbHeight.HasValue
                    ? DrainageSiteUnitMap.ConvertToTargetUnit(theHec22.CurbHeight.Value, dimensionsMap["curbHeight"])
                    : string.Empty,
                theHec22.CurbLength.HasValue
                    ? DrainageSiteUnitMap.ConvertToTargetUnit(theHec22.CurbLength.Value,
                        dimensionsMap["curbLength"])
                    : string.Empty,
            ];
        }
    }
}

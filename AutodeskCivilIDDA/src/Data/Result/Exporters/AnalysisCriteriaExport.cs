/*
 * Writes the analysis criteria for one rainfall event to a new Excel worksheet as rows of label,
 * value and unit. Export builds the rows through the list-level GetRainfallData, then fills and
 * formats the sheet. That method finds the rainfall whose Guid equals the event info's RainfallId.
 * It hands the rainfall to one of three type-specific overloads (known, distribution-based, IDF),
 * and each of these looks up its storm detail by EventId. Duration and runtime values are
 * converted through the "duration" and "runtime" entries of dimensionsMap.
 */
using ClosedXML.Excel;

using Autodesk.Civil.IDDA.API.Data.AnalysisModel;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement;
using Autodesk.Civil.IDDA.Data.DrainageSystem;
using static Autodesk.Civil.IDDA.Data.DrainageSystem.DrainageSiteUnitMap;
using Autodesk.Civil.IDDA.Data.Resources;
using Autodesk.Civil.IDDA.Data.Result.Exporters.Formatters;
using Autodesk.Civil.IDDA.Data.Utils;

using System.Collections.Frozen;

namespace Autodesk.Civil.IDDA.Data.Result.Exporters;
using Resources = global::Autodesk.Civil.IDDA.Data.Resources.Resources;

public static class AnalysisCriteriaExport
{
    public static void Export(XLWorkbook workbook, Autodesk_aec_water_payload_elementSpec_analysisCriteria_1_0_1 ac, RainfallEventInfo rainfallEventInfo, FrozenDictionary<string, UnitMapWithPrecision> dimensionsMap)
    {
        IXLWorksheet wsPayload = workbook.AddWorksheet(Resources.EXPORT_AC_HEADER, 0);
        List<Tuple<string, object, string>> dataPayload = GetRainfallData(ac.WaterAnalysisCriteria.Rainfalls, rainfallEventInfo, dimensionsMap);
        wsPayload.Column(1).Style.Font.SetBold();
        // Each tuple becomes one row starting at A1, with Item1, Item2 and Item3 in columns A, B
        // and C, so the bold first column holds the labels.
        wsPayload.Cell(1, 1).InsertData(dataPayload);
        WorksheetFormatter.AdjustColumContents(wsPayload, MAX_COL_WIDTH_CHECK, MIN_COL_WIDTH, MAX_COL_WIDTH);
    }
    /// <summary>
    /// These three values are used only as the width arguments to AdjustColumContents in Export.
    /// </summary>
    private static readonly int MIN_COL_WIDTH = 10;
    private static readonly int MAX_COL_WIDTH = 30;
    private static readonly int MAX_COL_WIDTH_CHECK = 5;

    private static List<Tuple<string, object, string>> GetRainfallData(List<Autodesk_aec_water_baseRainfall_1_0_0_infoObj> rainfalls, RainfallEventInfo rainfallEventInfo, FrozenDictionary<string, UnitMapWithPrecision> dimensionsMap)
    {
        // The rows start as rainfall set and event labels with empty units, and the type-specific
        // rows are appended after them.
        List<Tuple<string, object, string>> result =
        [
            Tuple.Create<string, object, string>(Resources.EXPORT_AC_RAINFALL_SET_HEADER,rainfallEventInfo.RainfallLabel,string.Empty),
            Tuple.Create<string, object, string>(Resources.EXPORT_AC_RAINFALL_EVENT_HEADER, rainfallEventInfo.EventLabel, string.Empty),
        ];

        // A rainfall matches only if it is one of the three handled types, its Value is non-null
        // and its Guid equals RainfallId by ordinal string comparison. If nothing matches,
        // RainfallImportException is thrown. Because && binds tighter than ||, each type test
        // stays grouped with its own Guid check.
        Autodesk_aec_water_baseRainfall_1_0_0_infoObj actualRainfall = rainfalls.Find(r => r is Autodesk_aec_water_rainfall_knownRainfall_1_0_0_infoObj k && k.Value is not null && string.Equals(k.Value.Guid, rainfallEventInfo.RainfallId) || r is Autodesk_aec_water_distributionBasedRainfall_1_0_0_infoObj d && d.Value is not null && string.Equals(d.Value.Guid, rainfallEventInfo.RainfallId) || r is Autodesk_aec_water_rainfall_idf_1_0_0_infoObj f && f.Value is not null && string.Equals(f.Value.Guid, rainfallEventInfo.RainfallId)) ?? throw new RainfallImportException();
        if (actualRainfall is Autodesk_aec_water_rainfall_knownRainfall_1_0_0_infoObj known)
        {
            // Inserting at index 0 puts the type row first, giving the order type, set, event,
            // then details.
            result.Insert(0, Tuple.Create<string, object, string>(Resources.EXPORT_AC_RAINFALL_TYPE_HEADER, Resources.EXPORT_AC_RAINFALL_TYPE_KNOWN, string.Empty));
            result.AddRange(GetRainfallData(known.Value, rainfallEventInfo, dimensionsMap));
        }
        else if (actualRainfall is Autodesk_aec_water_distributionBasedRainfall_1_0_0_infoObj distribution)
        {
            result.Insert(0, Tuple.Create<string, object, string>(Resources.EXPORT_AC_RAINFALL_TYPE_HEADER, Resources.EXPORT_AC_RAINFALL_TYPE_DISTRIBUTION, string.Empty));
            result.AddRange(GetRainfallData(distribution.Value, rainfallEventInfo, dimensionsMap));
        }
        else if (actualRainfall is Autodesk_aec_water_rainfall_idf_1_0_0_infoObj idf)
        {
            // This removes the event label row while it is still at index 1. If the type row were
            // inserted first, this call would remove the set row instead. IDF output ends up as
            // type, set, return period and duration.
            result.RemoveAt(1);
            result.Insert(0, Tuple.Create<string, object, string>(Resources.EXPORT_AC_RAINFALL_TYPE_HEADER, Resources.EXPORT_AC_RAINFALL_TYPE_IDF, string.Empty));
            result.AddRange(GetRainfallData(idf.Value, rainfallEventInfo, dimensionsMap));
        }
        else
        {
            throw new RainfallImportException();
        }

        return result;
    }

    /// <summary>
    /// If no storm detail has the event's Guid, storm is null, so both duration and runtime become
    /// 0. A missing "duration" or "runtime" key in dimensionsMap throws KeyNotFoundException.
    /// </summary>
    private static IEnumerable<Tuple<string, object, string>> GetRainfallData(Autodesk_aec_water_rainfall_knownRainfall_1_0_0 actualRainfall, RainfallEventInfo rainfallEventInfo, FrozenDictionary<string, UnitMapWithPrecision> dimensionsMap)
    {
        Autodesk_aec_water_rainfall_knownRainfall_knownStormDetail_1_0_0? storm = actualRainfall.StormDetails.FirstOrDefault(storm => storm.Guid == rainfallEventInfo.EventId);

        List<Autodesk_aec_water_rainfall_knownRainfall_timeDepth_1_0_0> timeDepths = storm?.TimeDepths.ToList() ?? [];

        double duration = CalculateDuration(timeDepths);

        return
        [
            Tuple.Create<string, object, string>(Resources.EXPORT_AC_DURATION, DrainageSiteUnitMap.ConvertToTargetUnit(duration, dimensionsMap["duration"]), DrainageSiteUnitMap.GetUnitSymbol(dimensionsMap["duration"])),
            Tuple.Create<string, object, string>(Resources.EXPORT_AC_RUNTIME, DrainageSiteUnitMap.ConvertToTargetUnit(storm?.RunTime??0, dimensionsMap["runtime"]), DrainageSiteUnitMap.GetUnitSymbol(dimensionsMap["runtime"])),
        ];
    }

    /// <summary>
    /// The result is the last sample time plus one more step of the final interval, taken in stored
    /// list order. For example, times 0, 5 and 10 give 10 + (10 − 5) = 15. A list with fewer than
    /// two samples, including the empty list from a missing storm, gives 0.
    /// </summary>
    private static double CalculateDuration(List<Autodesk_aec_water_rainfall_knownRainfall_timeDepth_1_0_0> timeDepths)
    {
        if (timeDepths.Count < 2)
        {
            return 0.0;
        }

        double lastTime = timeDepths.Last().Time;
        double penultimateTime = timeDepths[timeDepths.Count - 2].Time;

        double finalDuration = lastTime + (lastTime - penultimateTime);

        return finalDuration;
    }

    private static IEnumerable<Tuple<string, object, string>> GetRainfallData(Autodesk_aec_water_distributionBasedRainfall_1_0_0 actualRainfall, RainfallEventInfo rainfallEventInfo, FrozenDictionary<string, UnitMapWithPrecision> dimensionsMap)
    {
        Autodesk_aec_water_distributionBasedRainfallStormDetail_1_0_0? storm = actualRainfall.StormDetails.FirstOrDefault(storm => storm.Guid == rainfallEventInfo.EventId);

        // A missing distribution gives an empty name, and so does any enum value outside the four
        // SCS types.
        string distributionName = storm?.Distribution is not null ? StormDistributionToValue(storm.Distribution.Value) : string.Empty;
        // The unit label depends only on the drawing unit: millimeters for Meters, inches
        // otherwise. The depth value goes through UnitConversion.ConvertValueToInches and not
        // through dimensionsMap.
        string depthUnit = UnitConversion.GetDrawingUnit() == Settings.DrawingUnitType.Meters ? Resources.LENGTH_UNIT_MILLIMETER : Resources.LENGTH_UNIT_INCH;

        return
        [
            Tuple.Create<string, object, string>(Resources.EXPORT_AC_DISTRIBUTION_NAME,distributionName, string.Empty),
            Tuple.Create<string, object, string>(Resources.EXPORT_AC_DEPTH, UnitConversion.ConvertValueToInches(storm?.Depth??0), depthUnit),
            Tuple.Create<string, object, string>(Resources.EXPORT_AC_DURATION, DrainageSiteUnitMap.ConvertToTargetUnit(storm?.Duration??0, dimensionsMap["duration"]), DrainageSiteUnitMap.GetUnitSymbol(dimensionsMap["duration"])),
            Tuple.Create<string, object, string>(Resources.EXPORT_AC_RUNTIME, DrainageSiteUnitMap.ConvertToTargetUnit(storm?.RunTime??0, dimensionsMap["runtime"]), DrainageSiteUnitMap.GetUnitSymbol(dimensionsMap["runtime"])),
        ];
    }

    private static string StormDistributionToValue(Autodesk_aec_water_distributionBasedRainfallStormDetail_1_0_0Distribution distribution)
    {
        // The four SCS distribution values map to display strings, and every other value maps to
        // an empty string.
        return distribution switch
        {
            Autodesk_aec_water_distributionBasedRainfallStormDetail_1_0_0Distribution.SCS_Type_I => "SCS Type I",
            Autodesk_aec_water_distributionBasedRainfallStormDetail_1_0_0Distribution.SCS_Type_IA => "SCS Type IA",
            Autodesk_aec_water_distributionBasedRainfallStormDetail_1_0_0Distribution.SCS_Type_II => "SCS Type II",
            Autodesk_aec_water_distributionBasedRainfallStormDetail_1_0_0Distribution.SCS_Type_III => "SCS Type III",
            _ => string.Empty
        };
    }

    private static IEnumerable<Tuple<string, object, string>> GetRainfallData(Autodesk_aec_water_rainfall_idf_1_0_0 actualRainfall, RainfallEventInfo rainfallEventInfo, FrozenDictionary<string, UnitMapWithPrecision> dimensionsMap)
    {
        // With no matching storm, the return period and duration fall back to 0. The return period
        // is written raw with no unit.
        Autodesk_aec_water_rainfall_idf_idfStormDetail_1_0_0? storm = actualRainfall.StormDetails.FirstOrDefault(storm => storm.Guid == rainfallEventInfo.EventId);
        // Duration comes from the last DurationIntensitys entry in stored order. If a matching
        // storm has an empty DurationIntensitys list, Last() throws InvalidOperationException
        // before the ?? fallback is reached.
        return
        [
            Tuple.Create<string, object, string>(Resources.EXPORT_AC_IDF_RETURN_PERIOD, storm?.ReturnPeriod??0, string.Empty),
            Tuple.Create<string, object, string>(Resources.EXPORT_AC_DURATION,  DrainageSiteUnitMap.ConvertToTargetUnit(storm?.DurationIntensitys.Last().Duration??0, dimensionsMap["duration"]), DrainageSiteUnitMap.GetUnitSymbol(dimensionsMap["duration"])),
        ];
    }
}

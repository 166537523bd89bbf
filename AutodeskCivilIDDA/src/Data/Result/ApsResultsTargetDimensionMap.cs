/*
 * Builds a lookup from result-summary schema name, to summary field name, to the unit conversion
 * settings for that field. Each setting records the unit the stored value is in (Meter,
 * CubicMeter, LiterPerSecond, MeterPerSecond or Minute), the dimension name, and the current unit
 * and precision taken from four unit groups returned by UnitConversion.GetCivilUnits. The
 * analysis-run and stormWaterControl summaries both draw on scwlUnits; connection, structure and
 * inflow summaries use their own groups. Fields such as status, capacity, flowCapacity and
 * percentageAvailable are listed with a null value, meaning they are known but carry no
 * conversion.
 */
using Autodesk.Civil.IDDA.Data.Utils;

namespace Autodesk.Civil.IDDA.Data.Result;

internal static class ApsResultsTargetDimensionMap
{
    /// <summary>
    /// A new dictionary is built on every call, so TargetUnit and Precision reflect whatever
    /// GetCivilUnits returns at that moment. Callers should keep the result rather than assume
    /// later changes reach it. Callers must tell a missing key (field not listed) from a null value
    /// (listed but unitless). Indexing either level with an unknown key throws
    /// KeyNotFoundException, and keys match case-sensitively, so "MaximumDepth" does not find
    /// "maximumDepth".
    /// </summary>
    public static Dictionary<string, Dictionary<string, ApsUnitMapWithPrecision>> GetDimensionMap()
    {
        // The four names bind by tuple position, not by name, so reordering them here would
        // silently feed one group's units to another summary. connectionUnits feeds
        // connection-1.0.0, structureUnits feeds structure-1.0.0, inflowUnits feeds inflow-1.0.0,
        // and scwlUnits feeds both analysisRun-1.0.0 and stormWaterControl-1.0.0.
        var (connectionUnits, structureUnits, inflowUnits, scwlUnits) = UnitConversion.GetCivilUnits();

        // OriginalUnit and UnitDimension hold type and member names produced by nameof, for
        // example "CubicMeter" and "Volume", not unit symbols. Depths take their precision and
        // target unit from the Distance settings, while levels and grade lines take theirs from
        // Elevation, even though both are stored in Meter with the Length dimension. For example,
        // connection maximumDepth uses connectionUnits.Distance, while hydraulicGradeLineUpstream
        // uses connectionUnits.Elevation. Velocity uses the Speed settings, and halfDrainDownTime
        // uses Time with values stored in Minute.
        return new Dictionary<string, Dictionary<string, ApsUnitMapWithPrecision>>
        {
            ["autodesk.aec.water:component.resultSummaries.analysisRun-1.0.0"] = new()
            {
                ["totalDischargeVolume"] = new()
                {
                    Precision = scwlUnits.Volume.Precision,
                    TargetUnit = scwlUnits.Volume.CurrentUnit,
                    OriginalUnit = nameof(CubicMeter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Volume)
                },
                ["totalInflowVolume"] = new()
                {
                    Precision = scwlUnits.Volume.Precision,
                    TargetUnit = scwlUnits.Volume.CurrentUnit,
                    OriginalUnit = nameof(CubicMeter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Volume)
                },
                ["maximumFloodedVolume"] = new()
                {
                    Precision = scwlUnits.Volume.Precision,
                    TargetUnit = scwlUnits.Volume.CurrentUnit,
                    OriginalUnit = nameof(CubicMeter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Volume)
                },
                ["maximumVolume"] = new()
                {
                    Precision = scwlUnits.Volume.Precision,
                    TargetUnit = scwlUnits.Volume.CurrentUnit,
                    OriginalUnit = nameof(CubicMeter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Volume)
                },
                ["rainfallVolume"] = new()
                {
                    Precision = scwlUnits.Volume.Precision,
                    TargetUnit = scwlUnits.Volume.CurrentUnit,
                    OriginalUnit = nameof(CubicMeter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Volume)
                },
                ["totalLostVolume"] = new()
                {
                    Precision = scwlUnits.Volume.Precision,
                    TargetUnit = scwlUnits.Volume.CurrentUnit,
                    OriginalUnit = nameof(CubicMeter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Volume)
                },
                ["maximumInflow"] = new()
                {
                    Precision = scwlUnits.FlowRate.Precision,
                    TargetUnit = scwlUnits.FlowRate.CurrentUnit,
                    OriginalUnit = nameof(LiterPerSecond),
                    UnitDimension = nameof(UnitTypeDimensionNames.FlowRate)
                },
                ["maximumOutflow"] = new()
                {
                    Precision = scwlUnits.FlowRate.Precision,
                    TargetUnit = scwlUnits.FlowRate.CurrentUnit,
                    OriginalUnit = nameof(LiterPerSecond),
                    UnitDimension = nameof(UnitTypeDimensionNames.FlowRate)
                },
                ["runoffReductionRate"] = null,
                ["status"] = null
            },
            ["autodesk.aec.water:component.resultSummaries.inflow-1.0.0"] = new()
            {
                ["maximumInflow"] = new()
                {
                    Precision = inflowUnits.FlowRate.Precision,
                    TargetUnit = inflowUnits.FlowRate.CurrentUnit,
                    OriginalUnit = nameof(LiterPerSecond),
                    UnitDimension = nameof(UnitTypeDimensionNames.FlowRate)
                },
                ["totalInflowVolume"] = new()
                {
                    Precision = inflowUnits.Volume.Precision,
                    TargetUnit = inflowUnits.Volume.CurrentUnit,
                    OriginalUnit = nameof(CubicMeter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Volume)
                }
            },
            ["autodesk.aec.water:component.resultSummaries.connection-1.0.0"] = new()
            {
                ["maximumDepth"] = new()
                {
                    Precision = connectionUnits.Distance.Precision,
                    TargetUnit = connectionUnits.Distance.CurrentUnit,
                    OriginalUnit = nameof(Meter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Length)
                },
                ["totalDischargeVolume"] = new()
                {
                    Precision = connectionUnits.Volume.Precision,
                    TargetUnit = connectionUnits.Volume.CurrentUnit,
                    OriginalUnit = nameof(CubicMeter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Volume)
                },
                ["hydraulicGradeLineUpstream"] = new()
                {
                    Precision = connectionUnits.Elevation.Precision,
                    TargetUnit = connectionUnits.Elevation.CurrentUnit,
                    OriginalUnit = nameof(Meter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Length)
                },
                ["hydraulicGradeLineDownstream"] = new()
                {
                    Precision = connectionUnits.Elevation.Precision,
                    TargetUnit = connectionUnits.Elevation.CurrentUnit,
                    OriginalUnit = nameof(Meter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Length)
                },
                ["energyGradeLineUpstream"] = new()
                {
                    Precision = connectionUnits.Elevation.Precision,
                    TargetUnit = connectionUnits.Elevation.CurrentUnit,
                    OriginalUnit = nameof(Meter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Length)
                },
                ["energyGradeLineDownstream"] = new()
                {
                    Precision = connectionUnits.Elevation.Precision,
                    TargetUnit = connectionUnits.Elevation.CurrentUnit,
                    OriginalUnit = nameof(Meter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Length)
                },
                ["maximumFlow"] = new()
                {
                    Precision = connectionUnits.FlowRate.Precision,
                    TargetUnit = connectionUnits.FlowRate.CurrentUnit,
                    OriginalUnit = nameof(LiterPerSecond),
                    UnitDimension = nameof(UnitTypeDimensionNames.FlowRate)
                },
                ["maximumVelocity"] = new()
                {
                    Precision = connectionUnits.Speed.Precision,
                    TargetUnit = connectionUnits.Speed.CurrentUnit,
                    OriginalUnit = nameof(MeterPerSecond),
                    UnitDimension = nameof(UnitTypeDimensionNames.Speed)
                },
                ["status"] = null,
                ["capacity"] = null,
                ["flowCapacity"] = null
            },
            ["autodesk.aec.water:component.resultSummaries.structure-1.0.0"] = new()
            {
                ["energyGradeLine"] = new()
                {
                    Precision = structureUnits.Elevation.Precision,
                    TargetUnit = structureUnits.Elevation.CurrentUnit,
                    OriginalUnit = nameof(Meter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Length)
                },
                ["hydraulicGradeLine"] = new()
                {
                    Precision = structureUnits.Elevation.Precision,
                    TargetUnit = structureUnits.Elevation.CurrentUnit,
                    OriginalUnit = nameof(Meter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Length)
                },
                ["maximumDepth"] = new()
                {
                    Precision = structureUnits.Distance.Precision,
                    TargetUnit = structureUnits.Distance.CurrentUnit,
                    OriginalUnit = nameof(Meter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Length)
                },
                ["maximumLevel"] = new()
                {
                    Precision = structureUnits.Elevation.Precision,
                    TargetUnit = structureUnits.Elevation.CurrentUnit,
                    OriginalUnit = nameof(Meter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Length)
                },
                ["maximumFloodedVolume"] = new()
                {
                    Precision = structureUnits.Volume.Precision,
                    TargetUnit = structureUnits.Volume.CurrentUnit,
                    OriginalUnit = nameof(CubicMeter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Volume)
                },
                ["totalDischargeVolume"] = new()
                {
                    Precision = structureUnits.Volume.Precision,
                    TargetUnit = structureUnits.Volume.CurrentUnit,
                    OriginalUnit = nameof(CubicMeter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Volume)
                },
                ["totalInflowVolume"] = new()
                {
                    Precision = structureUnits.Volume.Precision,
                    TargetUnit = structureUnits.Volume.CurrentUnit,
                    OriginalUnit = nameof(CubicMeter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Volume)
                },
                ["maximumVolume"] = new()
                {
                    Precision = structureUnits.Volume.Precision,
                    TargetUnit = structureUnits.Volume.CurrentUnit,
                    OriginalUnit = nameof(CubicMeter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Volume)
                },
                ["totalDischargeVolumes"] = new()
                {
                    Precision = structureUnits.Volume.Precision,
                    TargetUnit = structureUnits.Volume.CurrentUnit,
                    OriginalUnit = nameof(CubicMeter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Volume)
                },
                ["maximumOutfallOutflow"] = new()
                {
                    Precision = structureUnits.FlowRate.Precision,
                    TargetUnit = structureUnits.FlowRate.CurrentUnit,
                    OriginalUnit = nameof(LiterPerSecond),
                    UnitDimension = nameof(UnitTypeDimensionNames.FlowRate)
                },
                ["maximumOutflow"] = new()
                {
                    Precision = structureUnits.FlowRate.Precision,
                    TargetUnit = structureUnits.FlowRate.CurrentUnit,
                    OriginalUnit = nameof(LiterPerSecond),
                    UnitDimension = nameof(UnitTypeDimensionNames.FlowRate)
                },
                ["overallMaximumInflow"] = new()
                {
                    Precision = structureUnits.FlowRate.Precision,
                    TargetUnit = structureUnits.FlowRate.CurrentUnit,
                    OriginalUnit = nameof(LiterPerSecond),
                    UnitDimension = nameof(UnitTypeDimensionNames.FlowRate)
                },
                ["maximumOutflows"] = new()
                {
                    Precision = structureUnits.FlowRate.Precision,
                    TargetUnit = structureUnits.FlowRate.CurrentUnit,
                    OriginalUnit = nameof(LiterPerSecond),
                    UnitDimension = nameof(UnitTypeDimensionNames.FlowRate)
                },
                ["maximumApproachFlow"] = new()
                {
                    Precision = structureUnits.FlowRate.Precision,
                    TargetUnit = structureUnits.FlowRate.CurrentUnit,
                    OriginalUnit = nameof(LiterPerSecond),
                    UnitDimension = nameof(UnitTypeDimensionNames.FlowRate)
                },
                ["capturedFlow"] = new()
                {
                    Precision = structureUnits.FlowRate.Precision,
                    TargetUnit = structureUnits.FlowRate.CurrentUnit,
                    OriginalUnit = nameof(LiterPerSecond),
                    UnitDimension = nameof(UnitTypeDimensionNames.FlowRate)
                },
                ["bypassFlow"] = new()
                {
                    Precision = structureUnits.FlowRate.Precision,
                    TargetUnit = structureUnits.FlowRate.CurrentUnit,
                    OriginalUnit = nameof(LiterPerSecond),
                    UnitDimension = nameof(UnitTypeDimensionNames.FlowRate)
                },
                ["status"] = null
            },
            ["autodesk.aec.water:component.resultSummaries.stormWaterControl-1.0.0"] = new()
            {
                ["energyGradeLineDownstream"] = new()
                {
                    Precision = scwlUnits.Elevation.Precision,
                    TargetUnit = scwlUnits.Elevation.CurrentUnit,
                    OriginalUnit = nameof(Meter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Length)
                },
                ["energyGradeLineUpstream"] = new()
                {
                    Precision = scwlUnits.Elevation.Precision,
                    TargetUnit = scwlUnits.Elevation.CurrentUnit,
                    OriginalUnit = nameof(Meter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Length)
                },
                ["hydraulicGradeLineDownstream"] = new()
                {
                    Precision = scwlUnits.Elevation.Precision,
                    TargetUnit = scwlUnits.Elevation.CurrentUnit,
                    OriginalUnit = nameof(Meter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Length)
                },
                ["hydraulicGradeLineUpstream"] = new()
                {
                    Precision = scwlUnits.Elevation.Precision,
                    TargetUnit = scwlUnits.Elevation.CurrentUnit,
                    OriginalUnit = nameof(Meter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Length)
                },
                ["maximumDepth"] = new()
                {
                    Precision = scwlUnits.Distance.Precision,
                    TargetUnit = scwlUnits.Distance.CurrentUnit,
                    OriginalUnit = nameof(Meter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Length)
                },
                ["maximumAverageDepths"] = new()
                {
                    Precision = scwlUnits.Distance.Precision,
                    TargetUnit = scwlUnits.Distance.CurrentUnit,
                    OriginalUnit = nameof(Meter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Length)
                },
                ["maximumDownstreamDepth"] = new()
                {
                    Precision = scwlUnits.Distance.Precision,
                    TargetUnit = scwlUnits.Distance.CurrentUnit,
                    OriginalUnit = nameof(Meter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Length)
                },
                ["maximumDownstreamDepths"] = new()
                {
                    Precision = scwlUnits.Distance.Precision,
                    TargetUnit = scwlUnits.Distance.CurrentUnit,
                    OriginalUnit = nameof(Meter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Length)
                },
                ["maximumDownstreamLevel"] = new()
                {
                    Precision = scwlUnits.Elevation.Precision,
                    TargetUnit = scwlUnits.Elevation.CurrentUnit,
                    OriginalUnit = nameof(Meter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Length)
                },
                ["maximumLevel"] = new()
                {
                    Precision = scwlUnits.Elevation.Precision,
                    TargetUnit = scwlUnits.Elevation.CurrentUnit,
                    OriginalUnit = nameof(Meter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Length)
                },
                ["maximumUpstreamDepth"] = new()
                {
                    Precision = scwlUnits.Distance.Precision,
                    TargetUnit = scwlUnits.Distance.CurrentUnit,
                    OriginalUnit = nameof(Meter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Length)
                },
                ["maximumUpstreamDepths"] = new()
                {
                    Precision = scwlUnits.Distance.Precision,
                    TargetUnit = scwlUnits.Distance.CurrentUnit,
                    OriginalUnit = nameof(Meter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Length)
                },
                ["maximumUpstreamLevel"] = new()
                {
                    Precision = scwlUnits.Elevation.Precision,
                    TargetUnit = scwlUnits.Elevation.CurrentUnit,
                    OriginalUnit = nameof(Meter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Length)
                },
                ["totalDischargeVolume"] = new()
                {
                    Precision = scwlUnits.Volume.Precision,
                    TargetUnit = scwlUnits.Volume.CurrentUnit,
                    OriginalUnit = nameof(CubicMeter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Volume)
                },
                ["totalDischargeVolumes"] = new()
                {
                    Precision = scwlUnits.Volume.Precision,
                    TargetUnit = scwlUnits.Volume.CurrentUnit,
                    OriginalUnit = nameof(CubicMeter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Volume)
                },
                ["maximumFloodedVolume"] = new()
                {
                    Precision = scwlUnits.Volume.Precision,
                    TargetUnit = scwlUnits.Volume.CurrentUnit,
                    OriginalUnit = nameof(CubicMeter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Volume)
                },
                ["maximumVolume"] = new()
                {
                    Precision = scwlUnits.Volume.Precision,
                    TargetUnit = scwlUnits.Volume.CurrentUnit,
                    OriginalUnit = nameof(CubicMeter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Volume)
                },
                ["totalInflowVolume"] = new()
                {
                    Precision = scwlUnits.Volume.Precision,
                    TargetUnit = scwlUnits.Volume.CurrentUnit,
                    OriginalUnit = nameof(CubicMeter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Volume)
                },
                ["totalLostVolume"] = new()
                {
                    Precision = scwlUnits.Volume.Precision,
                    TargetUnit = scwlUnits.Volume.CurrentUnit,
                    OriginalUnit = nameof(CubicMeter),
                    UnitDimension = nameof(UnitTypeDimensionNames.Volume)
                },
                ["maxInfiltration"] = new()
                {
                    Precision = scwlUnits.FlowRate.Precision,
                    TargetUnit = scwlUnits.FlowRate.CurrentUnit,
                    OriginalUnit = nameof(LiterPerSecond),
                    UnitDimension = nameof(UnitTypeDimensionNames.FlowRate)
                },
                ["maximumOutflow"] = new()
                {
                    Precision = scwlUnits.FlowRate.Precision,
                    TargetUnit = scwlUnits.FlowRate.CurrentUnit,
                    OriginalUnit = nameof(LiterPerSecond),
                    UnitDimension = nameof(UnitTypeDimensionNames.FlowRate)
                },
                ["maximumOutflows"] = new()
                {
                    Precision = scwlUnits.FlowRate.Precision,
                    TargetUnit = scwlUnits.FlowRate.CurrentUnit,
                    OriginalUnit = nameof(LiterPerSecond),
                    UnitDimension = nameof(UnitTypeDimensionNames.FlowRate)
                },
                ["maximumOutfallOutflow"] = new()
                {
                    Precision = scwlUnits.FlowRate.Precision,
                    TargetUnit = scwlUnits.FlowRate.CurrentUnit,
                    OriginalUnit = nameof(LiterPerSecond),
                    UnitDimension = nameof(UnitTypeDimensionNames.FlowRate)
                },
                ["overallMaximumInflow"] = new()
                {
                    Precision = scwlUnits.FlowRate.Precision,
                    TargetUnit = scwlUnits.FlowRate.CurrentUnit,
                    OriginalUnit = nameof(LiterPerSecond),
                    UnitDimension = nameof(UnitTypeDimensionNames.FlowRate)
                },
                ["halfDrainDownTime"] = new()
                {
                    Precision = scwlUnits.Time.Precision,
                    TargetUnit = scwlUnits.Time.CurrentUnit,
                    OriginalUnit = nameof(Minute),
                    UnitDimension = nameof(UnitTypeDimensionNames.Time)
                },
                ["status"] = null,
                ["percentageAvailable"] = null
            }
        };
    }
}

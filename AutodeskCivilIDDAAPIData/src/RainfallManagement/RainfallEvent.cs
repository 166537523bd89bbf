/*
 * Holds one rainfall event: a required id, label and storm detail, an optional increase-rainfall
 * detail, and created and updated timestamps. Each detail pairs an analysis-model object with a
 * flag saying whether it is used in analysis.
 */
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

public class RainfallEvent
{
    public required string id { get; set; }

    public required string eventLabel { get; set; }
    public required StormDetail storm { get; set; }

    public IncreaseRainfallDetail increaseRainfall { get; set; }

    public DateTime created { get; set; }
    public DateTime updated { get; set; }
}

public class StormDetail
{
    public required bool useInAnalysis { get; set; }
    public required Autodesk_aec_water_rainfall_baseStormDetail_1_0_0 stormDetail { get; set; }
}

public class IncreaseRainfallDetail
{
    public bool useInAnalysis { get; set; }
    /// <summary>
    /// Starts as a fresh object, so the inner value is non-null unless a caller assigns null.
    /// </summary>
    public Autodesk_aec_water_rainfall_baseIncreaseRainfall_1_0_0 increaseRainfall { get; set; } = new();
}

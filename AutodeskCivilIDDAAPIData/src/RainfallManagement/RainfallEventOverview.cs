/*
 * Summary views of a rainfall event, each tied to an event id and a storm id. Known and
 * distribution-based events add a required duration and an optional runtime. Distribution-based
 * events also add a temporal pattern reference and a profile type that may be absent. IDF events
 * instead add a return period with duration–intensity pairs.
 */
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

public class RainfallEventOverview
{
    public required string eventId { get; set; }
    public required string eventLabel { get; set; }
    public required bool useInAnalysis { get; set; }
    public required string stormId { get; set; }
}

public class DynamicRainfallEventOverview : RainfallEventOverview
{
    /// <summary>
    /// Defaults to zero when no runtime is given, while duration must always be set.
    /// </summary>
    public double runtime { get; set; } = 0.0;
    public required double duration { get; set; }
}

/// <summary>
/// Adds no members and exists only so the known kind can be told apart by its type.
/// </summary>
public class KnownRainfallEventOverview : DynamicRainfallEventOverview
{

}

public class DistributionBasedRainfallEventOverview : DynamicRainfallEventOverview
{
    public string temporalPatternRef { get; set; }
    public Autodesk_aec_water_distributionBasedRainfallTemporalPattern_1_0_0ProfileType? profileType { get; set; }
}

public class IdfRainfallEventOverview : RainfallEventOverview
{
    public required double returnPeriod { get; set; }
    public required ICollection<Autodesk_aec_water_rainfall_idf_durationIntensity_1_0_0> durationIntensities { get; set; }
}

/*
 * Temporal pattern summary that carries a duration in place of the time-rain pairs.
 */
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

public class TemporalPatternOverview
{
    public required string id { get; set; }
    public required string label { get; set; }
    public required Rainfall rainfall { get; set; }
    public required Autodesk_aec_water_distributionBasedRainfallTemporalPattern_1_0_0ProfileType profileType { get; set; }
    public required double duration { get; set; }

    /// <summary>
    /// Copies every property by plain assignment. If Rainfall is a reference type, the clone shares
    /// that object with the original.
    /// </summary>
    public TemporalPatternOverview Clone()
    {
        return new TemporalPatternOverview
        {
            id = id,
            label = label,
            rainfall = rainfall,
            profileType = profileType,
            duration = duration
        };
    }
}

/*
 * One return period of an imported IDF table with its duration/intensity pairs.
 */
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;

namespace Autodesk.Civil.IDDA.API.Data.AnalysisCriteria;

public class IDFRainfallEvent
{
    public string eventId { get; set; } = "";
    public string stormGuid { get; set; } = "";
    public double returnPeriod { get; set; }
    public List<Autodesk_aec_water_rainfall_idf_durationIntensity_1_0_0> durationIntensities { get; set; } = [];
}

/*
 * Complete temporal pattern in which every member is required. The newer exporter turns each one
 * into a custom distribution plus a matching metadata entry.
 */
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;


public class TemporalPattern
{
    public required string id { get; set; }
    public required string label { get; set; }
    public required Rainfall rainfall { get; set; }
    public required ICollection<Autodesk_aec_water_distributionBasedRainfallTimeRain_1_0_0> timeRains { get; set; }
    public required Autodesk_aec_water_distributionBasedRainfallTemporalPattern_1_0_0ProfileType profileType { get; set; }
}

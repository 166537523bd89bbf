/*
 * Exposes the read-only type id of a base rainfall info object.
 */
namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel;

public interface Autodesk_aec_water_baseRainfall_1_0_0_infoObj
{
    string Typeid { get; }
}

/*
 * Velocity method settings: a fixed type string plus a roughness value.
 */
namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    public class VelocityCalculation
    {
        public string type { get; set; } = "ColebrookWhite";
        public double roughness { get; set; }
    }
}

/*
 * Roughness record with the type tag "Manningsn" and a coefficient that defaults to 0.01.
 */
namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    public class Manningsn
    {
        public string type { get; set; } = "Manningsn";

        public double coefficient { get; set; } = 0.01;
    }
}

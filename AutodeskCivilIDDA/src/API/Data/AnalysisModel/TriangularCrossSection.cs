/*
 * Stores a height and a side slope for a cross section whose type tag defaults to "Triangular".
 */
namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    public class TriangularCrossSection : ICrossSection
    {
        public double height { get; set; }

        public double sideSlope { get; set; }

        public string type { get; set; } = "Triangular";
    }
}

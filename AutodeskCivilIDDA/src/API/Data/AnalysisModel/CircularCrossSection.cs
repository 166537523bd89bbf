/*
 * Stores a diameter and a centre point for a cross section whose type tag defaults to "Circular".
 */
namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    public class CircularCrossSection : ICrossSection
    {
        public double diameter { get; set; }

        public string type { get; set; } = "Circular";

        public Point2D centrePoint { get; set; } = new Point2D();
    }
}

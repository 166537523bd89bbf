/*
 * Stores a point list, a height and a closed flag for a cross section whose type tag is "Custom".
 * The point list starts empty.
 */
namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    public class CustomCrossSection : ICrossSection
    {
        public List<Point2D> points { get; set; } = new List<Point2D>();

        public double height { get; set; }

        public bool closed { get; set; }

        public string type { get; set; } = "Custom";
    }
}

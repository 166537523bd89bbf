/*
 * Stores a width and a height for a cross section whose type tag defaults to "Elliptical".
 */
namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    public class EllipticalCrossSection : ICrossSection
    {
        public double width { get; set; }

        public double height { get; set; }

        public string type { get; set; } = "Elliptical";
    }
}

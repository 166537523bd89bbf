/*
 * Stores a width, a height and an optional side slope (null when absent) for a cross section typed
 * "Rectangular".
 */
namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    public class RectangularCrossSection : ICrossSection
    {
        public double width { get; set; }

        public double height { get; set; }

        public double? sideSlope { get; set; }

        public string type { get; set; } = "Rectangular";
    }
}

/*
 * Stores only a height for a cross section whose type tag is "Egg".
 */
namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    public class EggCrossSection : ICrossSection
    {
        public double height { get; set; }

        public string type { get; set; } = "Egg";
    }
}

/*
 * Outfall placeholder whose only data is its fixed type string.
 */
namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    public class OutfallDetail
    {
        public string type { get; set; } = "BaseOutfall";
    }
}

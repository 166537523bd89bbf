/*
 * One row of a depth, area and volume table, held as three plain doubles.
 */
namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    public class DepthAreaVolumeRecord
    {
        public double depth { get; set; }
        public double area { get; set; }
        public double volume { get; set; }
    }
}

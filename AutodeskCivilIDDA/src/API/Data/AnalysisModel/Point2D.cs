/*
 * Plain x and y pair, copied field by field from an AutoCAD Point2d with no unit conversion.
 */
namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    public class Point2D
    {
        public double x { get; set; }
        public double y { get; set; }
        public Point2D() { }
        public Point2D(Autodesk.AutoCAD.Geometry.Point2d pt)
        {
            this.x = pt.X;
            this.y = pt.Y;
        }
    };
}

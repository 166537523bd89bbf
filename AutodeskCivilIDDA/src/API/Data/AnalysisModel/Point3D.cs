/*
 * Plain x, y and z triple. The Point3d constructor copies raw coordinates with no unit conversion,
 * unlike Inflow, which converts each axis itself.
 */
namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    public class Point3D
    {
        public double x { get; set; }
        public double y { get; set; }
        public double z { get; set; }
        public Point3D() { }
        public Point3D(Autodesk.AutoCAD.Geometry.Point3d pt)
        {
            this.x = pt.X;
            this.y = pt.Y;
            this.z = pt.Z;
        }
    };

}

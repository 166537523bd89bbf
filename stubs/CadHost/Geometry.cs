// Stand-in for the CAD host's API: points and point collections.
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.Geometry
{
    public struct Point2d
    {
        [JsonConstructor]
        public Point2d(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }
        public double Y { get; }
    }

    public struct Point3d
    {
        [JsonConstructor]
        public Point3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }
    }

    /// <summary>
    /// These are plain Lists here, whereas AutoCAD's point collections are disposable wrappers.
    /// </summary>
    public class Point2dCollection : List<Point2d> { }

    public class Point3dCollection : List<Point3d> { }
}

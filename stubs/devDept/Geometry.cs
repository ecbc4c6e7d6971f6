// Stand-in for devDept Eyeshot (commercial CAD control): geometry types with real math,
// only the members this project calls.
using System;

namespace devDept.Geometry
{
    public class Point3D
    {
        public double X, Y, Z;

        public Point3D() { }

        public Point3D(double x, double y, double z = 0) { X = x; Y = y; Z = z; }

        public override string ToString() { return string.Format("{0}, {1}, {2}", X, Y, Z); }
    }

    /// <summary>A 4x4 affine transformation (row-major 3x4 part used).</summary>
    public class Transformation
    {
        public double[,] Matrix = new double[4, 4] { { 1, 0, 0, 0 }, { 0, 1, 0, 0 }, { 0, 0, 1, 0 }, { 0, 0, 0, 1 } };

        public Point3D Apply(Point3D p)
        {
            var m = Matrix;
            return new Point3D(m[0, 0] * p.X + m[0, 1] * p.Y + m[0, 2] * p.Z + m[0, 3],
                               m[1, 0] * p.X + m[1, 1] * p.Y + m[1, 2] * p.Z + m[1, 3],
                               m[2, 0] * p.X + m[2, 1] * p.Y + m[2, 2] * p.Z + m[2, 3]);
        }
    }
}

namespace devDept.Graphics
{
    /// <summary>How a viewport camera projects the scene.</summary>
    public enum projectionType { Perspective, Orthographic }
}

namespace devDept.Eyeshot.Entities
{
    /// <summary>Base of everything a viewport draws.</summary>
    public abstract class Entity
    {
        public object EntityData { get; set; }
    }
}

namespace devDept.Eyeshot
{
    /// <summary>Where a viewport shows its toolbar.</summary>
    public enum toolBarPositionType { horizontalTopLeft, horizontalTopCenter, horizontalTopRight, leftButtomVert, rightButtomVert }
}

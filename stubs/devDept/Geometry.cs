// Stand-in for devDept Eyeshot (commercial CAD control): geometry types with real math,
// only the members this project calls.
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace devDept.Geometry
{
    [Serializable]
    public class Point2D : ICloneable
    {
        public double X, Y;

        public Point2D() { }

        public Point2D(double x, double y) { X = x; Y = y; }

        public object Clone() { return MemberwiseClone(); }
    }

    [Serializable]
    [TypeConverter(typeof(Point3DConverter))]
    public class Point3D : Point2D
    {
        public double Z;

        public Point3D() { }

        public Point3D(double x, double y, double z = 0) : base(x, y) { Z = z; }

        /// <summary>True when every coordinate differs by no more than the tolerance.</summary>
        public static bool AreEqual(Point3D a, Point3D b, double tolerance)
        {
            return Math.Abs(a.X - b.X) <= tolerance && Math.Abs(a.Y - b.Y) <= tolerance && Math.Abs(a.Z - b.Z) <= tolerance;
        }

        public override string ToString() { return string.Format("{0}, {1}, {2}", X, Y, Z); }
    }

    /// <summary>Lets a property grid open a point and set its X, Y and Z.</summary>
    public class Point3DConverter : ExpandableObjectConverter
    {
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            return new PropertyDescriptorCollection(new[] { "X", "Y", "Z" }.Select(name => (PropertyDescriptor)new FieldDescriptor(value.GetType().GetField(name))).ToArray());
        }

        private class FieldDescriptor : PropertyDescriptor
        {
            private readonly FieldInfo field;

            public FieldDescriptor(FieldInfo field) : base(field.Name, null) { this.field = field; }

            public override Type ComponentType { get { return field.DeclaringType; } }
            public override Type PropertyType { get { return field.FieldType; } }
            public override bool IsReadOnly { get { return false; } }
            public override bool CanResetValue(object component) { return false; }
            public override void ResetValue(object component) { }
            public override bool ShouldSerializeValue(object component) { return false; }
            public override object GetValue(object component) { return field.GetValue(component); }

            public override void SetValue(object component, object value)
            {
                field.SetValue(component, value);
                OnValueChanged(component, EventArgs.Empty);
            }
        }
    }

    [Serializable]
    public class Vector3D : Point3D
    {
        public Vector3D() { }

        public Vector3D(double x, double y, double z) : base(x, y, z) { }

        /// <summary>Turns the vector round, in place.</summary>
        public void Negate() { X = -X; Y = -Y; Z = -Z; }
    }

    /// <summary>A 4x4 affine transformation (row-major 3x4 part used).</summary>
    [Serializable]
    public class Transformation
    {
        public double[,] Matrix = new double[4, 4] { { 1, 0, 0, 0 }, { 0, 1, 0, 0 }, { 0, 0, 1, 0 }, { 0, 0, 0, 1 } };

        private void Identity()
        {
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    Matrix[i, j] = i == j ? 1 : 0;
        }

        /// <summary>Makes this a translation by the vector.</summary>
        public void Translation(Vector3D v)
        {
            Identity();
            Matrix[0, 3] = v.X; Matrix[1, 3] = v.Y; Matrix[2, 3] = v.Z;
        }

        /// <summary>Makes this a scaling about the origin by the vector's factors.</summary>
        public void Scale(Vector3D v)
        {
            Identity();
            Matrix[0, 0] = v.X; Matrix[1, 1] = v.Y; Matrix[2, 2] = v.Z;
        }

        /// <summary>Makes this a rotation by the angle (radians) about the axis through the origin.</summary>
        public void Rotation(double angle, Vector3D axis)
        {
            Identity();
            double l = Math.Sqrt(axis.X * axis.X + axis.Y * axis.Y + axis.Z * axis.Z);
            double x = axis.X / l, y = axis.Y / l, z = axis.Z / l, c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            Matrix[0, 0] = t * x * x + c; Matrix[0, 1] = t * x * y - s * z; Matrix[0, 2] = t * x * z + s * y;
            Matrix[1, 0] = t * x * y + s * z; Matrix[1, 1] = t * y * y + c; Matrix[1, 2] = t * y * z - s * x;
            Matrix[2, 0] = t * x * z - s * y; Matrix[2, 1] = t * y * z + s * x; Matrix[2, 2] = t * z * z + c;
        }

        public Point3D Apply(Point3D p)
        {
            var m = Matrix;
            return new Point3D(m[0, 0] * p.X + m[0, 1] * p.Y + m[0, 2] * p.Z + m[0, 3],
                               m[1, 0] * p.X + m[1, 1] * p.Y + m[1, 2] * p.Z + m[1, 3],
                               m[2, 0] * p.X + m[2, 1] * p.Y + m[2, 2] * p.Z + m[2, 3]);
        }

        /// <summary>The transformation that applies b first, then a.</summary>
        public static Transformation operator *(Transformation a, Transformation b)
        {
            var r = new Transformation();
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                {
                    double sum = 0;
                    for (int k = 0; k < 4; k++)
                        sum += a.Matrix[i, k] * b.Matrix[k, j];
                    r.Matrix[i, j] = sum;
                }
            return r;
        }
    }
}

namespace devDept.Graphics
{
    /// <summary>How a viewport camera projects the scene.</summary>
    public enum projectionType { Perspective, Orthographic }
}

namespace devDept.Eyeshot
{
    /// <summary>Where a viewport shows its toolbar.</summary>
    public enum toolBarPositionType { horizontalTopLeft, horizontalTopCenter, horizontalTopRight, leftButtomVert, rightButtomVert }

    /// <summary>What a mouse click or drag in the viewport does.</summary>
    public enum actionType { None, SelectByPick, SelectByBox }

    /// <summary>The side the viewport looks from.</summary>
    public enum viewType { Top, Front, Left, Right }
}

/*
 * Holds a single-precision 3D vector and builds new vectors from it instead of changing it in
 * place. Normalize, Negate, Cross and subtraction each return a fresh instance, and Equals
 * compares components within a fixed tolerance. createXform turns three vectors into a
 * ScanPackHelper transform with no translation.
 */
using System;
using devDept.Geometry;

namespace JalvaTor.Devices.Robot.Calibration
{
    class Vector3D
    {
        /// <summary>
        /// Components are single precision, so the Point3D constructor narrows each double
        /// coordinate to float.
        /// </summary>
        public float X, Y, Z;
        public Vector3D(float x_, float y_, float z_)
        {
            X = x_;
            Y = y_;
            Z = z_;
        }
        public Vector3D()
        {
            X = 0;
            Y = 0;
            Z = 0;
        }
        public Vector3D(Point3D point)
        {
            X = (float)point.X;
            Y = (float)point.Y;
            Z = (float)point.Z;
        }
        public Vector3D Normalize()
        {
            Vector3D result = new Vector3D();
            // Each component is divided by the Euclidean length, so (3,0,4), whose length is 5,
            // becomes (0.6,0,0.8).
            float scale = GetDistance();
            result.X = X / scale;
            result.Y = Y / scale;
            result.Z = Z / scale;
            return result;
        }
        public Vector3D Negate()
        {
            return new Vector3D()
            {
                X = -1 * X,
                Y = -1 * Y,
                Z = -1 * Z,
            };
        }
        private float GetDistance()
        {
            return (float)Math.Sqrt(Math.Pow(X, 2) + Math.Pow(Y, 2) + Math.Pow(Z, 2));
        }
        public static Vector3D Cross(Vector3D alpha, Vector3D beta)
        {
            // Both inputs are normalized first, so the result's length is the sine of the angle
            // between them: (1,0,0) and (0,2,0) give (0,0,1), not (0,0,2).
            alpha = alpha.Normalize();
            beta = beta.Normalize();
            float x = alpha.Y * beta.Z - alpha.Z * beta.Y,
            y = alpha.Z * beta.X - alpha.X * beta.Z,
            z = alpha.X * beta.Y - alpha.Y * beta.X;
            return new Vector3D(x, y, z);
        }
        /// <summary>
        /// Equals allows a tolerance, so equal vectors may differ in every component; one hash
        /// for all keeps them in the same bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }
        /// <summary>
        /// Two vectors are equal when every component differs by at most this absolute amount, with
        /// the bound itself counted as equal.
        /// </summary>
        private static readonly float precision = 0.00005f;
        public override bool Equals(object obj)
        {
            if (obj is Vector3D &&
                Math.Abs(X - ((Vector3D)obj).X) <= precision &&
                Math.Abs(Y - ((Vector3D)obj).Y) <= precision &&
                Math.Abs(Z - ((Vector3D)obj).Z) <= precision)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public static Vector3D operator -(Vector3D first, Vector3D second)
        {
            return new Vector3D()
            {
                X = first.X - second.X,
                Y = first.Y - second.Y,
                Z = first.Z - second.Z
            };
        }
        public static ScanPackHelper.Xform_3d_type createXform(Vector3D x, Vector3D y, Vector3D z)
        {
            // Vector x fills Xx, Yx and Zx, y fills the fields ending in y, and z fills those
            // ending in z.
            return new ScanPackHelper.Xform_3d_type()
            {
                Dx = 0,
                Dy = 0,
                Dz = 0,
                Xx = x.X,
                Yx = x.Y,
                Zx = x.Z,
                Xy = y.X,
                Yy = y.Y,
                Zy = y.Z,
                Xz = z.X,
                Yz = z.Y,
                Zz = z.Z
            };
        }
    }
}

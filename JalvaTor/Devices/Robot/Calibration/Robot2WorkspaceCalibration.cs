/*
 * Builds a transform from robot coordinates into a workspace frame taught by points. The frame's
 * origin is the taught origin, and its axes point from there toward the taught x and y points,
 * plus an optional taught z point. CreateXform checks the points, takes differences from the
 * origin and negates axes as asked. It derives z by cross product when none was taught,
 * normalizes, and then adds the translation through ScanPackLib.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.Serialization;
using ScanPackHelper;
using devDept.Geometry;
namespace JalvaTor.Devices.Robot.Calibration
{
    class Robot2WorkspaceCalibration
    {
        //List of point used to generate the Robot2Workspace transformation Matrix
        Vector3D originVector;
        /// <summary>
        /// Each is null until set; CreateXform requires origin, x and y, and z is optional.
        /// </summary>
        Vector3D xVector;
        Vector3D yVector;
        Vector3D zVector;
        public Robot2WorkspaceCalibration() { }

        //Add a data point to the calibration
        public void SetVector(Vector vector, Point3D point)
        {
            switch (vector)
            {
                // Setting the same axis again replaces the earlier point.
                case Vector.o:
                    originVector = new Vector3D(point);
                    break;
                case Vector.x:
                    xVector = new Vector3D(point);
                    break;
                case Vector.y:
                    yVector = new Vector3D(point);
                    break;
                case Vector.z:
                    zVector = new Vector3D(point);
                    break;
                default:
                    throw new System.ArgumentException(CalibrationUtility.enumExceptionMessage);
            }
        }
        public Xform_3d_type CreateXform(Xform_3d_type tcp, bool[] positive_direction)
        {
            // Worked on as locals, so the taught points stay as set and a second call gives the
            // same transform.
            Vector3D xVector = this.xVector, yVector = this.yVector, zVector = this.zVector;
            if (xVector == null || yVector == null)
                throw new System.ArgumentNullException(CalibrationUtility.nullDataExceptionMessage);

            if (originVector == null)
                throw new System.ArgumentNullException(CalibrationUtility.originNotSetExceptionMessage);

            if (xVector.Equals(yVector) || xVector.Equals(originVector) || yVector.Equals(originVector))
                throw new System.InvalidOperationException(CalibrationUtility.duplicateDataExceptionMessage);
            if (zVector != null)
            {
                if (zVector.Equals(xVector) || zVector.Equals(yVector) || zVector.Equals(originVector))
                    throw new System.InvalidOperationException(CalibrationUtility.duplicateDataExceptionMessage);
            }
            
            //find difference
            xVector -= originVector;
            yVector -= originVector;

            //check if negation needed
            if (!positive_direction[Convert.ToInt32(Vector.x)])
                xVector = xVector.Negate();
            if (!positive_direction[Convert.ToInt32(Vector.y)])
                yVector = yVector.Negate();

            //orthogonalize z
            if (zVector != null)
            {
                // A taught z is only shifted by the origin: it is neither negated nor made
                // perpendicular to x and y. When z is missing it is derived as x × y, which is
                // perpendicular to both.
                zVector -= originVector;
            }
            else
                zVector = Vector3D.Cross(xVector, yVector);

            //normalize
            xVector = xVector.Normalize();
            yVector = yVector.Normalize();
            zVector = zVector.Normalize();
            
            
            // The axes are the rows, so a robot point maps to its x, y and z along them; the origin maps to (0,0,0).
         Xform_3d_type workspaceXform = Vector3D.createXform(new Vector3D(xVector.X, yVector.X, zVector.X), new Vector3D(xVector.Y, yVector.Y, zVector.Y), new Vector3D(xVector.Z, yVector.Z, zVector.Z));

            //create transformation to origin

            Xform_3d_type originOffset = new Xform_3d_type();
            // Example: origin (100,50,0) gives offset (-100,-50,0).
            originOffset.Dx = -originVector.X;
            originOffset.Dy = -originVector.Y;
            originOffset.Dz = -originVector.Z;

            Xform_3d_type temp = new Xform_3d_type();
          // Only the product's translation is copied back; the rotation rows built above are kept.
          ScanPackLib.spk_mult_xform(ref workspaceXform, ref originOffset, ref temp);
          workspaceXform.Dx = temp.Dx;
          workspaceXform.Dy = temp.Dy;
          workspaceXform.Dz = temp.Dz;
          return workspaceXform;
        }
    }
}

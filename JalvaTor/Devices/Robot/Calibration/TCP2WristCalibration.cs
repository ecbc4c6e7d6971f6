/*
 * Derives the rotation between wrist axes and scanner axes from calibration readings. Each reading
 * says that moving the wrist along one axis moved the scanner along another. setVector stores, for
 * that wrist axis, the scanner's unit vector, negated when the wrist moved the negative way.
 * createXform passes the three stored vectors to Vector3D.createXform.
 */
using System;
using System.Xml.Serialization;
using ScanPackHelper;
using devDept.Geometry;
using devDept.Graphics;
namespace JalvaTor.Devices.Robot.Calibration
{
    class TCP2WristCalibration
    {

        //vectors that are constant for rev 1.x
        static Vector3D scannerXPVector = new Vector3D(1,0,0);
        static Vector3D scannerXNVector = new Vector3D(-1,0,0);
        static Vector3D scannerYPVector = new Vector3D(0,1,0);
        static Vector3D scannerYNVector = new Vector3D(0,-1,0);

        static Vector3D scannerZPVector = new Vector3D(0,0,1);
        static Vector3D scannerZNVector = new Vector3D(0,0,-1);

        /// <summary>
        /// Each is null until a reading for that wrist axis arrives.
        /// </summary>
        Vector3D xVector;
        Vector3D yVector;
        Vector3D zVector;

        public TCP2WristCalibration() { }

        public void setVector(CalibrationDatum cal)
        {
            //do not set this vector if no movement was given.
            if (cal.getScannerDirection() != ScannerDirection.o && cal.getWristDirection() != WristDirection.o)
            {


                // Example: wrist x_n with scanner y_p stores -(0,1,0) = (0,-1,0) in xVector, the
                // same as wrist x_p with scanner y_n.
                switch (cal.getWristDirection())
                {
                    case WristDirection.x_p:
                        xVector = getUnitVector(cal.getScannerDirection(), true);
                        break;
                    case WristDirection.x_n:
                        xVector = getUnitVector(cal.getScannerDirection(), false);
                        break;
                    case WristDirection.y_p:
                        yVector = getUnitVector(cal.getScannerDirection(), true);
                        break;
                    case WristDirection.y_n:
                        yVector = getUnitVector(cal.getScannerDirection(), false);
                        break;
                    case WristDirection.z_p:
                        zVector = getUnitVector(cal.getScannerDirection(), true);
                        break;
                    case WristDirection.z_n:
                        zVector = getUnitVector(cal.getScannerDirection(), false);
                        break;
                    default:
                        // Any wrist value other than the six axis directions throws; o is filtered
                        // out above.
                        throw new System.ArgumentException(CalibrationUtility.enumExceptionMessage);
                }
            }
        }

        Vector3D getUnitVector(ScannerDirection scannerDirection, bool positive)
        {
            // ScannerDirection.o falls to the default and throws, but setVector filters it out
            // beforehand.
            switch (scannerDirection)
            {
                case ScannerDirection.x_p:
                    if (positive)
                        return scannerXPVector;
                    else
                        return scannerXPVector.Negate();

                case ScannerDirection.x_n:
                    if (positive)
                        return scannerXNVector;
                    else
                        return scannerXNVector.Negate();

                case ScannerDirection.y_p:
                    if (positive)
                        return scannerYPVector;
                    else
                        return scannerYPVector.Negate();

                case ScannerDirection.y_n:
                    if (positive)
                        return scannerYNVector;
                    else
                        return scannerYNVector.Negate();

                case ScannerDirection.z_p:
                    if (positive)
                        return scannerZPVector;
                    else
                        return scannerZPVector.Negate();

                case ScannerDirection.z_n:
                    if (positive)
                        return scannerZNVector;
                    else
                        return scannerZNVector.Negate();
                default:
                    throw new System.ArgumentException(CalibrationUtility.enumExceptionMessage);
            }
        }
        //called once to generate a transformation self-consistent with the vector methods
        public Xform_3d_type createXform()
        {
            // Uses the vectors as held: a wrist axis with no reading is passed as null, and a
            // later reading for an axis replaces the earlier one.
            return Vector3D.createXform(xVector, yVector, zVector);
        }
    }
}

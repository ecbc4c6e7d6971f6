/*
 * Holds one calibration reading: the wrist's move direction, the scanner direction seen and the
 * recorded 3D point. Points compare within a 0.001 tolerance, and directions compare by exact enum
 * value. The constructor that takes a descriptive direction converts it to an axis direction
 * first.
 */
using System;
using System.Xml.Serialization;
using devDept.Graphics;
using devDept.Geometry;
namespace JalvaTor.Devices.Robot.Calibration
{
    class CalibrationDatum
    {
        WristDirection wristDirection;
        ScannerDirection scannerDirection;
        Point3D recordedPoint;
        /// <summary>
        /// Tolerance passed to Point3D.AreEqual, in the units of the recorded points.
        /// </summary>
        static readonly double precision = 0.001;

        /// <summary>
        /// Leaves all three fields at their defaults.
        /// </summary>
        public CalibrationDatum() { }
        public CalibrationDatum(WristDirection w, ScannerDirection d, Point3D p)
        {
            scannerDirection = d;
            recordedPoint = p;
            wristDirection = w;
        }
        public CalibrationDatum(WristDirection w, ScannerDirectionDescriptive d, Point3D p)
        {
            // recalculate d into the absolutely specified scanner direction vector. descriptive vectors should only be used to simplify the program ui
            scannerDirection = scannerRelativeToAbsolute(d);
            recordedPoint = p;
            wristDirection = w;
        }
        //this allows the user to have easy-to-understand descriptions of the directions, whereas the algorithm uses strict x_p, etc.
        public ScannerDirection scannerRelativeToAbsolute(ScannerDirectionDescriptive input)
        {
            // Example: logoForwards maps to y_n and logoBackwards to y_p, so forward is negative
            // y; noMovement maps to o, which TCP2WristCalibration skips.
            switch (input)
            {
                case ScannerDirectionDescriptive.logoBackwards:
                    return ScannerDirection.y_p;
                case ScannerDirectionDescriptive.logoDown:
                    return ScannerDirection.z_n;
                case ScannerDirectionDescriptive.logoForwards:
                    return ScannerDirection.y_n;
                case ScannerDirectionDescriptive.logoLeft:
                    return ScannerDirection.x_n;
                case ScannerDirectionDescriptive.logoRight:
                    return ScannerDirection.x_p;
                case ScannerDirectionDescriptive.logoUp:
                    return ScannerDirection.z_p;
                case ScannerDirectionDescriptive.noMovement:
                    return ScannerDirection.o;
                default:
                    // Any value other than the seven listed, such as an integer cast to the enum,
                    // throws.
                    throw new System.ArgumentException(CalibrationUtility.enumExceptionMessage);
            }
        }
        public bool equalPoints(CalibrationDatum other)
        {
            // other must be non-null, since its point is read directly.
            return Point3D.AreEqual(recordedPoint, other.recordedPoint, precision);
        }
        public bool equalPoints(Point3D other)
        {
            return Point3D.AreEqual(recordedPoint, other, precision);

        }
        public bool equalDirections(CalibrationDatum other)
        {
            // Compares scanner directions only; the wrist direction and the point are ignored.
            return scannerDirection == other.scannerDirection;
        }
        public ScannerDirection getScannerDirection()
        {
            return scannerDirection;
        }

        public WristDirection getWristDirection()
        {
            return wristDirection;
        }
        public Point3D getPoint()
        {
            return recordedPoint;
        }
        public static bool positiveDirection(ScannerDirection dir)
        {
            // o and every _n value count as not positive.
            return dir == ScannerDirection.x_p ||
                dir == ScannerDirection.y_p ||
                dir == ScannerDirection.z_p;
        }
    }
}

/*
 * Turns the pixel endpoints of a line segment into x and y distances. Each is scaled by the
 * configured field-of-view width divided by a fixed image width of 1200 pixels.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Linq;
using ScanPackHelper;

namespace JalvaTor.Devices.Robot.Calibration
{
    class TCPCalibration
    {
        static int getCameraWidthPixels()
        {
            return 1200;
        }
        public static PointDifference CalculateDifference(LineSegment points, EVRARIAWeldConfig.CameraSettingsClass settings)
        {
            // Both axes use the width factor. Example: Start (100,40) and End (300,10) give pixel
            // distances 200 and 30, each multiplied by it.
            float widthCorrectionFactor = settings.CameraFOVWidth / getCameraWidthPixels();
            PointDifference difference = new PointDifference();
            difference.x = Math.Abs(points.Start.X - points.End.X) * widthCorrectionFactor;
            difference.y = Math.Abs(points.Start.Y - points.End.Y) * widthCorrectionFactor;
            return difference;
        }
    }
}

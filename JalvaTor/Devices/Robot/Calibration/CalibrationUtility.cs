namespace JalvaTor.Devices.Robot.Calibration
{
    /// <summary>A wrist move used to teach the TCP-to-wrist axes (o: no move; _p/_n: positive/negative).</summary>
    enum WristDirection { o, x_p, x_n, y_p, y_n, z_p, z_n }

    /// <summary>The scanner axis a wrist move showed (o: no move; _p/_n: positive/negative).</summary>
    enum ScannerDirection { o, x_p, x_n, y_p, y_n, z_p, z_n }

    /// <summary>The scanner direction as the operator sees it, relative to the logo on the head.</summary>
    enum ScannerDirectionDescriptive { logoBackwards, logoDown, logoForwards, logoLeft, logoRight, logoUp, noMovement }

    /// <summary>A taught point: x, y and z index the positive_direction flags of Robot2WorkspaceCalibration.</summary>
    enum Vector { x = 0, y = 1, z = 2, o = 3 }

    static class CalibrationUtility
    {
        public const string enumExceptionMessage = "Unknown direction or vector.";
        public const string nullDataExceptionMessage = "The x and y points must both be taught.";
        public const string originNotSetExceptionMessage = "The origin must be taught.";
        public const string duplicateDataExceptionMessage = "Two taught points are the same.";
    }

    /// <summary>A distance in x and y, in field-of-view units.</summary>
    class PointDifference
    {
        public float x;
        public float y;
    }

    /// <summary>A segment between two image points (pixels).</summary>
    class LineSegment
    {
        public System.Drawing.PointF Start;
        public System.Drawing.PointF End;
    }
}

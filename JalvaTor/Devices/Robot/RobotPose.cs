namespace JalvaTor.Devices.Robot
{
    /// <summary>A robot pose: position in mm and the W, P, R angles in degrees.</summary>
    public class RobotPose
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public double RX { get; set; }
        public double RY { get; set; }
        public double RZ { get; set; }
    }
}

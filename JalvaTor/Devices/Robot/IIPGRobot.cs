using devDept.Geometry;

namespace JalvaTor.Devices.Robot
{
    /// <summary>A robot the program connects to, records trajectories from and tracks.</summary>
    public interface IIPGRobot
    {
        EVRARIAWeldConfig EVRARIAWeldConfig { set; }

        bool isConnected { get; }

        bool Connect();

        void Disconnect();

        /// <summary>Teaches the robot-to-workspace transform that the reported locations go through.</summary>
        void Calibration();

        /// <summary>Lets the operator record a trajectory into a CSV file in folderPath.</summary>
        void GetTrajectory(string folderPath);

        /// <summary>Returns the position; rotation receives the roll, pitch and yaw (W, P, R).</summary>
        Point3D GetCurrentLocation(ref Point3D rotation);
    }
}

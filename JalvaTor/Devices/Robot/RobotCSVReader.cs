using System;
using ScanPackHelper;

namespace JalvaTor.Devices.Robot
{
    /// <summary>One entry of a robot trajectory: the pose the robot is at.</summary>
    public class RobotTrajectoryEntry
    {
        public RobotPose CurrentPose { get; set; }
    }

    /// <summary>Turns robot poses (mm; W, P, R in degrees about fixed X, Y, Z) into transforms and trajectory entries.</summary>
    public static class RobotCSVReader
    {
        /// <summary>The transform of a pose: rotation Rz(rz)·Ry(ry)·Rx(rx), then the move to (x, y, z).</summary>
        public static Xform_3d_type GetXform(double x, double y, double z, double rx, double ry, double rz)
        {
            double w = rx * Math.PI / 180, p = ry * Math.PI / 180, r = rz * Math.PI / 180;
            double cw = Math.Cos(w), sw = Math.Sin(w), cp = Math.Cos(p), sp = Math.Sin(p), cr = Math.Cos(r), sr = Math.Sin(r);
            return new Xform_3d_type
            {
                Xx = cr * cp, Xy = cr * sp * sw - sr * cw, Xz = cr * sp * cw + sr * sw,
                Yx = sr * cp, Yy = sr * sp * sw + cr * cw, Yz = sr * sp * cw - cr * sw,
                Zx = -sp, Zy = cp * sw, Zz = cp * cw,
                Dx = x, Dy = y, Dz = z
            };
        }

        /// <summary>The trajectory entry of a pose the robot reported.</summary>
        public static RobotTrajectoryEntry GetTrajAndPose(RobotPose pose)
        {
            return new RobotTrajectoryEntry { CurrentPose = pose };
        }
    }
}

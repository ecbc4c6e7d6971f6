using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using devDept.Geometry;
using FRRobot;
using JalvaTor.Devices.Robot.Calibration;
using ScanPackHelper;

namespace JalvaTor.Devices.Robot
{
    /// <summary>A FANUC robot reached through the PC Developer's Kit (FRRobot).</summary>
    public class FanucRobot : IIPGRobot
    {
        private static readonly string[] poseFields = { "$MCH_POS_X", "$MCH_POS_Y", "$MCH_POS_Z", "$MCH_POS_W", "$MCH_POS_P", "$MCH_POS_R" };

        /// <summary>What timeAdjustment has seen since the last reset, for writeData.</summary>
        private static int samples;
        private static uint firstTime, lastTime;
        private static double pathLength;
        private static RobotPose lastPose;

        private EVRARIAWeldConfig evraRiaWeldConfig;
        /// <summary>The robot-to-workspace transform from Calibration; until then locations are the robot's own.</summary>
        private Xform_3d_type? robot2Workspace;

        /// <summary>The robot; null while disconnected.</summary>
        public FRCRobot thebot;

        public EVRARIAWeldConfig EVRARIAWeldConfig { set { evraRiaWeldConfig = value; } }

        public bool isConnected { get { return thebot != null && thebot.IsConnected; } }

        /// <summary>Connects to the robot at the configured address unless already connected.</summary>
        public bool Connect()
        {
            if (!isConnected)
            {
                thebot = new FRCRobot();
                thebot.Connect(evraRiaWeldConfig.RobotSettings.IPAddress.Trim());
            }
            return isConnected;
        }

        public void Disconnect()
        {
            thebot = null;
        }

        /// <summary>Shows the trajectory control, which writes the recorded trajectory into folderPath.</summary>
        public void GetTrajectory(string folderPath)
        {
            using (var form = new Form { Text = Properties.Resources.Robot, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink,
                FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false, StartPosition = FormStartPosition.CenterParent })
            {
                form.Controls.Add(new FanucGetTrajectoryControl(this, evraRiaWeldConfig, folderPath));
                form.ShowDialog();
            }
        }

        /// <summary>The operator moves the robot to the workspace origin, a point on +X and a point on +Y, confirming
        /// each; the robot-to-workspace transform is made from the three positions.</summary>
        public void Calibration()
        {
            var calibration = new Robot2WorkspaceCalibration();
            var prompts = new[] { Properties.Resources.RobotCalibrationOrigin, Properties.Resources.RobotCalibrationXAxis, Properties.Resources.RobotCalibrationYAxis };
            var vectors = new[] { Vector.o, Vector.x, Vector.y };
            for (int i = 0; i < vectors.Length; i++)
            {
                if (OperatorInputDialog.ShowOperatorInputDialog(MessageBoxButtons.OKCancel, MessageBoxIcon.Information, prompts[i]) != DialogResult.OK)
                {
                    return;
                }
                var pose = ReadPose();
                calibration.SetVector(vectors[i], new Point3D(pose.X, pose.Y, pose.Z));
            }
            robot2Workspace = calibration.CreateXform(new Xform_3d_type(), new[] { true, true });
        }

        /// <summary>Returns where the robot is (in the workspace once calibrated); rotation receives W, P, R.</summary>
        public Point3D GetCurrentLocation(ref Point3D rotation)
        {
            var pose = ReadPose();
            if (robot2Workspace.HasValue)
            {
                pose = ToWorkspace(robot2Workspace.Value, pose);
            }
            rotation = new Point3D(pose.RX, pose.RY, pose.RZ);
            return new Point3D(pose.X, pose.Y, pose.Z);
        }

        /// <summary>Seconds since the first sample after the last reset; the uint difference spans a clock wrap.</summary>
        public static double timeAdjustment(uint time, RobotPose pose)
        {
            if (samples++ == 0)
            {
                firstTime = time;
            }
            else
            {
                pathLength += Math.Sqrt(Math.Pow(pose.X - lastPose.X, 2) + Math.Pow(pose.Y - lastPose.Y, 2) + Math.Pow(pose.Z - lastPose.Z, 2));
            }
            lastTime = time;
            lastPose = pose;
            return (time - firstTime) / 1000.0;
        }

        public static void resetTimeAdjustment()
        {
            samples = 0;
            firstTime = lastTime = 0;
            pathLength = 0;
        }

        /// <summary>Logs the samples, duration and path length of the last trajectory.</summary>
        public static void writeData()
        {
            Helpers.Log.Logger.TraceInformation(null, "writeData", string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "Robot trajectory: {0} samples, {1:0.000} s, {2:0.0} mm", samples, (lastTime - firstTime) / 1000.0, pathLength));
        }

        /// <summary>Reads the pose at one instant: $SCR_GRP[1].$MCH_POS_X..R, with $M_POS_ENB on so they follow the robot.</summary>
        private RobotPose ReadPose()
        {
            var group = Field(Field(thebot.SysVariables, "$SCR_GRP"), "1");
            FRCVar enable = Field(group, "$M_POS_ENB");
            enable.Value = true;
            enable.Update();
            var vars = poseFields.Select(f => (FRCVar)Field(group, f)).ToArray();
            foreach (var v in vars)
            {
                v.NoRefresh = true;
            }
            thebot.CreateScatteredAccess(vars.Cast<object>().ToArray()).Refresh();
            return new RobotPose { X = vars[0].Value, Y = vars[1].Value, Z = vars[2].Value, RX = vars[3].Value, RY = vars[4].Value, RZ = vars[5].Value };
        }

        private static dynamic Field(IEnumerable vars, string name)
        {
            return vars.Cast<dynamic>().First(v => v.FieldName == name);
        }

        /// <summary>The pose in the workspace: the robot-to-workspace transform applied to the pose's transform.</summary>
        private static RobotPose ToWorkspace(Xform_3d_type robot2Workspace, RobotPose pose)
        {
            var poseXform = RobotCSVReader.GetXform(pose.X, pose.Y, pose.Z, pose.RX, pose.RY, pose.RZ);
            var m = new Xform_3d_type();
            ScanPackLib.spk_mult_xform(ref robot2Workspace, ref poseXform, ref m);
            return new RobotPose
            {
                X = m.Dx, Y = m.Dy, Z = m.Dz,
                RX = Math.Atan2(m.Zy, m.Zz) * 180 / Math.PI,
                RY = Math.Atan2(-m.Zx, Math.Sqrt(m.Xx * m.Xx + m.Yx * m.Yx)) * 180 / Math.PI,
                RZ = Math.Atan2(m.Yx, m.Xx) * 180 / Math.PI
            };
        }
    }
}

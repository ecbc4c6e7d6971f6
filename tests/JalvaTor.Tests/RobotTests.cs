/*
 * Tests the FANUC robot code against a simulated robot whose motion is read from a CSV file named
 * by FRROBOT_PATH. Each row of that file is a time in milliseconds followed by six pose values.
 * xUnit builds the class once per test, so each test gets its own temporary directory; the
 * constructor creates it and Dispose clears FRROBOT_PATH and deletes it. Connect writes the rows
 * and connects to the simulation. The recording test instead starts the whole main form in a
 * separate AppDomain, drives its menu and dialog from a timer, and reads the shown messages back
 * through domain data. A tolerant comparer checks poses.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using devDept.Geometry;
using JalvaTor.Devices.Robot;
using JalvaTor.Devices.Robot.Calibration;
using JalvaTor.Factories;
using ScanPackHelper;
using Xunit;
using static JalvaTor.Tests.TestSupport;

namespace JalvaTor.Tests
{
    public class RobotTests : IDisposable
    {
        /// <summary>
        /// The GUID keeps directories of tests run in parallel, or left over from earlier runs,
        /// apart.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "RobotTests" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Shared by Connect and by the recording test, which serializes it for the program to
        /// load.
        /// </summary>
        private readonly EVRARIAWeldConfig config = new EVRARIAWeldConfig();

        public RobotTests()
        {
            Directory.CreateDirectory(dir);
            config.RobotSettings.IPAddress = "robot";
        }

        public void Dispose()
        {
            // Cleared first, so a later test in the process never sees a path into a deleted
            // directory.
            Environment.SetEnvironmentVariable("FRROBOT_PATH", null);
            // Recursive, so the JalvaTor settings and Trajectories folders written by the
            // recording test go too.
            Directory.Delete(dir, true);
        }

        /// <summary>A robot connected to the simulated one, which follows the given path rows.</summary>
        private FanucRobot Connect(params string[] path)
        {
            // Rows look like "0,10,20,30,40,50,60": at 0 ms the robot stands at x 10, y 20, z 30
            // with rotation 40, 50, 60, as the current-location test checks.
            File.WriteAllLines(Path.Combine(dir, "path.csv"), path);
            Environment.SetEnvironmentVariable("FRROBOT_PATH", Path.Combine(dir, "path.csv"));
            var robot = new FanucRobot { EVRARIAWeldConfig = config };
            Assert.True(robot.Connect());
            return robot;
        }

        private static void Click(Control control, string button)
        {
            // Clicks the button held in the control's field of that name, as the operator would.
            Field<Button>(control, button).PerformClick();
        }

        /// <summary>
        /// Robot > Get Trajectory... of a program started as Program starts it, the splash first,
        /// in a domain of its own so that the program is the first there to use Windows Forms: the
        /// dialog's Prepare and Start are clicked and the "stored" message is closed. Gives the
        /// messages shown. It runs in a culture whose decimal separator is a comma.
        /// </summary>
        private static void GetTrajectoryFromTheRobotMenu()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // Later the test parses the written rows with the invariant culture, so this checks
            // that the file uses '.' even where the culture writes decimal commas.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            var messages = new List<string>();
            Splasher.Show();
            var main = new MainForm("", "", false);
            main.Show();
            bool started = false;
            // Past this deadline the dialog is closed even without a message, so the test fails on
            // its assertions instead of hanging.
            DateTime end = DateTime.Now.AddSeconds(15);
            // Ticks are handled by the message loop that runs during the menu click below; once
            // that click returns, the timer is disposed.
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // Every visible operator message is recorded and then closed, so no message
                    // box blocks the loop.
                    foreach (var message in Application.OpenForms.OfType<OperatorInputDialog>().Where(f => f.Visible).ToList())
                    {
                        messages.Add(message.Message);
                        message.Close();
                    }
                    var control = Application.OpenForms.Cast<Form>().SelectMany(f => f.Controls.OfType<FanucGetTrajectoryControl>()).FirstOrDefault();
                    // The started flag ensures Prepare and Start are clicked only once, on the
                    // first tick that finds the control.
                    if (control != null && !started)
                    {
                        started = true;
                        Click(control, "buttonPrepare");
                        Click(control, "buttonStart");
                    }
                    else if (control != null && (messages.Any() || DateTime.Now > end))
                    {
                        // Closing the hosting form lets the menu click return.
                        control.FindForm().Close();
                    }
                };
                timer.Start();
                Field<ToolStripMenuItem>(main, "getTrajectoryToolStripMenuItem").PerformClick();
            }
            main.Close();
            CultureInfo.CurrentCulture = culture;
            // The array is stored in this domain's data, where the calling test reads it with
            // GetData before unloading the domain.
            AppDomain.CurrentDomain.SetData("messages", messages.ToArray());
        }

        [Fact]
        public void RecordingFollowsTheRobotPath()
        {
            // From 3 s to 4 s after connect the robot moves 100 mm in x, 50 in y and turns 90 degrees in R.
            File.WriteAllLines(Path.Combine(dir, "path.csv"), new[] { "3000,0,0,300,180,0,0", "4000,100,50,300,180,0,90" });
            Environment.SetEnvironmentVariable("FRROBOT_PATH", Path.Combine(dir, "path.csv"));
            // These settings are written to the XML file below for the program in the new domain
            // to load.
            config.RobotSettings.Robot = RobotType.FanucRobot;
            config.Settings.IPAddress = "127.0.0.1";
            config.Settings.Port = 0;
            Directory.CreateDirectory(Path.Combine(dir, "JalvaTor"));
            using (var file = File.Create(Path.Combine(dir, "JalvaTor", "EVRARIAWeldConfig.xml")))
                new XmlSerializer(typeof(EVRARIAWeldConfig)).Serialize(file, config);
            string oldHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // The program's settings and its Trajectories folder then both lie under the test
            // directory, where the assertions below look for them.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
            // Reusing this domain's setup lets the new domain load the same assemblies; DoCallBack
            // needs the static method.
            var domain = AppDomain.CreateDomain("RobotTests", null, AppDomain.CurrentDomain.SetupInformation);
            string[] messages;
            try
            {
                domain.DoCallBack(GetTrajectoryFromTheRobotMenu);
                messages = (string[])domain.GetData("messages");
            }
            finally
            {
                // Unloaded and the variable restored even if the callback throws.
                AppDomain.Unload(domain);
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldHome);
            }
            var folder = Path.Combine(dir, "JalvaTor", "Trajectories");
            // Exactly one trajectory file and exactly one message must exist, and the message must
            // name that file.
            Assert.Equal(string.Format(Properties.Resources.RobotTrajectoryStored, Directory.EnumerateFiles(folder).Single()), Assert.Single(messages));
            // Lines starting with '#' are skipped; each remaining row is the time followed by
            // seven values.
            var rows = File.ReadAllLines(Directory.EnumerateFiles(folder).Single()).Where(l => !l.StartsWith("#"))
                .Select(l => l.Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray()).ToList();
            Assert.True(rows.Count > 10);
            Assert.Equal(0, rows[0][0]);
            Assert.True(rows.Last()[1] > 95);
            for (int i = 1; i < rows.Count; i++)
            {
                var r = rows[i];
                Assert.True(r[1] >= rows[i - 1][1]);
                // On the path at the time written: x advances 100 mm per second from the first row.
                Assert.Equal(rows[0][1] + 100 * r[0], r[1], 6);
                // Given x, the rest follow from the path: y is x / 2 and R is 0.9 x, since 100 mm
                // of x come with 50 mm of y and 90 degrees. For x 50 that gives y 25 and R 45; z,
                // W and P stay at 300, 180 and 0, and the last column is 0.
                Assert.Equal(new[] { r[1] / 2, 300, 180, 0, 0.9 * r[1], 0 }, r.Skip(2).ToArray(), new Close());
            }
        }

        [Fact]
        public void CalibrationPutsTheTaughtPointsOnTheAxes()
        {
            // The workspace is turned 30 degrees about z from the robot's axes. The robot stands
            // at the origin, then on +X, then on +Y while they are taught, then goes back to +X
            // and to the origin.
            double c = Math.Cos(Math.PI / 6), s = Math.Sin(Math.PI / 6);
            string origin = "400,-100,250,0,0,0";
            // The origin plus 80 mm along the workspace X axis, which is rotated 30 degrees: (400
            // + 80 cos 30°, -100 + 80 sin 30°).
            string onX = (400 + 80 * c).ToString(CultureInfo.InvariantCulture) + "," + (-100 + 80 * s).ToString(CultureInfo.InvariantCulture) + ",250,0,0,0";
            // The origin plus 60 mm along the workspace Y axis: (400 - 60 sin 30°, -100 + 60 cos
            // 30°).
            string onY = (400 - 60 * s).ToString(CultureInfo.InvariantCulture) + "," + (-100 + 60 * c).ToString(CultureInfo.InvariantCulture) + ",250,0,0,0";
            // Each pose holds for about a second and then jumps 1 ms later: origin until 1000 ms,
            // on X until 2000, on Y until 3000, on X again until 4000, then the origin.
            var robot = Connect("0," + origin, "1000," + origin, "1001," + onX, "2000," + onX, "2001," + onY,
                "3000," + onY, "3001," + onX, "4000," + onX, "4001," + origin);
            // Reference time for both the prompt confirmations and the later location reads.
            DateTime connected = DateTime.Now;
            int taught = 0;
            using (var operatorConfirms = new System.Windows.Forms.Timer { Interval = 50 })
            {
                operatorConfirms.Tick += (sender, e) =>
                {
                    var prompt = Application.OpenForms.OfType<OperatorInputDialog>().FirstOrDefault(f => f.Visible);
                    // Prompt n is confirmed only after 500 + 1000 n ms: 500, 1500 and 2500 ms.
                    // Those fall mid-way through the origin, on-X and on-Y spans, so each point is
                    // taught where it should be.
                    if (prompt != null && (DateTime.Now - connected).TotalMilliseconds > 500 + 1000 * taught)
                    {
                        taught++;
                        prompt.DialogResult = DialogResult.OK;
                    }
                };
                operatorConfirms.Start();
                // Blocks until calibration ends; the timer's ticks run inside it.
                robot.Calibration();
            }
            Assert.Equal(3, taught);

            // Waits until the given time after connecting, then reads the position, which should
            // now be in workspace coordinates.
            Func<double, double[]> locationAt = ms =>
            {
                while ((DateTime.Now - connected).TotalMilliseconds < ms)
                    Thread.Sleep(20);
                var rotation = new Point3D();
                var p = robot.GetCurrentLocation(ref rotation);
                return new[] { p.X, p.Y, p.Z };
            };
            // At 2500 ms the robot stands on Y, 60 mm along the workspace Y axis.
            Assert.Equal(new double[] { 0, 60, 0 }, locationAt(2500), new Close());
            Assert.Equal(new double[] { 80, 0, 0 }, locationAt(3500), new Close());
            Assert.Equal(new double[] { 0, 0, 0 }, locationAt(4500), new Close());
        }

        [Fact]
        public void CalibrationRefusesAPointTaughtTwice()
        {
            var calibration = new Robot2WorkspaceCalibration();
            calibration.SetVector(Vector.o, new Point3D(1, 2, 3));
            calibration.SetVector(Vector.x, new Point3D(1, 2, 3));
            calibration.SetVector(Vector.y, new Point3D(1, 5, 3));
            // The origin and the X point coincide, so the X direction has zero length and creating
            // the transform must throw.
            Assert.Throws<InvalidOperationException>(() => calibration.CreateXform(new Xform_3d_type(), new[] { true, true }));
        }

        [Fact]
        public void CurrentLocationIsWhereTheRobotStands()
        {
            // A single row at time 0, so the robot stands at that pose for the whole test.
            var robot = Connect("0,10,20,30,40,50,60");
            var rotation = new Point3D();
            var location = robot.GetCurrentLocation(ref rotation);
            Assert.Equal(new double[] { 10, 20, 30, 40, 50, 60 }, new[] { location.X, location.Y, location.Z, rotation.X, rotation.Y, rotation.Z });
        }

        /// <summary>
        /// Treats values within 0.01 of each other as equal.
        /// </summary>
        private class Close : System.Collections.Generic.IEqualityComparer<double>
        {
            public bool Equals(double a, double b) { return Math.Abs(a - b) < 0.01; }

            /// <summary>
            /// A constant hash puts all values in one bucket, so Equals alone decides; a tolerance
            /// cannot be made consistent with real hashes.
            /// </summary>
            public int GetHashCode(double a) { return 0; }
        }
    }
}

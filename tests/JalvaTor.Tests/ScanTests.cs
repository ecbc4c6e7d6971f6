/*
 * Tests the scan-head side against the ScanPackLib simulation, whose controller names come from
 * the SCANPACK_CONTROLLERS variable. Dispose clears that variable. One test drives the controller
 * list control: connecting, locking, unlocking, failed connects and heads that vanish. LockedHead
 * readies a single locked head so that ScanPack jobs can run, and those tests check the welding
 * states, the vectors sent to the simulated controller, and stopping a long weld. Two further
 * tests cover reading weld presets back from XML and the expected cycle time of a weld.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using JalvaTor.Classes;
using JalvaTor.Helpers;
using JalvaTor.Shapes;
using JalvaTor.Welding;
using ScanPackHelper;
using ThreeDWelding;
using Xunit;
using static JalvaTor.Tests.TestSupport;

namespace JalvaTor.Tests
{
    public class ScanTests : IDisposable
    {
        public void Dispose()
        {
            Environment.SetEnvironmentVariable("SCANPACK_CONTROLLERS", null);
        }

        /// <summary>
        /// Reaches DataGridView's protected OnCellContentClick, to stand in for the operator
        /// clicking a cell.
        /// </summary>
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        static uint LockedHead(string name)
        {
            // Set before InitLaserLIB, because re-initialising is what makes the library see a
            // changed list, as the list-control test shows.
            Environment.SetEnvironmentVariable("SCANPACK_CONTROLLERS", name);
            ScanPackLib.InitLaserLIB();
            uint handle = 0;
            ScanPackLib.spk_get_sync_domain(name, ref handle);
            // The head is locked here, so ScanPack works on a controller this station already
            // holds.
            ScanPackLib.spk_lock_sync_domain(handle);
            return handle;
        }

        [Fact]
        public void ScanControllersListsLocksAndUnlocks()
        {
            // Given out of order: the grid's view must sort them to HeadA, HeadB.
            Environment.SetEnvironmentVariable("SCANPACK_CONTROLLERS", "HeadB, HeadA");
            using (var form = new Form())
            {
                var sc = new ScanControllers { Dock = DockStyle.Fill };
                form.Controls.Add(sc);
                form.Show();
                var logs = new List<string>();
                var changes = new List<string>();
                sc.LogEvent += (s, e) => logs.Add(e.GetLogText());
                sc.ConnectionStatusChanged += (s, e) => changes.Add(e.GetConnected() + " " + e.GetLastConnected());
                Assert.True(sc.Init());
                var table = Field<DataTable>(sc, "Scanners_Table");
                // The table is filled while messages are pumped, so the test pumps until both rows
                // appear.
                PumpUntil(() => table.Rows.Count == 2);
                Assert.Equal(new[] { "HeadA", "HeadB" }, table.DefaultView.Cast<DataRowView>().Select(r => (string)r["Name"]));

                sc.Connect("HeadB");
                Assert.NotEqual(0u, sc.ScannerHandle);
                // One status change, with the connected flag and the last connected head's name.
                Assert.Equal(new[] { "True HeadB" }, changes);
                DataRow row = table.Rows.Find("HeadB");
                PumpUntil(() => (string)row["Status"] == "locked");
                // Same checks identity: the row holds the control's own image arrays, not copies.
                Assert.Same(Field<byte[]>(sc, "imgBusy"), row["StatusImage"]);
                Assert.Same(Field<byte[]>(sc, "imgUnlock"), row["UnlockButton"]);
                Assert.Equal("free", table.Rows.Find("HeadA")["Status"]);

                // The operator clicks HeadB's Unlock cell.
                var grid = Field<DataGridView>(sc, "dgvScanners");
                // Looked up by name because sorting decides the row index.
                int index = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["Name"].Value == "HeadB").Index;
                typeof(DataGridView).GetMethod("OnCellContentClick", Private).Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["UnlockButton"].Index, index) });
                // Unlocking reports disconnected with an empty last name.
                Assert.Equal("False ", changes.Last());
                PumpUntil(() => (string)row["Status"] == "free");
                Assert.Equal("free", row["Status"]);
                Assert.False(ScanPackLib.GetSimulatedController("HeadB").Locked);

                sc.Connect("NoSuchHead");
                Assert.Equal("Connection failed", logs.Last());
                // A failed connect only logs; it raises no status change, so the count stays 2.
                Assert.Equal(2, changes.Count);

                // HeadA stays locked by this station when the operator clicks HeadB's name and HeadB then vanishes.
                sc.Connect("HeadA");
                index = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["Name"].Value == "HeadB").Index;
                // Clicking a name cell of another head must not change which head this station
                // holds.
                typeof(DataGridView).GetMethod("OnCellContentClick", Private).Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["Name"].Index, index) });
                Environment.SetEnvironmentVariable("SCANPACK_CONTROLLERS", "HeadA");
                ScanPackLib.InitLaserLIB();
                // After re-initialising with only HeadA listed, HeadB's row disappears once
                // messages are pumped.
                Assert.True(PumpUntil(() => table.Rows.Count == 1));
                Assert.Equal("HeadA", Field<string>(sc, "DeviceLockedByMe"));
                Assert.True(sc.Close());
            }
        }

        [Fact]
        public void ScanPackWeldsACircleWithDefaultParameters()
        {
            var scanPack = new ScanPack { ScannerHandle = LockedHead("Head1") };
            var states = new List<WeldingState>();
            scanPack.WeldingStateEvent += (s, e) => states.Add(e.GetWeldingState());
            var circle = new CircleShape { Radius = 5 };
            var weld = new WeldingObject("Circle 1", circle, new WeldingData { WeldName = "Default" });

            // A job runs in order: StartJobPrep, then Weld, then EndJob; the states must be
            // exactly Busy and then Idle.
            Assert.True(scanPack.StartJobPrep(UserUnits.millimeters));
            Assert.True(scanPack.Weld(weld));
            scanPack.EndJob();

            Assert.Equal("Busy Idle", string.Join(" ", states));
            OutputRecord received = ScanPackLib.GetSimulatedController("Head1").Received.Single();
            Assert.Equal("vectors", received.Kind);
            // The single record sent holds the shape's drawn points cast to float, in the same
            // order.
            Assert.Equal(circle.Draw().Select(p => new[] { (float)p.X, (float)p.Y }), received.Points.Select(p => new[] { p.x, p.y }));
            // The "Default" data sets no velocity, so this is the default of 100.
            Assert.Equal(100f, ((ScanPackLib.Vector_params_type)received.Parameters).Velocity);
        }

        [Fact]
        public void ExitOutputStopsALongWeld()
        {
            var scanPack = new ScanPack { ScannerHandle = LockedHead("Head2") };
            // A 1000 mm radius keeps the weld running well beyond the 300 ms before it is stopped.
            var weld = new WeldingObject("Large", new CircleShape { Radius = 1000 }, new WeldingData());
            Assert.True(scanPack.StartJobPrep(UserUnits.millimeters));
            // Starts true, so a false after the join shows that Weld itself returned false.
            bool welded = true;
            var thread = new Thread(() => welded = scanPack.Weld(weld));
            thread.Start();
            Thread.Sleep(300);
            scanPack.ExitOutput();
            // The weld must end within 2 s of ExitOutput.
            Assert.True(thread.Join(2000));
            Assert.False(welded);
            scanPack.EndJob();
        }

        [Fact]
        public void StartJobPrepWithoutALockedControllerFailsButEndJobStillGoesIdle()
        {
            // No ScannerHandle is set, so no controller is locked.
            var scanPack = new ScanPack();
            var states = new List<WeldingState>();
            var logs = new List<string>();
            scanPack.WeldingStateEvent += (s, e) => states.Add(e.GetWeldingState());
            scanPack.LogEvent += (s, e) => logs.Add(e.GetLogText());
            Assert.False(scanPack.StartJobPrep(UserUnits.millimeters));
            scanPack.EndJob();
            // No Busy state is raised, yet EndJob still reports Idle.
            Assert.Equal("Idle", string.Join(" ", states));
            Assert.StartsWith("Starting the job failed", logs[0]);
        }

        [Fact]
        public void WeldParametersFileReadsBackItsPresets()
        {
            var fast = new WeldingData { WeldName = "FastMode" };
            fast.Vectors.Vectors.WeldVelocity = 2000;
            var thick = new WeldingData { WeldName = "Thick", OperatingMode = OperatingMode.Points };
            thick.Vectors.KeyHoleOn = true;
            thick.Vectors.KeyHole.KeyHoleTime = 0.5f;
            thick.Points.WobbleOn = true;
            thick.Points.Wobble.WobbleType = eWobbleType.Circle;
            thick.Points.Points.PointsWeldLaserPower = 800;
            string path = Path.GetTempFileName();
            using (var writer = new StreamWriter(path))
                new XmlSerializer(typeof(List<WeldingData>)).Serialize(writer, new List<WeldingData> { fast, thick });

            Dictionary<string, WeldingData> read = HelperMethods.DeserializeWeldParameters(path);
            File.Delete(path);

            // Keys are the WeldName values, in the file's order.
            Assert.Equal(new[] { "FastMode", "Thick" }, read.Keys);
            Assert.Equal(2000f, read["FastMode"].Vectors.Vectors.WeldVelocity);
            Assert.Equal(OperatingMode.Points, read["Thick"].OperatingMode);
            Assert.True(read["Thick"].Vectors.KeyHoleOn);
            Assert.Equal(0.5f, read["Thick"].Vectors.KeyHole.KeyHoleTime);
            Assert.Equal(eWobbleType.Circle, read["Thick"].Points.Wobble.WobbleType);
            Assert.Equal(800f, read["Thick"].Points.Points.PointsWeldLaserPower);
        }

        [Fact]
        public void ExpectedCycleTimeIsPathLengthOverSpeed()
        {
            var data = new WeldingData();
            data.Vectors.Vectors.WeldVelocity = 20;
            var weld = new WeldingObject("Circle", new CircleShape { Radius = 10 }, data);
            // The circle is drawn as 50 chords.
            Assert.Equal(50 * 2 * 10 * Math.Sin(Math.PI / 50) / 20, weld.ExpectedCycleTime(), 5);
        }
    }
}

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
using ScanPackHelper;
using ThreeDWelding;
using Xunit;

namespace JalvaTor.Tests
{
    public class ScanTests
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, Private).GetValue(o); }

        static void Pump(Func<bool> until)
        {
            for (DateTime end = DateTime.Now.AddSeconds(5); !until() && DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
        }

        static uint LockedHead(string name)
        {
            Environment.SetEnvironmentVariable("SCANPACK_CONTROLLERS", name);
            ScanPackLib.InitLaserLIB();
            uint handle = 0;
            ScanPackLib.spk_get_sync_domain(name, ref handle);
            ScanPackLib.spk_lock_sync_domain(handle);
            return handle;
        }

        [Fact]
        public void ScanControllersListsLocksAndUnlocks()
        {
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
                Pump(() => table.Rows.Count == 2);
                Assert.Equal(new[] { "HeadA", "HeadB" }, table.DefaultView.Cast<DataRowView>().Select(r => (string)r["Name"]));

                sc.Connect("HeadB");
                Assert.NotEqual(0u, sc.ScannerHandle);
                Assert.Equal(new[] { "True HeadB" }, changes);
                DataRow row = table.Rows.Find("HeadB");
                Pump(() => (string)row["Status"] == "locked");
                Assert.Same(Field<byte[]>(sc, "imgBusy"), row["StatusImage"]);
                Assert.Same(Field<byte[]>(sc, "imgUnlock"), row["UnlockButton"]);
                Assert.Equal("free", table.Rows.Find("HeadA")["Status"]);

                // The operator clicks HeadB's Unlock cell.
                var grid = Field<DataGridView>(sc, "dgvScanners");
                int index = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["Name"].Value == "HeadB").Index;
                typeof(DataGridView).GetMethod("OnCellContentClick", Private).Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["UnlockButton"].Index, index) });
                Assert.Equal("False ", changes.Last());
                Pump(() => (string)row["Status"] == "free");
                Assert.Equal("free", row["Status"]);
                Assert.False(ScanPackLib.GetSimulatedController("HeadB").Locked);

                sc.Connect("NoSuchHead");
                Assert.Equal("Connection failed", logs.Last());
                Assert.Equal(2, changes.Count);
                sc.Close();
            }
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

            Assert.Equal(new[] { "FastMode", "Thick" }, read.Keys);
            Assert.Equal(2000f, read["FastMode"].Vectors.Vectors.WeldVelocity);
            Assert.Equal(OperatingMode.Points, read["Thick"].OperatingMode);
            Assert.True(read["Thick"].Vectors.KeyHoleOn);
            Assert.Equal(0.5f, read["Thick"].Vectors.KeyHole.KeyHoleTime);
            Assert.Equal(eWobbleType.Circle, read["Thick"].Points.Wobble.WobbleType);
            Assert.Equal(800f, read["Thick"].Points.Points.PointsWeldLaserPower);
        }
    }
}

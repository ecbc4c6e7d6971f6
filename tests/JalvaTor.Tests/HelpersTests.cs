using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using JalvaTor.Helpers.Log;
using JalvaTor.Helpers.UIControls;
using JalvaTor.Units;
using ScanPackHelper;
using Xunit;

namespace JalvaTor.Tests
{
    public class HelpersTests
    {
        private static bool PumpUntil(Func<bool> condition, int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!condition() && sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return condition();
        }

        [Fact]
        public void BlurringLabelFlashesOnTextChangeAndReturnsToRestingColour()
        {
            using (Form form = new Form())
            {
                BlurringLabel label = new BlurringLabel() { BackColor = Color.White, ColorToChange = Color.Gold, Timeout = 1000 };
                form.Controls.Add(label);
                form.Show();
                List<Color> seen = new List<Color>();
                label.BackColorChanged += (s, e) => seen.Add(label.BackColor);
                label.Text = "Moving";
                label.Text = "Done";
                PumpUntil(() => seen.Count > 0 && seen.Last() == Color.White, 3000);
                PumpUntil(() => false, 300);
                Assert.Equal(new[] { Color.Gold, Color.White }, seen);
            }
        }

        [Fact]
        public void MruManagerKeepsFilesBetweenRunsAndRemoves()
        {
            string app = "JalvaTorTest" + Guid.NewGuid().ToString("N");
            try
            {
                ToolStripMenuItem menu = new ToolStripMenuItem();
                MRUManager mru = new MRUManager(menu, app, null, null);
                mru.AddRecentFile("/jobs/a.wjb");
                mru.AddRecentFile("/jobs/b.wjb");
                ToolStripMenuItem next = new ToolStripMenuItem();
                MRUManager nextRun = new MRUManager(next, app, null, null);
                Assert.Equal(new[] { "/jobs/b.wjb", "/jobs/a.wjb", "", "Clear list" }, next.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                nextRun.RemoveRecentFile("/jobs/b.wjb");
                new MRUManager(menu, app, null, null);
                Assert.Equal("/jobs/a.wjb", menu.DropDownItems[0].Text);
                Assert.Equal(3, menu.DropDownItems.Count);
            }
            finally
            {
                Directory.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), app), true);
            }
        }

        [Fact]
        public void LoggerWritesOnlyAtTheConfiguredLevel()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "Logs");
            Logger.Initialize("Quiet", SourceLevels.Warning, folder);
            Logger.TraceInformation(this, "", "not written");
            Logger.Initialize("Verbose", SourceLevels.Information, folder);
            Logger.TraceInformation(this, "Connect", "Connected to the scan controller - A");
            Logger.Close();
            Assert.Equal("", string.Concat(Directory.GetFiles(folder, "Quiet_*.log").Select(File.ReadAllText)));
            Assert.Contains("HelpersTests.Connect: Connected to the scan controller - A", File.ReadAllText(Directory.GetFiles(folder, "Verbose_*.log").Single()));
            Directory.Delete(Path.GetDirectoryName(folder), true);
        }

        [Fact]
        public void DimensionConverterConvertsMillimetresAndInches()
        {
            Assert.Equal(2.0, DimensionConverter.ConvertDimension(UserUnits.millimeters, 50.8, UserUnits.inches), 9);
            Assert.Equal(25.4, DimensionConverter.ConvertDimension(UserUnits.inches, 1, UserUnits.mm), 9);
        }
    }
}

/*
 * Runs the program's main form against a simulated scan controller and drives its welding window
 * end to end. The constructor points the configuration home at a fresh temporary folder, names the
 * controller through an environment variable and saves a configuration there; Dispose restores
 * both variables and deletes the folder. Each test saves a job file, then InWeldingWindow starts
 * MainForm on it. A WinForms timer answers dialogs and runs the test body once the welding window
 * is visible. Results are checked through the controller's Received outputs, the WeldingState
 * events collected in states, and private fields read by reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using devDept.Geometry;
using JalvaTor.Helpers;
using JalvaTor.Shapes;
using JalvaTor.Welding;
using ScanPackHelper;
using Xunit;
using static JalvaTor.Tests.TestSupport;

namespace JalvaTor.Tests
{
    /// <summary>
    /// The welding window as Start Welding (or /autostart:true) opens it, on a program started as
    /// Program starts it, with its accessible folder in a temporary place and the scan-head
    /// stand-in "WeldHead" locked at start.
    /// </summary>
    public class WeldingTests : IDisposable
    {
        /// <summary>
        /// A unique folder name per test-class instance keeps one test's files apart from
        /// another's.
        /// </summary>
        readonly string home = Path.Combine(Path.GetTempPath(), "WeldingTests" + Guid.NewGuid().ToString("N"));
        // The program's accessible folder (its product name under the application data).
        readonly string folder;
        /// <summary>
        /// Saved so Dispose can restore the variable after the test overrides it.
        /// </summary>
        readonly string oldHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        /// <summary>
        /// Every WeldingState raised by the scan pack during a test, in order; tests join them into
        /// strings such as "Busy Idle".
        /// </summary>
        readonly List<WeldingState> states = new List<WeldingState>();
        MainForm main;

        public WeldingTests()
        {
            // Redirects the configuration home before any configuration or job is written, so the
            // program reads the files saved below.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            Environment.SetEnvironmentVariable("SCANPACK_CONTROLLERS", "WeldHead");
            folder = Path.Combine(home, "JalvaTor");
            Directory.CreateDirectory(Path.Combine(folder, "Jobs"));
            // The default configuration connects to WeldHead at start with no prompt; the
            // auto-start test overwrites it with the prompt on.
            SaveConfiguration(false);
        }

        /// <summary>Saves a configuration that connects to WeldHead at start, with or without the prompt.</summary>
        void SaveConfiguration(bool prompt)
        {
            var config = new EVRARIAWeldConfig();
            config.Settings.LastConnectedScanController = "WeldHead";
            config.Settings.LastConnectedOnStartupPrompt = prompt;
            config.Settings.IPAddress = "127.0.0.1";
            // Loopback address with port zero; the controller named in SCANPACK_CONTROLLERS is the
            // one the tests expect to receive output.
            config.Settings.Port = 0;
            using (var stream = File.Create(Path.Combine(folder, "EVRARIAWeldConfig.xml")))
                new XmlSerializer(typeof(EVRARIAWeldConfig)).Serialize(stream, config);
        }

        /// <summary>
        /// Disposing main first closes the program before the folder it may still use is deleted.
        /// </summary>
        public void Dispose()
        {
            if (main != null)
            {
                main.Close();
                main.Dispose();
            }
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldHome);
            // Setting the variable to null removes it from the process environment.
            Environment.SetEnvironmentVariable("SCANPACK_CONTROLLERS", null);
            Directory.Delete(home, true);
        }

        /// <summary>
        /// Outputs recorded by the simulated WeldHead controller, each with a Kind and its Points,
        /// in the order they arrived.
        /// </summary>
        static List<OutputRecord> Received
        {
            get { return ScanPackLib.GetSimulatedController("WeldHead").Received; }
        }

        /// <summary>Saves a job of the given welds in the jobs folder under the given name.</summary>
        void SaveJob(string name, params WeldShapesBase[] welds)
        {
            // Builds a one-group job in millimetres, places each weld at its own Center, and
            // writes it as name.wjb in the Jobs folder.
            using (var job = new JobWindow(new EVRARIAWeldConfig(), null))
            {
                job.NewJob(name, UserUnits.millimeters);
                job.NewGroup(null);
                foreach (WeldShapesBase weld in welds)
                    job.CreateShape(weld, weld.Center, true);
                job.SaveJob(Path.Combine(folder, "Jobs", name + ".wjb"));
            }
        }

        /// <summary>
        /// Starts the program on the job as Program does, runs body in the welding window once it
        /// shows (opened by open, or by autostart when open is null), then closes the window. The
        /// start-up prompt is answered Yes.
        /// </summary>
        void InWeldingWindow(string job, bool autoStart, Action<MainForm> open, Action<WeldingWindow> body)
        {
            // The trailing argument is the auto-start flag; open then stays null and the welding
            // window is expected to appear by itself.
            main = new MainForm(job, "WeldHead", autoStart);
            main.scanPack.WeldingStateEvent += (s, e) => states.Add(e.GetWeldingState());
            Exception error = null;
            bool started = false, done = false;
            // The timer ticks on the UI thread only while a message loop runs, whether from Show,
            // from a modal dialog or from PumpUntil.
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // Another message box fails the test rather than hang it.
                    foreach (OperatorInputDialog dialog in Application.OpenForms.OfType<OperatorInputDialog>().Where(d => d.Visible).ToList())
                    {
                        // Only Yes/No dialogs, such as the start-up prompt, are answered.
                        if (dialog.Buttons == MessageBoxButtons.YesNo)
                        {
                            dialog.DialogResult = DialogResult.Yes;
                            continue;
                        }
                        error = new Exception(dialog.Message);
                        dialog.Close();
                    }
                    WeldingWindow window = Application.OpenForms.OfType<WeldingWindow>().FirstOrDefault(w => w.Visible);
                    // The body runs inside a tick, and its own PumpUntil calls let further ticks
                    // run re-entrantly; the started flag stops those ticks from starting the body
                    // a second time.
                    if (window == null || started)
                    {
                        return;
                    }
                    started = true;
                    try { body(window); }
                    catch (Exception ex) { error = ex; }
                    // Waits up to 10 s for Close to be enabled before clicking it, even if the
                    // body threw. The exception from the body is kept and rethrown once the timer
                    // is disposed.
                    PumpUntil(() => Field<Button>(window, "buttonClose").Enabled, 10000);
                    Field<Button>(window, "buttonClose").PerformClick();
                    done = true;
                };
                timer.Start();
                main.Show();
                if (open != null)
                    open(main);
                // Overall limit of 30 s; done stays false if the welding window never became
                // visible.
                PumpUntil(() => done || error != null, 30000);
            }
            if (error != null)
                throw error;
            Assert.True(done, "the welding window did not open");
        }

        /// <summary>
        /// Returns without asserting when the 10 s run out; callers check the state themselves
        /// afterwards.
        /// </summary>
        static void Idle(WeldingWindow window)
        {
            PumpUntil(() => Field<WeldingState>(window, "weldingState") == WeldingState.Idle && Field<Button>(window, "buttonAction").Visible, 10000);
        }

        /// <summary>
        /// Converts the first point of the first placed stroke to the float triple that the
        /// controller records, so it can be compared with an output's first point.
        /// </summary>
        static Point_3d_type FirstPoint(WeldShapesBase weld)
        {
            Point3D p = weld.PlacedStrokes()[0][0];
            return new Point_3d_type { x = (float)p.X, y = (float)p.Y, z = (float)p.Z };
        }

        [Fact]
        public void StartWeldingWeldsATwoWeldJobOnce()
        {
            SaveJob("TwoWelds", new LineShape { Center = new Point3D(-10, 5, 0) }, new LineShape { Center = new Point3D(10, -5, 0) });
            InWeldingWindow("TwoWelds", false, m => Field<ToolStripButton>(m, "toolStripButtonStartWelding").PerformClick(), window =>
            {
                Assert.Equal("TwoWelds", Field<Label>(window, "labelName").Text);
                // The cycle time comes from the welding thread; the label is set on the UI thread.
                int? labelThread = null;
                // Records which thread raised the label's TextChanged event, so the test can
                // compare it with its own UI thread.
                Field<Label>(window, "labelLastCycleTime").TextChanged += (s, e) => labelThread = System.Threading.Thread.CurrentThread.ManagedThreadId;
                Field<Button>(window, "buttonAction").PerformClick();
                Idle(window);
                Assert.Equal("Busy Idle", string.Join(" ", states));
                Assert.True(double.Parse(Field<Label>(window, "labelLastCycleTime").Text) > 0);
                Assert.Equal(System.Threading.Thread.CurrentThread.ManagedThreadId, labelThread);
                List<WeldShapesBase> welds = main.SelectedJob.GetWeldingGroups().Values.Single();
                // One "vectors" output per line, in job order, each starting at that weld's first
                // placed point.
                Assert.Equal(new[] { "vectors", "vectors" }, Received.Select(r => r.Kind));
                Assert.Equal(welds.Select(FirstPoint), Received.Select(r => r.Points[0]));
                Assert.False(Field<Button>(window, "buttonAbort").Visible);
            });
        }

        [Fact]
        public void GuideOffLeavesFastModeOff()
        {
            SaveJob("Guide", new LineShape());
            InWeldingWindow("Guide", false, m => Field<ToolStripButton>(m, "toolStripButtonStartWelding").PerformClick(), window =>
            {
                CheckBox guide = Field<CheckBox>(window, "checkBoxGuide"), fastMode = Field<CheckBox>(window, "checkBoxFastMode");
                guide.Checked = true;
                fastMode.Checked = true;
                // Turning guide off after fast mode was on must switch fast mode off and leave no
                // fast-mode welding data.
                guide.Checked = false;
                Assert.False(fastMode.Checked);
                Assert.Null(WeldingObject.FastModeWeldingData);
            });
        }

        [Fact]
        public void LoopModeWeldsAgainUntilStop()
        {
            SaveJob("Loop", new LineShape(), new LineShape { Center = new Point3D(0, 10, 0) });
            InWeldingWindow("Loop", false, m => Field<ToolStripButton>(m, "toolStripButtonStartWelding").PerformClick(), window =>
            {
                Field<CheckBox>(window, "checkBoxLoop").Checked = true;
                Button action = Field<Button>(window, "buttonAction");
                action.PerformClick();
                // With two welds per pass, five outputs means the third pass has begun before Stop
                // is clicked.
                PumpUntil(() => Received.Count >= 5, 10000);
                Assert.True(action.Visible);
                action.PerformClick();
                Idle(window);
                // An even count of at least six shows that stopping let the running pass finish
                // its second weld rather than cut it short.
                Assert.True(Received.Count >= 6 && Received.Count % 2 == 0, Received.Count + " outputs: not whole passes");
                Assert.Equal("Busy Idle", string.Join(" ", states));
            });
        }

        [Fact]
        public void AbortEndsALongWait()
        {
            // The 60 s wait comes first, so the line must never be sent if the abort works.
            SaveJob("Long", new ActionControl { WaitTime = 60 }, new LineShape());
            InWeldingWindow("Long", false, m => Field<ToolStripButton>(m, "toolStripButtonStartWelding").PerformClick(), window =>
            {
                Field<Button>(window, "buttonAction").PerformClick();
                // The single "wait" output marks the point where the welding thread is inside the
                // long wait.
                PumpUntil(() => Received.Count == 1, 10000);
                Button abort = Field<Button>(window, "buttonAbort");
                Assert.True(abort.Visible);
                DateTime started = DateTime.Now;
                abort.PerformClick();
                Idle(window);
                // Well under the 60 s wait, so the abort ended it early.
                Assert.True(DateTime.Now - started < TimeSpan.FromSeconds(10));
                Assert.Equal(new[] { "wait" }, Received.Select(r => r.Kind));
                Assert.Equal("Long: welding aborted", Field<Label>(window, "labelStatus").Text);
                // An aborted run leaves the cycle-time label empty rather than showing a time.
                Assert.Equal("", Field<Label>(window, "labelLastCycleTime").Text);
            });
        }

        [Fact]
        public void AutoStartWeldsTheJobOnceTheStartUpPromptIsAnswered()
        {
            // Saves the configuration with the start-up prompt on; the timer in InWeldingWindow
            // answers it Yes.
            SaveConfiguration(true);
            SaveJob("Auto", new LineShape(), new LineShape { Center = new Point3D(0, 10, 0) });
            InWeldingWindow("Auto", true, null, window =>
            {
                // Auto-start begins welding by itself, so the test waits for an Idle event before
                // checking the window state.
                PumpUntil(() => states.Contains(WeldingState.Idle), 10000);
                Idle(window);
                Assert.Equal("Auto", main.SelectedJob.JobName);
                Assert.Equal(2, Received.Count);
                Assert.Equal("Busy Idle", string.Join(" ", states));
            });
        }

        [Fact]
        public void AMissingJobLetsStartUpGoOn()
        {
            main = new MainForm("NoSuchJob", "WeldHead", false);
            var messages = new List<string>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                // Every dialog is recorded and closed, whatever its buttons are.
                timer.Tick += (s, e) => Application.OpenForms.OfType<OperatorInputDialog>().ToList().ForEach(dialog =>
                {
                    messages.Add(dialog.Message);
                    dialog.Close();
                });
                timer.Start();
                // Nothing pumps the timer after Show returns, so the single expected message must
                // be raised and closed while Show runs.
                main.Show();
            }
            // Assert.Single requires exactly one dialog, and its message must name the missing job
            // file.
            Assert.Contains("NoSuchJob.wjb", Assert.Single(messages));
            Assert.Null(main.SelectedJob);
            // Start-up still went on after the missing job: weld parameters hold the fast-mode and
            // default entries, and the scanner handle is non-zero.
            Assert.Contains(main.FastModeString, WeldingData.WeldParameters.Keys);
            Assert.Contains(main.DefaultString, WeldingData.WeldParameters.Keys);
            Assert.NotEqual(0u, main.scanPack.ScannerHandle);
        }
    }
}

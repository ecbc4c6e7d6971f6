/*
 * Tests MainForm started the way the program starts it. Each test gets its own configuration
 * folder through XDG_CONFIG_HOME and a configuration whose TCP/IP server uses a free loopback
 * port. Tests drive the window through its menu and toolbar items, fetched by name with Field, and
 * pump the message loop with Pump or PumpUntil before checking jobs, logs, layout and written
 * files. A watchdog timer closes modal dialogs: outside Answering it cancels them and records them
 * as unexpected, and inside Answering it gives the chosen result and collects their messages.
 * Dispose closes every started window, restores the environment, deletes the folder and only then
 * fails on unexpected dialogs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using devDept.Geometry;
using DigitalRune.Windows.Docking;
using JalvaTor.Camera;
using JalvaTor.Devices.Camera;
using JalvaTor.Factories;
using JalvaTor.Helpers;
using JalvaTor.Shapes;
using JalvaTor.Welding;
using ScanPackHelper;
using Xunit;
using static JalvaTor.Tests.TestSupport;

namespace JalvaTor.Tests
{
    /// <summary>
    /// The main window as Program starts it, with its accessible folder in a temporary place.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so each test gets a folder of its own.
        /// </summary>
        private readonly string home = Path.Combine(Path.GetTempPath(), "jt-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept so that Dispose can put the variable back, or remove it when it was unset and this
        /// is null.
        /// </summary>
        private readonly string oldHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly List<MainForm> forms = new List<MainForm>();
        /// <summary>
        /// Messages of dialogs that opened outside Answering; Dispose fails the test if there are
        /// any.
        /// </summary>
        private readonly List<string> unexpectedDialogs = new List<string>();
        private readonly Timer watchdog = new Timer { Interval = 500 };
        private DialogResult answer = DialogResult.Cancel;
        /// <summary>
        /// Null while no Answering call is running; the watchdog uses this to choose between
        /// cancelling and answering.
        /// </summary>
        private List<string> answered;
        private readonly int port;

        /// <summary>
        /// Every test runs with its own accessible folder and a configuration whose TCP/IP server
        /// listens on a free port of this machine. A dialog no test expects is closed and fails
        /// the test instead of blocking it.
        /// </summary>
        public MainWindowTests()
        {
            // Set before any configuration is written or window created, because Folder and
            // everything MainForm reads or writes sit below it.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            // Port 0 lets the system choose a free port. The listener is stopped right away so the
            // form's server can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // Writing the configuration here means Folder exists before any test touches it, even
            // when the test writes files there directly.
            WriteConfiguration(config => { });
            watchdog.Tick += (s, e) =>
            {
                // ToList takes a copy first, because closing a dialog changes
                // Application.OpenForms during the loop.
                foreach (var dialog in Application.OpenForms.OfType<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    // For OperatorInputDialog the message is recorded rather than the window
                    // title, which is what the tests compare.
                    string text = dialog is OperatorInputDialog ? ((OperatorInputDialog)dialog).Message : dialog.Text;
                    (answered ?? unexpectedDialogs).Add(text);
                    // Setting DialogResult closes the modal dialog. Unexpected dialogs get Cancel
                    // so the test can go on and fail in Dispose instead of hanging.
                    dialog.DialogResult = answered == null ? DialogResult.Cancel : answer;
                }
            };
            watchdog.Start();
        }

        private void WriteConfiguration(Action<EVRARIAWeldConfig> change)
        {
            var config = new EVRARIAWeldConfig();
            config.Settings.IPAddress = "127.0.0.1";
            config.Settings.Port = port;
            // The change runs after the loopback address and port are set, so a test can override
            // anything else.
            change(config);
            Directory.CreateDirectory(Folder);
            // This is the file MainForm reads and, on close, writes back; the camera test reads
            // the saved flag from it.
            using (var file = File.Create(Path.Combine(Folder, "EVRARIAWeldConfig.xml")))
                new XmlSerializer(typeof(EVRARIAWeldConfig)).Serialize(file, config);
        }

        public void Dispose()
        {
            // Disposing the timer first stops it from ticking during teardown.
            watchdog.Dispose();
            // Windows that a test already closed are skipped.
            foreach (var form in forms.Where(f => !f.IsDisposed))
            {
                form.Close();
                form.Dispose();
            }
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldHome);
            // Deletes the whole temporary folder, including logs, jobs, layout files and the
            // configuration.
            Directory.Delete(home, true);
            // Asserted last so that cleanup still runs when this fails.
            Assert.Empty(unexpectedDialogs);
        }

        private string Folder { get { return Path.Combine(home, "JalvaTor"); } }

        private MainForm Start(string job = "")
        {
            // An empty job name starts with no job open.
            var form = new MainForm(job, "", false);
            forms.Add(form);
            form.Show();
            // Pump gives the new window about ten message-loop rounds to finish loading.
            Pump(10);
            return form;
        }

        private static void Pump(int times)
        {
            for (int i = 0; i < times; i++)
            {
                // DoEvents runs queued messages, including the watchdog's ticks and any dialog it
                // must close.
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        private static void Click(MainForm form, string item)
        {
            // The item is fetched by its field name, and the three pumps let work posted by its
            // handler run.
            Field<ToolStripItem>(form, item).PerformClick();
            Pump(3);
        }

        /// <summary>Answers every dialog that opens while the action runs; returns their messages.</summary>
        private List<string> Answering(DialogResult result, Action action)
        {
            // Both are set before the action so the watchdog answers every dialog opened during
            // it. The finally block resets answered even when the action throws.
            answer = result;
            answered = new List<string>();
            try
            {
                action();
                return answered;
            }
            finally
            {
                answered = null;
            }
        }

        private Rectangle PaneBounds(MainForm form, DockableForm window)
        {
            var dockPanel = Field<DockPanel>(form, "dockPanel");
            // The pane's client area is mapped to screen coordinates and then into the dock
            // panel's, so the result can be compared with the panel's width and height.
            return dockPanel.RectangleToClient(window.Pane.RectangleToScreen(window.Pane.ClientRectangle));
        }

        /// <summary>
        /// Writes a job with one circle to Jobs/&lt;name&gt;.wjb under Folder, which Start(name) is
        /// expected to open.
        /// </summary>
        private void SaveJob(string name)
        {
            using (var job = new JobWindow(new EVRARIAWeldConfig(), null))
            {
                job.NewJob(name, UserUnits.millimeters);
                job.NewGroup(null);
                job.CreateShape(new CircleShape(), null, true);
                Directory.CreateDirectory(Path.Combine(Folder, "Jobs"));
                job.SaveJob(Path.Combine(Folder, "Jobs", name + ".wjb"));
            }
        }

        [Fact]
        public void JobArgumentOpensTheJobAndLayoutAndConfigurationSurviveARestart()
        {
            SaveJob("Bracket");
            var form = Start("Bracket");
            Assert.Equal("Bracket", form.SelectedJob.JobName);
            Assert.Contains("Bracket", form.Text);
            // Every dockable window must have a pane after a start.
            foreach (DockableForm window in new DockableForm[] { form.jobExplorer, form.dataWindow, form.logsWindow, form.scanControllersWindow, form.laserStatusWindow, form.cameraWindow, form.systemStatusWindow })
                Assert.NotNull(window.Pane);
            var dockPanel = Field<DockPanel>(form, "dockPanel");
            // In the default layout the logs window sits in the lower half of the dock panel.
            Assert.True(PaneBounds(form, form.logsWindow).Top > dockPanel.Height / 2);

            // The logs window is moved to the left and a setting is changed, so the restart can
            // show that both the layout and the configuration are restored.
            form.logsWindow.Show(dockPanel, DockState.DockLeft);
            form.EVRARIAWeldConfig.Settings.LaserStatusPollingRate = 7;
            form.Close();
            // Closing writes both layout files into a folder for the current user.
            Assert.True(File.Exists(Path.Combine(Folder, "Users", Environment.UserName, "DockPanel.config")));
            Assert.True(File.Exists(Path.Combine(Folder, "Users", Environment.UserName, "SystemStatusDockPanel.config")));

            form = Start();
            dockPanel = Field<DockPanel>(form, "dockPanel");
            Assert.Equal(7, form.EVRARIAWeldConfig.Settings.LaserStatusPollingRate);
            Rectangle logs = PaneBounds(form, form.logsWindow);
            // Docked on the left, the logs pane is expected near the left edge and taller than
            // half the panel.
            Assert.True(logs.Left < dockPanel.Width / 4 && logs.Height > dockPanel.Height / 2);

            // Resetting the layout asks two questions, and both are answered Yes.
            var messages = Answering(DialogResult.Yes, () => Click(form, "resetLayoutToolStripMenuItem"));
            Assert.Equal(2, messages.Count);
            form.Close();
            // After a reset the saved layout file is gone, so the next start falls back to the
            // default layout with the logs window below.
            Assert.False(File.Exists(Path.Combine(Folder, "Users", Environment.UserName, "DockPanel.config")));
            form = Start();
            Assert.True(PaneBounds(form, form.logsWindow).Top > Field<DockPanel>(form, "dockPanel").Height / 2);
        }

        [Fact]
        public void AFailedStartStillClosesTheSplash()
        {
            // A truncated XML file makes the start fail. The folder already exists because the
            // constructor wrote the configuration into it.
            File.WriteAllText(Path.Combine(Folder, "WeldParameters.xml"), "<ArrayOfWeldingData");
            var splashThread = typeof(Splasher).GetField("thread", BindingFlags.Static | BindingFlags.NonPublic);
            Splasher.Show();
            try
            {
                // The failure shows exactly one dialog, answered OK, and afterwards the splash's
                // static thread field must be cleared.
                Assert.Single(Answering(DialogResult.OK, () => Start()));
                Assert.Null(splashThread.GetValue(null));
            }
            finally
            {
                // Closing again in finally keeps a splash that is still open from leaking into
                // other tests.
                Splasher.Close();
            }
        }

        [Fact]
        public void NewShapesSaveAsCloseOpenFromJobsListAndRecentFiles()
        {
            var form = Start();
            Click(form, "toolStripButtonNew");
            JobWindow job = form.SelectedJob;
            var toolbar = Field<ToolStrip>(form, "toolStripMain");
            foreach (string shape in new[] { "CircleShape", "LineShape" })
                toolbar.Items.OfType<ToolStripButton>().First(b => b.Tag != null && b.Tag.GetType().Name == shape).PerformClick();
            Assert.Equal(new[] { "CircleShape", "LineShape" }, job.GetWeldingGroups().Values.Single().Select(s => s.GetType().Name));

            string path = Path.Combine(form.JobsFolder, "Frame.wjb");
            form.SaveJobAs(path);
            Assert.True(File.Exists(path));
            Click(form, "toolStripButtonClose");
            // Closing the only job leaves no open jobs.
            Assert.Empty(form.OpenJobs);

            Click(form, "jobsToolStripMenuItem");
            var list = Field<ListBox>(form.jobExplorer, "listBoxJobs");
            Assert.Contains("Frame", list.Items.Cast<object>().Select(i => i.ToString()));
            list.Text = "Frame";
            // The Jobs list's double-click handler is invoked with Frame entered as the list text,
            // which must reopen the job with both welds.
            form.jobExplorer.GetType().GetMethod("listBoxJobs_DoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form.jobExplorer, new object[] { list, EventArgs.Empty });
            Assert.Equal(2, form.SelectedJob.GetWeldingGroups().Values.Single().Count);
            Click(form, "closeAllToolStripMenuItem");

            var recent = Field<ToolStripMenuItem>(form, "recentFilesToolStripMenuItem");
            // Recent files are listed by full path. The file is deleted first so that opening it
            // asks the one question answered below.
            var item = recent.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == path);
            File.Delete(path);
            var messages = Answering(DialogResult.Yes, () => item.PerformClick());
            Assert.Single(messages);
            // Answering Yes must leave no job open and remove the missing file from the recent
            // list.
            Assert.Empty(form.OpenJobs);
            Assert.DoesNotContain(recent.DropDownItems.Cast<ToolStripItem>(), i => i.Text == path);
        }

        [Fact]
        public void AClosedJobsListFollowsNeitherTheJobsFolderNorLaterJobs()
        {
            SaveJob("Bracket");
            var first = Start();
            // Docked, the Jobs list is disposed with its main window.
            first.jobExplorer.Show(Field<DockPanel>(first, "dockPanel"), DockState.DockLeft);
            var list = Field<ListBox>(first.jobExplorer, "listBoxJobs");
            var watcher = Field<FileSystemWatcher>(first.jobExplorer, "fileWatcher");
            first.Close();
            Assert.True(first.jobExplorer.IsDisposed);
            bool raised = false;
            // Subscribing only after the close shows whether the disposed list's watcher still
            // reports the rewrite of Bracket.wjb within two seconds.
            watcher.Changed += (s, e) => raised = true;
            SaveJob("Bracket");
            Assert.False(PumpUntil(() => raised, 2000));
            Start("Bracket");
            // Opening Bracket in a second window must leave the closed list with no selection.
            Assert.Equal(-1, list.SelectedIndex);
        }

        [Fact]
        public void TcpClientIsLoggedAndAnswered()
        {
            var form = Start();
            // The server answers every received line with this reply.
            form.tcpServer.ReplyString = "ACK";
            string reply;
            using (var client = new TcpClient("127.0.0.1", port))
            using (var stream = client.GetStream())
            {
                // AutoFlush sends HELLO right away, so the read below gets the reply without
                // waiting for the client to close.
                var writer = new StreamWriter(stream) { AutoFlush = true };
                writer.WriteLine("HELLO");
                reply = new StreamReader(stream).ReadLine();
            }
            // Pumping gives the form time to show the connect, data and disconnect messages before
            // the logs are read.
            Pump(30);
            Assert.Equal("ACK", reply);
            var logs = Logs(form);
            Assert.Contains(Properties.Resources.TcpClientConnected, logs);
            Assert.Contains(string.Format(Properties.Resources.TcpDataReceived, "HELLO"), logs);
            Assert.Contains(Properties.Resources.TcpClientDisconnected, logs);
        }

        [Fact]
        public void LogsWindowShowsEveryMessageAndTheLogFileThoseAtItsLevel()
        {
            // The log file keeps only messages at Warning or higher, while the logs window shows
            // every message.
            WriteConfiguration(config => config.Settings.LogLevel = System.Diagnostics.SourceLevels.Warning);
            var form = Start();
            // Connecting a controller name that does not exist is expected to log "Connection
            // failed".
            form.scanControllersWindow.scanControllers1.Connect("NoSuchHead");
            // Opening and closing a client adds a connect message below the file's level.
            using (new TcpClient("127.0.0.1", port))
                Pump(10);
            Pump(30);
            var shown = Logs(form);
            Assert.Contains("Connection failed", shown);
            Assert.Contains(Properties.Resources.TcpClientConnected, shown);
            // A single file is expected in the Logs folder for this run.
            string log = File.ReadAllText(Directory.GetFiles(Path.Combine(Folder, "Logs")).Single());
            Assert.Contains("Connection failed", log);
            Assert.DoesNotContain(Properties.Resources.TcpClientConnected, log);
        }

        [Fact]
        public void WeldingSequenceWeldsBothGroupsInOrder()
        {
            // The variable names the simulated controllers that ScanPack lists; it is cleared in
            // finally so later tests see none.
            Environment.SetEnvironmentVariable("SCANPACK_CONTROLLERS", "SeqHead");
            try
            {
                var form = Start();
                form.scanControllersWindow.scanControllers1.Connect("SeqHead");
                Pump(10);
                // A nonzero handle shows the connect to the simulated head succeeded.
                Assert.NotEqual(0u, form.scanPack.ScannerHandle);
                Click(form, "toolStripButtonNew");
                JobWindow job = form.SelectedJob;
                job.CreateShape(new PointShape(), null, true);
                Click(form, "toolStripButtonCreateGroup");
                // The point shape goes into the first group and the line into the group created
                // after it.
                job.CreateShape(new LineShape(), null, true);
                double duration = -1;
                form.weldingSequence.JobCompletedEvent += d => duration = d;
                // Load the list, prepare the job, run it, and end it, in that order.
                form.weldingSequence.LoadWeldingList(job);
                Assert.True(form.scanPack.StartJobPrep(job.JobUnit));
                form.weldingSequence.Execute(job);
                form.scanPack.EndJob();
                // The starting value of -1 shows whether JobCompletedEvent fired with a duration.
                Assert.True(duration >= 0);
                var received = ScanPackLib.GetSimulatedController("SeqHead").Received;
                // The simulated head must receive the groups in order: the point group as points,
                // then the line group as vectors.
                Assert.Equal(new[] { "points", "vectors" }, received.Select(r => r.Kind));
            }
            finally
            {
                Environment.SetEnvironmentVariable("SCANPACK_CONTROLLERS", null);
            }
        }

        private List<string> Logs(MainForm form)
        {
            // The third column of the logs window's only ListView holds the message text.
            return form.logsWindow.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text).ToList();
        }

        [Fact]
        public void ClickingAControllersNameLogsItsInfo()
        {
            Environment.SetEnvironmentVariable("SCANPACK_CONTROLLERS", "InfoHead");
            try
            {
                var form = Start();
                var grid = Field<DataGridView>(form.scanControllersWindow.scanControllers1, "dgvScanners");
                // Waits until the grid lists the simulated controller before clicking its first
                // row.
                PumpUntil(() => grid.Rows.Count > 0);
                // Calls the grid's protected OnCellContentClick as a click on the Name cell of row
                // 0 would.
                typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["Name"].Index, 0) });
                Assert.Contains(Logs(form), m => m.StartsWith("InfoHead: Model ") && m.Contains("Serial "));
            }
            finally
            {
                Environment.SetEnvironmentVariable("SCANPACK_CONTROLLERS", null);
            }
        }

        [Fact]
        public void DataWindowMovesAWeldByItsCenterAndTheJobKeepsIt()
        {
            var form = Start();
            Click(form, "toolStripButtonNew");
            form.SelectedJob.CreateShape(new CircleShape(), null, true);
            WeldShapesBase circle = form.SelectedJob.SelectedShape;
            Point3D before = form.SelectedJob.GetEntityFromTreeNode(circle.Id).GetPaths()[0][0];

            // The operator opens Center in the Data window and types 10 for X and 5 for Y.
            GridItem root = Field<PropertyGrid>(form.dataWindow, "propertyGridData").SelectedGridItem;
            // The selected item is walked up to the root so every category, and Center within it,
            // can be found.
            while (root.Parent != null)
                root = root.Parent;
            GridItem center = root.GridItems.Cast<GridItem>().SelectMany(category => category.GridItems.Cast<GridItem>()).Single(item => item.Label == "Center");
            foreach (var value in new[] { Tuple.Create("X", "10"), Tuple.Create("Y", "5") })
            {
                GridItem item = center.GridItems[value.Item1];
                object[] args = { value.Item2, null };
                // SetValue is found on the item's runtime type by reflection; its second argument
                // returns an error text, which becomes the assertion message on failure.
                Assert.True((bool)item.GetType().GetMethod("SetValue").Invoke(item, args), (string)args[1]);
            }

            Point3D after = form.SelectedJob.GetEntityFromTreeNode(circle.Id).GetPaths()[0][0];
            // Setting Center to (10, 5) must move the drawn path by exactly that amount, so the
            // circle started at the origin.
            Assert.Equal(new[] { before.X + 10, before.Y + 5 }, new[] { after.X, after.Y });
            string path = Path.Combine(form.JobsFolder, "Moved.wjb");
            form.SaveJobAs(path);
            Click(form, "toolStripButtonClose");
            form.OpenFile(path, false);
            Point3D saved = form.SelectedJob.GetWeldingGroups().Values.Single().Single().Center;
            // The reopened job must keep the moved centre, showing that the Data window edit
            // reached the saved job.
            Assert.Equal(new[] { 10.0, 5.0, 0.0 }, new[] { saved.X, saved.Y, saved.Z });
        }

        [Fact]
        public void XirisLiveViewFlipsHorizontallyAndTheConfigurationKeepsIt()
        {
            // The configuration selects the Xiris camera, so Setup opens its selector.
            WriteConfiguration(config => config.CameraSettings.Camera = CameraType.XirisCamera);
            var form = Start();
            // The operator picks the camera once the selector lists it.
            watchdog.Stop();
            using (var pick = new Timer { Interval = 50 })
            {
                pick.Tick += (s, e) => Application.OpenForms.OfType<XirisCameraSelector>().Where(f => f.IPAddress != "").ToList().ForEach(f => f.DialogResult = DialogResult.OK);
                pick.Start();
                Click(form, "setupToolStripMenuItem");
            }
            watchdog.Start();
            Click(form, "connectToolStripMenuItem");
            Click(form, "startToolStripMenuItem");
            var ui = (SenTech_GigEControl)form.cameraWindow.Camera.GetUI();
            // The gradient the camera sends darkens from left to right only when flipped.
            Func<bool> flipped = () =>
            {
                var image = (Bitmap)ui.Display.Image;
                // Red-channel steps along the top row, from each pixel to the previous one; with
                // no image there are no steps and the result is false.
                int[] steps = image == null ? new int[0] : Enumerable.Range(1, image.Width - 1).Select(x => image.GetPixel(x, 0).R - image.GetPixel(x - 1, 0).R).ToArray();
                // More falling steps than rising ones means the image darkens from left to right.
                return steps.Count(step => step < 0) > steps.Count(step => step > 0);
            };
            PumpUntil(() => ui.Display.Image != null);
            Assert.False(flipped());

            Field<CheckBox>(ui, "checkBoxFlipHorizontal").Checked = true;
            PumpUntil(flipped);
            Assert.True(flipped());
            // the camera tells the configuration from the thread pool
            PumpUntil(() => form.EVRARIAWeldConfig.CameraSettings.FlipHorizontal);
            form.Close();
            // The flag must be in the configuration file written on close, not just in memory.
            using (var file = File.OpenRead(Path.Combine(Folder, "EVRARIAWeldConfig.xml")))
                Assert.True(((EVRARIAWeldConfig)new XmlSerializer(typeof(EVRARIAWeldConfig)).Deserialize(file)).CameraSettings.FlipHorizontal);
        }

        [Fact]
        public void OptionsCancelRestoresTheSavedValuesForOpenJobsToo()
        {
            var form = Start();
            Click(form, "toolStripButtonNew");
            // Radius 3 is saved, so it is the value that Cancel must restore.
            form.EVRARIAWeldConfig.Settings.CircleRadius = 3;
            form.SaveConfiguration();
            using (var options = new OptionsWindow(form))
            {
                options.Show();
                // Changed to 9 while the options window is open; Cancel must bring back the saved
                // 3.
                form.EVRARIAWeldConfig.Settings.CircleRadius = 9;
                Field<Button>(options, "buttonCancel").PerformClick();
            }
            Assert.Equal(3, form.EVRARIAWeldConfig.Settings.CircleRadius);
            form.SelectedJob.CreateShape(new CircleShape(), null, true);
            // A circle created afterwards in the job opened before the options must use the
            // restored radius of 3.
            Assert.Equal(3, ((CircleShape)form.SelectedJob.SelectedShape).Radius);
        }
    }
}

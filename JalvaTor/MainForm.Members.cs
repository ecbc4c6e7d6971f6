using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using devDept.Eyeshot;
using DigitalRune.Windows.Docking;
using JalvaTor.Helpers;
using JalvaTor.Security;

namespace JalvaTor
{
    /// <summary>
    /// The members MainForm and its windows call that the designer does not make: configuration,
    /// job files, the status bar and the handlers of the items that open the other windows.
    /// </summary>
    public partial class MainForm
    {
        private const string ConfigurationFileName = "EVRARIAWeldConfig.xml";
        private const string SecurityFileName = "Security.xml";

        /// <summary>
        /// The folder for configuration, logs, jobs, layouts, trajectories and weld parameters:
        /// the user's application data (under Mono $XDG_CONFIG_HOME, or ~/.config).
        /// </summary>
        public string GetAccessibleFolder()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Application.ProductName);
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Reads the configuration and the security configuration; the defaults stay when a file
        /// is absent. The sections are read into the configuration object everyone holds (the
        /// robot, the cameras, the jobs), so reading again (options Cancel, logoff) reaches them all.
        /// </summary>
        public void LoadConfiguration(bool logoff)
        {
            string path = Path.Combine(GetAccessibleFolder(), ConfigurationFileName);
            EVRARIAWeldConfig loaded = new EVRARIAWeldConfig();
            if (File.Exists(path))
            {
                using (var stream = File.OpenRead(path))
                {
                    loaded = (EVRARIAWeldConfig)new XmlSerializer(typeof(EVRARIAWeldConfig)).Deserialize(stream);
                }
            }
            this.EVRARIAWeldConfig.CameraSettings = loaded.CameraSettings;
            this.EVRARIAWeldConfig.RobotSettings = loaded.RobotSettings;
            this.EVRARIAWeldConfig.WeldingSurface = loaded.WeldingSurface;
            this.EVRARIAWeldConfig.Settings = loaded.Settings;
            this.EVRARIAWeldConfig.PrevUsersCollection = loaded.PrevUsersCollection;

            string securityPath = Path.Combine(GetAccessibleFolder(), SecurityFileName);
            if (File.Exists(securityPath))
            {
                var configuration = new Dictionary<Function, UserRole>();
                foreach (var entry in XDocument.Load(securityPath).Root.Elements("Function"))
                {
                    configuration[(Function)Enum.Parse(typeof(Function), (string)entry.Attribute("Name"))] =
                        (UserRole)Enum.Parse(typeof(UserRole), (string)entry.Attribute("Role"));
                }
                EVRARIAWeldSecurity.Configuration = configuration;
            }
        }

        public void SaveConfiguration()
        {
            using (var stream = File.Create(Path.Combine(GetAccessibleFolder(), ConfigurationFileName)))
            {
                new XmlSerializer(typeof(EVRARIAWeldConfig)).Serialize(stream, this.EVRARIAWeldConfig);
            }
        }

        /// <summary>
        /// Keeps the role each function needs (the Security page of the options) and applies it.
        /// </summary>
        public void SaveSecurityConfiguration()
        {
            new XElement("Security", EVRARIAWeldSecurity.Configuration.Select(pair =>
                new XElement("Function", new XAttribute("Name", pair.Key), new XAttribute("Role", pair.Value))))
                .Save(Path.Combine(GetAccessibleFolder(), SecurityFileName));
            EVRARIAWeldSecurity.NotifyUserChanged();
        }

        /// <summary>
        /// Shows a status text in the status bar; may be called from any thread.
        /// </summary>
        public void UpdateStatusBarStatus(string status)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<string>(UpdateStatusBarStatus), status);
                return;
            }
            this.toolStripStatusLabelStatus.Text = status;
        }

        /// <summary>
        /// Maps a window's persist string (its type name) in a saved layout back to the window.
        /// </summary>
        private IDockableForm GetContentFromPersistString(string persistString)
        {
            var windows = new DockableForm[] { jobExplorer, cameraWindow, dataWindow, logsWindow, scanControllersWindow, laserStatusWindow, systemStatusWindow };
            return windows.FirstOrDefault(window => window.GetType().ToString() == persistString);
        }

        private void scanControllersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowWindow(scanControllersWindow);
        }

        private void laserStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowWindow(laserStatusWindow);
        }

        /// <summary>
        /// System Status shows its window; each of its items also brings that status window up.
        /// </summary>
        private void systemStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowWindow(systemStatusWindow);
            try
            {
                if (sender == eventStatusToolStripMenuItem)
                    systemStatusWindow.ShowStatusWindow(systemStatusWindow.EventStatusWindow);
                else if (sender == statusBytesToolStripMenuItem)
                    systemStatusWindow.ShowStatusWindow(systemStatusWindow.StatusBytesWindow);
                else if (sender == waitEventStatusToolStripMenuItem)
                    systemStatusWindow.ShowStatusWindow(systemStatusWindow.WaitEventStatusWindow);
                else if (sender == warningToolStripMenuItem)
                    systemStatusWindow.ShowStatusWindow(systemStatusWindow.WarningWindow);
            }
            catch (Exception ex)
            {
                OperatorInputDialog.ShowExceptionMessage(ex);
            }
        }

        private void ShowWindow(DockableForm window)
        {
            try
            {
                window.Show(dockPanel);
            }
            catch (Exception ex)
            {
                OperatorInputDialog.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// Clears the selection of the selected job. Also called with null arguments before a
        /// shape is created.
        /// </summary>
        private void toolStripButtonSelectNone_Click(object sender, EventArgs e)
        {
            if (this.SelectedJob != null)
            {
                this.SelectedJob.SelectNone();
            }
        }

        private void toolStripButtonSelectByPick_Click(object sender, EventArgs e)
        {
            toolStripButtonSelectByRectangle.Checked = false;
            allowPickChangedEvent.SyncFire(toolStripButtonSelectByPick.Checked ? actionType.SelectByPick : actionType.None);
        }

        private void toolStripButtonSelectByRectangle_Click(object sender, EventArgs e)
        {
            toolStripButtonSelectByPick.Checked = false;
            allowPickChangedEvent.SyncFire(toolStripButtonSelectByRectangle.Checked ? actionType.SelectByBox : actionType.None);
        }

        private void toolStripButtonShowSelected_Click(object sender, EventArgs e)
        {
            showSelectedChangedEvent.SyncFire(toolStripButtonShowSelected.Checked);
        }

        private void toolStripButtonDeleteWeld_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.SelectedJob != null)
                {
                    this.SelectedJob.DeleteWeld();
                }
            }
            catch (Exception ex)
            {
                OperatorInputDialog.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// The session starts with the roles of the Windows user running the program.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            AccessControl.GetCurThreadAuthorization();
            UpdateUserStatus();
            base.OnLoad(e);
        }

        /// <summary>
        /// Login: the dialog logs the user on; leaving it without logging on logs the user off.
        /// </summary>
        private void loginToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (var loginWindow = new LoginWindow(this.EVRARIAWeldConfig.PrevUsersCollection))
                {
                    if (loginWindow.ShowDialog(this) != DialogResult.OK)
                    {
                        AccessControl.LogOut();
                    }
                }
            }
            catch (Exception ex)
            {
                OperatorInputDialog.ShowExceptionMessage(ex);
            }
            UpdateUserStatus();
        }

        /// <summary>
        /// Shows the user and role in the status bar and enables the items the role allows.
        /// </summary>
        private void UpdateUserStatus()
        {
            this.toolStripStatusLabelUser.Text = AccessControl.CurIdentity == null ? "" : AccessControl.CurIdentity.Name;
            this.toolStripStatusLabelGroup.Text = AccessControl.CurRole.ToString();
            EVRARIAWeldSecurity.NotifyUserChanged();
        }

        /// <summary>
        /// Hands the locked controller (or none) on to the welding output and the status windows;
        /// may be called from any thread.
        /// </summary>
        public void ScanControllerConnectionUpdate(bool connected)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<bool>(ScanControllerConnectionUpdate), connected);
                return;
            }
            this.scanPack.ScannerHandle = connected ? this.scanControllersWindow.scanControllers1.ScannerHandle : 0;
            UpdateStatusBarStatus(connected ? this.EVRARIAWeldConfig.Settings.LastConnectedScanController : "");
            this.laserStatusWindow.UpdateStatus();
            this.systemStatusWindow.UpdateStatus();
        }

        /// <summary>
        /// Opens a job file as a new document and selects it; a name without extension means the
        /// .wjb file of that name. With autoStart the welding window starts it at once. A file that
        /// can't be opened is shown to the operator.
        /// </summary>
        public void OpenFile(string path, bool autoStart)
        {
            if (Path.GetExtension(path) == "")
            {
                path += ".wjb";
            }
            JobWindow job = NewJobWindow();
            try
            {
                job.OpenJob(path);
            }
            catch (Exception ex)
            {
                job.Dispose();
                OperatorInputDialog.ShowExceptionMessage(ex);
                return;
            }
            ShowJob(job);
            mruManager.AddRecentFile(path);
            if (autoStart)
            {
                StartWelding(true);
            }
        }

        /// <summary>
        /// Asks for a job file and opens it.
        /// </summary>
        public void OpenFile(bool autoStart)
        {
            openFileDlg.Filter = "Welding jobs (*.wjb)|*.wjb";
            openFileDlg.FilterIndex = 1;
            openFileDlg.InitialDirectory = this.JobsFolder;
            if (openFileDlg.ShowDialog() == DialogResult.OK)
            {
                OpenFile(openFileDlg.FileName, autoStart);
            }
        }

        /// <summary>
        /// A new job in the configured units; its first group comes from CreateNewGroup.
        /// </summary>
        public void CreateNewFile()
        {
            JobWindow job = NewJobWindow();
            int number = 1;
            while (OpenJobs.Any(j => j.JobName == "Job" + number) || File.Exists(Path.Combine(JobsFolder, "Job" + number + ".wjb")))
            {
                number++;
            }
            job.NewJob("Job" + number, this.EVRARIAWeldConfig.Settings.UserUnits);
            ShowJob(job);
        }

        /// <summary>
        /// Adds a group (part) to the selected job.
        /// </summary>
        public void CreateNewGroup()
        {
            if (this.SelectedJob != null)
            {
                this.SelectedJob.NewGroup(null);
            }
        }

        public void CloseFile()
        {
            if (this.SelectedJob != null)
            {
                this.SelectedJob.Close();
            }
        }

        public void CloseAll()
        {
            foreach (JobWindow job in OpenJobs.ToList())
            {
                job.Close();
            }
        }

        /// <summary>
        /// Saves the selected job to its file; a job never saved asks for one.
        /// </summary>
        public void SaveFile()
        {
            if (this.SelectedJob == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(this.SelectedJob.FileName))
            {
                SaveAsFile();
                return;
            }
            SaveJobAs(this.SelectedJob.FileName);
        }

        public void SaveAsFile()
        {
            if (this.SelectedJob == null)
            {
                return;
            }
            using (var saveFileDlg = new SaveFileDialog())
            {
                saveFileDlg.Filter = "Welding jobs (*.wjb)|*.wjb";
                saveFileDlg.InitialDirectory = this.JobsFolder;
                saveFileDlg.FileName = this.SelectedJob.JobName + ".wjb";
                if (saveFileDlg.ShowDialog() == DialogResult.OK)
                {
                    SaveJobAs(saveFileDlg.FileName);
                }
            }
        }

        internal void SaveJobAs(string path)
        {
            this.SelectedJob.SaveJob(path);
            mruManager.AddRecentFile(path);
            this.SelectedJob = this.SelectedJob;
        }

        private JobWindow NewJobWindow()
        {
            var job = new JobWindow(this.EVRARIAWeldConfig, this.Robot);
            job.Activated += (sender, e) => this.SelectedJob = job;
            this.AllowPickChangedEvent += job.AllowPickChanged;
            this.ShowSelectedChangedEvent += job.ShowSelectedChanged;
            job.FormClosed += (sender, e) =>
            {
                this.AllowPickChangedEvent -= job.AllowPickChanged;
                this.ShowSelectedChangedEvent -= job.ShowSelectedChanged;
                OpenJobs.Remove(job);
                openJobsChanged.SyncFire(OpenJobs);
                if (this.selectedJob == job)
                {
                    if (OpenJobs.Count > 0)
                    {
                        this.SelectedJob = OpenJobs.Last();
                    }
                    else
                    {
                        this.selectedJob = null;
                        this.Text = Application.ProductName;
                        this.toolStripStatusLabelUnit.Text = "";
                        this.dataWindow.SetData(null);
                    }
                }
            };
            return job;
        }

        private void ShowJob(JobWindow job)
        {
            OpenJobs.Add(job);
            job.Show(dockPanel, DockState.Document);
            this.SelectedJob = job;
            openJobsChanged.SyncFire(OpenJobs);
        }

        private bool cameraScanCancelled;

        /// <summary>
        /// Camera scan of the whole welding surface into the job view's background.
        /// </summary>
        private void scanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var surface = this.EVRARIAWeldConfig.WeldingSurface;
            CameraScan(RectangleF.FromLTRB(surface.XStart, surface.YStart, surface.XEnd, surface.YEnd));
        }

        /// <summary>
        /// Camera scan of the part in view: the box of the selected job's welds.
        /// </summary>
        private void scanPartialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.SelectedJob == null || this.SelectedJob.viewportLayout.Entities.Count == 0)
            {
                return;
            }
            var entities = this.SelectedJob.viewportLayout.Entities;
            CameraScan(RectangleF.FromLTRB((float)entities.Min(en => en.BoxMin.X), (float)entities.Min(en => en.BoxMin.Y),
                (float)entities.Max(en => en.BoxMin.X + en.BoxSize.X), (float)entities.Max(en => en.BoxMin.Y + en.BoxSize.Y)));
        }

        /// <summary>
        /// Points the scan head at the middle of each camera field of view over the area, tile by
        /// tile, and puts the frames together as the background of the selected job's view. The
        /// Cancel button on the toolbar stops it; the tiles taken so far are kept.
        /// </summary>
        private void CameraScan(RectangleF area)
        {
            if (this.SelectedJob == null || this.cameraWindow.Camera == null || !this.cameraWindow.IsLive || JobWindow.ScanCameraViewInProgress)
            {
                return;
            }
            var camera = this.EVRARIAWeldConfig.CameraSettings;
            int columns = Math.Max(1, (int)Math.Ceiling(area.Width / camera.CameraFOVWidth));
            int rows = Math.Max(1, (int)Math.Ceiling(area.Height / camera.CameraFOVHeight));
            const int tileWidth = 160;
            int tileHeight = (int)(tileWidth * camera.CameraFOVHeight / camera.CameraFOVWidth);
            var image = new Bitmap(columns * tileWidth, rows * tileHeight);
            JobWindow job = this.SelectedJob;
            JobWindow.ScanCameraViewInProgress = true;
            cameraScanCancelled = false;
            CameraScanCancelButton.Click -= CameraScanCancelButton_Click;
            CameraScanCancelButton.Click += CameraScanCancelButton_Click;
            toolStripMain.Items.Add(CameraScanCancelButton);
            // each tile is one frame taken on request
            this.cameraWindow.Camera.SetTriggerMode(true);
            try
            {
                using (Graphics graphics = Graphics.FromImage(image))
                {
                    for (int row = 0; row < rows && !cameraScanCancelled; row++)
                    {
                        for (int column = 0; column < columns && !cameraScanCancelled; column++)
                        {
                            UpdateStatusBarStatus(string.Format("Camera scan {0} of {1}", row * columns + column + 1, rows * columns));
                            if (!scanPack.JumpTo(area.Left + (column + 0.5) * camera.CameraFOVWidth - camera.XOffset,
                                area.Top + (row + 0.5) * camera.CameraFOVHeight - camera.YOffset))
                            {
                                cameraScanCancelled = true;
                                break;
                            }
                            using (Bitmap frame = this.cameraWindow.Camera.CaptureFrame())
                            {
                                if (frame == null)
                                {
                                    cameraScanCancelled = true;
                                    break;
                                }
                                // the image's rows run down, the surface's Y runs up
                                graphics.DrawImage(frame, column * tileWidth, (rows - 1 - row) * tileHeight, tileWidth, tileHeight);
                            }
                            Application.DoEvents();
                        }
                    }
                }
                job.SetBackgroundImage(image, new RectangleF(area.Left, area.Top, columns * camera.CameraFOVWidth, rows * camera.CameraFOVHeight));
            }
            finally
            {
                this.cameraWindow.Camera.SetTriggerMode(false);
                toolStripMain.Items.Remove(CameraScanCancelButton);
                JobWindow.ScanCameraViewInProgress = false;
                UpdateStatusBarStatus("");
            }
        }

        private void CameraScanCancelButton_Click(object sender, EventArgs e)
        {
            cameraScanCancelled = true;
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using devDept.Eyeshot;
using DigitalRune.Windows.Docking;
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
        /// is absent. With logoff the configuration of the session is read again (options Cancel).
        /// </summary>
        public void LoadConfiguration(bool logoff)
        {
            string path = Path.Combine(GetAccessibleFolder(), ConfigurationFileName);
            if (File.Exists(path))
            {
                using (var stream = File.OpenRead(path))
                {
                    this.EVRARIAWeldConfig = (EVRARIAWeldConfig)new XmlSerializer(typeof(EVRARIAWeldConfig)).Deserialize(stream);
                }
            }
            else
            {
                this.EVRARIAWeldConfig = new EVRARIAWeldConfig();
            }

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
    }
}

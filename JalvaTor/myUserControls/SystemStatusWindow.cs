/*
 * Hosts four status panels in a nested dock panel and refreshes them once a second from the scan
 * pack's controller handle. The constructor restores the panels' arrangement from a per-user XML
 * file when one exists, and otherwise shows all four as documents; SaveLayout writes that
 * arrangement. UpdateStatus reads the controller's status words and bridge status, or leaves them
 * zero when no handle is set, and passes each one to its panel.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DigitalRune.Windows.Docking;
using JalvaTor.SystemStatus;
using ScanPackHelper;

namespace JalvaTor.myUserControls
{
    /// <summary>
    /// Docked host of the four system status windows (Event Status, Status Bytes, Wait Event
    /// Status, Warning) in a dock panel of its own, fed from the locked controller every second.
    /// Its arrangement is kept per user beside the main layout.
    /// </summary>
    public class SystemStatusWindow : ToolWindow
    {
        private readonly MainForm mainForm;
        private readonly DockPanel dockPanel = new DockPanel();
        /// <summary>
        /// This is a Windows Forms timer, so ticks run on the UI thread and UpdateStatus can touch
        /// the panels directly.
        /// </summary>
        private readonly Timer timerPoll = new Timer { Interval = 1000 };

        public SystemStatusEventStatusWindow EventStatusWindow { get; } = new SystemStatusEventStatusWindow();
        public SystemStatusStatusBytesWindow StatusBytesWindow { get; } = new SystemStatusStatusBytesWindow();
        public SystemStatusWaitEventStatusWindow WaitEventStatusWindow { get; } = new SystemStatusWaitEventStatusWindow();
        public SystemStatusWarningWindow WarningWindow { get; } = new SystemStatusWarningWindow();

        public SystemStatusWindow(MainForm mainForm)
        {
            this.mainForm = mainForm;
            this.Name = "SystemStatusWindow";
            this.Text = this.TabText = "System Status";
            dockPanel.Dock = DockStyle.Fill;
            this.Controls.Add(dockPanel);
            foreach (var window in Windows())
            {
                // Closing a panel hides it instead of disposing it. The same instances can then be
                // shown again through ShowStatusWindow and matched when a layout is loaded.
                window.HideOnClose = true;
            }

            // The file is SystemStatusDockPanel.config under Users and the Windows user name in
            // the accessible folder, one layout per user.
            string layoutPath = Path.Combine(mainForm.GetAccessibleFolder(), "Users", Environment.UserName, "SystemStatusDockPanel.config");
            if (File.Exists(layoutPath))
            {
                // Each saved entry is matched to a panel by comparing it with the panel's full
                // type name.
                dockPanel.LoadFromXml(layoutPath, persistString => Windows().FirstOrDefault(w => w.GetType().ToString() == persistString));
            }
            else
            {
                EventStatusWindow.Show(dockPanel, DockState.Document);
                StatusBytesWindow.Show(dockPanel, DockState.Document);
                WaitEventStatusWindow.Show(dockPanel, DockState.Document);
                WarningWindow.Show(dockPanel, DockState.Document);
            }
            timerPoll.Tick += (sender, e) => UpdateStatus();
            timerPoll.Start();
        }

        private ToolWindow[] Windows()
        {
            return new ToolWindow[] { EventStatusWindow, StatusBytesWindow, WaitEventStatusWindow, WarningWindow };
        }

        public void ShowStatusWindow(ToolWindow window)
        {
            window.Show(dockPanel);
        }

        public void SaveLayout(string path)
        {
            dockPanel.SaveAsXml(path);
        }

        /// <summary>
        /// Reads the status words and counters of the locked controller; all clear without one.
        /// </summary>
        public void UpdateStatus()
        {
            // These start at zero so that, with no controller, every panel is shown clear.
            uint eventStatus = 0, waitEventStatus = 0, warnings = 0;
            var bridgeStatus = new Bridge_status_t();
            uint handle = mainForm.scanPack.ScannerHandle;
            // A handle of 0 means no controller is locked, and the SDK is not called.
            if (handle != 0)
            {
                ScanPackLib.spk_get_status(handle, ref eventStatus, ref waitEventStatus, ref warnings);
                ScanPackLib.spk_get_bridge_status(handle, ref bridgeStatus);
            }
            EventStatusWindow.Update(eventStatus);
            WaitEventStatusWindow.Update(waitEventStatus);
            WarningWindow.Update(warnings);
            StatusBytesWindow.Update(bridgeStatus);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposing the timer stops it, so no later tick updates panels that are going
                // away.
                timerPoll.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

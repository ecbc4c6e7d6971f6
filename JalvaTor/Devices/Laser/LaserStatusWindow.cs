/*
 * Shows the scanner controller's laser in a docked window by polling it on a WinForms timer and
 * filling four read-only boxes. The constructor stacks the boxes, hooks each tick to UpdateStatus
 * and starts the timer. Each poll reads mainForm.scanPack's handle afresh, so the window follows
 * whichever controller is current. Dispose ends the polling by disposing the timer.
 */
using System.Windows.Forms;
using DigitalRune.Windows.Docking;
using JalvaTor.Helpers.UIControls;
using ScanPackHelper;

namespace JalvaTor.Devices.Laser
{
    /// <summary>
    /// Docked view of the locked controller's laser: its model, serial number, status message and
    /// power, read every LaserStatusPollingRate seconds.
    /// </summary>
    public class LaserStatusWindow : ToolWindow
    {
        private readonly MainForm mainForm;
        private readonly Timer timerPoll = new Timer();
        private readonly TextBoxWithLabel textBoxModel = new TextBoxWithLabel { Label = "Model", ReadOnly = true };
        private readonly TextBoxWithLabel textBoxSerial = new TextBoxWithLabel { Label = "Serial No", ReadOnly = true };
        private readonly TextBoxWithLabel textBoxStatus = new TextBoxWithLabel { Label = "Status", ReadOnly = true };
        private readonly TextBoxWithLabel textBoxPower = new TextBoxWithLabel { Label = "Power", ReadOnly = true };

        public LaserStatusWindow(MainForm mainForm)
        {
            this.mainForm = mainForm;
            this.Name = "LaserStatusWindow";
            this.Text = this.TabText = "Laser Status";
            // Every box docks to the top, and the last one added is docked first. Adding them in
            // reverse therefore puts Model at the top, then Serial, Status and Power.
            foreach (var box in new[] { textBoxPower, textBoxStatus, textBoxSerial, textBoxModel })
            {
                box.Dock = DockStyle.Top;
                this.Controls.Add(box);
            }
            timerPoll.Tick += (sender, e) => UpdateStatus();
            // The setting is in seconds and is clamped to at least one, because a zero interval is
            // rejected by the timer. For example, a rate of 5 gives 5000 ms. The value is read
            // only once, here.
            timerPoll.Interval = 1000 * System.Math.Max(1, mainForm.EVRARIAWeldConfig.Settings.LaserStatusPollingRate);
            timerPoll.Start();
        }

        /// <summary>
        /// Reads the laser of the locked controller; clears the boxes when none is locked.
        /// </summary>
        public void UpdateStatus()
        {
            uint handle = mainForm.scanPack.ScannerHandle;
            var description = new LaserDescription();
            var status = new ScanPackLib.Laser_Status_Record();
            // A handle of 0 means no controller is locked. The checks short-circuit in order, so a
            // later call runs only if the earlier ones succeed. Any failure blanks all four boxes
            // instead of leaving stale values.
            if (handle == 0
                || ScanPackLib.GetLaserDescription(handle, out description) != SPK_RC.SUCCESS
                || ScanPackLib.GetLaserStatus(handle, ref status) != SPK_RC.SUCCESS)
            {
                textBoxModel.TextBox = textBoxSerial.TextBox = textBoxStatus.TextBox = textBoxPower.TextBox = "";
                return;
            }
            textBoxModel.TextBox = description.Model;
            textBoxSerial.TextBox = description.SN;
            textBoxStatus.TextBox = status.Message;
            textBoxPower.TextBox = status.Power.ToString("0.0");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timerPoll.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

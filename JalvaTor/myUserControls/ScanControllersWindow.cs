using System.Windows.Forms;
using DigitalRune.Windows.Docking;
using ThreeDWelding;

namespace JalvaTor.myUserControls
{
    /// <summary>
    /// Docked list of the scan controllers this station sees; locks and unlocks them. Its logs and
    /// the info of a clicked controller go to the Logs window, its connection changes to the main
    /// window.
    /// </summary>
    public class ScanControllersWindow : ToolWindow
    {
        private readonly MainForm mainForm;
        public ScanControllers scanControllers1 = new ScanControllers();

        public ScanControllersWindow(MainForm mainForm)
        {
            this.mainForm = mainForm;
            this.Name = "ScanControllersWindow";
            this.Text = this.TabText = "Scan Controllers";
            scanControllers1.Dock = DockStyle.Fill;
            this.Controls.Add(scanControllers1);
        }

        /// <summary>
        /// Starts looking for controllers.
        /// </summary>
        public void Initialize()
        {
            scanControllers1.LogEvent += (source, e) => mainForm.logsWindow.LogEvent(e.GetLogText(), e.GetMessageType());
            scanControllers1.ScanControllerInfo += (source, e) =>
            {
                ScanControllerInfo info = e.GetScanControllerInfo();
                mainForm.logsWindow.LogEvent(string.Format("{0}: Model {1}, Serial {2}, Message {3}, Power {4}, IP Address {5}, Status Code {6}",
                    info.Name, info.Model, info.SerialNo, info.Message, info.Power, info.IPAddress, info.StatusCode), EventsMsgType.Info);
            };
            scanControllers1.ConnectionStatusChanged += (source, e) =>
            {
                if (e.GetConnected())
                {
                    mainForm.EVRARIAWeldConfig.Settings.LastConnectedScanController = e.GetLastConnected();
                }
                mainForm.ScanControllerConnectionUpdate(e.GetConnected());
            };
            scanControllers1.Init();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                scanControllers1.Close();
            }
            base.Dispose(disposing);
        }
    }
}

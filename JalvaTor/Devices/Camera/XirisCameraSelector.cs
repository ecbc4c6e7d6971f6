using System.Windows.Forms;

namespace JalvaTor.Devices.Camera
{
    /// <summary>
    /// Lists the cameras the detector reports; OK returns the chosen one's IPAddress. The first
    /// camera listed is chosen until the operator picks another.
    /// </summary>
    public class XirisCameraSelector : Form
    {
        private readonly ListView listViewCameras = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };

        public XirisCameraSelector()
        {
            Text = "Select Camera";
            listViewCameras.Columns.Add("IP Address", 120);
            listViewCameras.Columns.Add("MAC Address", 140);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            Button buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.AddRange(new Control[] { buttonCancel, buttonOK });
            Controls.Add(listViewCameras);
            Controls.Add(buttons);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>IP address of the chosen camera; empty when none is listed.</summary>
        public string IPAddress
        {
            get { return listViewCameras.SelectedItems.Count > 0 ? listViewCameras.SelectedItems[0].Text : ""; }
        }

        public void AddCamera(string ip, string mac)
        {
            ListViewItem item = listViewCameras.Items.Add(ip);
            item.SubItems.Add(mac);
            if (listViewCameras.SelectedItems.Count == 0)
            {
                item.Selected = true;
            }
        }
    }
}

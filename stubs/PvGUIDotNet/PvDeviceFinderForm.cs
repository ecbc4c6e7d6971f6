// Stand-in for the Pleora eBUS SDK GUI (a GigE Vision camera, simulated): the dialog listing the
// cameras found on the network.
using System.Windows.Forms;
using PvDotNet;

namespace PvGUIDotNet
{
    public class PvDeviceFinderForm : Form
    {
        private readonly ListBox list = new ListBox { Dock = DockStyle.Fill };

        public PvDeviceFinderForm()
        {
            Text = "Device Finder";
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(list);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            foreach (PvDeviceInfo info in PvDeviceInfo.Found) list.Items.Add(info);
            if (list.Items.Count > 0) list.SelectedIndex = 0;
        }

        /// <summary>The camera picked in the list, or null.</summary>
        public PvDeviceInfo Selected { get { return list.SelectedItem as PvDeviceInfo; } }
    }
}

// Stand-in for DigitalRune.Windows.Docking (a commercial WinForms docking library, not available here):
// a pane showing its forms one at a time under a strip of tabs, with a caption (title, auto-hide
// pin, close) on tool panes.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DigitalRune.Windows.Docking
{
    /// <summary>A part of a <see cref="DockPanel"/> holding one or more forms as tabs.</summary>
    public class DockPane : Panel
    {
        internal readonly DockPanel DockPanel;
        internal readonly List<DockableForm> Forms = new List<DockableForm>();
        internal DockableForm Active;
        internal Node Node;
        private readonly Panel content = new Panel { Dock = DockStyle.Fill };
        private readonly FlowLayoutPanel strip = new FlowLayoutPanel { Height = 24 };
        private readonly Label title = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };

        internal DockPane(DockPanel dockPanel, DockState state)
        {
            DockPanel = dockPanel;
            State = state;
            Visible = false;
            strip.Dock = state == DockState.Document ? DockStyle.Top : DockStyle.Bottom;
            Controls.Add(content);
            Controls.Add(strip);
            if (state == DockState.Document)
                return;
            var caption = new Panel { Dock = DockStyle.Top, Height = 20, BackColor = SystemColors.InactiveCaption };
            var close = new Label { Text = "x", Dock = DockStyle.Right, Width = 18, TextAlign = ContentAlignment.MiddleCenter, Cursor = Cursors.Hand };
            close.Click += (s, e) => { if (Active != null) Active.Close(); };
            caption.Controls.Add(title);
            caption.Controls.Add(close);
            if (state != DockState.Float)
            {
                // The pin moves the pane between docked and auto-hide on its side.
                var pin = new Label { Text = "-", Dock = DockStyle.Right, Width = 18, TextAlign = ContentAlignment.MiddleCenter, Cursor = Cursors.Hand };
                pin.Click += (s, e) =>
                {
                    State = DockPanel.IsAutoHide(State) ? State + 5 : State - 5;
                    DockPanel.Changed();
                };
                caption.Controls.Add(pin);
            }
            Controls.Add(caption);
        }

        internal DockState State { get; set; }

        internal bool Showing
        {
            get { return !DockPanel.IsAutoHide(State) && Forms.Any(f => !f.IsHidden); }
        }

        /// <summary>Shows the active form and a tab for each visible one.</summary>
        internal void Sync()
        {
            var shown = Forms.Where(f => !f.IsHidden).ToList();
            if (!shown.Contains(Active))
                Active = shown.FirstOrDefault();
            foreach (var c in content.Controls.OfType<Control>().Where(c => !shown.Contains(c)).ToList())
                content.Controls.Remove(c);
            foreach (var c in strip.Controls.OfType<Control>().ToList())
                c.Dispose();
            foreach (var form in shown)
            {
                var f = form;
                if (f.Parent != content)
                    content.Controls.Add(f);
                f.Visible = f == Active;
                var icon = DockPanel.ShowDocumentIcon && State == DockState.Document ? f.Icon : null;
                var tab = new Tab(f.TabText, false, Font, icon) { BackColor = f == Active ? SystemColors.Window : SystemColors.ControlLight };
                tab.Click += (s, e) => { Active = f; Sync(); };
                strip.Controls.Add(tab);
            }
            strip.Visible = State == DockState.Document || shown.Count > 1;
            title.Text = Active == null ? "" : Active.TabText;
        }

        internal void Remove(DockableForm form)
        {
            Forms.Remove(form);
            Sync();
            if (Forms.Count == 0)
                DockPanel.Drop(this);
            else
                DockPanel.Changed();
        }

        internal void Place(Control host, Rectangle r)
        {
            if (r == Rectangle.Empty)
            {
                Visible = false;
                return;
            }
            Parent = host;
            Bounds = r;
            Visible = true;
        }
    }
}

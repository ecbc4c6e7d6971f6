// Stand-in for DigitalRune.Windows.Docking (a commercial WinForms docking library, not available here):
// the panel that lays out docked panes (sides with splitters, tabbed documents in the centre, auto-hide
// tab strips, floating windows) and saves/restores that layout as XML.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace DigitalRune.Windows.Docking
{
    /// <summary>Holds documents in the centre and tool windows docked at its sides.</summary>
    public class DockPanel : Panel
    {
        private readonly List<Zone> zones = new List<Zone>();
        private bool showDocumentIcon;
        private DockableForm flyout;

        /// <summary>
        /// In this stub, forms move only through code or the caption's pin and close buttons; the
        /// library also lets the user drag a pane or tab to dock, float or re-dock it, which
        /// nothing here supports.
        /// </summary>
        public DockPanel()
        {
            foreach (var side in new[] { DockState.DockLeft, DockState.DockRight, DockState.DockTop, DockState.DockBottom, DockState.Document })
                zones.Add(new Zone(this, side));
        }

        public bool ShowDocumentIcon
        {
            get { return showDocumentIcon; }
            set { showDocumentIcon = value; foreach (var p in Panes) p.Sync(); }
        }

        public void ResumeLayout(bool performLayout, bool refresh)
        {
            ResumeLayout(performLayout);
            if (refresh)
                Changed();
        }

        internal IEnumerable<DockPane> Panes { get { return zones.Where(z => z.Root != null).SelectMany(z => z.Root.Panes).ToList(); } }

        internal static bool IsAutoHide(DockState s) { return s >= DockState.DockTopAutoHide && s <= DockState.DockRightAutoHide; }

        internal static bool Stacked(DockState side) { return side == DockState.DockTop || side == DockState.DockBottom; }

        private Zone ZoneOf(DockState state)
        {
            var side = IsAutoHide(state) ? state + 5 : state;
            if (side != DockState.Float)
                return zones.First(z => z.Side == side);
            var zone = new Zone(this, DockState.Float);
            zones.Add(zone);
            return zone;
        }

        internal DockPane PaneFor(DockState state)
        {
            var pane = Panes.FirstOrDefault(p => p.State == state);
            if (pane != null)
                return pane;
            pane = new DockPane(this, state);
            var zone = ZoneOf(state);
            var leaf = new Node(pane);
            zone.Root = zone.Root == null ? leaf : new Node(zone.Root, leaf, !Stacked(zone.Side), 0.5);
            return pane;
        }

        internal DockPane Split(DockPane target, DockPaneAlignment alignment, double proportion)
        {
            var pane = new DockPane(this, target.State);
            var node = target.Node;
            bool first = alignment == DockPaneAlignment.Top || alignment == DockPaneAlignment.Left;
            Node old = new Node(target), added = new Node(pane);
            // The target's node turns into a split of the target and the new pane.
            node.Become(new Node(first ? added : old, first ? old : added,
                alignment == DockPaneAlignment.Top || alignment == DockPaneAlignment.Bottom, first ? proportion : 1 - proportion));
            return pane;
        }

        /// <summary>Takes an empty pane out of the layout; its sibling gets the room.</summary>
        internal void Drop(DockPane pane)
        {
            var up = pane.Node.Up;
            if (up != null)
                up.Become(up.A == pane.Node ? up.B : up.A);
            else
            {
                var zone = zones.First(z => z.Root == pane.Node);
                zone.Root = null;
                if (zone.Window != null)
                {
                    zones.Remove(zone);
                    zone.Window.Dispose();
                }
            }
            pane.Dispose();
            Changed();
        }

        /// <summary>Brings strips, floating windows and the layout up to date after a change.</summary>
        internal void Changed()
        {
            if (flyout != null && (flyout.IsHidden || flyout.Pane == null || !IsAutoHide(flyout.Pane.State)))
                flyout = null;
            foreach (var zone in zones.ToList())
            {
                if (zone.Strip != null)
                {
                    foreach (var c in zone.Strip.Controls.Cast<Control>().ToList())
                        c.Dispose();
                    foreach (var pane in zone.Root == null ? new DockPane[0] : zone.Root.Panes)
                        foreach (var form in pane.Forms.Where(f => IsAutoHide(pane.State) && !f.IsHidden))
                        {
                            var f = form;
                            var tab = new Tab(f.TabText, zone.Strip.FlowDirection == FlowDirection.TopDown, Font, null);
                            tab.Click += (s, e) => ShowFlyout(flyout == f ? null : f);
                            zone.Strip.Controls.Add(tab);
                        }
                }
                if (zone.Window != null)
                {
                    bool show = zone.Root != null && zone.Root.Showing;
                    if (show && zone.Window.Owner == null)
                        zone.Window.Owner = FindForm();
                    zone.Window.Visible = show;
                    zone.Window.PerformLayout();
                }
            }
            PerformLayout();
        }

        /// <summary>Slides an auto-hide form out over the panel (null slides it back).</summary>
        internal void ShowFlyout(DockableForm form)
        {
            flyout = form;
            if (form != null)
            {
                form.Pane.Active = form;
                form.Pane.Sync();
            }
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            var r = ClientRectangle;
            foreach (var zone in zones.Where(z => z.Strip != null))
            {
                zone.Strip.Visible = zone.Strip.Controls.Count > 0;
                if (zone.Strip.Visible)
                    zone.Strip.Bounds = Take(ref r, zone.Side, 24, 0, null);
            }
            var inner = r;
            foreach (var zone in zones.Where(z => z.Window == null))
            {
                bool show = zone.Root != null && zone.Root.Showing;
                var area = !show ? Rectangle.Empty : zone.Side == DockState.Document ? r : Take(ref r, zone.Side, zone.Extent(ClientSize), 4, zone.Bar);
                if (zone.Bar != null && !show)
                    zone.Bar.Visible = false;
                if (zone.Root != null)
                    zone.Root.Place(this, area);
            }
            if (flyout != null)
            {
                var zone = ZoneOf(flyout.Pane.State);
                flyout.Pane.Place(this, Take(ref inner, zone.Side, zone.Extent(ClientSize), 0, null));
                flyout.Pane.BringToFront();
            }
        }

        /// <summary>Cuts <paramref name="size"/> pixels (plus a gap holding the splitter bar) off that side of <paramref name="r"/>.</summary>
        private Rectangle Take(ref Rectangle r, DockState side, int size, int gap, Bar bar)
        {
            bool first = side == DockState.DockTop || side == DockState.DockLeft;
            int length = Stacked(side) ? r.Height : r.Width;
            size = Math.Max(0, Math.Min(size, length - gap));
            var parts = Cut(r, Stacked(side), first ? size : length - size - gap, gap);
            if (bar != null)
                bar.Place(this, parts[1]);
            r = first ? parts[2] : parts[0];
            return first ? parts[0] : parts[2];
        }

        internal static Rectangle[] Cut(Rectangle r, bool stacked, int n, int gap)
        {
            n = Math.Max(0, n);
            return stacked
                ? new[] { new Rectangle(r.X, r.Y, r.Width, n), new Rectangle(r.X, r.Y + n, r.Width, gap), new Rectangle(r.X, r.Y + n + gap, r.Width, Math.Max(0, r.Height - n - gap)) }
                : new[] { new Rectangle(r.X, r.Y, n, r.Height), new Rectangle(r.X + n, r.Y, gap, r.Height), new Rectangle(r.X + n + gap, r.Y, Math.Max(0, r.Width - n - gap), r.Height) };
        }

        /// <summary>Writes where each form is shown: zones, splits (alignment, proportion), panes (state) and their forms' persist strings.</summary>
        public void SaveAsXml(string fileName)
        {
            var doc = new XmlDocument();
            var root = doc.AppendChild(doc.CreateElement("DockPanel"));
            foreach (var zone in zones.Where(z => z.Root != null))
            {
                var e = Add(root, "Zone");
                e.SetAttribute("Side", zone.Side.ToString());
                e.SetAttribute("Size", zone.Size.ToString("R", CultureInfo.InvariantCulture));
                Write(e, zone.Root);
            }
            doc.Save(fileName);
        }

        private static XmlElement Add(XmlNode parent, string name)
        {
            return (XmlElement)parent.AppendChild((parent.OwnerDocument ?? (XmlDocument)parent).CreateElement(name));
        }

        private static void Write(XmlNode parent, Node node)
        {
            var e = Add(parent, node.Pane != null ? "Pane" : "Split");
            if (node.Pane != null)
            {
                e.SetAttribute("State", node.Pane.State.ToString());
                foreach (var form in node.Pane.Forms)
                {
                    var f = Add(e, "Form");
                    f.SetAttribute("PersistString", form.PersistString);
                    f.SetAttribute("Hidden", form.IsHidden.ToString());
                    f.SetAttribute("Active", (form == node.Pane.Active).ToString());
                }
                return;
            }
            e.SetAttribute("Alignment", (node.Stacked ? DockPaneAlignment.Top : DockPaneAlignment.Left).ToString());
            e.SetAttribute("Proportion", node.Ratio.ToString("R", CultureInfo.InvariantCulture));
            Write(e, node.A);
            Write(e, node.B);
        }

        /// <summary>Rebuilds a layout written by <see cref="SaveAsXml"/>, asking <paramref name="deserializeContent"/> for each form.</summary>
        public void LoadFromXml(string fileName, DeserializeDockContent deserializeContent)
        {
            // This stub reads only the Zone, Split, Pane and Form elements that its own SaveAsXml
            // writes; a layout file saved by the library itself is laid out differently and will
            // not load here.
            var doc = new XmlDocument();
            doc.Load(fileName);
            foreach (var e in doc.DocumentElement.ChildNodes.OfType<XmlElement>())
            {
                var zone = ZoneOf((DockState)Enum.Parse(typeof(DockState), e.GetAttribute("Side")));
                zone.Size = double.Parse(e.GetAttribute("Size"), CultureInfo.InvariantCulture);
                zone.Root = Read(e.ChildNodes.OfType<XmlElement>().First(), deserializeContent);
                if (zone.Root == null && zone.Window != null)
                    zones.Remove(zone);
            }
            Changed();
        }

        private Node Read(XmlElement e, DeserializeDockContent deserializeContent)
        {
            if (e.Name == "Split")
            {
                var parts = e.ChildNodes.OfType<XmlElement>().Select(c => Read(c, deserializeContent)).ToList();
                if (parts[0] == null || parts[1] == null)
                    return parts[0] ?? parts[1];
                return new Node(parts[0], parts[1], e.GetAttribute("Alignment") == DockPaneAlignment.Top.ToString(),
                    double.Parse(e.GetAttribute("Proportion"), CultureInfo.InvariantCulture));
            }
            var pane = new DockPane(this, (DockState)Enum.Parse(typeof(DockState), e.GetAttribute("State")));
            var node = new Node(pane);
            DockableForm active = null;
            foreach (var f in e.ChildNodes.OfType<XmlElement>())
            {
                var form = deserializeContent(f.GetAttribute("PersistString")) as DockableForm;
                if (form == null)
                    continue;
                form.Place(pane);
                form.IsHidden = f.GetAttribute("Hidden") == bool.TrueString;
                if (f.GetAttribute("Active") == bool.TrueString)
                    active = form;
            }
            if (pane.Forms.Count == 0)
            {
                pane.Dispose();
                return null;
            }
            pane.Active = active;
            pane.Sync();
            return node;
        }

        /// <summary>One side, the document area or one floating window, holding a tree of panes.</summary>
        private class Zone
        {
            internal readonly DockState Side;
            internal Node Root;
            internal double Size = 0.25;
            internal readonly Bar Bar;
            internal readonly FlowLayoutPanel Strip;
            internal readonly Form Window;

            internal Zone(DockPanel panel, DockState side)
            {
                Side = side;
                if (side == DockState.Float)
                {
                    Window = new Form { FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false, Size = new Size(300, 300) };
                    Window.Layout += (s, e) => { if (Root != null) Root.Place(Window, Window.ClientRectangle); };
                    Window.FormClosing += (s, e) =>
                    {
                        if (e.CloseReason != CloseReason.UserClosing || Root == null)
                            return;
                        e.Cancel = true;
                        foreach (var form in Root.Panes.SelectMany(p => p.Forms).Where(f => !f.IsHidden).ToList())
                            form.Close();
                    };
                }
                else if (side != DockState.Document)
                {
                    Strip = new FlowLayoutPanel { FlowDirection = Stacked(side) ? FlowDirection.LeftToRight : FlowDirection.TopDown, Visible = false };
                    panel.Controls.Add(Strip);
                    Bar = new Bar(!Stacked(side), p =>
                    {
                        var c = panel.ClientSize;
                        double at = side == DockState.DockLeft ? p.X : side == DockState.DockTop ? p.Y : side == DockState.DockRight ? c.Width - p.X : c.Height - p.Y;
                        Size = Math.Max(0.05, Math.Min(0.9, at / (Stacked(side) ? c.Height : c.Width)));
                        panel.PerformLayout();
                    });
                }
            }

            internal int Extent(Size c) { return (int)(Size * (Stacked(Side) ? c.Height : c.Width)); }
        }
    }

    /// <summary>A node of a zone's layout tree: a pane, or a split of two nodes with a splitter bar.</summary>
    internal class Node
    {
        internal DockPane Pane;
        internal Node A, B, Up;
        internal bool Stacked;
        internal double Ratio;
        internal Bar Bar;
        private Rectangle area;

        internal Node(DockPane pane)
        {
            Pane = pane;
            pane.Node = this;
        }

        internal Node(Node a, Node b, bool stacked, double ratio)
        {
            A = a;
            B = b;
            a.Up = b.Up = this;
            Stacked = stacked;
            Ratio = ratio;
            Bar = new Bar(!stacked, Drag);
        }

        private void Drag(Point p)
        {
            double at = Stacked ? (p.Y - area.Y) / (double)(area.Height - 4) : (p.X - area.X) / (double)(area.Width - 4);
            Ratio = Math.Max(0.05, Math.Min(0.95, at));
            Bar.Parent.PerformLayout();
        }

        /// <summary>Turns this node into <paramref name="other"/> (keeping its place in the tree).</summary>
        internal void Become(Node other)
        {
            if (Bar != null && Bar != other.Bar)
                Bar.Dispose();
            Pane = other.Pane;
            A = other.A;
            B = other.B;
            Stacked = other.Stacked;
            Ratio = other.Ratio;
            Bar = other.Bar;
            if (Bar != null)
                Bar.Drag = Drag;
            if (Pane != null)
                Pane.Node = this;
            else
                A.Up = B.Up = this;
        }

        internal bool Showing { get { return Pane != null ? Pane.Showing : A.Showing || B.Showing; } }

        internal IEnumerable<DockPane> Panes { get { return Pane != null ? new[] { Pane } : A.Panes.Concat(B.Panes); } }

        /// <summary>Lays the node out in <paramref name="r"/> on <paramref name="host"/>; Rectangle.Empty hides it.</summary>
        internal void Place(Control host, Rectangle r)
        {
            if (Pane != null)
            {
                Pane.Place(host, r);
                return;
            }
            bool a = A.Showing, b = B.Showing;
            if (!a || !b || r == Rectangle.Empty)
            {
                Bar.Visible = false;
                A.Place(host, a ? r : Rectangle.Empty);
                B.Place(host, b && !a ? r : Rectangle.Empty);
                return;
            }
            area = r;
            var parts = DockPanel.Cut(r, Stacked, (int)(((Stacked ? r.Height : r.Width) - 4) * Ratio), 4);
            A.Place(host, parts[0]);
            Bar.Place(host, parts[1]);
            B.Place(host, parts[2]);
        }
    }

    /// <summary>A splitter bar; dragging it reports the mouse position in its host's coordinates.</summary>
    internal class Bar : Control
    {
        internal Action<Point> Drag;

        internal Bar(bool upright, Action<Point> drag)
        {
            Drag = drag;
            BackColor = SystemColors.ControlDark;
            Cursor = upright ? Cursors.VSplit : Cursors.HSplit;
        }

        internal void Place(Control host, Rectangle r)
        {
            Parent = host;
            Bounds = r;
            Visible = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left)
                Drag(Parent.PointToClient(PointToScreen(e.Location)));
        }
    }

    /// <summary>A tab of a pane or of an auto-hide strip (text turned upright on the left and right sides).</summary>
    internal class Tab : Control
    {
        private readonly bool upright;
        private readonly Icon icon;

        internal Tab(string text, bool upright, Font font, Icon icon)
        {
            Text = text;
            this.upright = upright;
            this.icon = icon;
            int length = TextRenderer.MeasureText(text, font).Width + (icon != null ? 30 : 10);
            Size = upright ? new Size(22, length) : new Size(length, 22);
            BackColor = SystemColors.ControlLight;
            Cursor = Cursors.Hand;
            Margin = new Padding(1);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (upright)
            {
                e.Graphics.TranslateTransform(Width, 0);
                e.Graphics.RotateTransform(90);
            }
            if (icon != null)
                e.Graphics.DrawIcon(icon, new Rectangle(3, 3, 16, 16));
            e.Graphics.DrawString(Text, Font, SystemBrushes.ControlText, icon != null ? 22 : 4, 4);
        }
    }
}

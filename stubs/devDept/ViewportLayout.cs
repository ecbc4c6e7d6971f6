// Stand-in for devDept Eyeshot (commercial CAD control): a plain 2D view that draws its
// entities projected onto the view's plane, picks them and prints them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;

namespace devDept.Eyeshot
{
    /// <summary>
    /// Regen only redraws the view in this stub; in Eyeshot, Regen also rebuilds the entities'
    /// graphics data before they are drawn.
    /// </summary>
    public class EntityList : List<Entity>
    {
        private readonly Control owner;

        public EntityList(Control owner) { this.owner = owner; }

        /// <summary>Makes the view draw the entities again after they changed.</summary>
        public void Regen() { owner.Invalidate(); }
    }

    public class Camera
    {
        /// <summary>
        /// Stored but never read: this stub always draws a flat projection, while Eyeshot draws in
        /// perspective when this is Perspective.
        /// </summary>
        public projectionType ProjectionMode { get; set; } = projectionType.Orthographic;
    }

    public class Background
    {
        public Color TopColor { get; set; } = Color.White;
        public Color BottomColor { get; set; } = Color.White;

        /// <summary>A picture drawn over the colours, covering ImageArea (world X and Y) in the view.</summary>
        public Image Image { get; set; }
        public RectangleF ImageArea { get; set; }
    }

    /// <summary>Something the view shows or hides (grid, origin symbol, axis icon).</summary>
    public class ViewElement
    {
        public bool Visible { get; set; }
    }

    public class Viewport
    {
        private readonly ViewportLayout owner;

        public Viewport(ViewportLayout owner) { this.owner = owner; }

        public Camera Camera { get; } = new Camera();

        public Background Background { get; } = new Background();

        public viewType View { get; private set; }

        public void SetView(viewType view) { View = view; owner.ZoomFit(); }
    }

    public class ViewportLayout : Control
    {
        private double scale = 1, centerX, centerY;
        private Point dragStart;
        private Rectangle? dragBox;
        private PrintDocument printDocument;

        public ViewportLayout()
        {
            DoubleBuffered = true;
            Entities = new EntityList(this);
            Viewports = new List<Viewport> { new Viewport(this) };
        }

        public EntityList Entities { get; private set; }

        public List<Viewport> Viewports { get; private set; }

        public ViewElement Grid { get; } = new ViewElement();

        public ViewElement OriginSymbol { get; } = new ViewElement();

        public ViewElement CoordinateSystemIcon { get; } = new ViewElement { Visible = true };

        public bool ShowRuler { get; set; }

        public Color SelectionColor { get; set; } = Color.Red;

        /// <summary>What a click (SelectByPick) or a drag (SelectByBox) does.</summary>
        public actionType ActionMode { get; set; }

        /// <summary>Raised after the operator changed the selection with the mouse.</summary>
        public event EventHandler SelectionChanged;

        /// <summary>Places the view's plane of a point: X right and Y up on the screen.</summary>
        private PointF Project(Point3D p)
        {
            switch (Viewports[0].View)
            {
                case viewType.Front: return new PointF((float)p.X, (float)p.Z);
                case viewType.Left: return new PointF((float)-p.Y, (float)p.Z);
                case viewType.Right: return new PointF((float)p.Y, (float)p.Z);
                default: return new PointF((float)p.X, (float)p.Y);
            }
        }

        private PointF ToScreen(Point3D p, Rectangle r, double s, double cx, double cy)
        {
            var q = Project(p);
            return new PointF((float)(r.X + r.Width / 2.0 + (q.X - cx) * s), (float)(r.Y + r.Height / 2.0 - (q.Y - cy) * s));
        }

        /// <summary>Scale and centre that fit every entity into the rectangle.</summary>
        private void Fit(Rectangle r, out double s, out double cx, out double cy)
        {
            var pts = Entities.SelectMany(e => e.GetPaths()).SelectMany(p => p).Select(Project).ToList();
            s = 1; cx = cy = 0;
            if (pts.Count == 0)
                return;
            float minX = pts.Min(p => p.X), maxX = pts.Max(p => p.X), minY = pts.Min(p => p.Y), maxY = pts.Max(p => p.Y);
            cx = (minX + maxX) / 2; cy = (minY + maxY) / 2;
            double w = Math.Max(maxX - minX, 1e-6), h = Math.Max(maxY - minY, 1e-6);
            s = 0.9 * Math.Min(r.Width / w, r.Height / h);
            if (s <= 0 || double.IsInfinity(s))
                s = 1;
        }

        public void ZoomFit()
        {
            Fit(ClientRectangle, out scale, out centerX, out centerY);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Render(e.Graphics, ClientRectangle, scale, centerX, centerY);
            if (dragBox.HasValue)
                using (var pen = new Pen(SelectionColor) { DashStyle = DashStyle.Dash })
                    e.Graphics.DrawRectangle(pen, dragBox.Value);
        }

        private void Render(System.Drawing.Graphics g, Rectangle r, double s, double cx, double cy)
        {
            var bg = Viewports[0].Background;
            if (r.Width > 0 && r.Height > 0)
                using (var brush = new LinearGradientBrush(r, bg.TopColor, bg.BottomColor, LinearGradientMode.Vertical))
                    g.FillRectangle(brush, r);
            if (bg.Image != null)
            {
                PointF a = ToScreen(new Point3D(bg.ImageArea.Left, bg.ImageArea.Bottom), r, s, cx, cy), b = ToScreen(new Point3D(bg.ImageArea.Right, bg.ImageArea.Top), r, s, cx, cy);
                g.DrawImage(bg.Image, RectangleF.FromLTRB(a.X, a.Y, b.X, b.Y));
            }
            // A grid and ruler step of a power of ten at least 20 pixels wide.
            double step = Math.Pow(10, Math.Ceiling(Math.Log10(20 / s)));
            double left = cx - r.Width / 2.0 / s, bottom = cy - r.Height / 2.0 / s;
            using (var pen = new Pen(Color.LightGray))
            using (var font = new Font(FontFamily.GenericSansSerif, 7))
            {
                for (double x = Math.Ceiling(left / step) * step; x <= left + r.Width / s; x += step)
                {
                    float sx = (float)(r.X + (x - left) * s);
                    if (Grid.Visible) g.DrawLine(pen, sx, r.Top, sx, r.Bottom);
                    if (ShowRuler) { g.DrawLine(Pens.Black, sx, r.Bottom, sx, r.Bottom - 6); g.DrawString(x.ToString("0.##"), font, Brushes.Black, sx, r.Bottom - 18); }
                }
                for (double y = Math.Ceiling(bottom / step) * step; y <= bottom + r.Height / s; y += step)
                {
                    float sy = (float)(r.Bottom - (y - bottom) * s);
                    if (Grid.Visible) g.DrawLine(pen, r.Left, sy, r.Right, sy);
                    if (ShowRuler) { g.DrawLine(Pens.Black, r.Left, sy, r.Left + 6, sy); g.DrawString(y.ToString("0.##"), font, Brushes.Black, r.Left + 8, sy - 6); }
                }
                if (CoordinateSystemIcon.Visible)
                {
                    var o = new PointF(r.Left + 25, r.Bottom - 25);
                    string[] axes = Viewports[0].View == viewType.Top ? new[] { "X", "Y" } : Viewports[0].View == viewType.Front ? new[] { "X", "Z" } : new[] { "Y", "Z" };
                    g.DrawLine(Pens.Red, o.X, o.Y, o.X + 20, o.Y);
                    g.DrawLine(Pens.Green, o.X, o.Y, o.X, o.Y - 20);
                    g.DrawString((Viewports[0].View == viewType.Left ? "-" : "") + axes[0], font, Brushes.Red, o.X + 20, o.Y - 5);
                    g.DrawString(axes[1], font, Brushes.Green, o.X - 4, o.Y - 32);
                }
            }
            if (OriginSymbol.Visible)
            {
                var o = ToScreen(new Point3D(), r, s, cx, cy);
                g.DrawLine(Pens.Red, o.X - 8, o.Y, o.X + 8, o.Y);
                g.DrawLine(Pens.Green, o.X, o.Y - 8, o.X, o.Y + 8);
            }
            foreach (var entity in Entities)
                using (var pen = new Pen(entity.Selected ? SelectionColor : entity.Color, entity.Selected ? 2 : 1))
                    foreach (var path in entity.GetPaths())
                    {
                        var pts = path.Select(p => ToScreen(p, r, s, cx, cy)).ToArray();
                        if (pts.Length > 1)
                            g.DrawLines(pen, pts);
                        else if (pts.Length == 1)
                            g.DrawEllipse(pen, pts[0].X - 2, pts[0].Y - 2, 4, 4);
                    }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            dragStart = e.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (ActionMode == actionType.SelectByBox && e.Button == MouseButtons.Left)
            {
                dragBox = Rectangle.FromLTRB(Math.Min(dragStart.X, e.X), Math.Min(dragStart.Y, e.Y), Math.Max(dragStart.X, e.X), Math.Max(dragStart.Y, e.Y));
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Left || ActionMode == actionType.None)
                return;
            var box = dragBox ?? new Rectangle(e.X, e.Y, 0, 0);
            dragBox = null;
            Select(ActionMode, box, (ModifierKeys & Keys.Control) == Keys.Control);
        }

        /// <summary>
        /// By pick: the entity with a path within 5 pixels of the rectangle's corner. By box: the
        /// entities lying wholly inside the rectangle. Without add, the others are deselected.
        /// </summary>
        public void Select(actionType mode, Rectangle box, bool add)
        {
            if (!add)
                Entities.ForEach(en => en.Selected = false);
            Func<Entity, PointF[][]> screen = en => en.GetPaths().Select(p => p.Select(q => ToScreen(q, ClientRectangle, scale, centerX, centerY)).ToArray()).ToArray();
            if (mode == actionType.SelectByBox)
            {
                foreach (var en in Entities.Where(en => screen(en).All(p => p.All(q => box.Contains(Point.Round(q))))))
                    en.Selected = true;
            }
            else
            {
                var hit = Entities.Select(en => new { en, d = screen(en).Select(p => Distance(box.Location, p)).DefaultIfEmpty(double.MaxValue).Min() })
                    .Where(h => h.d <= 5).OrderBy(h => h.d).FirstOrDefault();
                if (hit != null)
                    hit.en.Selected = true;
            }
            Invalidate();
            OnSelectionChanged(EventArgs.Empty);
        }

        private static double Distance(PointF c, PointF[] path)
        {
            if (path.Length == 1)
                return Math.Sqrt((c.X - path[0].X) * (c.X - path[0].X) + (c.Y - path[0].Y) * (c.Y - path[0].Y));
            double best = double.MaxValue;
            for (int i = 1; i < path.Length; i++)
            {
                PointF a = path[i - 1], b = path[i];
                double dx = b.X - a.X, dy = b.Y - a.Y, l = dx * dx + dy * dy;
                double t = l == 0 ? 0 : Math.Max(0, Math.Min(1, ((c.X - a.X) * dx + (c.Y - a.Y) * dy) / l));
                double ex = a.X + t * dx - c.X, ey = a.Y + t * dy - c.Y;
                best = Math.Min(best, Math.Sqrt(ex * ex + ey * ey));
            }
            return best;
        }

        protected virtual void OnSelectionChanged(EventArgs e)
        {
            SelectionChanged?.Invoke(this, e);
        }

        private PrintDocument PrintDocument
        {
            get
            {
                if (printDocument == null)
                {
                    printDocument = new PrintDocument();
                    printDocument.PrintPage += (s, e) =>
                    {
                        double sc, cx, cy;
                        Fit(e.MarginBounds, out sc, out cx, out cy);
                        Render(e.Graphics, e.MarginBounds, sc, cx, cy);
                    };
                }
                return printDocument;
            }
        }

        /// <summary>Prints the entities fitted to the page.</summary>
        public void Print()
        {
            PrintDocument.Print();
        }

        public void PrintPreview()
        {
            using (var dialog = new PrintPreviewDialog { Document = PrintDocument })
                dialog.ShowDialog(this);
        }

        public void PageSetup(bool allowPrinter)
        {
            using (var dialog = new PageSetupDialog { Document = PrintDocument, AllowPrinter = allowPrinter })
                dialog.ShowDialog(this);
        }
    }
}

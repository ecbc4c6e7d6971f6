/*
 * Shows an integer setting as a dial and lets the user set it with the mouse. Value and Maximum
 * clamp in their setters. Painting and hit testing both use KnobBounds, so the ticks, the marker
 * and the clicks share one circle. A click, or a drag with the left button, turns the pointer's
 * angle around the centre into a Value, which repaints and raises ValueChanged.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace JalvaTor.Helpers.UIControls
{
    /// <summary>
    /// A round knob for an integer from 0 to Maximum over a 270 degree sweep, with Text under it.
    /// Clicking or dragging changes Value; every change of Value raises ValueChanged.
    /// </summary>
    public class KnobSlider : Control
    {
        /// <summary>
        /// Degrees with y pointing down: 135 is lower left, and the sweep runs clockwise over the
        /// top to 45, lower right, leaving a 90 degree gap at the bottom.
        /// </summary>
        private const float StartAngle = 135F, Sweep = 270F;
        private int maximum = 10;
        private int value;
        private Color knobColor = Color.Black, markerColor = Color.Red, tickColor = Color.Black;

        public event EventHandler ValueChanged;

        public KnobSlider()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public int Maximum
        {
            get { return maximum; }
            // Kept at 1 or more because painting and SetValueFromPoint divide by it; a current
            // Value above the new maximum is pulled down, which raises ValueChanged.
            set { maximum = Math.Max(1, value); Value = Math.Min(this.value, maximum); Invalidate(); }
        }

        public int Value
        {
            get { return value; }
            set
            {
                // Input outside 0..Maximum is clamped, and ValueChanged fires only when the stored
                // number actually changes.
                int v = Math.Max(0, Math.Min(maximum, value));
                if (v != this.value)
                {
                    this.value = v;
                    Invalidate();
                    ValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public Color KnobColor { get { return knobColor; } set { knobColor = value; Invalidate(); } }
        public Color MarkerColor { get { return markerColor; } set { markerColor = value; Invalidate(); } }
        public Color TickColor { get { return tickColor; } set { tickColor = value; Invalidate(); } }

        private RectangleF KnobBounds()
        {
            // The knob is a square of side d, centred across the width, with 4 pixels above it and
            // a Font.Height strip below for Text; a 100 by 120 control with a 15 pixel font gives
            // d = min(100, 105) - 8 = 92 at x = 4.
            float d = Math.Max(4, Math.Min(ClientSize.Width, ClientSize.Height - Font.Height) - 8);
            return new RectangleF((ClientSize.Width - d) / 2, 4, d, d);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            RectangleF k = KnobBounds();
            PointF c = new PointF(k.X + k.Width / 2, k.Y + k.Height / 2);
            float r = k.Width / 2;
            using (Pen tick = new Pen(tickColor))
            {
                // Maximum + 1 ticks, one per integer, drawn just outside the rim from r + 1 to r +
                // 4.
                for (int i = 0; i <= maximum; i++)
                {
                    double a = (StartAngle + Sweep * i / maximum) * Math.PI / 180;
                    g.DrawLine(tick, c.X + (float)Math.Cos(a) * (r + 1), c.Y + (float)Math.Sin(a) * (r + 1),
                        c.X + (float)Math.Cos(a) * (r + 4), c.Y + (float)Math.Sin(a) * (r + 4));
                }
            }
            using (Pen knob = new Pen(knobColor, 2))
            {
                g.DrawEllipse(knob, k);
            }
            double m = (StartAngle + Sweep * value / maximum) * Math.PI / 180;
            using (Pen marker = new Pen(markerColor, 2))
            {
                g.DrawLine(marker, c, new PointF(c.X + (float)Math.Cos(m) * r * 0.8f, c.Y + (float)Math.Sin(m) * r * 0.8f));
            }
            TextRenderer.DrawText(g, Text, Font, new Rectangle(0, ClientSize.Height - Font.Height, ClientSize.Width, Font.Height),
                ForeColor, TextFormatFlags.HorizontalCenter);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            SetValueFromPoint(e.Location);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left)
            {
                SetValueFromPoint(e.Location);
            }
        }

        private void SetValueFromPoint(Point p)
        {
            RectangleF k = KnobBounds();
            double a = Math.Atan2(p.Y - (k.Y + k.Height / 2), p.X - (k.X + k.Width / 2)) * 180 / Math.PI;
            // The angle measured from the start and folded into 0..360; with Maximum 10, a click
            // straight above the centre gives a = -90, fromStart = 135 and Value 5.
            double fromStart = ((a - StartAngle) % 360 + 360) % 360;
            if (fromStart > Sweep)
            {
                // Points in the bottom gap snap to the nearer end: past 315 to 0, otherwise to
                // Maximum, so a click straight below the centre (exactly 315) gives Maximum.
                fromStart = fromStart > Sweep + (360 - Sweep) / 2 ? 0 : Sweep;
            }
            Value = (int)Math.Round(fromStart / Sweep * maximum);
        }
    }
}

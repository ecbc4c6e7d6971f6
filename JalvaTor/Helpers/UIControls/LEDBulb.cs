/*
 * Paints a round lamp at the left, as tall as the control, with a one-line caption in the
 * remaining width; each property setter repaints it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace JalvaTor.Helpers.UIControls
{
    /// <summary>
    /// A status lamp with a caption: a disc in Color when On, a dark one when off, and TextString
    /// beside it.
    /// </summary>
    public class LEDBulb : Control
    {
        private Color color = Color.LimeGreen;
        private bool on;
        private string textString = "";

        public LEDBulb()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
        }

        public Color Color
        {
            get { return color; }
            set { color = value; Invalidate(); }
        }

        public bool On
        {
            get { return on; }
            // Repaints only when the state actually changes.
            set { if (on != value) { on = value; Invalidate(); } }
        }

        public string TextString
        {
            get { return textString; }
            set { textString = value ?? ""; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The disc's diameter is the height less a 2 pixel margin; a control 2 pixels high or
            // less paints only the base background.
            int d = ClientSize.Height - 2;
            if (d < 1)
            {
                return;
            }
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle bulb = new Rectangle(1, 1, d - 1, d - 1);
            // The off state uses Color darkened by ControlPaint.Dark at 0.5, so changing Color
            // changes both states.
            Color fill = on ? color : ControlPaint.Dark(color, 0.5f);
            using (SolidBrush brush = new SolidBrush(fill))
            {
                e.Graphics.FillEllipse(brush, bulb);
            }
            e.Graphics.DrawEllipse(Pens.DimGray, bulb);
            // The caption starts 3 pixels right of the disc, is centred vertically and ends with
            // an ellipsis when it is too long.
            Rectangle text = new Rectangle(d + 3, 0, ClientSize.Width - d - 3, ClientSize.Height);
            TextRenderer.DrawText(e.Graphics, textString, Font, text, ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }
}

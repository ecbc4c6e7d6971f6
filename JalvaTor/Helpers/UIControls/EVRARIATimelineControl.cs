/*
 * Draws a horizontal timeline with a draggable red cursor: filled bars for timeline objects,
 * colored flag lines below them, and a cursor placed at Value. Callers add or update objects by
 * string id, and each change repaints the control. ValueToX and XtoValue map between the
 * MinimumValue..MaximumValue range and pixel columns 0..ClientSize.Width-1, so painting and mouse
 * handling share one scale. Mouse down starts a drag, and both down and move send the pointer
 * position through SetValue, which clamps it and assigns Value; Value then repaints and raises
 * ValueChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace JalvaTor.Helpers.UIControls
{
    public partial class EVRARIATimelineControl : UserControl
    {

        /// <summary>
        /// Keyed by id; the Add methods throw on a duplicate id, while the Set methods silently
        /// skip an unknown id.
        /// </summary>
        private Dictionary<string, TimeLineObject> TimeLineObjects = new Dictionary<string, TimeLineObject>();
        private Dictionary<string, FlagObject> FlagObjects = new Dictionary<string, FlagObject>();


        /// <summary>
        /// Set by MouseDown and cleared by MouseUp, so MouseMove only moves the cursor while a
        /// button is held.
        /// </summary>
        bool MouseIsDown = false;

        private double _value;
        /// <summary>
        /// Centered on both axes in the constructor so each label is drawn around the midpoint of
        /// its bar.
        /// </summary>
        System.Drawing.StringFormat drawStringAlignment = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.NoClip);


        public double MinimumValue { get; set; }
        public double MaximumValue { get; set; }

        public double Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Values above MaximumValue are dropped without any change, but values below
                // MinimumValue are stored and then clamped by the nested SetValue call.
                if (value > MaximumValue)
                    return;

                _value = value;
                // SetValue returns at once when the value is already in range, because _value now
                // equals it; otherwise it clamps and assigns Value again, and that second pass is
                // the one that stops.
                SetValue(_value);
                // Invoke needs a window handle, so before the handle exists the value is stored
                // without a repaint.
                if (IsHandleCreated)
                    Invoke((MethodInvoker)(() =>
                    {
                        Refresh();
                    }));
                ValueChanged?.Invoke(this, new EventArgs());
            }
        }

        public event EventHandler ValueChanged;

        public EVRARIATimelineControl()
        {
            MinimumValue = 0;
            MaximumValue = 1;
            InitializeComponent();
            // Double buffering keeps the frequent Refresh calls during a drag from flickering.
            this.DoubleBuffered = true;

            drawStringAlignment.LineAlignment = System.Drawing.StringAlignment.Center;
            drawStringAlignment.Alignment = System.Drawing.StringAlignment.Center;

        }

        public void ClearTimeLineObjects()
        {
            TimeLineObjects.Clear();
            this.Refresh();
        }

        public void ClearFlagObjects()
        {
            FlagObjects.Clear();
            this.Refresh();
        }

        public void AddTimeLineObject(string name, string id, double starttime, double endtime, double actualstarttime, double actualendtime)
        {
            TimeLineObjects.Add(id, new TimeLineObject(name, id, starttime, endtime, actualstarttime, actualendtime));
            this.Refresh();
        }

        public void AddFlagObject(string name, string id, Color color, double starttime, double endtime)
        {
            FlagObjects.Add(id, new FlagObject(name, id, color, starttime, endtime));
            this.Refresh();
        }

        public void SetFlagObjectStartTime(string id, double starttime)
        {
            if (FlagObjects.ContainsKey(id))
                FlagObjects[id].StartTime = starttime;
            this.Refresh();
        }

        public void SetFlagObjectEndTime(string id, double endtime)
        {
            if (FlagObjects.ContainsKey(id))
                FlagObjects[id].EndTime = endtime;
            this.Refresh();
        }

        public void SetTimeLineObjectStartTime(string id, double starttime)
        {
            if (TimeLineObjects.ContainsKey(id))
                TimeLineObjects[id].StartTime = starttime;
            this.Refresh();
        }

        public void SetTimeLineObjectEndTime(string id, double endtime)
        {
            if (TimeLineObjects.ContainsKey(id))
                TimeLineObjects[id].EndTime = endtime;
            this.Refresh();
        }

        public void SetTimeLineObjectActualStartTime(string id, double actualstarttime)
        {
            if (TimeLineObjects.ContainsKey(id))
                TimeLineObjects[id].ActualStartTime = actualstarttime;
            this.Refresh();
        }
        public void SetTimeLineObjectActualEndTime(string id, double actualendtime)
        {
            if (TimeLineObjects.ContainsKey(id))
                TimeLineObjects[id].ActualEndTime = actualendtime;
            this.Refresh();
        }

        private double XtoValue(int x)
        {
            // Example with range 0..1 and width 101: x = 50 gives 1 * 50 / 100 = 0.5. A pointer
            // outside the control gives a value outside the range, which SetValue clamps.
            return MinimumValue + ((MaximumValue - MinimumValue) * x / (ClientSize.Width - 1));
        }

        private double ValueToX(double value)
        {
            // Inverse of XtoValue: with range 0..1 and width 101, a value of 0.5 maps to 100 * 0.5
            // / 1 = 50. Equal MinimumValue and MaximumValue make the divisor zero.
            return ((ClientSize.Width - 1) * (value - MinimumValue)) / (MaximumValue - MinimumValue);
        }

        private void SetValue(double value)
        {
            if (value < MinimumValue)
                value = MinimumValue;
            if (value > MaximumValue)
                value = MaximumValue;
            // Stops the recursion through the Value setter and skips redundant repaints when a
            // drag stays on the same value.
            if (Value == value)
                return;
            Value = value;

            this.Refresh();

            int x = (int)ValueToX(Value);
            int y = 0;
            // The tooltip shows the new value to two decimals at the cursor's column along the top
            // edge and disappears after three seconds or on MouseUp.
            tipValue.Show(Value.ToString("0.00"), this, x, y, 3000);
        }

        private void EVRARIATimelineControl_MouseDown(object sender, MouseEventArgs e)
        {
            MouseIsDown = true;
            SetValue(XtoValue(e.X));
        }

        private void EVRARIATimelineControl_MouseUp(object sender, MouseEventArgs e)
        {
            MouseIsDown = false;
            tipValue.Hide(this);
        }

        private void EVRARIATimelineControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (MouseIsDown == false)
                return;
            SetValue(XtoValue(e.X));
        }

        private void EVRARIATimelineControl_Paint(object sender, PaintEventArgs e)
        {
            float valueX = (float)ValueToX(Value);

            foreach (FlagObject flg in FlagObjects.Values)
            {
                using (Pen flagPen = new Pen(flg.Color, 2))
                {
                    // Places flags just below the bars: with height 40, integer division gives 10
                    // + 20 + 4 = 34, while the bars span y 10 to 30.
                    float flgheight = (this.Height / 4) + (this.Height / 2) + 4;
                    e.Graphics.DrawLine(flagPen, (float)ValueToX(flg.StartTime), flgheight, (float)ValueToX(flg.EndTime), flgheight);
                }
            }

            foreach (TimeLineObject tlo in TimeLineObjects.Values)
            {
                // Yellow covers StartTime to ActualStartTime, green ActualStartTime to
                // ActualEndTime, and salmon ActualEndTime to EndTime, all in the middle half of
                // the height.
                e.Graphics.FillRectangle(Brushes.Yellow, (float)ValueToX(tlo.StartTime), (float)(this.Height / 4), ((float)ValueToX(tlo.ActualStartTime)) - ((float)ValueToX(tlo.StartTime)), (float)(this.Height / 2));
                e.Graphics.FillRectangle(Brushes.LightGreen, (float)ValueToX(tlo.ActualStartTime), (float)(this.Height / 4), ((float)ValueToX(tlo.ActualEndTime)) - ((float)ValueToX(tlo.ActualStartTime)), (float)(this.Height / 2));
                e.Graphics.FillRectangle(Brushes.LightSalmon, (float)ValueToX(tlo.ActualEndTime), (float)(this.Height / 4), ((float)ValueToX(tlo.EndTime)) - ((float)ValueToX(tlo.ActualEndTime)), (float)(this.Height / 2));
                using (Pen recPen = new Pen(Color.Black, 1))
                {
                    // The outline spans the whole planned StartTime..EndTime range on top of the
                    // three fills.
                    e.Graphics.DrawRectangle(recPen, (float)ValueToX(tlo.StartTime), (float)(this.Height / 4), ((float)ValueToX(tlo.EndTime)) - ((float)ValueToX(tlo.StartTime)), (float)(this.Height / 2));
                }

                using (System.Drawing.Font arialFont = new Font("Arial", 10, FontStyle.Regular, GraphicsUnit.Pixel))
                {
                    // The label is fitted to the bar's pixel width and half the control height,
                    // starting from a 10-pixel Arial.
                    using (Font newFont = FindFont(e.Graphics, tlo.Name, new Size((int)(((float)ValueToX(tlo.EndTime)) - ((float)ValueToX(tlo.StartTime))), this.Height / 2), arialFont))
                    {
                        e.Graphics.DrawString(tlo.Name, newFont, Brushes.Black, (float)ValueToX(tlo.StartTime)+( (((float)ValueToX(tlo.EndTime)) - ((float)ValueToX(tlo.StartTime)))/2.00f), (float)(this.Height / 2), drawStringAlignment);
                    }
                }

            }


            // Drawn after the bars and flags so the cursor stays visible on top of them.
            using (Pen cursorPen = new Pen(Color.Red, 2))
            {
                e.Graphics.DrawLine(cursorPen, valueX, 0, valueX, this.ClientSize.Height);
            }
        }

        private void EVRARIATimelineControl_SizeChanged(object sender, EventArgs e)
        {
            // Repainting is needed because every x position depends on ClientSize.Width.
            this.Refresh();
        }

        /// <summary>
        /// Scales the preferred font by the smaller of the height and width ratios so the text fits
        /// both ways; the caller disposes the result, which can be the preferred font itself.
        /// </summary>
        private Font FindFont(Graphics g, string longString, Size Room, Font PreferedFont)
        {
            SizeF RealSize = g.MeasureString(longString, PreferedFont);
            float HeightScaleRatio = (float)Room.Height / RealSize.Height;
            float WidthScaleRatio = (float)Room.Width / RealSize.Width;



            float ScaleRatio = 0;


            // Example: room 60x20 and measured text 120x12 give ratios 1.67 and 0.5, so 0.5 is
            // used and a 10-pixel font becomes 5 pixels.
            if (HeightScaleRatio < WidthScaleRatio)
            {
                ScaleRatio = HeightScaleRatio;

            }
            else
            {
                ScaleRatio = WidthScaleRatio;
            }

            float ScaleFontSize = PreferedFont.Size * ScaleRatio;
            // A bar of zero or negative width gives a non-positive size, which Font rejects, so
            // the preferred font is returned unchanged.
            if (ScaleFontSize > 0)
            {
                return new Font(PreferedFont.FontFamily, ScaleFontSize, PreferedFont.Style, PreferedFont.Unit);
            }
            else
            {
                return PreferedFont;
            }
        }
    }
}

/*
 * Shows camera frames in a zoomed PictureBox, with a side panel of exposure and gain knobs and
 * flip toggles. Changes to these controls are written to the Camera property, and only once it is
 * set. UpdateUIValues goes the other way and loads camera values into the controls without setting
 * off the knob handlers. Double-clicking the picture shows or hides the side panel. Mouse clicks
 * on the picture record two points, converted from control to image pixel coordinates.
 */
namespace JalvaTor.Camera
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class SenTech_GigEControl : UserControl
    {
        #region Constructors

        public SenTech_GigEControl()
        {
            this.InitializeComponent();

            // Column 1 holds the side panel, so the panel starts hidden whatever width the
            // designer gives it; display_DoubleClick toggles it between 0 and 60.
            this.tableLayoutPanelCamera.ColumnStyles[1].Width = 0;
        }
        #endregion Constructors

        #region Properties

        public PictureBox Display => this.display;
        public ICamera Camera { get; set; }

        /// <summary>
        /// Write-only; setting Checked raises CheckedChanged only when the state actually changes,
        /// and the handler then passes the change on to Camera.
        /// </summary>
        public bool FlipVertical
        {
            set { this.checkBoxFlipVertical.Checked = value; }
        }

        public bool FlipHorizontal
        {
            set { this.checkBoxFlipHorizontal.Checked = value; }
        }

        /// <summary>
        /// Two points the operator marks on the image (left click point 1, right click point 2,
        /// middle click clears both), in image pixels.
        /// </summary>
        public bool DrawPoint1 { get; private set; }
        public bool DrawPoint2 { get; private set; }
        /// <summary>
        /// A middle click clears only the draw flags, so both locations keep their last values.
        /// </summary>
        public Point Point1Location { get; private set; }
        public Point Point2Location { get; private set; }
        #endregion Properties

        #region Methods

        private void checkBoxFlipVertical_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.Camera != null)
                {
                    this.Camera.FlipVertical = this.checkBoxFlipVertical.Checked;
                }
            }
            catch (Exception ex)
            {
                OperatorInputDialog.ShowExceptionMessage(ex);
            }
        }

        private void checkBoxFlipHorizontal_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.Camera != null)
                {
                    this.Camera.FlipHorizontal = this.checkBoxFlipHorizontal.Checked;
                }
            }
            catch (Exception ex)
            {
                OperatorInputDialog.ShowExceptionMessage(ex);
            }
        }

        public void UpdateUIValues(int exposureTime, int digitalGain, bool flipVertical, bool flipHorizontal)
        {
            // The knobs only show the values here: their handlers would write the knob's rounded or
            // capped value back to the camera.
            this.knobSliderDigitalGain.ValueChanged -= this.knobSliderDigitalGain_ValueChanged;
            this.knobSliderExposure.ValueChanged -= this.knobSliderExposure_ValueChanged;
            this.knobSliderDigitalGain.Value = digitalGain;
            // Turns exposure time into a knob step by log2(t+1), rounded and capped at the knob
            // maximum: 1000 gives log2(1001) ≈ 9.97, so the knob is set to 10, and 0 or less gives
            // 0.
            this.knobSliderExposure.Value = exposureTime <= 0 ? 0 : Math.Min(this.knobSliderExposure.Maximum, (int)Math.Round(Math.Log(exposureTime + 1.0, 2)));
            this.knobSliderDigitalGain.ValueChanged += this.knobSliderDigitalGain_ValueChanged;
            this.knobSliderExposure.ValueChanged += this.knobSliderExposure_ValueChanged;
            this.textBoxDigitalGain.Text = digitalGain.ToString();
            this.textBoxExposuretime.Text = exposureTime.ToString();
            // The checkbox handlers stay attached, so when the checked state changes here it is
            // also written to Camera if one is set.
            this.checkBoxFlipVertical.Checked = flipVertical;
            this.checkBoxFlipHorizontal.Checked = flipHorizontal;
        }

        private void display_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Toggles the side panel column by checking whether its width is zero.
                if (this.tableLayoutPanelCamera.ColumnStyles[1].Width == 0)
                {
                    this.tableLayoutPanelCamera.ColumnStyles[1].Width = 60;
                }
                else
                {
                    this.tableLayoutPanelCamera.ColumnStyles[1].Width = 0;
                }
            }
            catch (Exception ex)
            {
                OperatorInputDialog.ShowExceptionMessage(ex);
            }
        }


        private void display_MouseClick(object sender, MouseEventArgs e)
        {
            Image image = this.display.Image;
            if (image == null)
            {
                return;
            }
            // The picture is zoomed to fit and centred, so the click is scaled back to image pixels.
            Size box = this.display.ClientSize;
            float scale = Math.Min((float)box.Width / image.Width, (float)box.Height / image.Height);
            // With a 250x205 box and a 640x480 image, scale is 0.390625, the picture fills the
            // width and leaves (205-187.5)/2 = 8.75 pixels above it; a click at (125, 102) maps to
            // (320, 238). Clicks in the empty margins give negative or out-of-range coordinates,
            // which are not clamped.
            Point p = new Point((int)((e.X - (box.Width - image.Width * scale) / 2) / scale), (int)((e.Y - (box.Height - image.Height * scale) / 2) / scale));
            if (e.Button == MouseButtons.Left)
            {
                this.Point1Location = p;
                this.DrawPoint1 = true;
            }
            else if (e.Button == MouseButtons.Right)
            {
                this.Point2Location = p;
                this.DrawPoint2 = true;
            }
            else if (e.Button == MouseButtons.Middle)
            {
                this.DrawPoint1 = this.DrawPoint2 = false;
            }
        }

        private void knobSliderDigitalGain_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.Camera != null)
                {
                    this.Camera.DigitalGain = this.knobSliderDigitalGain.Value;
                    // The text box shows the gain read back from the camera, not the knob's own
                    // value.
                    this.textBoxDigitalGain.Text = this.Camera.DigitalGain.ToString();
                }
            }
            catch (Exception ex)
            {
                OperatorInputDialog.ShowExceptionMessage(ex);
            }
        }

        private void knobSliderExposure_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.Camera != null)
                {
                    // Turns knob step n into an exposure time of 2^n - 1: step 0 gives 0, step 10
                    // gives 1023 and step 24 gives 16777215.
                    this.Camera.ExposureTime = (int)Math.Pow(2, this.knobSliderExposure.Value) - 1;
                    this.textBoxExposuretime.Text = this.Camera.ExposureTime.ToString();
                }
            }
            catch (Exception ex)
            {
                OperatorInputDialog.ShowExceptionMessage(ex);
            }
        }
        #endregion Methods
    }
}

namespace JalvaTor.Camera
{
    partial class SenTech_GigEControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanelCamera = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.knobSliderExposure = new JalvaTor.Helpers.UIControls.KnobSlider();
            this.checkBoxFlipVertical = new System.Windows.Forms.CheckBox();
            this.checkBoxFlipHorizontal = new System.Windows.Forms.CheckBox();
            this.textBoxDigitalGain = new System.Windows.Forms.TextBox();
            this.textBoxExposuretime = new System.Windows.Forms.TextBox();
            this.knobSliderDigitalGain = new JalvaTor.Helpers.UIControls.KnobSlider();
            this.display = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanelCamera.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.display)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanelCamera
            // 
            this.tableLayoutPanelCamera.ColumnCount = 2;
            this.tableLayoutPanelCamera.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelCamera.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 111F));
            this.tableLayoutPanelCamera.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelCamera.Controls.Add(this.tableLayoutPanel1, 1, 0);
            this.tableLayoutPanelCamera.Controls.Add(this.display, 0, 0);
            this.tableLayoutPanelCamera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelCamera.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelCamera.Name = "tableLayoutPanelCamera";
            this.tableLayoutPanelCamera.RowCount = 1;
            this.tableLayoutPanelCamera.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelCamera.Size = new System.Drawing.Size(367, 211);
            this.tableLayoutPanelCamera.TabIndex = 12;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoScroll = true;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.knobSliderExposure, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxFlipVertical, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxFlipHorizontal, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.textBoxDigitalGain, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.textBoxExposuretime, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.knobSliderDigitalGain, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(256, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(111, 211);
            this.tableLayoutPanel1.TabIndex = 14;
            // 
            // knobSliderExposure
            // 
            this.knobSliderExposure.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.knobSliderExposure.KnobColor = System.Drawing.Color.Black;
            this.knobSliderExposure.Location = new System.Drawing.Point(30, 3);
            this.knobSliderExposure.MarkerColor = System.Drawing.Color.Black;
            this.knobSliderExposure.Maximum = 24;
            this.knobSliderExposure.Name = "knobSliderExposure";
            this.knobSliderExposure.Size = new System.Drawing.Size(51, 44);
            this.knobSliderExposure.TabIndex = 0;
            this.knobSliderExposure.Text = "Exposure";
            this.knobSliderExposure.TickColor = System.Drawing.Color.Black;
            this.knobSliderExposure.ValueChanged += new System.EventHandler(this.knobSliderExposure_ValueChanged);
            // 
            // checkBoxFlipVertical
            // 
            this.checkBoxFlipVertical.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.checkBoxFlipVertical.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxFlipVertical.BackColor = System.Drawing.Color.LightGray;
            this.checkBoxFlipVertical.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.checkBoxFlipVertical.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.checkBoxFlipVertical.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxFlipVertical.Location = new System.Drawing.Point(30, 175);
            this.checkBoxFlipVertical.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxFlipVertical.Name = "checkBoxFlipVertical";
            this.checkBoxFlipVertical.Size = new System.Drawing.Size(51, 23);
            this.checkBoxFlipVertical.TabIndex = 5;
            this.checkBoxFlipVertical.Text = "V. Flip";
            this.checkBoxFlipVertical.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxFlipVertical.UseVisualStyleBackColor = false;
            this.checkBoxFlipVertical.CheckedChanged += new System.EventHandler(this.checkBoxFlipVertical_CheckedChanged);
            // 
            // checkBoxFlipHorizontal
            // 
            this.checkBoxFlipHorizontal.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxFlipHorizontal.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxFlipHorizontal.BackColor = System.Drawing.Color.LightGray;
            this.checkBoxFlipHorizontal.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.checkBoxFlipHorizontal.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.checkBoxFlipHorizontal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxFlipHorizontal.Location = new System.Drawing.Point(30, 151);
            this.checkBoxFlipHorizontal.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxFlipHorizontal.Name = "checkBoxFlipHorizontal";
            this.checkBoxFlipHorizontal.Size = new System.Drawing.Size(51, 23);
            this.checkBoxFlipHorizontal.TabIndex = 4;
            this.checkBoxFlipHorizontal.Text = "H. Flip";
            this.checkBoxFlipHorizontal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxFlipHorizontal.UseVisualStyleBackColor = false;
            this.checkBoxFlipHorizontal.CheckedChanged += new System.EventHandler(this.checkBoxFlipHorizontal_CheckedChanged);
            // 
            // textBoxDigitalGain
            // 
            this.textBoxDigitalGain.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBoxDigitalGain.Location = new System.Drawing.Point(30, 128);
            this.textBoxDigitalGain.Name = "textBoxDigitalGain";
            this.textBoxDigitalGain.ReadOnly = true;
            this.textBoxDigitalGain.Size = new System.Drawing.Size(51, 20);
            this.textBoxDigitalGain.TabIndex = 3;
            // 
            // textBoxExposuretime
            // 
            this.textBoxExposuretime.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBoxExposuretime.Location = new System.Drawing.Point(29, 53);
            this.textBoxExposuretime.Name = "textBoxExposuretime";
            this.textBoxExposuretime.ReadOnly = true;
            this.textBoxExposuretime.Size = new System.Drawing.Size(52, 20);
            this.textBoxExposuretime.TabIndex = 1;
            // 
            // knobSliderDigitalGain
            // 
            this.knobSliderDigitalGain.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.knobSliderDigitalGain.KnobColor = System.Drawing.Color.Black;
            this.knobSliderDigitalGain.Location = new System.Drawing.Point(30, 78);
            this.knobSliderDigitalGain.MarkerColor = System.Drawing.Color.Black;
            this.knobSliderDigitalGain.Maximum = 255;
            this.knobSliderDigitalGain.Name = "knobSliderDigitalGain";
            this.knobSliderDigitalGain.Size = new System.Drawing.Size(51, 44);
            this.knobSliderDigitalGain.TabIndex = 2;
            this.knobSliderDigitalGain.Text = "Gain";
            this.knobSliderDigitalGain.TickColor = System.Drawing.Color.Black;
            this.knobSliderDigitalGain.ValueChanged += new System.EventHandler(this.knobSliderDigitalGain_ValueChanged);
            // 
            // display
            // 
            this.display.Dock = System.Windows.Forms.DockStyle.Fill;
            this.display.Location = new System.Drawing.Point(3, 3);
            this.display.Name = "display";
            this.display.Size = new System.Drawing.Size(250, 205);
            this.display.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.display.TabIndex = 14;
            this.display.TabStop = false;
            this.display.DoubleClick += new System.EventHandler(this.display_DoubleClick);
            this.display.MouseClick += new System.Windows.Forms.MouseEventHandler(this.display_MouseClick);
            // 
            // SenTech_GigEControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.tableLayoutPanelCamera);
            this.Name = "SenTech_GigEControl";
            this.Size = new System.Drawing.Size(367, 211);
            this.tableLayoutPanelCamera.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.display)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCamera;
        private System.Windows.Forms.PictureBox display;
        private System.Windows.Forms.CheckBox checkBoxFlipHorizontal;
        private System.Windows.Forms.CheckBox checkBoxFlipVertical;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TextBox textBoxDigitalGain;
        private System.Windows.Forms.TextBox textBoxExposuretime;
        private JalvaTor.Helpers.UIControls.KnobSlider knobSliderExposure;
        private JalvaTor.Helpers.UIControls.KnobSlider knobSliderDigitalGain;
    }
}

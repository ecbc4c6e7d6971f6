namespace JalvaTor.Helpers.UIControls
{
    partial class EVRARIATimelineControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip tipValue;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tipValue = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // EVRARIATimelineControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "EVRARIATimelineControl";
            this.SizeChanged += new System.EventHandler(this.EVRARIATimelineControl_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.EVRARIATimelineControl_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.EVRARIATimelineControl_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.EVRARIATimelineControl_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.EVRARIATimelineControl_MouseUp);
            this.ResumeLayout(false);
        }
    }
}

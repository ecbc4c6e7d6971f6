namespace JalvaTor.Camera
{
    partial class EVRARIADemoControl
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
            this.webBrowserEVRARIADemo = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowserEVRARIADemo
            // 
            this.webBrowserEVRARIADemo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserEVRARIADemo.Location = new System.Drawing.Point(0, 0);
            this.webBrowserEVRARIADemo.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserEVRARIADemo.Name = "webBrowserEVRARIADemo";
            this.webBrowserEVRARIADemo.Size = new System.Drawing.Size(192, 120);
            this.webBrowserEVRARIADemo.TabIndex = 0;
            this.webBrowserEVRARIADemo.Url = new System.Uri("", System.UriKind.Relative);
            // 
            // EVRARIADemoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.webBrowserEVRARIADemo);
            this.Name = "EVRARIADemoControl";
            this.Size = new System.Drawing.Size(192, 120);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.WebBrowser webBrowserEVRARIADemo;
    }
}

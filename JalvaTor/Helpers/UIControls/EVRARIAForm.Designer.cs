namespace JalvaTor.Helpers.UIControls
{
    partial class EVRARIAForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.FadeIn_FadeOut = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // FadeIn_FadeOut
            // 
            this.FadeIn_FadeOut.Tick += new System.EventHandler(this.FadeIn_FadeOut_Tick);
            // 
            // EVRARIAForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "EVRARIAForm";
            this.Text = "EVRARIAForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EVRARIAForm_FormClosing);
            this.Load += new System.EventHandler(this.EVRARIAForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer FadeIn_FadeOut;
    }
}

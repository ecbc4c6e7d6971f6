namespace JalvaTor
{
    partial class Import_Preference
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Import_Preference));
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonDeleteDuplicates = new System.Windows.Forms.Button();
            this.buttonCloseOpenEnds = new System.Windows.Forms.Button();
            this.checkBoxMoveToTheCEnter = new System.Windows.Forms.CheckBox();
            this.checkBoxSizeToFit = new System.Windows.Forms.CheckBox();
            this.checkBoxAspectRatio = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = System.Drawing.Color.Gold;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonDeleteDuplicates
            // 
            this.buttonDeleteDuplicates.BackColor = System.Drawing.Color.Gold;
            resources.ApplyResources(this.buttonDeleteDuplicates, "buttonDeleteDuplicates");
            this.buttonDeleteDuplicates.Name = "buttonDeleteDuplicates";
            this.buttonDeleteDuplicates.UseVisualStyleBackColor = false;
            this.buttonDeleteDuplicates.Click += new System.EventHandler(this.buttonDeleteDuplicates_Click);
            // 
            // buttonCloseOpenEnds
            // 
            this.buttonCloseOpenEnds.BackColor = System.Drawing.Color.Gold;
            resources.ApplyResources(this.buttonCloseOpenEnds, "buttonCloseOpenEnds");
            this.buttonCloseOpenEnds.Name = "buttonCloseOpenEnds";
            this.buttonCloseOpenEnds.UseVisualStyleBackColor = false;
            this.buttonCloseOpenEnds.Click += new System.EventHandler(this.buttonCloseOpenEnds_Click);
            // 
            // checkBoxMoveToTheCEnter
            // 
            resources.ApplyResources(this.checkBoxMoveToTheCEnter, "checkBoxMoveToTheCEnter");
            this.checkBoxMoveToTheCEnter.Name = "checkBoxMoveToTheCEnter";
            this.checkBoxMoveToTheCEnter.UseVisualStyleBackColor = true;
            this.checkBoxMoveToTheCEnter.CheckedChanged += new System.EventHandler(this.checkBoxMoveToTheCEnter_CheckedChanged);
            // 
            // checkBoxSizeToFit
            // 
            resources.ApplyResources(this.checkBoxSizeToFit, "checkBoxSizeToFit");
            this.checkBoxSizeToFit.Name = "checkBoxSizeToFit";
            this.checkBoxSizeToFit.UseVisualStyleBackColor = true;
            this.checkBoxSizeToFit.CheckedChanged += new System.EventHandler(this.checkBoxSizeToFit_CheckedChanged);
            // 
            // checkBoxAspectRatio
            // 
            resources.ApplyResources(this.checkBoxAspectRatio, "checkBoxAspectRatio");
            this.checkBoxAspectRatio.Checked = true;
            this.checkBoxAspectRatio.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAspectRatio.Name = "checkBoxAspectRatio";
            this.checkBoxAspectRatio.UseVisualStyleBackColor = true;
            // 
            // Import_Preference
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ControlBox = false;
            this.Controls.Add(this.checkBoxAspectRatio);
            this.Controls.Add(this.checkBoxSizeToFit);
            this.Controls.Add(this.checkBoxMoveToTheCEnter);
            this.Controls.Add(this.buttonCloseOpenEnds);
            this.Controls.Add(this.buttonDeleteDuplicates);
            this.Controls.Add(this.buttonOK);
            this.Name = "Import_Preference";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonDeleteDuplicates;
        private System.Windows.Forms.Button buttonCloseOpenEnds;
        private System.Windows.Forms.CheckBox checkBoxMoveToTheCEnter;
        private System.Windows.Forms.CheckBox checkBoxSizeToFit;
        private System.Windows.Forms.CheckBox checkBoxAspectRatio;
    }
}

namespace JalvaTor
{
    partial class WeldingWindow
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WeldingWindow));
            this.buttonAction = new System.Windows.Forms.Button();
            this.labellableName = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.labelStatus = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.checkBoxFastMode = new System.Windows.Forms.CheckBox();
            this.checkBoxLoop = new System.Windows.Forms.CheckBox();
            this.panelWeldingWindow = new System.Windows.Forms.Panel();
            this.checkBoxDryRun = new System.Windows.Forms.CheckBox();
            this.labelLastCycleTime = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelExpectedCycleTime = new System.Windows.Forms.Label();
            this.labellableExpectedCycleTime = new System.Windows.Forms.Label();
            this.checkBoxKeyboardOffset = new System.Windows.Forms.CheckBox();
            this.checkBoxGuide = new System.Windows.Forms.CheckBox();
            this.buttonAbort = new System.Windows.Forms.Button();
            this.groupBoxWelds = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanelWelding = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBoxKeyboard = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxKBOffsetCount = new System.Windows.Forms.TextBox();
            this.panelWeldingWindow.SuspendLayout();
            this.groupBoxWelds.SuspendLayout();
            this.groupBoxKeyboard.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonAction
            // 
            resources.ApplyResources(this.buttonAction, "buttonAction");
            this.buttonAction.BackColor = System.Drawing.Color.White;
            this.buttonAction.Name = "buttonAction";
            this.buttonAction.UseVisualStyleBackColor = false;
            this.buttonAction.Click += new System.EventHandler(this.buttonAction_Click);
            // 
            // labellableName
            // 
            resources.ApplyResources(this.labellableName, "labellableName");
            this.labellableName.BackColor = System.Drawing.Color.Transparent;
            this.labellableName.Name = "labellableName";
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.BackColor = System.Drawing.Color.Transparent;
            this.labelName.Name = "labelName";
            // 
            // labelStatus
            // 
            resources.ApplyResources(this.labelStatus, "labelStatus");
            this.labelStatus.BackColor = System.Drawing.Color.Transparent;
            this.labelStatus.Name = "labelStatus";
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // checkBoxFastMode
            // 
            resources.ApplyResources(this.checkBoxFastMode, "checkBoxFastMode");
            this.checkBoxFastMode.Name = "checkBoxFastMode";
            this.checkBoxFastMode.UseVisualStyleBackColor = true;
            this.checkBoxFastMode.CheckedChanged += new System.EventHandler(this.checkBoxFastMode_CheckedChanged);
            // 
            // checkBoxLoop
            // 
            resources.ApplyResources(this.checkBoxLoop, "checkBoxLoop");
            this.checkBoxLoop.Name = "checkBoxLoop";
            this.checkBoxLoop.UseVisualStyleBackColor = true;
            // 
            // panelWeldingWindow
            // 
            this.panelWeldingWindow.BackColor = System.Drawing.Color.White;
            this.panelWeldingWindow.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelWeldingWindow.Controls.Add(this.groupBoxKeyboard);
            this.panelWeldingWindow.Controls.Add(this.checkBoxDryRun);
            this.panelWeldingWindow.Controls.Add(this.labelLastCycleTime);
            this.panelWeldingWindow.Controls.Add(this.label2);
            this.panelWeldingWindow.Controls.Add(this.labelExpectedCycleTime);
            this.panelWeldingWindow.Controls.Add(this.labellableExpectedCycleTime);
            this.panelWeldingWindow.Controls.Add(this.checkBoxGuide);
            this.panelWeldingWindow.Controls.Add(this.buttonAbort);
            this.panelWeldingWindow.Controls.Add(this.checkBoxFastMode);
            this.panelWeldingWindow.Controls.Add(this.checkBoxLoop);
            this.panelWeldingWindow.Controls.Add(this.groupBoxWelds);
            this.panelWeldingWindow.Controls.Add(this.buttonClose);
            this.panelWeldingWindow.Controls.Add(this.labellableName);
            this.panelWeldingWindow.Controls.Add(this.labelName);
            this.panelWeldingWindow.Controls.Add(this.buttonAction);
            this.panelWeldingWindow.Controls.Add(this.labelStatus);
            resources.ApplyResources(this.panelWeldingWindow, "panelWeldingWindow");
            this.panelWeldingWindow.Name = "panelWeldingWindow";
            // 
            // checkBoxDryRun
            // 
            resources.ApplyResources(this.checkBoxDryRun, "checkBoxDryRun");
            this.checkBoxDryRun.Name = "checkBoxDryRun";
            this.checkBoxDryRun.UseVisualStyleBackColor = true;
            // 
            // labelLastCycleTime
            // 
            this.labelLastCycleTime.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelLastCycleTime, "labelLastCycleTime");
            this.labelLastCycleTime.Name = "labelLastCycleTime";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // labelExpectedCycleTime
            // 
            this.labelExpectedCycleTime.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelExpectedCycleTime, "labelExpectedCycleTime");
            this.labelExpectedCycleTime.Name = "labelExpectedCycleTime";
            // 
            // labellableExpectedCycleTime
            // 
            resources.ApplyResources(this.labellableExpectedCycleTime, "labellableExpectedCycleTime");
            this.labellableExpectedCycleTime.BackColor = System.Drawing.Color.Transparent;
            this.labellableExpectedCycleTime.Name = "labellableExpectedCycleTime";
            // 
            // checkBoxKeyboardOffset
            // 
            resources.ApplyResources(this.checkBoxKeyboardOffset, "checkBoxKeyboardOffset");
            this.checkBoxKeyboardOffset.Name = "checkBoxKeyboardOffset";
            this.checkBoxKeyboardOffset.UseVisualStyleBackColor = true;
            // 
            // checkBoxGuide
            // 
            resources.ApplyResources(this.checkBoxGuide, "checkBoxGuide");
            this.checkBoxGuide.Name = "checkBoxGuide";
            this.checkBoxGuide.UseVisualStyleBackColor = true;
            this.checkBoxGuide.CheckedChanged += new System.EventHandler(this.checkBoxGuide_CheckedChanged);
            // 
            // buttonAbort
            // 
            resources.ApplyResources(this.buttonAbort, "buttonAbort");
            this.buttonAbort.BackColor = System.Drawing.Color.Red;
            this.buttonAbort.ForeColor = System.Drawing.Color.White;
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.UseVisualStyleBackColor = false;
            this.buttonAbort.Click += new System.EventHandler(this.buttonAbort_Click);
            // 
            // groupBoxWelds
            // 
            resources.ApplyResources(this.groupBoxWelds, "groupBoxWelds");
            this.groupBoxWelds.Controls.Add(this.flowLayoutPanelWelding);
            this.groupBoxWelds.Name = "groupBoxWelds";
            this.groupBoxWelds.TabStop = false;
            // 
            // flowLayoutPanelWelding
            // 
            resources.ApplyResources(this.flowLayoutPanelWelding, "flowLayoutPanelWelding");
            this.flowLayoutPanelWelding.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanelWelding.Name = "flowLayoutPanelWelding";
            // 
            // groupBoxKeyboard
            // 
            this.groupBoxKeyboard.Controls.Add(this.textBoxKBOffsetCount);
            this.groupBoxKeyboard.Controls.Add(this.label1);
            this.groupBoxKeyboard.Controls.Add(this.checkBoxKeyboardOffset);
            resources.ApplyResources(this.groupBoxKeyboard, "groupBoxKeyboard");
            this.groupBoxKeyboard.Name = "groupBoxKeyboard";
            this.groupBoxKeyboard.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBoxKBOffsetCount
            // 
            resources.ApplyResources(this.textBoxKBOffsetCount, "textBoxKBOffsetCount");
            this.textBoxKBOffsetCount.Name = "textBoxKBOffsetCount";
            // 
            // WeldingWindow
            // 
            this.AcceptButton = this.buttonAction;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.CancelButton = this.buttonClose;
            this.ControlBox = false;
            this.Controls.Add(this.panelWeldingWindow);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.KeyPreview = true;
            this.Name = "WeldingWindow";
            this.Load += new System.EventHandler(this.WeldingWindow_Load);
            this.Shown += new System.EventHandler(this.WeldingWindow_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WeldingWindow_KeyDown);
            this.panelWeldingWindow.ResumeLayout(false);
            this.panelWeldingWindow.PerformLayout();
            this.groupBoxWelds.ResumeLayout(false);
            this.groupBoxKeyboard.ResumeLayout(false);
            this.groupBoxKeyboard.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonAction;
        private System.Windows.Forms.Label labellableName;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Panel panelWeldingWindow;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelWelding;
        private System.Windows.Forms.GroupBox groupBoxWelds;
        private System.Windows.Forms.CheckBox checkBoxLoop;
        private System.Windows.Forms.Button buttonAbort;
        private System.Windows.Forms.CheckBox checkBoxFastMode;
        private System.Windows.Forms.CheckBox checkBoxGuide;
        private System.Windows.Forms.CheckBox checkBoxKeyboardOffset;
        private System.Windows.Forms.Label labelExpectedCycleTime;
        private System.Windows.Forms.Label labellableExpectedCycleTime;
        private System.Windows.Forms.Label labelLastCycleTime;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkBoxDryRun;
        private System.Windows.Forms.GroupBox groupBoxKeyboard;
        private System.Windows.Forms.TextBox textBoxKBOffsetCount;
        private System.Windows.Forms.Label label1;
    }
}

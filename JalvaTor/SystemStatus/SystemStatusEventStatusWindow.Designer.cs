namespace JalvaTor.SystemStatus
{
    partial class SystemStatusEventStatusWindow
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
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.ledBulbMoveDoneA = new JalvaTor.Helpers.UIControls.LEDBulb();
            this.ledBulbMoveDoneB = new JalvaTor.Helpers.UIControls.LEDBulb();
            this.ledBulbMoveDoneC = new JalvaTor.Helpers.UIControls.LEDBulb();
            this.ledBulbENCResetA = new JalvaTor.Helpers.UIControls.LEDBulb();
            this.ledBulbENCResetB = new JalvaTor.Helpers.UIControls.LEDBulb();
            this.ledBulbENCResetC = new JalvaTor.Helpers.UIControls.LEDBulb();
            this.ledBulbInViewX = new JalvaTor.Helpers.UIControls.LEDBulb();
            this.ledBulbInViewY = new JalvaTor.Helpers.UIControls.LEDBulb();
            this.ledBulbInViewZ = new JalvaTor.Helpers.UIControls.LEDBulb();
            this.ledBulbGPI0 = new JalvaTor.Helpers.UIControls.LEDBulb();
            this.ledBulbGPI1 = new JalvaTor.Helpers.UIControls.LEDBulb();
            this.ledBulbCoordinationDone = new JalvaTor.Helpers.UIControls.LEDBulb();
            this.ledBulbInterlockOK = new JalvaTor.Helpers.UIControls.LEDBulb();
            this.ledBulbPowerOK = new JalvaTor.Helpers.UIControls.LEDBulb();
            this.ledBulbStop = new JalvaTor.Helpers.UIControls.LEDBulb();
            this.ledBulbStart = new JalvaTor.Helpers.UIControls.LEDBulb();
            this.ledBulbTimer = new JalvaTor.Helpers.UIControls.LEDBulb();
            this.ledBulbXYPosition = new JalvaTor.Helpers.UIControls.LEDBulb();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.flowLayoutPanel1.Controls.Add(this.ledBulbMoveDoneA);
            this.flowLayoutPanel1.Controls.Add(this.ledBulbMoveDoneB);
            this.flowLayoutPanel1.Controls.Add(this.ledBulbMoveDoneC);
            this.flowLayoutPanel1.Controls.Add(this.ledBulbENCResetA);
            this.flowLayoutPanel1.Controls.Add(this.ledBulbENCResetB);
            this.flowLayoutPanel1.Controls.Add(this.ledBulbENCResetC);
            this.flowLayoutPanel1.Controls.Add(this.ledBulbInViewX);
            this.flowLayoutPanel1.Controls.Add(this.ledBulbInViewY);
            this.flowLayoutPanel1.Controls.Add(this.ledBulbInViewZ);
            this.flowLayoutPanel1.Controls.Add(this.ledBulbGPI0);
            this.flowLayoutPanel1.Controls.Add(this.ledBulbGPI1);
            this.flowLayoutPanel1.Controls.Add(this.ledBulbCoordinationDone);
            this.flowLayoutPanel1.Controls.Add(this.ledBulbInterlockOK);
            this.flowLayoutPanel1.Controls.Add(this.ledBulbPowerOK);
            this.flowLayoutPanel1.Controls.Add(this.ledBulbStop);
            this.flowLayoutPanel1.Controls.Add(this.ledBulbStart);
            this.flowLayoutPanel1.Controls.Add(this.ledBulbTimer);
            this.flowLayoutPanel1.Controls.Add(this.ledBulbXYPosition);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(1, 1);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(139, 257);
            this.flowLayoutPanel1.TabIndex = 1;
            // 
            // ledBulbMoveDoneA
            // 
            this.ledBulbMoveDoneA.BackColor = System.Drawing.Color.White;
            this.ledBulbMoveDoneA.Color = System.Drawing.Color.Gold;
            this.ledBulbMoveDoneA.Enabled = false;
            this.ledBulbMoveDoneA.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledBulbMoveDoneA.Location = new System.Drawing.Point(0, 0);
            this.ledBulbMoveDoneA.Margin = new System.Windows.Forms.Padding(0);
            this.ledBulbMoveDoneA.Name = "ledBulbMoveDoneA";
            this.ledBulbMoveDoneA.On = false;
            this.ledBulbMoveDoneA.Size = new System.Drawing.Size(100, 12);
            this.ledBulbMoveDoneA.TabIndex = 20;
            this.ledBulbMoveDoneA.TextString = "Move Done A";
            // 
            // ledBulbMoveDoneB
            // 
            this.ledBulbMoveDoneB.BackColor = System.Drawing.Color.White;
            this.ledBulbMoveDoneB.Color = System.Drawing.Color.Gold;
            this.ledBulbMoveDoneB.Enabled = false;
            this.ledBulbMoveDoneB.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledBulbMoveDoneB.Location = new System.Drawing.Point(0, 12);
            this.ledBulbMoveDoneB.Margin = new System.Windows.Forms.Padding(0);
            this.ledBulbMoveDoneB.Name = "ledBulbMoveDoneB";
            this.ledBulbMoveDoneB.On = false;
            this.ledBulbMoveDoneB.Size = new System.Drawing.Size(100, 12);
            this.ledBulbMoveDoneB.TabIndex = 21;
            this.ledBulbMoveDoneB.TextString = "Move Done B";
            // 
            // ledBulbMoveDoneC
            // 
            this.ledBulbMoveDoneC.BackColor = System.Drawing.Color.White;
            this.ledBulbMoveDoneC.Color = System.Drawing.Color.Gold;
            this.ledBulbMoveDoneC.Enabled = false;
            this.ledBulbMoveDoneC.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledBulbMoveDoneC.Location = new System.Drawing.Point(0, 24);
            this.ledBulbMoveDoneC.Margin = new System.Windows.Forms.Padding(0);
            this.ledBulbMoveDoneC.Name = "ledBulbMoveDoneC";
            this.ledBulbMoveDoneC.On = false;
            this.ledBulbMoveDoneC.Size = new System.Drawing.Size(100, 12);
            this.ledBulbMoveDoneC.TabIndex = 22;
            this.ledBulbMoveDoneC.TextString = "Move Done C";
            // 
            // ledBulbENCResetA
            // 
            this.ledBulbENCResetA.BackColor = System.Drawing.Color.White;
            this.ledBulbENCResetA.Color = System.Drawing.Color.Gold;
            this.ledBulbENCResetA.Enabled = false;
            this.ledBulbENCResetA.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledBulbENCResetA.Location = new System.Drawing.Point(0, 36);
            this.ledBulbENCResetA.Margin = new System.Windows.Forms.Padding(0);
            this.ledBulbENCResetA.Name = "ledBulbENCResetA";
            this.ledBulbENCResetA.On = false;
            this.ledBulbENCResetA.Size = new System.Drawing.Size(100, 12);
            this.ledBulbENCResetA.TabIndex = 23;
            this.ledBulbENCResetA.TextString = "ENC Reset A";
            this.ledBulbENCResetA.Visible = false;
            // 
            // ledBulbENCResetB
            // 
            this.ledBulbENCResetB.BackColor = System.Drawing.Color.White;
            this.ledBulbENCResetB.Color = System.Drawing.Color.Gold;
            this.ledBulbENCResetB.Enabled = false;
            this.ledBulbENCResetB.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledBulbENCResetB.Location = new System.Drawing.Point(0, 48);
            this.ledBulbENCResetB.Margin = new System.Windows.Forms.Padding(0);
            this.ledBulbENCResetB.Name = "ledBulbENCResetB";
            this.ledBulbENCResetB.On = false;
            this.ledBulbENCResetB.Size = new System.Drawing.Size(100, 12);
            this.ledBulbENCResetB.TabIndex = 24;
            this.ledBulbENCResetB.TextString = "ENC Reset B";
            this.ledBulbENCResetB.Visible = false;
            // 
            // ledBulbENCResetC
            // 
            this.ledBulbENCResetC.BackColor = System.Drawing.Color.White;
            this.ledBulbENCResetC.Color = System.Drawing.Color.Gold;
            this.ledBulbENCResetC.Enabled = false;
            this.ledBulbENCResetC.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledBulbENCResetC.Location = new System.Drawing.Point(0, 60);
            this.ledBulbENCResetC.Margin = new System.Windows.Forms.Padding(0);
            this.ledBulbENCResetC.Name = "ledBulbENCResetC";
            this.ledBulbENCResetC.On = false;
            this.ledBulbENCResetC.Size = new System.Drawing.Size(100, 12);
            this.ledBulbENCResetC.TabIndex = 25;
            this.ledBulbENCResetC.TextString = "ENC Reset C";
            this.ledBulbENCResetC.Visible = false;
            // 
            // ledBulbInViewX
            // 
            this.ledBulbInViewX.BackColor = System.Drawing.Color.White;
            this.ledBulbInViewX.Color = System.Drawing.Color.Gold;
            this.ledBulbInViewX.Enabled = false;
            this.ledBulbInViewX.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledBulbInViewX.Location = new System.Drawing.Point(0, 72);
            this.ledBulbInViewX.Margin = new System.Windows.Forms.Padding(0);
            this.ledBulbInViewX.Name = "ledBulbInViewX";
            this.ledBulbInViewX.On = false;
            this.ledBulbInViewX.Size = new System.Drawing.Size(100, 12);
            this.ledBulbInViewX.TabIndex = 26;
            this.ledBulbInViewX.TextString = "In View X";
            // 
            // ledBulbInViewY
            // 
            this.ledBulbInViewY.BackColor = System.Drawing.Color.White;
            this.ledBulbInViewY.Color = System.Drawing.Color.Gold;
            this.ledBulbInViewY.Enabled = false;
            this.ledBulbInViewY.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledBulbInViewY.Location = new System.Drawing.Point(0, 84);
            this.ledBulbInViewY.Margin = new System.Windows.Forms.Padding(0);
            this.ledBulbInViewY.Name = "ledBulbInViewY";
            this.ledBulbInViewY.On = false;
            this.ledBulbInViewY.Size = new System.Drawing.Size(100, 12);
            this.ledBulbInViewY.TabIndex = 27;
            this.ledBulbInViewY.TextString = "In View Y";
            // 
            // ledBulbInViewZ
            // 
            this.ledBulbInViewZ.BackColor = System.Drawing.Color.White;
            this.ledBulbInViewZ.Color = System.Drawing.Color.Gold;
            this.ledBulbInViewZ.Enabled = false;
            this.ledBulbInViewZ.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledBulbInViewZ.Location = new System.Drawing.Point(0, 96);
            this.ledBulbInViewZ.Margin = new System.Windows.Forms.Padding(0);
            this.ledBulbInViewZ.Name = "ledBulbInViewZ";
            this.ledBulbInViewZ.On = false;
            this.ledBulbInViewZ.Size = new System.Drawing.Size(100, 12);
            this.ledBulbInViewZ.TabIndex = 28;
            this.ledBulbInViewZ.TextString = "In View Z";
            // 
            // ledBulbGPI0
            // 
            this.ledBulbGPI0.BackColor = System.Drawing.Color.White;
            this.ledBulbGPI0.Color = System.Drawing.Color.Gold;
            this.ledBulbGPI0.Enabled = false;
            this.ledBulbGPI0.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledBulbGPI0.Location = new System.Drawing.Point(0, 108);
            this.ledBulbGPI0.Margin = new System.Windows.Forms.Padding(0);
            this.ledBulbGPI0.Name = "ledBulbGPI0";
            this.ledBulbGPI0.On = false;
            this.ledBulbGPI0.Size = new System.Drawing.Size(100, 12);
            this.ledBulbGPI0.TabIndex = 29;
            this.ledBulbGPI0.TextString = "GPI0/STROBE";
            // 
            // ledBulbGPI1
            // 
            this.ledBulbGPI1.BackColor = System.Drawing.Color.White;
            this.ledBulbGPI1.Color = System.Drawing.Color.Gold;
            this.ledBulbGPI1.Enabled = false;
            this.ledBulbGPI1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledBulbGPI1.Location = new System.Drawing.Point(0, 120);
            this.ledBulbGPI1.Margin = new System.Windows.Forms.Padding(0);
            this.ledBulbGPI1.Name = "ledBulbGPI1";
            this.ledBulbGPI1.On = false;
            this.ledBulbGPI1.Size = new System.Drawing.Size(100, 12);
            this.ledBulbGPI1.TabIndex = 30;
            this.ledBulbGPI1.TextString = "GPI1";
            // 
            // ledBulbCoordinationDone
            // 
            this.ledBulbCoordinationDone.BackColor = System.Drawing.Color.White;
            this.ledBulbCoordinationDone.Color = System.Drawing.Color.Gold;
            this.ledBulbCoordinationDone.Enabled = false;
            this.ledBulbCoordinationDone.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledBulbCoordinationDone.Location = new System.Drawing.Point(0, 132);
            this.ledBulbCoordinationDone.Margin = new System.Windows.Forms.Padding(0);
            this.ledBulbCoordinationDone.Name = "ledBulbCoordinationDone";
            this.ledBulbCoordinationDone.On = false;
            this.ledBulbCoordinationDone.Size = new System.Drawing.Size(100, 12);
            this.ledBulbCoordinationDone.TabIndex = 31;
            this.ledBulbCoordinationDone.TextString = "Coordination Done";
            this.ledBulbCoordinationDone.Visible = false;
            // 
            // ledBulbInterlockOK
            // 
            this.ledBulbInterlockOK.BackColor = System.Drawing.Color.White;
            this.ledBulbInterlockOK.Color = System.Drawing.Color.Gold;
            this.ledBulbInterlockOK.Enabled = false;
            this.ledBulbInterlockOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledBulbInterlockOK.Location = new System.Drawing.Point(0, 144);
            this.ledBulbInterlockOK.Margin = new System.Windows.Forms.Padding(0);
            this.ledBulbInterlockOK.Name = "ledBulbInterlockOK";
            this.ledBulbInterlockOK.On = false;
            this.ledBulbInterlockOK.Size = new System.Drawing.Size(100, 12);
            this.ledBulbInterlockOK.TabIndex = 32;
            this.ledBulbInterlockOK.TextString = "Interlock OK";
            // 
            // ledBulbPowerOK
            // 
            this.ledBulbPowerOK.BackColor = System.Drawing.Color.White;
            this.ledBulbPowerOK.Color = System.Drawing.Color.Gold;
            this.ledBulbPowerOK.Enabled = false;
            this.ledBulbPowerOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledBulbPowerOK.Location = new System.Drawing.Point(0, 156);
            this.ledBulbPowerOK.Margin = new System.Windows.Forms.Padding(0);
            this.ledBulbPowerOK.Name = "ledBulbPowerOK";
            this.ledBulbPowerOK.On = false;
            this.ledBulbPowerOK.Size = new System.Drawing.Size(100, 12);
            this.ledBulbPowerOK.TabIndex = 33;
            this.ledBulbPowerOK.TextString = "Power OK";
            this.ledBulbPowerOK.Visible = false;
            // 
            // ledBulbStop
            // 
            this.ledBulbStop.BackColor = System.Drawing.Color.White;
            this.ledBulbStop.Color = System.Drawing.Color.Gold;
            this.ledBulbStop.Enabled = false;
            this.ledBulbStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledBulbStop.Location = new System.Drawing.Point(0, 168);
            this.ledBulbStop.Margin = new System.Windows.Forms.Padding(0);
            this.ledBulbStop.Name = "ledBulbStop";
            this.ledBulbStop.On = false;
            this.ledBulbStop.Size = new System.Drawing.Size(100, 12);
            this.ledBulbStop.TabIndex = 34;
            this.ledBulbStop.TextString = "nStop/Enable";
            // 
            // ledBulbStart
            // 
            this.ledBulbStart.BackColor = System.Drawing.Color.White;
            this.ledBulbStart.Color = System.Drawing.Color.Gold;
            this.ledBulbStart.Enabled = false;
            this.ledBulbStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledBulbStart.Location = new System.Drawing.Point(0, 180);
            this.ledBulbStart.Margin = new System.Windows.Forms.Padding(0);
            this.ledBulbStart.Name = "ledBulbStart";
            this.ledBulbStart.On = false;
            this.ledBulbStart.Size = new System.Drawing.Size(100, 12);
            this.ledBulbStart.TabIndex = 35;
            this.ledBulbStart.TextString = "Start";
            // 
            // ledBulbTimer
            // 
            this.ledBulbTimer.BackColor = System.Drawing.Color.White;
            this.ledBulbTimer.Color = System.Drawing.Color.Gold;
            this.ledBulbTimer.Enabled = false;
            this.ledBulbTimer.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledBulbTimer.Location = new System.Drawing.Point(0, 192);
            this.ledBulbTimer.Margin = new System.Windows.Forms.Padding(0);
            this.ledBulbTimer.Name = "ledBulbTimer";
            this.ledBulbTimer.On = false;
            this.ledBulbTimer.Size = new System.Drawing.Size(100, 12);
            this.ledBulbTimer.TabIndex = 36;
            this.ledBulbTimer.TextString = "Timer";
            this.ledBulbTimer.Visible = false;
            // 
            // ledBulbXYPosition
            // 
            this.ledBulbXYPosition.BackColor = System.Drawing.Color.White;
            this.ledBulbXYPosition.Color = System.Drawing.Color.Gold;
            this.ledBulbXYPosition.Enabled = false;
            this.ledBulbXYPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledBulbXYPosition.Location = new System.Drawing.Point(0, 204);
            this.ledBulbXYPosition.Margin = new System.Windows.Forms.Padding(0);
            this.ledBulbXYPosition.Name = "ledBulbXYPosition";
            this.ledBulbXYPosition.On = false;
            this.ledBulbXYPosition.Size = new System.Drawing.Size(100, 12);
            this.ledBulbXYPosition.TabIndex = 37;
            this.ledBulbXYPosition.TextString = "XY Position";
            this.ledBulbXYPosition.Visible = false;
            // 
            // SystemStatusEventStatusWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(141, 259);
            this.Controls.Add(this.flowLayoutPanel1);
            this.DockAreas = DigitalRune.Windows.Docking.DockAreas.Float | DigitalRune.Windows.Docking.DockAreas.DockLeft | DigitalRune.Windows.Docking.DockAreas.DockRight | DigitalRune.Windows.Docking.DockAreas.DockTop | DigitalRune.Windows.Docking.DockAreas.DockBottom | DigitalRune.Windows.Docking.DockAreas.Document;
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SystemStatusEventStatusWindow";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.TabText = "Event Status";
            this.Text = "Event Status";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private Helpers.UIControls.LEDBulb ledBulbMoveDoneA;
        private Helpers.UIControls.LEDBulb ledBulbMoveDoneB;
        private Helpers.UIControls.LEDBulb ledBulbMoveDoneC;
        private Helpers.UIControls.LEDBulb ledBulbENCResetA;
        private Helpers.UIControls.LEDBulb ledBulbENCResetB;
        private Helpers.UIControls.LEDBulb ledBulbENCResetC;
        private Helpers.UIControls.LEDBulb ledBulbInViewX;
        private Helpers.UIControls.LEDBulb ledBulbInViewY;
        private Helpers.UIControls.LEDBulb ledBulbInViewZ;
        private Helpers.UIControls.LEDBulb ledBulbGPI0;
        private Helpers.UIControls.LEDBulb ledBulbGPI1;
        private Helpers.UIControls.LEDBulb ledBulbCoordinationDone;
        private Helpers.UIControls.LEDBulb ledBulbInterlockOK;
        private Helpers.UIControls.LEDBulb ledBulbPowerOK;
        private Helpers.UIControls.LEDBulb ledBulbStop;
        private Helpers.UIControls.LEDBulb ledBulbStart;
        private Helpers.UIControls.LEDBulb ledBulbTimer;
        private Helpers.UIControls.LEDBulb ledBulbXYPosition;
    }
}

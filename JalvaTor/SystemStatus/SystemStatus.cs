/*
 * Two docking tool windows show device status that a caller pushes in. One turns a Bridge_status_t
 * snapshot into nine read-only text rows, and the other turns a warning word into eight lamps.
 * Neither window polls or keeps data: each Update call overwrites every control it owns. The
 * constructor must run InitializeComponent before any Update, because that step creates the
 * controls Update writes to. In both windows a FlowLayoutPanel fills the client area, so row order
 * follows the order controls are added to it, not their Location values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CADWelding;
using ScanPackHelper;
using static ScanPackHelper.ScanPackLib;
using JalvaTor.Helpers.UIControls;
using DigitalRune.Windows.Docking;

namespace JalvaTor.SystemStatus
{
    /// <summary>
    /// Shows one Bridge_status_t snapshot as nine read-only rows and keeps no state between calls.
    /// </summary>
    public class SystemStatusStatusBytesWindow : ToolWindow
    {
        private System.ComponentModel.IContainer components;
        private FlowLayoutPanel flowLayoutPanel1;
        private TextBoxWithLabel textBoxOutObjectCount;
        private TextBoxWithLabel textBoxOutByteCount;
        private TextBoxWithLabel textBoxOutJobCount;
        private TextBoxWithLabel textBoxOutFrameCount;
        private TextBoxWithLabel textBoxJobID;
        private TextBoxWithLabel textBoxObjectID;
        private TextBoxWithLabel textBoxFrameID;
        private TextBoxWithLabel textBoxIssuedObjectID;
        private TextBoxWithLabel textBoxOutStalled;
        public SystemStatusStatusBytesWindow()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Every box is rewritten on each call, so no stale value survives a refresh. Controls are
        /// touched directly, so call this on the UI thread.
        /// </summary>
        public void Update(Bridge_status_t bridgeStatus)
        {
            textBoxOutObjectCount.TextBox = Convert.ToString(bridgeStatus.OutObjectCount);
            textBoxOutStalled.TextBox = Convert.ToString(bridgeStatus.OutStalled);
            textBoxOutByteCount.TextBox = Convert.ToString(bridgeStatus.OutByteCount);
            textBoxOutJobCount.TextBox = Convert.ToString(bridgeStatus.OutJobCount);
            textBoxJobID.TextBox = Convert.ToString(bridgeStatus.JobID);
            textBoxObjectID.TextBox = Convert.ToString(bridgeStatus.ObjectID);
            textBoxFrameID.TextBox = Convert.ToString(bridgeStatus.FrameID);
            textBoxIssuedObjectID.TextBox = Convert.ToString(bridgeStatus.IssuedObjectID);
            textBoxOutFrameCount.TextBox = Convert.ToString(bridgeStatus.OutFrameCount);
        }

        /// <summary>
        /// Disposes the components container only on an explicit Dispose and only when it is
        /// non-null; base.Dispose then releases the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel keeps the default left-to-right flow, so rows stack only because each
        /// 138-pixel-wide box wraps inside the 150-pixel panel. A window wider than 276 pixels
        /// would put two rows on one line. SuspendLayout and ResumeLayout batch the layout work
        /// while the children are added.
        /// </summary>
        private void InitializeComponent()
        {
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.textBoxOutObjectCount = new TextBoxWithLabel();
            this.textBoxOutByteCount = new TextBoxWithLabel();
            this.textBoxOutJobCount = new TextBoxWithLabel();
            this.textBoxOutFrameCount = new TextBoxWithLabel();
            this.textBoxJobID = new TextBoxWithLabel();
            this.textBoxObjectID = new TextBoxWithLabel();
            this.textBoxFrameID = new TextBoxWithLabel();
            this.textBoxIssuedObjectID = new TextBoxWithLabel();
            this.textBoxOutStalled = new TextBoxWithLabel();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.flowLayoutPanel1.Controls.Add(this.textBoxOutObjectCount);
            this.flowLayoutPanel1.Controls.Add(this.textBoxOutByteCount);
            this.flowLayoutPanel1.Controls.Add(this.textBoxOutJobCount);
            this.flowLayoutPanel1.Controls.Add(this.textBoxOutFrameCount);
            this.flowLayoutPanel1.Controls.Add(this.textBoxJobID);
            this.flowLayoutPanel1.Controls.Add(this.textBoxObjectID);
            this.flowLayoutPanel1.Controls.Add(this.textBoxFrameID);
            this.flowLayoutPanel1.Controls.Add(this.textBoxIssuedObjectID);
            this.flowLayoutPanel1.Controls.Add(this.textBoxOutStalled);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(1, 1);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(150, 212);
            this.flowLayoutPanel1.TabIndex = 1;
            // 
            // textBoxOutObjectCount
            // 
            this.textBoxOutObjectCount.BackColor = System.Drawing.Color.White;
            this.textBoxOutObjectCount.Label = "Out Object";
            this.textBoxOutObjectCount.Location = new System.Drawing.Point(0, 0);
            this.textBoxOutObjectCount.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxOutObjectCount.Name = "textBoxOutObjectCount";
            this.textBoxOutObjectCount.ReadOnly = true;
            this.textBoxOutObjectCount.Size = new System.Drawing.Size(138, 14);
            this.textBoxOutObjectCount.TabIndex = 0;
            this.textBoxOutObjectCount.TextBox = "";
            this.textBoxOutObjectCount.TextBoxBackColor = System.Drawing.Color.White;
            this.textBoxOutObjectCount.TextBoxBorder = System.Windows.Forms.BorderStyle.None;
            this.textBoxOutObjectCount.TextBoxPercentage = 45F;
            // 
            // textBoxOutByteCount
            // 
            this.textBoxOutByteCount.BackColor = System.Drawing.Color.White;
            this.textBoxOutByteCount.Label = "Out Byte";
            this.textBoxOutByteCount.Location = new System.Drawing.Point(0, 14);
            this.textBoxOutByteCount.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxOutByteCount.Name = "textBoxOutByteCount";
            this.textBoxOutByteCount.ReadOnly = true;
            this.textBoxOutByteCount.Size = new System.Drawing.Size(138, 14);
            this.textBoxOutByteCount.TabIndex = 1;
            this.textBoxOutByteCount.TextBox = "";
            this.textBoxOutByteCount.TextBoxBackColor = System.Drawing.Color.White;
            this.textBoxOutByteCount.TextBoxBorder = System.Windows.Forms.BorderStyle.None;
            this.textBoxOutByteCount.TextBoxPercentage = 45F;
            // 
            // textBoxOutJobCount
            // 
            this.textBoxOutJobCount.BackColor = System.Drawing.Color.White;
            this.textBoxOutJobCount.Label = "Out Job";
            this.textBoxOutJobCount.Location = new System.Drawing.Point(0, 28);
            this.textBoxOutJobCount.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxOutJobCount.Name = "textBoxOutJobCount";
            this.textBoxOutJobCount.ReadOnly = true;
            this.textBoxOutJobCount.Size = new System.Drawing.Size(138, 14);
            this.textBoxOutJobCount.TabIndex = 2;
            this.textBoxOutJobCount.TextBox = "";
            this.textBoxOutJobCount.TextBoxBackColor = System.Drawing.Color.White;
            this.textBoxOutJobCount.TextBoxBorder = System.Windows.Forms.BorderStyle.None;
            this.textBoxOutJobCount.TextBoxPercentage = 45F;
            // 
            // textBoxOutFrameCount
            // 
            this.textBoxOutFrameCount.BackColor = System.Drawing.Color.White;
            this.textBoxOutFrameCount.Label = "Out Frame";
            this.textBoxOutFrameCount.Location = new System.Drawing.Point(0, 42);
            this.textBoxOutFrameCount.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxOutFrameCount.Name = "textBoxOutFrameCount";
            this.textBoxOutFrameCount.ReadOnly = true;
            this.textBoxOutFrameCount.Size = new System.Drawing.Size(138, 14);
            this.textBoxOutFrameCount.TabIndex = 3;
            this.textBoxOutFrameCount.TextBox = "";
            this.textBoxOutFrameCount.TextBoxBackColor = System.Drawing.Color.White;
            this.textBoxOutFrameCount.TextBoxBorder = System.Windows.Forms.BorderStyle.None;
            this.textBoxOutFrameCount.TextBoxPercentage = 45F;
            // 
            // textBoxJobID
            // 
            this.textBoxJobID.BackColor = System.Drawing.Color.White;
            this.textBoxJobID.Label = "Job ID";
            this.textBoxJobID.Location = new System.Drawing.Point(0, 56);
            this.textBoxJobID.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxJobID.Name = "textBoxJobID";
            this.textBoxJobID.ReadOnly = true;
            this.textBoxJobID.Size = new System.Drawing.Size(138, 14);
            this.textBoxJobID.TabIndex = 4;
            this.textBoxJobID.TextBox = "";
            this.textBoxJobID.TextBoxBackColor = System.Drawing.Color.White;
            this.textBoxJobID.TextBoxBorder = System.Windows.Forms.BorderStyle.None;
            this.textBoxJobID.TextBoxPercentage = 45F;
            // 
            // textBoxObjectID
            // 
            this.textBoxObjectID.BackColor = System.Drawing.Color.White;
            this.textBoxObjectID.Label = "Object ID";
            this.textBoxObjectID.Location = new System.Drawing.Point(0, 70);
            this.textBoxObjectID.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxObjectID.Name = "textBoxObjectID";
            this.textBoxObjectID.ReadOnly = true;
            this.textBoxObjectID.Size = new System.Drawing.Size(138, 14);
            this.textBoxObjectID.TabIndex = 5;
            this.textBoxObjectID.TextBox = "";
            this.textBoxObjectID.TextBoxBackColor = System.Drawing.Color.White;
            this.textBoxObjectID.TextBoxBorder = System.Windows.Forms.BorderStyle.None;
            this.textBoxObjectID.TextBoxPercentage = 45F;
            // 
            // textBoxFrameID
            // 
            this.textBoxFrameID.BackColor = System.Drawing.Color.White;
            this.textBoxFrameID.Label = "Frame ID";
            this.textBoxFrameID.Location = new System.Drawing.Point(0, 84);
            this.textBoxFrameID.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxFrameID.Name = "textBoxFrameID";
            this.textBoxFrameID.ReadOnly = true;
            this.textBoxFrameID.Size = new System.Drawing.Size(138, 14);
            this.textBoxFrameID.TabIndex = 6;
            this.textBoxFrameID.TextBox = "";
            this.textBoxFrameID.TextBoxBackColor = System.Drawing.Color.White;
            this.textBoxFrameID.TextBoxBorder = System.Windows.Forms.BorderStyle.None;
            this.textBoxFrameID.TextBoxPercentage = 45F;
            // 
            // textBoxIssuedObjectID
            // 
            this.textBoxIssuedObjectID.BackColor = System.Drawing.Color.White;
            this.textBoxIssuedObjectID.Label = "Issued Ob ID";
            this.textBoxIssuedObjectID.Location = new System.Drawing.Point(0, 98);
            this.textBoxIssuedObjectID.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxIssuedObjectID.Name = "textBoxIssuedObjectID";
            this.textBoxIssuedObjectID.ReadOnly = true;
            this.textBoxIssuedObjectID.Size = new System.Drawing.Size(138, 14);
            this.textBoxIssuedObjectID.TabIndex = 7;
            this.textBoxIssuedObjectID.TextBox = "";
            this.textBoxIssuedObjectID.TextBoxBackColor = System.Drawing.Color.White;
            this.textBoxIssuedObjectID.TextBoxBorder = System.Windows.Forms.BorderStyle.None;
            this.textBoxIssuedObjectID.TextBoxPercentage = 45F;
            // 
            // textBoxOutStalled
            // 
            this.textBoxOutStalled.BackColor = System.Drawing.Color.White;
            this.textBoxOutStalled.Label = "Out Stalled";
            this.textBoxOutStalled.Location = new System.Drawing.Point(0, 112);
            this.textBoxOutStalled.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxOutStalled.Name = "textBoxOutStalled";
            this.textBoxOutStalled.ReadOnly = true;
            this.textBoxOutStalled.Size = new System.Drawing.Size(138, 14);
            this.textBoxOutStalled.TabIndex = 8;
            this.textBoxOutStalled.TextBox = "";
            this.textBoxOutStalled.TextBoxBackColor = System.Drawing.Color.White;
            this.textBoxOutStalled.TextBoxBorder = System.Windows.Forms.BorderStyle.None;
            this.textBoxOutStalled.TextBoxPercentage = 45F;
            // 
            // SystemStatusStatusBytesWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(152, 214);
            this.Controls.Add(this.flowLayoutPanel1);
            this.DockAreas = ((DigitalRune.Windows.Docking.DockAreas)((((((DigitalRune.Windows.Docking.DockAreas.Float | DigitalRune.Windows.Docking.DockAreas.DockLeft) 
            | DigitalRune.Windows.Docking.DockAreas.DockRight) 
            | DigitalRune.Windows.Docking.DockAreas.DockTop) 
            | DigitalRune.Windows.Docking.DockAreas.DockBottom) 
            | DigitalRune.Windows.Docking.DockAreas.Document)));
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "SystemStatusStatusBytesWindow";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.TabText = "Status Bytes";
            this.Text = "Status Bytes";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Shows the low eight warning bits as lamps, one per bit, listed top-down starting with bit 0.
    /// </summary>
    public class SystemStatusWarningWindow : ToolWindow
    {
        private System.ComponentModel.IContainer components;
        private FlowLayoutPanel flowLayoutPanel1;
        private global::JalvaTor.Helpers.UIControls.LEDBulb ledBulbStalled;
        private global::JalvaTor.Helpers.UIControls.LEDBulb ledBulbWaiting;
        private global::JalvaTor.Helpers.UIControls.LEDBulb ledBulbCMDError;
        private global::JalvaTor.Helpers.UIControls.LEDBulb ledBulbFIFOUnderrun;
        private global::JalvaTor.Helpers.UIControls.LEDBulb ledBulbFIFOOverrun;
        private global::JalvaTor.Helpers.UIControls.LEDBulb ledBulbFIFOEmpty;
        private global::JalvaTor.Helpers.UIControls.LEDBulb ledBulbFIFOFull;
        private global::JalvaTor.Helpers.UIControls.LEDBulb ledBulbClipping;
        public SystemStatusWarningWindow()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Bit 0 is Stalled through bit 7 Clipping. Bits above 7 are ignored. Every lamp is set on
        /// each call, so a cleared bit turns its lamp off. For example, bits = 5 (binary 101)
        /// lights only Stalled and CMDError.
        /// </summary>
        public void Update(uint bits)
        {
            // Each mask is a single power of two, so each test checks one bit independently and
            // the order of these writes does not matter.
            ledBulbClipping.On = (bits & 128u) != 0;
            ledBulbFIFOFull.On = (bits & 64u) != 0;
            ledBulbFIFOEmpty.On = (bits & 32u) != 0;
            ledBulbFIFOOverrun.On = (bits & 16u) != 0;
            ledBulbFIFOUnderrun.On = (bits & 8u) != 0;
            ledBulbCMDError.On = (bits & 4u) != 0;
            ledBulbWaiting.On = (bits & 2u) != 0;
            ledBulbStalled.On = (bits & 1u) != 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// TopDown flow stacks the lamps whatever the window width is. Eight 12-pixel lamps fill 96
        /// of the panel's 180 pixels. Each lamp has Enabled set to false, so it only displays state
        /// and takes no input.
        /// </summary>
        private void InitializeComponent()
        {
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.ledBulbStalled = new global::JalvaTor.Helpers.UIControls.LEDBulb();
            this.ledBulbWaiting = new global::JalvaTor.Helpers.UIControls.LEDBulb();
            this.ledBulbCMDError = new global::JalvaTor.Helpers.UIControls.LEDBulb();
            this.ledBulbFIFOUnderrun = new global::JalvaTor.Helpers.UIControls.LEDBulb();
            this.ledBulbFIFOOverrun = new global::JalvaTor.Helpers.UIControls.LEDBulb();
            this.ledBulbFIFOEmpty = new global::JalvaTor.Helpers.UIControls.LEDBulb();
            this.ledBulbFIFOFull = new global::JalvaTor.Helpers.UIControls.LEDBulb();
            this.ledBulbClipping = new global::JalvaTor.Helpers.UIControls.LEDBulb();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.flowLayoutPanel1.Controls.Add(this.ledBulbStalled);
            this.flowLayoutPanel1.Controls.Add(this.ledBulbWaiting);
            this.flowLayoutPanel1.Controls.Add(this.ledBulbCMDError);
            this.flowLayoutPanel1.Controls.Add(this.ledBulbFIFOUnderrun);
            this.flowLayoutPanel1.Controls.Add(this.ledBulbFIFOOverrun);
            this.flowLayoutPanel1.Controls.Add(this.ledBulbFIFOEmpty);
            this.flowLayoutPanel1.Controls.Add(this.ledBulbFIFOFull);
            this.flowLayoutPanel1.Controls.Add(this.ledBulbClipping);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flowLayoutPanel1.Location = new System.Drawing.Point(1, 1);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(142, 180);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // ledBulbStalled
            // 
            this.ledBulbStalled.BackColor = System.Drawing.Color.White;
            this.ledBulbStalled.Color = System.Drawing.Color.Gold;
            this.ledBulbStalled.Enabled = false;
            this.ledBulbStalled.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledBulbStalled.Location = new System.Drawing.Point(0, 0);
            this.ledBulbStalled.Margin = new System.Windows.Forms.Padding(0);
            this.ledBulbStalled.Name = "ledBulbStalled";
            this.ledBulbStalled.On = false;
            this.ledBulbStalled.Size = new System.Drawing.Size(100, 12);
            this.ledBulbStalled.TabIndex = 1;
            this.ledBulbStalled.TextString = "Stalled";
            // 
            // ledBulbWaiting
            // 
            this.ledBulbWaiting.BackColor = System.Drawing.Color.White;
            this.ledBulbWaiting.Color = System.Drawing.Color.Gold;
            this.ledBulbWaiting.Enabled = false;
            this.ledBulbWaiting.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledBulbWaiting.Location = new System.Drawing.Point(0, 12);
            this.ledBulbWaiting.Margin = new System.Windows.Forms.Padding(0);
            this.ledBulbWaiting.Name = "ledBulbWaiting";
            this.ledBulbWaiting.On = false;
            this.ledBulbWaiting.Size = new System.Drawing.Size(100, 12);
            this.ledBulbWaiting.TabIndex = 2;
            this.ledBulbWaiting.TextString = "Waiting";
            // 
            // ledBulbCMDError
            // 
            this.ledBulbCMDError.BackColor = System.Drawing.Color.White;
            this.ledBulbCMDError.Color = System.Drawing.Color.Gold;
            this.ledBulbCMDError.Enabled = false;
            this.ledBulbCMDError.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledBulbCMDError.Location = new System.Drawing.Point(0, 24);
            this.ledBulbCMDError.Margin = new System.Windows.Forms.Padding(0);
            this.ledBulbCMDError.Name = "ledBulbCMDError";
            this.ledBulbCMDError.On = false;
            this.ledBulbCMDError.Size = new System.Drawing.Size(100, 12);
            this.ledBulbCMDError.TabIndex = 3;
            this.ledBulbCMDError.TextString = "CMDError";
            // 
            // ledBulbFIFOUnderrun
            // 
            this.ledBulbFIFOUnderrun.BackColor = System.Drawing.Color.White;
            this.ledBulbFIFOUnderrun.Color = System.Drawing.Color.Gold;
            this.ledBulbFIFOUnderrun.Enabled = false;
            this.ledBulbFIFOUnderrun.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledBulbFIFOUnderrun.Location = new System.Drawing.Point(0, 36);
            this.ledBulbFIFOUnderrun.Margin = new System.Windows.Forms.Padding(0);
            this.ledBulbFIFOUnderrun.Name = "ledBulbFIFOUnderrun";
            this.ledBulbFIFOUnderrun.On = false;
            this.ledBulbFIFOUnderrun.Size = new System.Drawing.Size(100, 12);
            this.ledBulbFIFOUnderrun.TabIndex = 4;
            this.ledBulbFIFOUnderrun.TextString = "FIFO Underrun";
            // 
            // ledBulbFIFOOverrun
            // 
            this.ledBulbFIFOOverrun.BackColor = System.Drawing.Color.White;
            this.ledBulbFIFOOverrun.Color = System.Drawing.Color.Gold;
            this.ledBulbFIFOOverrun.Enabled = false;
            this.ledBulbFIFOOverrun.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledBulbFIFOOverrun.Location = new System.Drawing.Point(0, 48);
            this.ledBulbFIFOOverrun.Margin = new System.Windows.Forms.Padding(0);
            this.ledBulbFIFOOverrun.Name = "ledBulbFIFOOverrun";
            this.ledBulbFIFOOverrun.On = false;
            this.ledBulbFIFOOverrun.Size = new System.Drawing.Size(100, 12);
            this.ledBulbFIFOOverrun.TabIndex = 5;
            this.ledBulbFIFOOverrun.TextString = "FIFO Overrun";
            // 
            // ledBulbFIFOEmpty
            // 
            this.ledBulbFIFOEmpty.BackColor = System.Drawing.Color.White;
            this.ledBulbFIFOEmpty.Color = System.Drawing.Color.Gold;
            this.ledBulbFIFOEmpty.Enabled = false;
            this.ledBulbFIFOEmpty.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledBulbFIFOEmpty.Location = new System.Drawing.Point(0, 60);
            this.ledBulbFIFOEmpty.Margin = new System.Windows.Forms.Padding(0);
            this.ledBulbFIFOEmpty.Name = "ledBulbFIFOEmpty";
            this.ledBulbFIFOEmpty.On = false;
            this.ledBulbFIFOEmpty.Size = new System.Drawing.Size(100, 12);
            this.ledBulbFIFOEmpty.TabIndex = 6;
            this.ledBulbFIFOEmpty.TextString = "FIFO Empty";
            // 
            // ledBulbFIFOFull
            // 
            this.ledBulbFIFOFull.BackColor = System.Drawing.Color.White;
            this.ledBulbFIFOFull.Color = System.Drawing.Color.Gold;
            this.ledBulbFIFOFull.Enabled = false;
            this.ledBulbFIFOFull.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledBulbFIFOFull.Location = new System.Drawing.Point(0, 72);
            this.ledBulbFIFOFull.Margin = new System.Windows.Forms.Padding(0);
            this.ledBulbFIFOFull.Name = "ledBulbFIFOFull";
            this.ledBulbFIFOFull.On = false;
            this.ledBulbFIFOFull.Size = new System.Drawing.Size(100, 12);
            this.ledBulbFIFOFull.TabIndex = 7;
            this.ledBulbFIFOFull.TextString = "FIFO Full";
            // 
            // ledBulbClipping
            // 
            this.ledBulbClipping.BackColor = System.Drawing.Color.White;
            this.ledBulbClipping.Color = System.Drawing.Color.Gold;
            this.ledBulbClipping.Enabled = false;
            this.ledBulbClipping.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledBulbClipping.Location = new System.Drawing.Point(0, 84);
            this.ledBulbClipping.Margin = new System.Windows.Forms.Padding(0);
            this.ledBulbClipping.Name = "ledBulbClipping";
            this.ledBulbClipping.On = false;
            this.ledBulbClipping.Size = new System.Drawing.Size(100, 12);
            this.ledBulbClipping.TabIndex = 8;
            this.ledBulbClipping.TextString = "Clipping";
            // 
            // SystemStatusWarningWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(144, 182);
            this.Controls.Add(this.flowLayoutPanel1);
            this.DockAreas = ((DigitalRune.Windows.Docking.DockAreas)((((((DigitalRune.Windows.Docking.DockAreas.Float | DigitalRune.Windows.Docking.DockAreas.DockLeft) 
            | DigitalRune.Windows.Docking.DockAreas.DockRight) 
            | DigitalRune.Windows.Docking.DockAreas.DockTop) 
            | DigitalRune.Windows.Docking.DockAreas.DockBottom) 
            | DigitalRune.Windows.Docking.DockAreas.Document)));
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SystemStatusWarningWindow";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.TabText = "Warning";
            this.Text = "Warning";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

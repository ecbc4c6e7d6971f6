/*
 * Lets an operator pick one weld object at a time from a sequence and run it over and over on a
 * worker thread. Before each pass, the work-to-world transform can be set from the object's own
 * pose or from the robot's current pose. The ScanPack property should be set before
 * WeldingSequence, because the setter builds the one-object temporary sequence from the scanPack
 * field at that moment. The UI thread, the welding thread and the I/O poll worker share
 * weldingState, stopLoop and currentObjectToAlign, and every control update goes through Invoke.
 * Hardware buttons read from port A act as clicks on Next, Previous and Start/Stop.
 */
using JalvaTor.Devices.Robot;
using JalvaTor.Factories;
using JalvaTor.Helpers;
using JalvaTor.Properties;
using JalvaTor.Shapes;
using JalvaTor.Welding;
using ScanPackHelper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace JalvaTor
{
    public class WeldingWindowAlignment : Form
    {
        /// <summary>
        /// Values written to the coordination parameters' Mode: DoWelding uses the second for both
        /// robot and weld-snap modes and resets to the first once the loop ends normally.
        /// </summary>
        private const uint CoordinationModeNone = 0;
        private const uint CoordinationModeSimpleRobot = 3;

        /// <summary>
        /// Its weld and state events are subscribed in the ScanPack setter and removed in
        /// buttonClose_Click.
        /// </summary>
        private ScanPack scanPack;

        private WeldingSequence weldingSequence;
        /// <summary>
        /// Holds a single "AlignmentGroup" whose list contains only the current object; this is
        /// what DoWelding executes, not the full weldingSequence.
        /// </summary>
        private WeldingSequence weldingSequenceTemp;
        /// <summary>
        /// Index into weldingObjects; nothing checks it directly, and it stays within 0..Count-1
        /// only because Next and Previous are enabled just when a step stays in range.
        /// </summary>
        private int currentObjectToAlign;
        /// <summary>
        /// Objects of the sequence without an ActionControl shape, in dictionary key order and then
        /// list order, matching the controls added to flowLayoutPanelWelding.
        /// </summary>
        private List<WeldingObject> weldingObjects = new List<WeldingObject>();

        #region IOpollsetting

        /// <summary>
        /// Written on the UI thread by buttonAction_Click and the scanner state handler, and read
        /// by IOPoll on the worker thread to gate Next and Previous.
        /// </summary>
        private WeldingState weldingState;
        /// <summary>
        /// Set by Stop or Abort and checked only after each Execute returns, so Stop takes effect
        /// once the current pass finishes.
        /// </summary>
        private bool stopLoop;
        MainForm m_mainForm;
        double expectedCycleTime = 0;

        /// <summary>
        /// Cleared by buttonClose_Click or by an IOPoll exception, which ends the poll loop.
        /// </summary>
        private bool bIOPollInProgress = true;

        /// <summary>
        /// Last level seen for each hardware button bit; IOPoll compares the fresh read against
        /// these to detect edges.
        /// </summary>
        private bool nextButtonState;
        private bool prevButtonState;
        private bool startStopButtonState;

        #endregion IOpollsetting

        #region Designer fields

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonAction;
        private System.Windows.Forms.Label labellableName;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Panel panelWeldingWindowAlignment;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelWelding;
        private System.Windows.Forms.GroupBox groupBoxWelds;
        private System.Windows.Forms.Button buttonAbort;
        private System.Windows.Forms.Label labelCurrentObjectToAlign;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonPrevious;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButtonModeRobot;
        private System.Windows.Forms.RadioButton radioButtonModeWeld;
        private System.Windows.Forms.RadioButton radioButtonModeNone;

        #endregion Designer fields

        #region Construction

        public WeldingWindowAlignment(MainForm mainForm)
        {
            InitializeComponent();
            ResourceLib.RegisterLocalizableForm(this);
            m_mainForm = mainForm;
        }

        public string FileName
        {
            set { labelName.Text = value; }
        }

        public ScanPack ScanPack
        {
            set
            {
                scanPack = value;

                // Each assignment adds one pair of handlers; buttonClose_Click removes one pair
                // from whatever scanPack holds at close time.
                this.scanPack.WeldEvent += new StringEventHandler(this.ScanPack_WeldEvent);
                this.scanPack.WeldingStateEvent += new WeldingStateEventHandler(this.ScanPack_WeldingStateEvent);
            }
        }

        /// <summary>
        /// When true, the Shown handler starts the first run before the I/O poll worker begins.
        /// </summary>
        public bool AutoStart { get; set; }

        public WeldingSequence WeldingSequence
        {
            get
            {
                return weldingSequence;
            }
            set
            {
                weldingSequence = value;

                // Reset here, then accumulated below from ExpectedCycleTime of each listed object.
                expectedCycleTime = 0;

                // populate flowLayoutPanelWelding
                weldingSequence.WeldingList.Keys.ToList().ForEach(groupName =>
                {
                    weldingSequence.WeldingList[groupName].ForEach(wo =>
                    {
                        // ActionControl shapes are left out of both the panel and weldingObjects,
                        // so they can never be selected for alignment.
                        if (!(wo.WeldShape is ActionControl))
                        {
                            flowLayoutPanelWelding.Controls.Add(wo.WeldingObjectUI);
                            expectedCycleTime += wo.ExpectedCycleTime();
                            weldingObjects.Add(wo);
                        }
                    });
                });

                weldingSequenceTemp = new WeldingSequence(scanPack, this.m_mainForm);
                weldingSequenceTemp.WeldingList.Add("AlignmentGroup", new List<WeldingObject>());
                // If every object is an ActionControl, weldingObjects is empty and this index
                // throws ArgumentOutOfRangeException.
                weldingSequenceTemp.WeldingList["AlignmentGroup"].Add(weldingObjects[currentObjectToAlign]);

                labelCurrentObjectToAlign.Text = weldingObjects[currentObjectToAlign].Name;

                weldingSequenceTemp.LogEvent += new GenericDelegate<ThreeDWelding.LogEventArgs>(WeldingSequence_LogEvent);
                weldingSequenceTemp.JobStartEvent += new GenericDelegate(WeldingSequence_JobStartEvent);
                weldingSequenceTemp.JobCompletedEvent += new GenericDelegate<double>(WeldingSequence_JobCompletedEvent);

                // Example: with 3 objects at index 0, Next is enabled (0 < 2) and Previous is
                // disabled.
                buttonNext.Enabled = currentObjectToAlign < weldingObjects.Count - 1;
                buttonPrevious.Enabled = currentObjectToAlign > 0;
            }
        }

        #endregion Construction

        #region Welding

        private void WeldingSequence_JobCompletedEvent(double duration)
        {
        }

        private void WeldingSequence_JobStartEvent()
        {
        }

        private void WeldingSequence_LogEvent(ThreeDWelding.LogEventArgs e)
        {
            // Before the window handle exists, Invoke would throw, so log text arriving that early
            // is dropped.
            if (!this.Created) return;
            this.Invoke((MethodInvoker)(() =>
            {
                this.labelStatus.Text = e.GetLogText();
            }));
        }

        private void ScanPack_WeldEvent(object source, WeldEventArgs e)
        {
            // Raised off the UI thread, so the label update is marshalled with Invoke.
            this.Invoke((MethodInvoker)(() =>
            {
                labelStatus.Text = e.GetEventString();
            }));
        }

        /// <summary>
        /// Idle restores the white panel, re-enables Close and clears the status bar; Busy disables
        /// Close and shows Abort. Other states are ignored.
        /// </summary>
        private void ScanPack_WeldingStateEvent(object source, WeldingStateEventArgs e)
        {
            this.Invoke((MethodInvoker)(() =>
            {
                switch (e.GetWeldingState())
                {
                    case WeldingState.Idle:
                        panelWeldingWindowAlignment.BackColor = Color.White;
                        weldingState = WeldingState.Idle;
                        EnableControls(true);
                        m_mainForm.UpdateStatusBarStatus("");
                        break;

                    case WeldingState.Busy:
                        weldingState = WeldingState.Busy;
                        EnableControls(false);
                        m_mainForm.UpdateStatusBarStatus(Properties.Resources.Welding);
                        break;
                }
            }));
        }

        /// <summary>
        /// Runs on the thread started by buttonAction_Click. It sets the coordination mode,
        /// prepares the job, then loops transform-and-execute until stopLoop is set. In weld-snap
        /// mode it may then write the robot pose back into the shape. The finally block ends the
        /// job even after StartJobPrep fails.
        /// </summary>
        private void DoWelding(object o)
        {
            try
            {
                scanPack.DefaultLaser = true;

                ScanPackLib.Coordination_params_type prms = new ScanPackLib.Coordination_params_type();
                // Read-modify-write: the current parameters are fetched so that only Mode is
                // changed when they are written back.
                scanPack.GetCoordinationParameteres(ref prms);

                if (radioButtonModeNone.Checked)
                {
                    prms.Mode = CoordinationModeNone;
                }
                else if (radioButtonModeRobot.Checked || radioButtonModeWeld.Checked)
                {
                    prms.Mode = CoordinationModeSimpleRobot;
                }

                scanPack.SetCoordinationParameteres(ref prms);

                if (!this.scanPack.StartJobPrep(m_mainForm.SelectedJob.JobUnit))
                {
                    throw new Exception("StartJobPrep failed!");
                }

                this.stopLoop = false;

                // The radio buttons are re-read on every pass from this thread, so switching mode
                // during a run affects the next pass.
                do
                {
                    // In None mode, or when the robot does not connect, this default-constructed
                    // transform is applied as is.
                    Xform_3d_type new_w2w_xform = new Xform_3d_type();

                    if (radioButtonModeWeld.Checked)
                    {
                        // Snap to weld
                        var shape = weldingObjects[currentObjectToAlign].WeldShape;
                        new_w2w_xform = RobotCSVReader.GetXform(shape.Center.X, shape.Center.Y, shape.Center.Z, shape.Rotation.X, shape.Rotation.Y, shape.Rotation.Z);
                    }
                    else if (radioButtonModeRobot.Checked)
                    {
                        if (m_mainForm.Robot.Connect())
                        {
                            devDept.Geometry.Point3D robotLocation = new devDept.Geometry.Point3D();
                            devDept.Geometry.Point3D robotLocationRoll = new devDept.Geometry.Point3D();
                            // The scanner is waited on and its FIFO drained before the robot pose
                            // is read for this pass.
                            this.scanPack.Wait(0.0f);
                            this.scanPack.WaitForFIFOToBeEmpty();
                            GetRobotLocation(ref robotLocation, ref robotLocationRoll);

                            new_w2w_xform = RobotCSVReader.GetXform(robotLocation.X, robotLocation.Y, robotLocation.Z, robotLocationRoll.X, robotLocationRoll.Y, robotLocationRoll.Z);
                        }
                    }

                    this.scanPack.SetWork2WorldXform(ref new_w2w_xform);
                    weldingSequenceTemp.Execute(m_mainForm.SelectedJob);
                } while (!this.stopLoop);

                // Restores Start, Close and the hidden Abort here too, so the form recovers even
                // if no Idle state event arrives.
                EnableControls(true);

                if (radioButtonModeWeld.Checked)
                {
                    // Asked once after the loop stops, using the weld object's shape name in the
                    // prompt.
                    var snapToRobotPrompt = string.Format(Properties.Resources.ObjectSnapToRobotPrompt, weldingObjects[currentObjectToAlign].WeldShape.Name);
                    if (OperatorInputDialog.ShowOperatorInputDialog(MessageBoxButtons.YesNo, MessageBoxIcon.Question, snapToRobotPrompt) == DialogResult.Yes)
                    {
                        // Snap object to Robot - assumes weld is currently the welding position
                        devDept.Geometry.Point3D robotLocation = new devDept.Geometry.Point3D();
                        devDept.Geometry.Point3D robotLocationRoll = new devDept.Geometry.Point3D();
                        GetRobotLocation(ref robotLocation, ref robotLocationRoll);

                        var shape = weldingObjects[currentObjectToAlign].WeldShape;
                        // The entity is looked up before the shape is changed, then passed to
                        // UpdateBlockReference together with the updated shape.
                        var ent = m_mainForm.SelectedJob.GetEntityFromTreeNode(shape.Id);

                        // The shape and job-store changes run on the UI thread.
                        Invoke((MethodInvoker)(() =>
                        {
                            shape.Center = robotLocation;
                            shape.Rotation = robotLocationRoll;
                            m_mainForm.SelectedJob.UpdateJobStore(shape.Id);
                            m_mainForm.SelectedJob.UpdateBlockReference(shape.Id, shape, ent);
                        }));
                    }
                }

                // Reached only when no exception occurred; the coordination mode is put back to
                // the first value.
                prms.Mode = CoordinationModeNone;
                scanPack.SetCoordinationParameteres(ref prms);
            }
            catch (Exception ex)
            {
                OperatorInputDialog.ShowExceptionMessage(ex);
            }
            finally
            {
                this.scanPack.DryRun(false);
                this.scanPack.EndJob();
            }
        }

        #endregion Welding

        #region I/O

        /// <summary>
        /// Polls port A in a tight loop. Each iteration handles at most one changed bit, in
        /// priority Next, Previous, then Start/Stop, and later iterations pick up the rest. Each
        /// click runs on the UI thread through Invoke.
        /// </summary>
        private void IOPoll()
        {
            bIOPollInProgress = true;
            while (bIOPollInProgress)
            {
                // The bit numbers are re-read from the config on every iteration, so config
                // changes take effect while polling.
                uint nextBit = m_mainForm.EVRARIAWeldConfig.RobotSettings.NextButtonClickBit;
                uint prevBit = m_mainForm.EVRARIAWeldConfig.RobotSettings.PrevButtonClickBit;
                uint startStopBit = m_mainForm.EVRARIAWeldConfig.RobotSettings.StartStopButtonClickBit;

                uint uiReadValue = 99;
                this.scanPack.GetPortA(0, ref uiReadValue);
                // A change of the bit in either direction is an edge, and only a press (the bit now
                // set) acts, so a press and its release fire once. Example: nextBit 3 gives mask
                // 1 << 3 = 8, and a read of 0x0A has that bit set.
                if (Convert.ToBoolean((uiReadValue & (1 << (int)nextBit))) != nextButtonState)
                {
                    this.Invoke((MethodInvoker)(() =>
                    {
                        // The stored level is updated inside Invoke. Until this runs, the worker
                        // thread still sees the old value, and because Invoke blocks, the next
                        // read waits for it.
                        nextButtonState = Convert.ToBoolean((uiReadValue & (1 << (int)nextBit)));
                        if (nextButtonState && buttonNext.Enabled && weldingState == WeldingState.Idle)
                        {
                            this.buttonNext_Click(this.buttonNext, null);
                        }
                    }));
                }
                else if (Convert.ToBoolean((uiReadValue & (1 << (int)prevBit))) != prevButtonState)
                {
                    this.Invoke((MethodInvoker)(() =>
                    {
                        prevButtonState = Convert.ToBoolean((uiReadValue & (1 << (int)prevBit)));
                        if (prevButtonState && buttonPrevious.Enabled && weldingState == WeldingState.Idle)
                        {
                            this.buttonPrevious_Click(this.buttonPrevious, null);
                        }
                    }));
                }
                else if (Convert.ToBoolean((uiReadValue & (1 << (int)startStopBit))) != startStopButtonState)
                {
                    this.Invoke((MethodInvoker)(() =>
                    {
                        startStopButtonState = Convert.ToBoolean((uiReadValue & (1 << (int)startStopBit)));
                        // Start/Stop acts in both states and toggles between starting a run and
                        // requesting a stop, one per press.
                        if (startStopButtonState && buttonAction.Enabled)
                        {
                            this.buttonAction_Click(this.buttonAction, null);
                        }
                    }));
                }
            }
        }

        /// <summary>
        /// Replaces both ref arguments: it reads the robot's current location and roll, passes them
        /// through RobotCSVReader.GetTrajAndPose, and returns that entry's CurrentPose instead of
        /// the raw reading.
        /// </summary>
        private void GetRobotLocation(ref devDept.Geometry.Point3D robotLocation, ref devDept.Geometry.Point3D robotLocationRoll)
        {
            robotLocation = m_mainForm.Robot.GetCurrentLocation(ref robotLocationRoll);
            RobotTrajectoryEntry trajEntry = RobotCSVReader.GetTrajAndPose(new RobotPose { X = robotLocation.X, Y = robotLocation.Y, Z = robotLocation.Z, RX = robotLocationRoll.X, RY = robotLocationRoll.Y, RZ = robotLocationRoll.Z });
            robotLocation.X = trajEntry.CurrentPose.X;
            robotLocation.Y = trajEntry.CurrentPose.Y;
            robotLocation.Z = trajEntry.CurrentPose.Z;
            robotLocationRoll.X = trajEntry.CurrentPose.RX;
            robotLocationRoll.Y = trajEntry.CurrentPose.RY;
            robotLocationRoll.Z = trajEntry.CurrentPose.RZ;
        }

        #endregion I/O

        #region Controls

        /// <summary>
        /// Uses Invoke so both the welding thread and the UI-thread state handler can call it.
        /// Enabled means idle, with Start shown, Close enabled and Abort hidden.
        /// </summary>
        private void EnableControls(bool bEnable)
        {
            Invoke((MethodInvoker)(() =>
            {
                buttonClose.Enabled = bEnable;
                buttonAbort.Visible = !bEnable;
                if (bEnable)
                {
                    buttonAction.Text = Properties.Resources.Start;
                    buttonAction.BackColor = Color.White;
                }
                else
                {
                    buttonAction.Text = Properties.Resources.Stop;
                    buttonAction.BackColor = Color.Yellow;
                }
            }));
        }

        #endregion Controls

        #region Event Handlers

        /// <summary>
        /// An exception stops polling for the life of the form and is shown to the operator; the
        /// worker is not restarted.
        /// </summary>
        private void IOPollWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                IOPoll();
            }
            catch (Exception ex)
            {
                bIOPollInProgress = false;
                OperatorInputDialog.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// Also called by IOPoll and AutoStart.
        /// </summary>
        private void buttonAction_Click(object sender, EventArgs e)
        {
            switch (weldingState)
            {
                case WeldingState.Idle:
                    // Set to Busy before the thread starts, so a second press before the scanner
                    // reports Busy goes to the stop branch rather than starting another run.
                    weldingState = WeldingState.Busy;
                    panelWeldingWindowAlignment.BackColor = Color.Salmon;
                    new Thread(() =>
                    {
                        this.DoWelding(null);
                    })
                    { IsBackground = false, Priority = ThreadPriority.AboveNormal }.Start();
                    break;

                case WeldingState.Busy:
                    // Only requests a stop; the pass in progress runs to completion first.
                    stopLoop = true;
                    panelWeldingWindowAlignment.BackColor = Color.FromKnownColor(KnownColor.ControlDark);
                    break;
            }
        }

        /// <summary>
        /// Unlike Stop, it also ends scanner output and aborts the temporary sequence, cutting the
        /// current pass short.
        /// </summary>
        private void buttonAbort_Click(object sender, EventArgs e)
        {
            stopLoop = true;
            this.scanPack.ExitOutput();
            this.weldingSequenceTemp.AbortOperation();
            panelWeldingWindowAlignment.BackColor = Color.FromKnownColor(KnownColor.ControlDark);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            bIOPollInProgress = false;

            // Removal with new delegate instances works because delegates compare equal when they
            // share target and method.
            weldingSequenceTemp.LogEvent -= new GenericDelegate<ThreeDWelding.LogEventArgs>(WeldingSequence_LogEvent);
            weldingSequenceTemp.JobStartEvent -= new GenericDelegate(WeldingSequence_JobStartEvent);
            weldingSequenceTemp.JobCompletedEvent -= new GenericDelegate<double>(WeldingSequence_JobCompletedEvent);

            this.scanPack.WeldEvent -= new StringEventHandler(this.ScanPack_WeldEvent);
            this.scanPack.WeldingStateEvent -= new WeldingStateEventHandler(this.ScanPack_WeldingStateEvent);

            Close();
        }

        private void WeldingWindowAlignment_Load(object sender, EventArgs e)
        {
            // Clears the static FastModeWeldingData shared by all WeldingObject instances and
            // turns DefaultLaser off; DoWelding turns it back on for each run. Requires ScanPack
            // to be set before the form loads.
            WeldingObject.FastModeWeldingData = null;
            scanPack.DefaultLaser = false;
        }

        private void WeldingWindowAlignment_Shown(object sender, EventArgs e)
        {
            if (AutoStart)
                buttonAction_Click(buttonAction, new EventArgs());

            // Created only here, so polling starts once the form is shown and runs until Close or
            // an exception.
            BackgroundWorker IOPollWorker = new BackgroundWorker();
            IOPollWorker.DoWork += IOPollWorker_DoWork;
            IOPollWorker.RunWorkerAsync();
        }

        #endregion Event Handlers

        /// <summary>
        /// Relies on buttonNext being enabled only while a higher index exists; IOPoll checks
        /// Enabled and Idle before calling it.
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            currentObjectToAlign++;
            buttonNext.Enabled = currentObjectToAlign < weldingObjects.Count - 1;
            buttonPrevious.Enabled = currentObjectToAlign > 0;

            // Clearing and re-adding keeps the temporary sequence at exactly one object, so a run
            // executes only the selected weld.
            weldingSequenceTemp.WeldingList["AlignmentGroup"].Clear();
            weldingSequenceTemp.WeldingList["AlignmentGroup"].Add(weldingObjects[currentObjectToAlign]);

            labelCurrentObjectToAlign.Text = weldingObjects[currentObjectToAlign].Name;
        }

        private void buttonPrevious_Click(object sender, EventArgs e)
        {
            // Mirrors buttonNext_Click; buttonPrevious is enabled only while currentObjectToAlign
            // > 0, which keeps the index from going negative.
            currentObjectToAlign--;
            buttonNext.Enabled = currentObjectToAlign < weldingObjects.Count - 1;
            buttonPrevious.Enabled = currentObjectToAlign > 0;

            weldingSequenceTemp.WeldingList["AlignmentGroup"].Clear();
            weldingSequenceTemp.WeldingList["AlignmentGroup"].Add(weldingObjects[currentObjectToAlign]);

            labelCurrentObjectToAlign.Text = weldingObjects[currentObjectToAlign].Name;
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout: radioButtonModeNone starts checked, so runs use no coordination until another
        /// mode is picked. AcceptButton is buttonAction, so Enter starts or stops a run, and
        /// CancelButton is buttonClose, so Escape runs the close handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WeldingWindowAlignment));
            this.buttonAction = new System.Windows.Forms.Button();
            this.labellableName = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.labelStatus = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.panelWeldingWindowAlignment = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonModeNone = new System.Windows.Forms.RadioButton();
            this.radioButtonModeRobot = new System.Windows.Forms.RadioButton();
            this.radioButtonModeWeld = new System.Windows.Forms.RadioButton();
            this.buttonPrevious = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.labelCurrentObjectToAlign = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonAbort = new System.Windows.Forms.Button();
            this.groupBoxWelds = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanelWelding = new System.Windows.Forms.FlowLayoutPanel();
            this.panelWeldingWindowAlignment.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxWelds.SuspendLayout();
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
            // panelWeldingWindowAlignment
            // 
            this.panelWeldingWindowAlignment.BackColor = System.Drawing.Color.White;
            this.panelWeldingWindowAlignment.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelWeldingWindowAlignment.Controls.Add(this.groupBox1);
            this.panelWeldingWindowAlignment.Controls.Add(this.buttonPrevious);
            this.panelWeldingWindowAlignment.Controls.Add(this.buttonNext);
            this.panelWeldingWindowAlignment.Controls.Add(this.labelCurrentObjectToAlign);
            this.panelWeldingWindowAlignment.Controls.Add(this.label1);
            this.panelWeldingWindowAlignment.Controls.Add(this.buttonAbort);
            this.panelWeldingWindowAlignment.Controls.Add(this.groupBoxWelds);
            this.panelWeldingWindowAlignment.Controls.Add(this.buttonClose);
            this.panelWeldingWindowAlignment.Controls.Add(this.labellableName);
            this.panelWeldingWindowAlignment.Controls.Add(this.labelName);
            this.panelWeldingWindowAlignment.Controls.Add(this.buttonAction);
            this.panelWeldingWindowAlignment.Controls.Add(this.labelStatus);
            resources.ApplyResources(this.panelWeldingWindowAlignment, "panelWeldingWindowAlignment");
            this.panelWeldingWindowAlignment.Name = "panelWeldingWindowAlignment";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButtonModeNone);
            this.groupBox1.Controls.Add(this.radioButtonModeRobot);
            this.groupBox1.Controls.Add(this.radioButtonModeWeld);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // radioButtonModeNone
            // 
            resources.ApplyResources(this.radioButtonModeNone, "radioButtonModeNone");
            this.radioButtonModeNone.Checked = true;
            this.radioButtonModeNone.Name = "radioButtonModeNone";
            this.radioButtonModeNone.TabStop = true;
            this.radioButtonModeNone.UseVisualStyleBackColor = true;
            // 
            // radioButtonModeRobot
            // 
            resources.ApplyResources(this.radioButtonModeRobot, "radioButtonModeRobot");
            this.radioButtonModeRobot.Name = "radioButtonModeRobot";
            this.radioButtonModeRobot.UseVisualStyleBackColor = true;
            // 
            // radioButtonModeWeld
            // 
            resources.ApplyResources(this.radioButtonModeWeld, "radioButtonModeWeld");
            this.radioButtonModeWeld.Name = "radioButtonModeWeld";
            this.radioButtonModeWeld.UseVisualStyleBackColor = true;
            // 
            // buttonPrevious
            // 
            resources.ApplyResources(this.buttonPrevious, "buttonPrevious");
            this.buttonPrevious.BackColor = System.Drawing.Color.White;
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.UseVisualStyleBackColor = false;
            this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
            // 
            // buttonNext
            // 
            resources.ApplyResources(this.buttonNext, "buttonNext");
            this.buttonNext.BackColor = System.Drawing.Color.White;
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.UseVisualStyleBackColor = false;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // labelCurrentObjectToAlign
            // 
            resources.ApplyResources(this.labelCurrentObjectToAlign, "labelCurrentObjectToAlign");
            this.labelCurrentObjectToAlign.BackColor = System.Drawing.Color.Transparent;
            this.labelCurrentObjectToAlign.Name = "labelCurrentObjectToAlign";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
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
            // WeldingWindowAlignment
            // 
            this.AcceptButton = this.buttonAction;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.CancelButton = this.buttonClose;
            this.ControlBox = false;
            this.Controls.Add(this.panelWeldingWindowAlignment);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.KeyPreview = true;
            this.Name = "WeldingWindowAlignment";
            this.Load += new System.EventHandler(this.WeldingWindowAlignment_Load);
            this.Shown += new System.EventHandler(this.WeldingWindowAlignment_Shown);
            this.panelWeldingWindowAlignment.ResumeLayout(false);
            this.panelWeldingWindowAlignment.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxWelds.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}

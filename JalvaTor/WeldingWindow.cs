/*
 * Runs a welding sequence against a scan pack on a separate thread and mirrors its progress in
 * this window. Assigning ScanPack and WeldingSequence subscribes the window to their events, and
 * the WeldingSequence setter also fills the weld panel and sums the expected cycle time. Both must
 * be assigned before Start, because DoWelding and the handlers use them directly. Start launches
 * DoWelding, which prepares the pack, executes once or loops until stopLoop is set, and ends the
 * job in its finally block. Handlers raised off the UI thread marshal through Invoke, and
 * buttonClose_Click unsubscribes every handler before closing.
 */
using System;
using System.Windows.Forms;
using JalvaTor.Welding;
using JalvaTor.Helpers;
using System.Threading;
using System.Linq;
using ThreeDWelding;

namespace JalvaTor
{
    public partial class WeldingWindow : Form
    {
        /// <summary>
        /// Write-only; it only sets the text of the name label.
        /// </summary>
        public string FileName { set { this.labelName.Text = value; } }
        /// <summary>
        /// Read in WeldingWindow_Shown; when true, welding starts as soon as the window is first
        /// shown.
        /// </summary>
        public bool AutoStart
        {
            get;
            set;
        }
        /// <summary>
        /// Write-only. Handlers are removed only in buttonClose_Click, and only from the pack held
        /// at that moment.
        /// </summary>
        public ScanPack ScanPack
        {
            set
            {
                scanPack = value;
                scanPack.WeldEvent += ScanPack_WeldEvent;
                scanPack.WeldingStateEvent += ScanPack_WeldingStateEvent;
            }
        }

        public WeldingSequence WeldingSequence
        {
            get
            {
                return weldingSequence;
            }
            set
            {
                weldingSequence = value;

                // Reset so the total counts only this sequence's objects.
                this.expectedCycleTime = 0.0;

                // WeldingList maps group names to lists of welding objects. Each object adds its
                // UI control to the flow panel and its expected time to the total; for example,
                // objects of 1.5 and 2.25 give 3.75, which is passed through Utils.TrimValue with
                // 2 before display.
                weldingSequence.WeldingList.Keys.ToList().ForEach((groupName) =>
                {
                    weldingSequence.WeldingList[groupName].ForEach((wo) =>
                    {
                        this.flowLayoutPanelWelding.Controls.Add(wo.WeldingObjectUI);
                        expectedCycleTime += wo.ExpectedCycleTime();
                    });

                });
                this.labelExpectedCycleTime.Text = Utils.TrimValue(expectedCycleTime, 2).ToString();

                weldingSequence.LogEvent += this.WeldingSequence_LogEvent;
                weldingSequence.JobStartEvent += this.WeldingSequence_JobStartEvent;
                weldingSequence.JobCompletedEvent += this.WeldingSequence_JobCompletedEvent;
            }
        }

        /// <summary>
        /// The duration supplied by the sequence becomes the last cycle time. DoEvents pumps
        /// pending messages so the label repaints at once.
        /// </summary>
        private void WeldingSequence_JobCompletedEvent(double duration)
        {
            // Raised on the welding thread, so the label is set on the UI thread.
            this.Invoke(new MethodInvoker(() =>
            {
                this.labelLastCycleTime.Text = duration.ToString();
                Application.DoEvents();
            }));
        }

        private void WeldingSequence_JobStartEvent()
        {
        }

        private void WeldingSequence_LogEvent(LogEventArgs e)
        {
            // Invoke needs a window handle, so log lines that arrive before the form is created
            // are dropped.
            if(! this.Created)
            {
                return;
            }
            this.Invoke(new MethodInvoker(() =>
            {
                labelStatus.Text = e.GetLogText();
            }));
        }

        private ScanPack scanPack;
        private WeldingSequence weldingSequence;
        /// <summary>
        /// Set to Busy by buttonAction_Click at once, then kept in step by
        /// ScanPack_WeldingStateEvent.
        /// </summary>
        private WeldingState weldingState;
        /// <summary>
        /// Set by the Stop and Abort buttons; the loop in DoWelding checks it only after each full
        /// Execute.
        /// </summary>
        private bool stopLoop;
        private MainForm m_mainForm;
        private double expectedCycleTime;

        /// <summary>
        /// Idle restores the white panel, enables the controls and clears the main status bar; Busy
        /// disables them and shows the welding text. Any other state leaves the window unchanged.
        /// </summary>
        private void ScanPack_WeldingStateEvent(object source, WeldingStateEventArgs e)
        {
            this.Invoke(new MethodInvoker(() =>
            {
                switch (e.GetWeldingState())
                {
                    case WeldingState.Idle:
                        this.panelWeldingWindow.BackColor = System.Drawing.Color.White;
                        this.weldingState = WeldingState.Idle;
                        EnableControls(true);
                        m_mainForm.UpdateStatusBarStatus("");

                        break;

                    case WeldingState.Busy:
                        this.weldingState = WeldingState.Busy;
                        EnableControls(false);
                        m_mainForm.UpdateStatusBarStatus(Properties.Resources.Welding);
                        break;
                }
            }));
        }

        /// <summary>
        /// The main form supplies the selected job, welding data validation, the fast mode key and
        /// the status bar.
        /// </summary>
        public WeldingWindow(MainForm mainForm)
        {
            InitializeComponent();
            ResourceLib.RegisterLocalizableForm(this);
            m_mainForm = mainForm;
        }

        private void ScanPack_WeldEvent(object source, WeldEventArgs e)
        {
            this.Invoke(new MethodInvoker(() =>
           {
               labelStatus.Text = e.GetEventString();
           }));
        }




        /// <summary>
        /// Runs on the thread started by buttonAction_Click. A failed StartJobPrep throws into the
        /// catch block, so Execute never runs; the finally block still clears dry run and ends the
        /// job after success, an exception or the early return.
        /// </summary>
        private void DoWelding(object o)
        {
            try
            {
                if (checkBoxFastMode.Checked)
                {
                    m_mainForm.ValidateWeldingData(WeldingObject.FastModeWeldingData, true);
                }

                scanPack.SetCoOrdinationModeOff();
                scanPack.DryRun(checkBoxDryRun.Checked);
                if (!scanPack.StartJobPrep(m_mainForm.SelectedJob.JobUnit))
                {
                    throw new Exception("StartJobPrep failed!");
                }
                if (checkBoxLoop.Checked == false)
                {
                    weldingSequence.Execute(m_mainForm.SelectedJob);
                }
                else
                {
                    stopLoop = false;

                    // do/while runs Execute at least once, even if Stop was pressed before the
                    // loop began.
                    do
                    {
                        weldingSequence.Execute(m_mainForm.SelectedJob);
                    }
                    while (!stopLoop);
                    // EnableControls goes through Invoke, so it can be called from this worker
                    // thread.
                    EnableControls(true);
                }
            }
            catch (Exception e)
            {
                OperatorInputDialog.ShowExceptionMessage(e);
                return;
            }
            finally
            {
                scanPack.DryRun(false);
                scanPack.EndJob();
            }
        }
        private void SetDefaultLaser(bool val)
        {
            scanPack.DefaultLaser = val;
        }

        /// <summary>
        /// Every change runs on the UI thread. Abort is visible only while the controls are
        /// disabled. In loop mode the action button stays visible so it can serve as Stop; in
        /// single-run mode it is hidden while the job runs.
        /// </summary>
        private void EnableControls(bool bEnable)
        {
            this.Invoke(new MethodInvoker(() =>
            {
                this.buttonClose.Enabled = bEnable;
                this.checkBoxLoop.Enabled = bEnable;
                this.checkBoxGuide.Enabled = bEnable;
                this.checkBoxFastMode.Enabled = bEnable;
                buttonAbort.Visible = !bEnable;

                if (bEnable)
                {
                    if (checkBoxLoop.Checked == false)
                    {
                        buttonAction.Visible = true;
                    }

                    buttonAction.Text = Properties.Resources.Start;
                    buttonAction.BackColor = System.Drawing.Color.White;
                }
                else
                {
                    if (checkBoxLoop.Checked == false)
                    {
                        this.buttonAction.Visible = false;
                    }
                    buttonAction.Text = Properties.Resources.Stop;
                    buttonAction.BackColor = System.Drawing.Color.Yellow;
                }
            }));
        }

        private void buttonAction_Click(object sender, EventArgs e)
        {

            // weldingState becomes Busy before the thread starts, so a second click requests a
            // stop instead of starting another welding thread. IsBackground false keeps the
            // process alive until DoWelding returns.
            switch (weldingState)
            {
                case WeldingState.Idle:
                    weldingState = WeldingState.Busy;
                    panelWeldingWindow.BackColor = System.Drawing.Color.Salmon;
                    Thread thread = new Thread(() => DoWelding(null))
                    {
                        IsBackground = false,
                        Priority = ThreadPriority.AboveNormal
                    };
                    thread.Start();
                    break;
                // Only requests a stop; the Execute already running finishes first.
                case WeldingState.Busy:
                    this.stopLoop = true;
                    panelWeldingWindow.BackColor = System.Drawing.SystemColors.ControlDark;
                    break;
            }
        }

        /// <summary>
        /// Unlike Stop, this also calls ExitOutput and AbortOperation to interrupt the Execute in
        /// progress.
        /// </summary>
        private void buttonAbort_Click(object sender, EventArgs e)
        {
            this.stopLoop = true;
            this.scanPack.ExitOutput();
            weldingSequence.AbortOperation();
            panelWeldingWindow.BackColor = System.Drawing.SystemColors.ControlDark;
        }

        /// <summary>
        /// Unsubscribing here stops later events from these objects reaching a closed form.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            weldingSequence.LogEvent -= this.WeldingSequence_LogEvent;
            weldingSequence.JobStartEvent -= this.WeldingSequence_JobStartEvent;
            weldingSequence.JobCompletedEvent -= this.WeldingSequence_JobCompletedEvent;
            scanPack.WeldEvent -= ScanPack_WeldEvent;
            scanPack.WeldingStateEvent -= ScanPack_WeldingStateEvent;
            this.Close();
        }

        /// <summary>
        /// Each window starts with fast mode data cleared and the default laser off.
        /// </summary>
        private void WeldingWindow_Load(object sender, EventArgs e)
        {
            WeldingObject.FastModeWeldingData = null;
            this.SetDefaultLaser(false);
        }

        private void checkBoxGuide_CheckedChanged(object sender, EventArgs e)
        {
            this.SetDefaultLaser(this.checkBoxGuide.Checked);
            this.checkBoxFastMode.Visible = this.checkBoxGuide.Checked;
            this.groupBoxKeyboard.Visible = this.checkBoxGuide.Checked;
            // Fast mode is unchecked each time guide is enabled, and when guide is disabled with
            // fast mode still checked, so it is never left checked while hidden. If it was
            // checked, its handler clears FastModeWeldingData again.
            if (this.checkBoxGuide.Checked == true || this.checkBoxFastMode.Checked == true)
            {
                this.checkBoxFastMode.Checked = false;
            }
        }

        private void checkBoxFastMode_CheckedChanged(object sender, EventArgs e)
        {
            // When checked, the parameters are looked up in WeldingData.WeldParameters under the
            // main form's FastModeString key; when unchecked, the data is cleared.
            WeldingObject.FastModeWeldingData = (checkBoxFastMode.Checked == true) ? WeldingData.WeldParameters[m_mainForm.FastModeString] : null;
        }

        /// <summary>
        /// KeyPreview is set on the form, so arrow keys arrive here before the focused control sees
        /// them. Nothing happens unless keyboard offset is checked.
        /// </summary>
        private void WeldingWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (! this.checkBoxKeyboardOffset.Checked)
            {
                return;
            }
            double offsetStep = 0;
            // double.Parse uses the current culture; text that fails to parse makes the key press
            // do nothing.
            try {
                offsetStep = double.Parse(textBoxKBOffsetCount.Text);
            }
            catch (Exception)
            {
                return;
            }
            // Up and Down move FastModeXForm along Y, Left and Right along X, and the scan pack
            // then receives the updated transform. For example, with a step of 0.5, pressing Right
            // twice raises X by 1.0.
            switch (e.KeyCode)
            {
                case System.Windows.Forms.Keys.Up:
                    WeldingSequence.FastModeXForm.Y += offsetStep;
                    this.scanPack.ApplyXForm(WeldingSequence.FastModeXForm);
                    break;

                case System.Windows.Forms.Keys.Down:
                    WeldingSequence.FastModeXForm.Y -= offsetStep;
                    this.scanPack.ApplyXForm(WeldingSequence.FastModeXForm);
                    break;

                case System.Windows.Forms.Keys.Left:
                    WeldingSequence.FastModeXForm.X -= offsetStep;
                    this.scanPack.ApplyXForm(WeldingSequence.FastModeXForm);
                    break;

                case System.Windows.Forms.Keys.Right:
                    WeldingSequence.FastModeXForm.X += offsetStep;
                    this.scanPack.ApplyXForm(WeldingSequence.FastModeXForm);
                    break;
            }
        }

        private void WeldingWindow_Shown(object sender, EventArgs e)
        {
            // Calls the Start handler directly, so it behaves exactly like a click on the action
            // button.
            if (this.AutoStart)
            {
                this.buttonAction_Click(buttonAction, new EventArgs());
            }
        }
    }
}

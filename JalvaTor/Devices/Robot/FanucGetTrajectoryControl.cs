using FRRobot;
using JalvaTor.Factories;
using JalvaTor.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace JalvaTor.Devices.Robot
{
    /// <summary>
    /// This user control initializes the robot flags and trajectory recording feature. It provides buttons
    /// to prepare the robot and get the trajectory.
    /// </summary>
    /// <seealso cref="System.Windows.Forms.UserControl" />
    public partial class FanucGetTrajectoryControl : UserControl
    {
        public EVRARIAWeldConfig.RobotSettingsClass RobotSettings { get; set; }

        /// <summary>The top of the string of the goals. Note: $ denotes the beginning of a snippet</summary>
        private readonly string goalTop = "$SCR_GRP";

        /// <summary>The middle of the string of the goals. Note: the combination of the Top, Mid, and Bots
        /// make up the entire goal.</summary>
        private readonly string goalMid = "1";

        /// <summary>The bottom of the goals. Each line in the snippet gets its own address.</summary>
        private readonly string[] goalBots = { "$MCH_POS_X", "$MCH_POS_Y", "$MCH_POS_Z", "$MCH_POS_W", "$MCH_POS_P",
            "$MCH_POS_R"};
        private readonly string goalEnable = "$M_POS_ENB";
        private readonly string timergoal = "$FAST_CLOCK";

        /// <summary>The robot variables for system.</summary>
        private FRCVars sysvars;
        /// <summary>The timer system variable of the robot.</summary>
        private FRCVar timer;
        /// <summary>
        /// Indexes 0 to 5 follow `goalBots`: X, Y, Z, W, P, R.
        /// </summary>
        private FRCVar[] pose = new FRCVar[6];
        /// <summary>The enable system variable of the robot.</summary>
        private FRCVar enable;
        /// <summary>
        /// The enable value read before `SetEnable` forced it on.
        /// </summary>
        private bool enable_start;

        /// <summary>The robot IO types for the system.</summary>
        private FRCIOTypes ioTypes;
        /// <summary>The robot IO type of the digital output IO of the robot.</summary>
        private FRCIOType ioType;
        /// <summary>The robot digital IO type of the digital output IO of the robot.</summary>
        private FRCDigitalIOType digitalIOtype;
        /// <summary>The digital output IO signal that determines the start of robot trajectory.</summary>
        private FRCDigitalIOSignal startDOsignal;
        /// <summary>When true, there is a rising edge of the start signal in the DO</summary>
        private bool startRise;
        /// <summary>The digital output flags that denote any extra peripheral IO.</summary>
        private List<int> flagSignals = new List<int>();
        /// <summary>The digital object flags that denote any extra peripheral IO.</summary>
        private List<FRCDigitalIOSignal> flagSignalObjects = new List<FRCDigitalIOSignal>();
        /// <summary>The scattered access interface collects all of the data in a single batch request.</summary>
        private FRCScatteredAccess scattered;
        private EVRARIAWeldConfig evraRiaWeldConfig;
        /// <summary>When true, the trajectory collection has been aborted by the user.</summary>
        private bool getTrajectoryAborted;
        private FanucRobot robot;

        /// <summary>The csv data that is collected at the end to build the CSV file.</summary>
        private StringBuilder csv = new StringBuilder();
        /// <summary>The new line parsed from the robot that is in the current scan.</summary>
        private string newLine = "";
        /// <summary>A string array of the current line parsed that has been split on the commas to build each subelement.</summary>
        private string[] values = new string[8];
        /// <summary>The location in the line in the CSV that denotes the start of the flags in the data</summary>
        private readonly int startIndex = 7;
        /// <summary>The last read value of the start location.</summary>
        private bool lastStartValue = true;
        /// <summary>The maximum duration between two scans.</summary>
        private readonly double maxTimeSeparation = 0.5;
        /// <summary>The folder the trajectory CSV files are written to.</summary>
        private string filePath = "";

        /// <summary>All of the trajectory data collected from the robot.</summary>
        private static List<CSVutil.csvReadData> allData = new List<CSVutil.csvReadData>();

        public FanucGetTrajectoryControl(FanucRobot robot, EVRARIAWeldConfig evraRiaWeldConfig, string path)
        {
            this.InitializeComponent();
            this.evraRiaWeldConfig = evraRiaWeldConfig;
            this.filePath = path;
            this.robot = robot;
            // Creates the output folder if it is missing. An existing folder is left as is.
            System.IO.Directory.CreateDirectory(this.filePath);
        }

        #region Initialization Methods

        /// <summary>Load the variables from the robots system variables, IO variables, and initialize the scattered access.</summary>
        void LoadVariables()
        {
            this.GetSysVar();
            this.GetIOVar();
            this.SetupScatteredAccess();
        }

        /// <summary>Creates a scattered access using the IO and robot variables.</summary>
        private void SetupScatteredAccess()
        {
            // Eight fixed slots hold the timer, the six pose values and the start signal, followed
            // by one slot per extra flag.
            var vars = new object[flagSignalObjects.Count + 8];

            vars[0] = timer;
            vars[1] = pose[0];
            vars[2] = pose[1];
            vars[3] = pose[2];
            vars[4] = pose[3];
            vars[5] = pose[4];
            vars[6] = pose[5];
            vars[7] = startDOsignal;
            for (int i = 0; i < flagSignalObjects.Count; i++)
            {
                vars[i + 8] = flagSignalObjects[i];
            }

            scattered = this.robot.thebot.CreateScatteredAccess(vars);
            // With `NoRefresh` set, the `Value` reads in `FillArray` use the one batch
            // `scattered.Refresh()` rather than each item reading on its own. Time, pose and flags
            // then come from the same scan.
            for (int i = 0; i < vars.Length; i++)
            {
                if (vars[i] is FRCVar)
                {
                    ((FRCVar)vars[i]).NoRefresh = true;
                }
                else if (vars[i] is FRCDigitalIOSignal)
                {
                    ((FRCDigitalIOSignal)vars[i]).NoRefresh = true;
                }
            }
        }

        /// <summary>Gets all of the system variables needed from the robot client api.</summary>
        void GetSysVar()
        {
            var count = 0;
            sysvars = robot.thebot.SysVariables;
            foreach (dynamic sysVar in sysvars)
            {
                if (sysVar.FieldName == goalTop)
                {
                    foreach (var group in sysVar)
                    {
                        if (group.FieldName == goalMid)
                        {
                            foreach (var field in group)
                            {
                                // Pose fields are matched in `goalBots` order. `count` advances
                                // only when the next expected name appears, so a field that comes
                                // out of order is skipped and its `pose` slot stays null.
                                if (count < pose.Length)
                                {
                                    if (field.FieldName == goalBots[count])
                                    {
                                        pose[count] = field;
                                        count++;
                                    }
                                }
                                if (field.FieldName == goalEnable)
                                {
                                    enable = field;
                                }
                            }
                        }
                    }
                }
                else if (sysVar.FieldName == timergoal)
                {
                    timer = sysVar;
                }
            }
        }

        /// <summary>Sets the robot enable. Stores the original value so it can be reset later.</summary>
        private void SetEnable()
        {
            // With `NoUpdate` set, assigning `Value` does not write to the robot until `Update()`
            // is called. `ResetEnable` relies on this still being set.
            enable.NoUpdate = true;
            // The current value is read fresh before it is stored, so `ResetEnable` can put back
            // what the robot had.
            enable.Refresh();
            enable_start = enable.Value;
            enable.Value = true;
            enable.Update();
        }

        /// <summary>Resets the robot enable to its original value.</summary>
        private void ResetEnable()
        {
            enable.Value = enable_start;
            enable.Update();
        }

        /// <summary>Get the IO variables from the robot client api.</summary>
        void GetIOVar()
        {
            ioTypes = robot.thebot.IOTypes;
            ioType = ioTypes[FREIOTypeConstants.frDOutType];
            digitalIOtype = (FRCDigitalIOType)ioTypes[FREIOTypeConstants.frDOutType];
            foreach (dynamic sig in digitalIOtype.Signals)
            {
                if (sig.LogicalNum == evraRiaWeldConfig.RobotSettings.DigitalIOStart)
                {
                    startDOsignal = sig;
                }
                else
                {
                    // The start signal is never added as a flag, even when it is listed in
                    // `RobotFlags`. Flags keep the robot's signal order, not the config order, and
                    // a number listed twice adds the signal only once.
                    if (flagSignals.Contains(sig.LogicalNum))
                    {
                        flagSignalObjects.Add(sig);
                    }
                }
            }
        }
        #endregion

        #region Main Methods

        /// <summary>Gets the current set of data.</summary>
        void AppendTraj()
        {
            scattered.Refresh();
            FillArray();

            // Only samples taken while the start output is on are kept. An off-sample is dropped,
            // and its value is recorded so the worker loop can see the falling edge.
            if (!allData[allData.Count - 1].start)
            {
                allData.RemoveAt(allData.Count - 1);
                lastStartValue = false;
                return;
            }
            lastStartValue = true;
            startRise = true;
        }

        /// <summary>Fills the array with the current trajectory data.</summary>
        void FillArray()
        {
            CSVutil.csvReadData data = new CSVutil.csvReadData();
            RobotPose p = new RobotPose();
            var flag = new List<bool>();
            // The clock value is cast to `uint` for the time column.
            data.time = (uint)(timer.Value);
            p.X = pose[0].Value;
            p.Y = pose[1].Value;
            p.Z = pose[2].Value;
            p.RX = pose[3].Value;
            p.RY = pose[4].Value;
            p.RZ = pose[5].Value;
            data.pose = p;
            data.start = startDOsignal.Value;
            for (int i = 0; i < flagSignalObjects.Count; i++)
            {
                flag.Add(flagSignalObjects[i].Value);
            }
            data.flags = flag;
            allData.Add(data);
        }
        #endregion

        #region Event Handlers

        /// <summary>Prepares the robot to get the trajectory when the Prepare button is clicked.</summary>
        /// <param name="sender">The Prepare button.</param>
        /// <param name="e">The button click event.</param>
        private void buttonPrepare_Click(object sender, EventArgs e)
        {
            blurringLabelStatus.Text = Properties.Resources.RobotConnecting;
            // This must run before `LoadVariables`. It supplies the `flagSignals` that `GetIOVar`
            // reads and empties `flagSignalObjects`, which `GetIOVar` only appends to. Otherwise
            // flags would pile up on each Prepare.
            this.InitVariables();
            this.LoadVariables();
            SetEnable();
            // Disabled until the recording ends and ResetEnable has run, so a second Prepare
            // does not store the forced enable as the robot's own value.
            this.buttonPrepare.Enabled = false;
            this.buttonStart.Visible = true;
            this.buttonStart.Enabled = true;
            blurringLabelStatus.Text = Properties.Resources.Idle;
            getTrajectoryAborted = false;
        }

        /// <summary>Initializes the variables used in get trajectory.</summary>
        private void InitVariables()
        {
            this.csv.Clear();
            values = new string[8];
            startRise = false;
            lastStartValue = true;
            getTrajectoryAborted = false;
            // This holds the config's own list, not a copy.
            this.flagSignals = this.evraRiaWeldConfig.RobotSettings.RobotFlags;
            this.flagSignalObjects = new List<FRCDigitalIOSignal>();
            // `allData` is static, so every instance of this control shares it, and each Prepare
            // replaces it.
            allData = new List<CSVutil.csvReadData>();
            FanucRobot.resetTimeAdjustment();
        }

        /// <summary>Starts the trajectory processing when the Start button is clicked.</summary>
        /// <param name="sender">The Start button.</param>
        /// <param name="e">The button click event.</param>
        private void buttonStart_Click(object sender, EventArgs e)
        {
            // Disabled while the worker runs, since `RunWorkerAsync` throws if the worker is
            // already busy.
            this.buttonStart.Enabled = false;
            blurringLabelStatus.Text = Properties.Resources.GettingTrajectory;
            this.buttonAbort.Visible = true;

            this.backgroundWorkerGetTrajectory.RunWorkerAsync();

        }

        /// <summary>Aborts the trajectory collection when the Abort button is clicked.</summary>
        /// <param name="sender">The Abort button.</param>
        /// <param name="e">The button click event.</param>
        private void buttonAbort_Click(object sender, EventArgs e)
        {
            // The worker reads this flag on its next loop pass.
            getTrajectoryAborted = true;
            this.buttonAbort.Visible = false;
        }

        /// <summary>
        /// Handles the DoWork event of the backgroundWorkerGetTrajectory control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DoWorkEventArgs"/> instance containing the event data.</param>
        private void backgroundWorkerGetTrajectory_DoWork(object sender, DoWorkEventArgs e)
        {
            // Samples until the start output has been seen on and then turns off again. Before the
            // first on-sample `startRise` is false, so off-samples keep the loop waiting. After
            // it, the first off-sample clears `lastStartValue` and ends the loop. Abort exits at
            // the next pass, after the current sample.
            while (!startRise || lastStartValue)
            {
                if (getTrajectoryAborted)
                {
                    break;
                }
                this.AppendTraj();
            }
            // `DoWork` runs off the UI thread, so the label is set through `Invoke`.
            this.Invoke((MethodInvoker)(() => blurringLabelStatus.Text = Properties.Resources.Idle));
            getTrajectoryAborted = false;
        }

        /// <summary>Handles the RunWorkerCompleted event of the backgroundWorkerGetTrajectory control. Then processes
        /// the trajectory and writes the CSV.</summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
        private void backgroundWorkerGetTrajectory_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            blurringLabelStatus.Text = Properties.Resources.RobotTrajectoryProcessing;
            // Restores the enable value saved by `SetEnable`. This runs after both a normal end
            // and an abort.
            ResetEnable();
            FanucRobot.resetTimeAdjustment();
            // A recording that failed on the robot is neither processed nor stored.
            var success = e.Error == null && CSVutil.PostProcess(ref this.csv, allData);
            FanucRobot.writeData();
            if (success)
            {
                var fileName = CSVutil.WriteCSV(filePath, this.csv);
                OperatorInputDialog.ShowOperatorInputDialog(MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                    String.Format(Properties.Resources.RobotTrajectoryStored, fileName));
            }
            else
            {
                OperatorInputDialog.ShowOperatorInputDialog(MessageBoxButtons.OK, MessageBoxIcon.Hand,
                    Properties.Resources.RobotTrajectoryFailed);
            }
            // Hides Start, so a new recording needs Prepare again to rebuild the variables and
            // `allData`.
            this.buttonStart.Enabled = false;
            this.buttonAbort.Visible = false;
            this.buttonStart.Visible = false;
            this.buttonPrepare.Enabled = true;
            blurringLabelStatus.Text = Properties.Resources.Idle;
        }

        #endregion

    }
}

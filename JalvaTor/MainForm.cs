/*
 * The main window of a welding workbench, kept as a partial class. The constructor does the
 * start-up work in a fixed order. It resets the shared register bindings, loads the configuration,
 * starts the logger, and creates the Jobs folder. It then builds the controls and the docked tool
 * windows, and finally creates the camera and robot devices chosen in the configuration, hiding
 * their menus when a device type is None. Assigning SelectedJob updates the title and status bar,
 * fires the static SelectedJobChanged event and refreshes the data window. The two click handlers
 * turn a weld-shape toolbar button or menu item into one shape or, with Ctrl held, into several
 * shapes on the selected job.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot;
using DigitalRune.Windows.Docking;
using JalvaTor.Devices.Camera;
using JalvaTor.Devices.Laser;
using JalvaTor.Devices.Robot;
using JalvaTor.Factories;
using JalvaTor.Helpers;
using JalvaTor.Helpers.Log;
using JalvaTor.Helpers.UIControls;
using JalvaTor.Security;
using JalvaTor.Shapes;
using JalvaTor.Welding;
 
using System.Net.Sockets;
using JalvaTor.myUserControls;

namespace JalvaTor
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Holds the autoStart constructor argument.
        /// </summary>
        private bool autoStartArg;
        private EVRARIAWeldConfig evraRiaWeldConfig = new EVRARIAWeldConfig();
        List<WeldShapesBase> weldShapes = new List<WeldShapesBase>();
        List<ToolStripButton> weldShapesButtons = new List<ToolStripButton>();
        List<ToolStripMenuItem> weldShapesMenus = new List<ToolStripMenuItem>();

        /// <summary>
        /// Path of the job to load when application first starts
        /// </summary>
        string jobNameArg = "";
        /// <summary>
        /// Holds the scanner name passed to the constructor, unchanged.
        /// </summary>
        string scannerNameArg = "";
        /// <summary>
        /// Static, so one value is shared by every MainForm instance.
        /// </summary>
        public static OperatingMode _opMode;
        public TcpServer tcpServer = null;
        public WeldingSequence weldingSequence = null;
        public bool bParkAt = false; //0: starte welding, 1:Move to park position
        public JobExplorer jobExplorer;
        public CameraWindow cameraWindow;
        public DataWindow dataWindow;
        public LogsWindow logsWindow;
        /// <summary>
        /// Backing field for SelectedJob; it is null until the setter is first called.
        /// </summary>
        JobWindow selectedJob;
        public ScanControllersWindow scanControllersWindow;
        public LaserStatusWindow laserStatusWindow;
        public SystemStatusWindow systemStatusWindow;
        private DigitalRune.Windows.Docking.DeserializeDockableForm deserializeDockContent;
        private MRUManager mruManager;

        private bool m_bSaveLayout = true;

        private bool handleFirstClickOnActivated;

        /// <summary>
        /// Keeps track of if the main guide laser is on
        /// </summary>
        private GuideLaserStatus guideLaserStatus = GuideLaserStatus.Off;

        /// <summary>
        /// Keeps track of if the focus guide laser is on
        /// </summary>
        private GuideLaserStatus focusGuideLaserStatus = GuideLaserStatus.Off;

        /// <summary>
        /// Explicit accessors forward subscriptions to the private event below, so outside code can
        /// subscribe or unsubscribe but cannot raise it.
        /// </summary>
        public event GenericDelegate<bool> ShowSelectedChangedEvent
        {
            add { this.showSelectedChangedEvent += value; }
            remove { this.showSelectedChangedEvent -= value; }
        }

        private event GenericDelegate<bool> showSelectedChangedEvent;

        /// <summary>
        /// Same forwarding pattern as ShowSelectedChangedEvent, carrying an actionType argument.
        /// </summary>
        public event GenericDelegate<actionType> AllowPickChangedEvent
        {
            add { this.allowPickChangedEvent += value; }
            remove { this.allowPickChangedEvent -= value; }
        }

        private event GenericDelegate<actionType> allowPickChangedEvent;

        /// <summary>
        /// The setter only replaces this form's reference.
        /// </summary>
        public EVRARIAWeldConfig EVRARIAWeldConfig
        {
            get { return this.evraRiaWeldConfig; }
            set { this.evraRiaWeldConfig = value; }
        }

        /// <summary>
        /// The setter needs a non-null value, because it reads JobName and JobUnit straight away. A
        /// null value would throw before the event fires.
        /// </summary>
        public JobWindow SelectedJob
        {
            get
            {
                return this.selectedJob;
            }
            set
            {
                this.selectedJob = value;

                // For example, a job named Part1 gives the title "<product name> - Part1".
                this.Text = Application.ProductName + " - " + this.selectedJob.JobName;
                this.toolStripStatusLabelUnit.Text = this.selectedJob.JobUnit.ToString();
                // Subscribers run after the title and unit label are updated but before the data
                // window is refreshed, so a handler that reads dataWindow still sees the previous
                // job.
                selectedJobChanged.SyncFire(value);

                this.dataWindow.SetData(this.selectedJob);
            }
        }

        /// <summary>
        /// Sets and informs the subscribers that the SelectedJob property has changed.
        /// </summary>
        public static event GenericDelegate<JobWindow> SelectedJobChanged
        {
            add { selectedJobChanged += value; }
            remove { selectedJobChanged -= value; }
        }

        /// <summary>
        /// Static storage means handlers stay attached across form instances until they are
        /// removed.
        /// </summary>
        private static GenericDelegate<JobWindow> selectedJobChanged;

        /// <summary>
        /// All of the jobs opened by workbench.
        /// </summary>
        public List<JobWindow> OpenJobs { get; private set; }

        /// <summary>
        /// Informs subscribers that the OpenJobs list has been changed
        /// </summary>
        public static event GenericDelegate<List<JobWindow>> OpenJobsChanged
        {
            add { openJobsChanged += value; }
            remove { openJobsChanged -= value; }
        }

        /// <summary>
        /// Static like selectedJobChanged. Nothing shown here raises it.
        /// </summary>
        private static GenericDelegate<List<JobWindow>> openJobsChanged;

        /// <summary>
        /// Set by the constructor to the Jobs subfolder of GetAccessibleFolder's result, and that
        /// folder is created at that point.
        /// </summary>
        public string JobsFolder { get; set; }

        /// <summary>
        /// The call order matters. LoadConfiguration must run before the logger starts, because
        /// Logger.Initialize reads LogLevel from the loaded settings. InitializeComponent must run
        /// before the camera and robot blocks, because they hide toolbar and menu controls.
        /// </summary>
        public MainForm(string jobName, string scannerName, bool autoStart)
        {
            // Makes Thread.CurrentPrincipal a WindowsPrincipal for the signed-in Windows user in
            // this application domain. It is set first so that later role checks see it.
            AppDomain.CurrentDomain.SetPrincipalPolicy(System.Security.Principal.PrincipalPolicy.WindowsPrincipal);
            if (RegisterValues == null)
            {
                RegisterValues = new BindableString[10];
            }
            // The loop goes by the array's current length, so a RegisterValues array assigned
            // elsewhere with another size is filled to that size. Every element is replaced by a
            // new BindableString, named Register1 to Register10 for the default array of 10.
            // Anything bound to the earlier objects is no longer connected.
            for (int i = 0; i < RegisterValues.Count(); i++)
            {
                RegisterValues[i] = new BindableString();
                RegisterValues[i].Name = "Register" + (i + 1);
                RegisterValues[i].Value = "";
            }

            // -  update splash text
            UpdateSplashScreen("Loading Configuration...");

            // -  load config file
            LoadConfiguration(/*_logoff*/ false);

            // -  update splash text
            UpdateSplashScreen("Initializing Logger...");

            // -  initalize logger
            string logFolder = Path.Combine(GetAccessibleFolder(), "Logs");
            // Log files go to the Logs subfolder next to the Jobs folder.
            Logger.Initialize(Application.ProductName, this.EVRARIAWeldConfig.Settings.LogLevel, logFolder);

            this.JobsFolder = Path.Combine(GetAccessibleFolder(), "Jobs");

            // -  create jobs folder and return its directory info
            Directory.CreateDirectory(this.JobsFolder);

            // -  update splash text
            UpdateSplashScreen("Loading screen layout...");

            // Created empty before any job can be loaded, so OpenJobs is never null after
            // construction.
            this.OpenJobs = new List<JobWindow>();

            // A null or empty jobName leaves jobNameArg as "". "part1.job" becomes
            // JobsFolder\part1.job. An absolute path is kept as given, because Path.Combine
            // returns a rooted second argument unchanged.
            if (!string.IsNullOrEmpty(jobName))
                this.jobNameArg = Path.Combine(this.JobsFolder, jobName);

            scannerNameArg = scannerName;
            autoStartArg = autoStart;

            // Registers the resource classes and this form with ResourceLib before the controls
            // are created.
            ResourceLib.RegisterResource(typeof(Properties.Resources));
            ResourceLib.RegisterLocalizableForm(this);
            ResourceLib.RegisterResource(typeof(Resources));
            ResourceLib.RegisterResource(typeof(EnumResources));
            
            this.InitializeComponent();
            WeldingJobStore.JobStore js = new WeldingJobStore.JobStore();
            // -  update splash text
            UpdateSplashScreen("Generating screens...");

            // A delegate used when a saved dock layout is restored. It maps each persisted string
            // back to a window through GetContentFromPersistString.
            this.deserializeDockContent = new DeserializeDockableForm(this.GetContentFromPersistString);

            // - instantiate the contents that are within the dock panel
            this.jobExplorer = new JobExplorer(this);
            // Every dock window gets this form as its owner reference, so they can reach its
            // state, such as SelectedJob and the devices.
            this.cameraWindow = new CameraWindow(this);
            this.dataWindow = new DataWindow(this);
            this.logsWindow = new LogsWindow(this);
            this.scanControllersWindow = new ScanControllersWindow(this);
            this.laserStatusWindow = new LaserStatusWindow(this);
            this.systemStatusWindow = new SystemStatusWindow(this);

            // - set the windows that have hide on close to true, prevents us from having multiple copies of the window open at the same time
            this.jobExplorer.HideOnClose = true;
            // With HideOnClose set, closing a docked window only hides it, so the instance created
            // here stays the only one and can be shown again.
            this.cameraWindow.HideOnClose = true;
            this.dataWindow.HideOnClose = true;
            this.logsWindow.HideOnClose = true;
            this.scanControllersWindow.HideOnClose = true;
            this.laserStatusWindow.HideOnClose = true;
            this.systemStatusWindow.HideOnClose = true;

            // The camera class is picked by Factory.Construct from the configured CameraType and
            // cast to ICamera. If construction throws, Camera is never assigned. If Init throws,
            // the camera is assigned but not initialized. In both cases the operator sees the
            // exception, start-up continues, and the camera menus stay visible.
            if (this.EVRARIAWeldConfig.CameraSettings.Camera != CameraType.None)
            {
                try
                {
                    this.cameraWindow.Camera = (ICamera)Factory.Construct<CameraType>(this.EVRARIAWeldConfig.CameraSettings.Camera);
                    this.cameraWindow.Init();
                }
                catch (Exception ex)
                {
                    OperatorInputDialog.ShowExceptionMessage(ex);
                }
            }
            else
            {
                this.toolStripDropDownButtonCamera.Visible = false;
                this.cameraToolStripMenuItem.Visible = false;
            }

            // Set from the configuration alone, before construction is tried, so it stays true
            // even if building the robot throws below.
            WeldShapesBase.RobotPresent = this.EVRARIAWeldConfig.RobotSettings.Robot != RobotType.None;
            
            // Robot stays null when the type is None or construction fails. Only the None case
            // hides the robot menus.
            if (this.EVRARIAWeldConfig.RobotSettings.Robot != RobotType.None)
            {
                try
                {
                    this.Robot = (IIPGRobot)Factory.Construct<RobotType>(this.EVRARIAWeldConfig.RobotSettings.Robot);
                    // The robot shares this form's configuration object, so later changes through
                    // the EVRARIAWeldConfig property setter are not passed on to it.
                    this.Robot.EVRARIAWeldConfig = this.EVRARIAWeldConfig;
                }
                catch (Exception ex)
                {
                    OperatorInputDialog.ShowExceptionMessage(ex);
                }
            }
            else
            {
                this.toolStripDropDownButtonRobot.Visible = false;
                this.robotToolStripMenuItem.Visible = false;
            }

            // Replaces the static weld-parameter dictionary with an empty one each time a MainForm
            // is built.
            WeldingData.WeldParameters = new Dictionary<string, WeldingData>();
            // Always hidden here, whatever the configuration.
            this.toolStripButtonGridSnap.Visible = false;
        }

        /// <summary>
        /// The clicked button's Tag must hold a WeldShapesBase, otherwise the cast throws. The
        /// exception is then shown to the operator, like any failure from shape creation.
        /// </summary>
        private void Toolstripbutton_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears the current selection first, even when no job is selected and nothing is
                // created.
                this.toolStripButtonSelectNone_Click(null, null);
                // This is an exact match, so Ctrl+Shift or Ctrl+Alt falls through to the
                // single-shape branch.
                if (Control.ModifierKeys == Keys.Control)
                {
                    if (this.SelectedJob != null)
                    {
                        // With Ctrl held, the job's CreateShapes is used instead of CreateShape.
                        this.SelectedJob.CreateShapes((WeldShapesBase)((ToolStripButton)sender).Tag);
                    }
                }
                else
                {
                    if (this.SelectedJob != null)
                    {
                        this.SelectedJob.CreateShape((WeldShapesBase)((ToolStripButton)sender).Tag, null, true);
                    }
                }
            }
            catch (Exception ex)
            {
                OperatorInputDialog.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// The menu counterpart of Toolstripbutton_Click, with the same selection clearing, Ctrl
        /// test and error handling, but it reads the Tag from a ToolStripMenuItem.
        /// </summary>
        private void Toolstripmenu_Click(object sender, EventArgs e)
        {
            try
            {
                this.toolStripButtonSelectNone_Click(null, null);
                if (Control.ModifierKeys == Keys.Control)
                {
                    if (this.SelectedJob != null)
                    {
                        this.SelectedJob.CreateShapes((WeldShapesBase)((ToolStripMenuItem)sender).Tag);
                    }
                }
                else
                {
                    if (this.SelectedJob != null)
                    {
                        this.SelectedJob.CreateShape((WeldShapesBase)((ToolStripMenuItem)sender).Tag, null, true);
                    }
                }
            }
            catch (Exception ex)
            {
                OperatorInputDialog.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// Created with the form, so it is never null at first.
        /// </summary>
        public ScanPack scanPack = new ScanPack();

        #region Robot
        /// <summary>
        /// Null when no robot is configured or construction threw, so callers must check it before
        /// use.
        /// </summary>
        public IIPGRobot Robot { get; set; }
        #endregion

        #region Camera
        /// <summary>
        /// Public mode-name strings, kept here for other code to use.
        /// </summary>
        public string FastModeString = "FastMode";
        public string DefaultString = "Default";
        /// <summary>
        /// Created with the form and captioned "Cancel".
        /// </summary>
        private ToolStripButton CameraScanCancelButton = new ToolStripButton("Cancel");
        #endregion

        #region Register
        private BindableString[] registerValues = new BindableString[10];
        /// <summary>
        /// Static, so the register bindings are shared by all forms. The constructor makes sure the
        /// array exists and refills it.
        /// </summary>
        public static BindableString[] RegisterValues { get; set; }

        #endregion

        bool bRobotTracking;

        #region Controls
        /// <summary>
        /// Container for designer components that need disposing along with the form.
        /// </summary>
        private IContainer components;
        private MenuStrip menuStripJalvaTor;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem windowToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        /// <summary>
        /// Hosts the dockable tool windows and job windows created in the constructor.
        /// </summary>
        private DockPanel dockPanel;
        private ToolStrip toolStripMain;
        private ToolStripButton toolStripButtonNew;
        private ToolStripButton toolStripButtonOpen;
        private ToolStripButton toolStripButtonSave;
        private ToolStripButton toolStripButtonClear;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButtonCreateGroup;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem newPartToolStripMenuItem;
        private ToolStripMenuItem clearToolStripMenuItem;
        private ToolStripMenuItem logsToolStripMenuItem;
        private ToolStripMenuItem dataToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private OpenFileDialog openFileDlg;
        private ToolStripButton toolStripButtonSaveAs;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripButton toolStripButtonDeleteWeld;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem scanControllersToolStripMenuItem;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripButtonUndo;
        private ToolStripButton toolStripButtonOptions;
        private ToolStripMenuItem languageToolStripMenuItem;
        private ToolStripMenuItem englishToolStripMenuItem;
        private ToolStripMenuItem russianToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolStripButton toolStripButtonClose;
        private ToolStripMenuItem recentFilesToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem jobsToolStripMenuItem;
        private ToolStripMenuItem resetLayoutToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem PasteToolStripMenuItem;
        private ToolStripButton toolStripButtonCopy;
        private ToolStripButton toolStripButtonPaste;
        private ToolStripMenuItem printToolStripMenuItem1;
        private ToolStripMenuItem printToolStripMenuItem;
        private ToolStripMenuItem printPreviewToolStripMenuItem;
        private ToolStripMenuItem pageSetupToolStripMenuItem;
        private ToolStripMenuItem weldParametersToolStripMenuItem;
        private ToolStripMenuItem undoToolStripMenuItem;
        private ToolStripButton toolStripButtonSelectNone;
        private ToolStripButton toolStripButtonSelectByPick;
        private ToolStripButton toolStripButtonSelectByRectangle;
        private ToolStripButton toolStripButtonStartWelding;
        private ToolStripButton toolStripButtonToggleGuide;
        private ToolStripButton toolStripButtonToggleFocusGuide;
        private ToolStripMenuItem startWeldingToolStripMenuItem;
        private ToolStripMenuItem toggleGuideLaserToolStripMenuItem;
        private ToolStripMenuItem toggleFocusGuideLaserToolStripMenuItem;
        private ToolStripMenuItem laserStatusToolStripMenuItem;
        private ToolStripButton toolStripButtonShowCurveDirection;
        private ToolStripButton toolStripButtonShowVertices;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButtonParkAt;
        /// <summary>
        /// Hidden by the constructor together with toolStripDropDownButtonCamera when the
        /// configured camera is None.
        /// </summary>
        private ToolStripMenuItem cameraToolStripMenuItem;
        private ToolStripMenuItem setupToolStripMenuItem;
        private ToolStripMenuItem connectToolStripMenuItem;
        private ToolStripMenuItem disconnectToolStripMenuItem;
        private ToolStripMenuItem startToolStripMenuItem;
        private ToolStripMenuItem stopToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripDropDownButton toolStripDropDownButtonCamera;
        private ToolStripMenuItem setupToolStripMenuItem1;
        private ToolStripMenuItem connectToolStripMenuItem1;
        private ToolStripMenuItem disconnectToolStripMenuItem1;
        private ToolStripMenuItem startToolStripMenuItem1;
        private ToolStripMenuItem stopToolStripMenuItem1;
        private ToolStripMenuItem scanToolStripMenuItem1;
        private ToolStripMenuItem scanToolStripMenuItem;
        private ToolStripMenuItem stageMotionToolStripMenuItem;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabelUserLabel;
        private ToolStripStatusLabel toolStripStatusLabelUser;
        private ToolStripButton toolStripButtonLogin;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem loginToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripStatusLabel toolStripStatusLabelGroupLabel;
        private ToolStripStatusLabel toolStripStatusLabelGroup;
        private ToolStripMenuItem usersToolStripMenuItem;
        private EVRARIAWeldSecurity evrariaWeldSecurity1;
        private ToolStripButton toolStripButtonShowSelected;
        private ToolStripMenuItem systemStatusToolStripMenuItem;
        private ToolStripMenuItem eventStatusToolStripMenuItem;
        private ToolStripMenuItem statusBytesToolStripMenuItem;
        private ToolStripMenuItem waitEventStatusToolStripMenuItem;
        private ToolStripMenuItem warningToolStripMenuItem;
        /// <summary>
        /// The constructor always hides this button.
        /// </summary>
        private ToolStripButton toolStripButtonGridSnap;
        private ToolStripStatusLabel toolStripStatusLabelUnitLabel;
        /// <summary>
        /// Shows the selected job's unit. The SelectedJob setter rewrites it.
        /// </summary>
        private ToolStripStatusLabel toolStripStatusLabelUnit;
        private ToolStripStatusLabel toolStripStatusLabelStatus;
        private ToolStripMenuItem scanPartialToolStripMenuItem;
        private ToolStripMenuItem scanPartialToolStripMenuItem1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripMenuItem registersToolStripMenuItem;
        private ToolStripMenuItem overviewToolStripMenuItem;
        /// <summary>
        /// Hidden by the constructor together with toolStripDropDownButtonRobot when the configured
        /// robot is None.
        /// </summary>
        private ToolStripMenuItem robotToolStripMenuItem;
        private ToolStripMenuItem getTrajectoryToolStripMenuItem;
        private ToolStripDropDownButton toolStripDropDownButtonRobot;
        private ToolStripMenuItem getTrajectoryToolStripMenuItem1;
        private ToolStripMenuItem loadTrajectoryToolStripMenuItem;
        private ToolStripMenuItem loadTrajectoryToolStripMenuItem1;
        private ToolStripMenuItem clearTrajectoryToolStripMenuItem1;
        private ToolStripMenuItem clearTrajectoryToolStripMenuItem;
        private ToolStripMenuItem userFrameSetupToolStripMenuItem1;
        private ToolStripMenuItem userFrameSetupToolStripMenuItem;
        private ToolStripMenuItem startRobotTrackingToolStripMenuItem1;
        private ToolStripMenuItem startRobotTrackingToolStripMenuItem;
        private ToolStripMenuItem robotCalibrationToolStripMenuItem1;
        private ToolStripMenuItem robotCalibrationToolStripMenuItem;
        private ToolStripMenuItem connectToolStripMenuItem3;
        private ToolStripMenuItem connectToolStripMenuItem2;
        private ToolStripMenuItem disconnectToolStripMenuItem3;
        private ToolStripMenuItem disconnectToolStripMenuItem2;
        private ToolStripMenuItem closeAllToolStripMenuItem;
        private ToolStripMenuItem cameraViewToolStripMenuItem;
        #endregion
    }
}

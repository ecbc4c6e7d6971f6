namespace JalvaTor
{
    partial class MainForm
    {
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
        /// The controls themselves are declared in MainForm.cs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStripJalvaTor = new System.Windows.Forms.MenuStrip();
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.dockPanel = new DigitalRune.Windows.Docking.DockPanel();
            this.openFileDlg = new System.Windows.Forms.OpenFileDialog();
            this.evrariaWeldSecurity1 = new JalvaTor.Security.EVRARIAWeldSecurity(this.components);
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newPartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pageSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.recentFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.jobsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scanControllersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.laserStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.systemStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eventStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusBytesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.waitEventStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.warningToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.overviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cameraViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.resetLayoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.weldParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.russianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.usersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loginToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stageMotionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.windowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startWeldingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toggleGuideLaserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toggleFocusGuideLaserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cameraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.scanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scanPartialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.robotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.getTrajectoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadTrajectoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearTrajectoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userFrameSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startRobotTrackingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.robotCalibrationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSaveAs = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonClose = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonCreateGroup = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonClear = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDeleteWeld = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUndo = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCopy = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPaste = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonSelectNone = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSelectByPick = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSelectByRectangle = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonShowSelected = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonStartWelding = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonToggleGuide = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonToggleFocusGuide = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonParkAt = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonShowCurveDirection = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonShowVertices = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonGridSnap = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDropDownButtonCamera = new System.Windows.Forms.ToolStripDropDownButton();
            this.setupToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.connectToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.startToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.stopToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.scanToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.scanPartialToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButtonRobot = new System.Windows.Forms.ToolStripDropDownButton();
            this.connectToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.getTrajectoryToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.loadTrajectoryToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.clearTrajectoryToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.userFrameSetupToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.startRobotTrackingToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.robotCalibrationToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonOptions = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonLogin = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripStatusLabelUserLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelUser = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelGroupLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelGroup = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelUnitLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelUnit = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStripJalvaTor.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStripJalvaTor
            // 
            this.menuStripJalvaTor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.windowToolStripMenuItem,
            this.cameraToolStripMenuItem,
            this.robotToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStripJalvaTor.Location = new System.Drawing.Point(0, 0);
            this.menuStripJalvaTor.Name = "menuStripJalvaTor";
            this.menuStripJalvaTor.Size = new System.Drawing.Size(1280, 24);
            this.menuStripJalvaTor.TabIndex = 0;
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.newPartToolStripMenuItem,
            this.closeToolStripMenuItem,
            this.closeAllToolStripMenuItem,
            this.toolStripSeparator5,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator7,
            this.clearToolStripMenuItem,
            this.printToolStripMenuItem1,
            this.toolStripSeparator8,
            this.recentFilesToolStripMenuItem,
            this.toolStripSeparator9,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            this.newToolStripMenuItem.Image = global::JalvaTor.Resources.NewFile;
            this.newToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.newToolStripMenuItem.Text = "&New";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            this.openToolStripMenuItem.Image = global::JalvaTor.Resources.OpenFile;
            this.openToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openToolStripMenuItem.Text = "&Open...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            this.newPartToolStripMenuItem.Image = global::JalvaTor.Resources.CreateGroup;
            this.newPartToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.newPartToolStripMenuItem.Name = "newPartToolStripMenuItem";
            this.newPartToolStripMenuItem.Text = "New &Part";
            this.newPartToolStripMenuItem.Click += new System.EventHandler(this.newPartToolStripMenuItem_Click);
            this.closeToolStripMenuItem.Image = global::JalvaTor.Resources.Close;
            this.closeToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Text = "&Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            this.closeAllToolStripMenuItem.Image = global::JalvaTor.Resources.CloseeAll;
            this.closeAllToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.closeAllToolStripMenuItem.Name = "closeAllToolStripMenuItem";
            this.closeAllToolStripMenuItem.Text = "Close A&ll";
            this.closeAllToolStripMenuItem.Click += new System.EventHandler(this.closeAllToolStripMenuItem_Click);
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.saveToolStripMenuItem.Image = global::JalvaTor.Resources.SaveFile;
            this.saveToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            this.saveAsToolStripMenuItem.Image = global::JalvaTor.Resources.SaveAs;
            this.saveAsToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Text = "Save &As...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.clearToolStripMenuItem.Image = global::JalvaTor.Resources.Clear;
            this.clearToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Text = "Cl&ear";
            this.clearToolStripMenuItem.Click += new System.EventHandler(this.clearToolStripMenuItem_Click);
            this.printToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printToolStripMenuItem,
            this.printPreviewToolStripMenuItem,
            this.pageSetupToolStripMenuItem});
            this.printToolStripMenuItem1.Image = global::JalvaTor.Resources.Print;
            this.printToolStripMenuItem1.ImageTransparentColor = System.Drawing.Color.White;
            this.printToolStripMenuItem1.Name = "printToolStripMenuItem1";
            this.printToolStripMenuItem1.Text = "Pr&int";
            this.printToolStripMenuItem.Image = global::JalvaTor.Resources.Print;
            this.printToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.printToolStripMenuItem.Text = "&Print...";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            this.printPreviewToolStripMenuItem.Image = global::JalvaTor.Resources.PrintPreview;
            this.printPreviewToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
            this.printPreviewToolStripMenuItem.Text = "Print Pre&view...";
            this.printPreviewToolStripMenuItem.Click += new System.EventHandler(this.printPreviewToolStripMenuItem_Click);
            this.pageSetupToolStripMenuItem.Image = global::JalvaTor.Resources.PageSetup;
            this.pageSetupToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.pageSetupToolStripMenuItem.Name = "pageSetupToolStripMenuItem";
            this.pageSetupToolStripMenuItem.Text = "Page Set&up...";
            this.pageSetupToolStripMenuItem.Click += new System.EventHandler(this.pageSetupToolStripMenuItem_Click);
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.recentFilesToolStripMenuItem.Name = "recentFilesToolStripMenuItem";
            this.recentFilesToolStripMenuItem.Text = "&Recent Files";
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.exitToolStripMenuItem.Image = global::JalvaTor.Resources.Exit;
            this.exitToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.PasteToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Text = "&Edit";
            this.undoToolStripMenuItem.Image = global::JalvaTor.Resources.Undo;
            this.undoToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.Text = "&Undo";
            this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
            this.copyToolStripMenuItem.Image = global::JalvaTor.Resources.Copy;
            this.copyToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Text = "&Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            this.PasteToolStripMenuItem.Image = global::JalvaTor.Resources.Paste;
            this.PasteToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.PasteToolStripMenuItem.Name = "PasteToolStripMenuItem";
            this.PasteToolStripMenuItem.Text = "&Paste";
            this.PasteToolStripMenuItem.Click += new System.EventHandler(this.PasteToolStripMenuItem_Click);
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.jobsToolStripMenuItem,
            this.dataToolStripMenuItem,
            this.logsToolStripMenuItem,
            this.scanControllersToolStripMenuItem,
            this.laserStatusToolStripMenuItem,
            this.systemStatusToolStripMenuItem,
            this.registersToolStripMenuItem,
            this.overviewToolStripMenuItem,
            this.cameraViewToolStripMenuItem,
            this.toolStripSeparator10,
            this.resetLayoutToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Text = "&View";
            this.jobsToolStripMenuItem.Image = global::JalvaTor.Resources.Job;
            this.jobsToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.jobsToolStripMenuItem.Name = "jobsToolStripMenuItem";
            this.jobsToolStripMenuItem.Text = "&Jobs";
            this.jobsToolStripMenuItem.Click += new System.EventHandler(this.jobsToolStripMenuItem_Click);
            this.dataToolStripMenuItem.Name = "dataToolStripMenuItem";
            this.dataToolStripMenuItem.Text = "&Data";
            this.dataToolStripMenuItem.Click += new System.EventHandler(this.dataToolStripMenuItem_Click);
            this.logsToolStripMenuItem.Name = "logsToolStripMenuItem";
            this.logsToolStripMenuItem.Text = "&Logs";
            this.logsToolStripMenuItem.Click += new System.EventHandler(this.logsToolStripMenuItem_Click);
            this.scanControllersToolStripMenuItem.Image = global::JalvaTor.Resources.Ethernet;
            this.scanControllersToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.scanControllersToolStripMenuItem.Name = "scanControllersToolStripMenuItem";
            this.scanControllersToolStripMenuItem.Text = "&Scan Controllers";
            this.scanControllersToolStripMenuItem.Click += new System.EventHandler(this.scanControllersToolStripMenuItem_Click);
            this.laserStatusToolStripMenuItem.Image = global::JalvaTor.Resources.Weld;
            this.laserStatusToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.laserStatusToolStripMenuItem.Name = "laserStatusToolStripMenuItem";
            this.laserStatusToolStripMenuItem.Text = "La&ser Status";
            this.laserStatusToolStripMenuItem.Click += new System.EventHandler(this.laserStatusToolStripMenuItem_Click);
            this.systemStatusToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.eventStatusToolStripMenuItem,
            this.statusBytesToolStripMenuItem,
            this.waitEventStatusToolStripMenuItem,
            this.warningToolStripMenuItem});
            this.systemStatusToolStripMenuItem.Name = "systemStatusToolStripMenuItem";
            this.systemStatusToolStripMenuItem.Text = "S&ystem Status";
            this.systemStatusToolStripMenuItem.Click += new System.EventHandler(this.systemStatusToolStripMenuItem_Click);
            this.eventStatusToolStripMenuItem.Name = "eventStatusToolStripMenuItem";
            this.eventStatusToolStripMenuItem.Text = "&Event Status";
            this.eventStatusToolStripMenuItem.Click += new System.EventHandler(this.systemStatusToolStripMenuItem_Click);
            this.statusBytesToolStripMenuItem.Name = "statusBytesToolStripMenuItem";
            this.statusBytesToolStripMenuItem.Text = "Status &Bytes";
            this.statusBytesToolStripMenuItem.Click += new System.EventHandler(this.systemStatusToolStripMenuItem_Click);
            this.waitEventStatusToolStripMenuItem.Name = "waitEventStatusToolStripMenuItem";
            this.waitEventStatusToolStripMenuItem.Text = "&Wait Event Status";
            this.waitEventStatusToolStripMenuItem.Click += new System.EventHandler(this.systemStatusToolStripMenuItem_Click);
            this.warningToolStripMenuItem.Name = "warningToolStripMenuItem";
            this.warningToolStripMenuItem.Text = "W&arning";
            this.warningToolStripMenuItem.Click += new System.EventHandler(this.systemStatusToolStripMenuItem_Click);
            this.registersToolStripMenuItem.Name = "registersToolStripMenuItem";
            this.registersToolStripMenuItem.Text = "&Registers";
            this.overviewToolStripMenuItem.Name = "overviewToolStripMenuItem";
            this.overviewToolStripMenuItem.Text = "&Overview";
            this.cameraViewToolStripMenuItem.Image = global::JalvaTor.Resources.Camera;
            this.cameraViewToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.cameraViewToolStripMenuItem.Name = "cameraViewToolStripMenuItem";
            this.cameraViewToolStripMenuItem.Text = "&Camera View";
            this.cameraViewToolStripMenuItem.Click += new System.EventHandler(this.cameraToolStripMenuItem_Click);
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.resetLayoutToolStripMenuItem.Name = "resetLayoutToolStripMenuItem";
            this.resetLayoutToolStripMenuItem.Text = "Reset La&yout";
            this.resetLayoutToolStripMenuItem.Click += new System.EventHandler(this.resetLayoutToolStripMenuItem_Click);
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem,
            this.weldParametersToolStripMenuItem,
            this.languageToolStripMenuItem,
            this.usersToolStripMenuItem,
            this.loginToolStripMenuItem,
            this.stageMotionToolStripMenuItem,
            this.toolStripSeparator11});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Text = "&Tools";
            this.optionsToolStripMenuItem.Image = global::JalvaTor.Resources.Options;
            this.optionsToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Text = "&Options...";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonOptions_Click);
            this.weldParametersToolStripMenuItem.Name = "weldParametersToolStripMenuItem";
            this.weldParametersToolStripMenuItem.Text = "&Weld Parameters...";
            this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.englishToolStripMenuItem,
            this.russianToolStripMenuItem});
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            this.languageToolStripMenuItem.Text = "&Language";
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            this.englishToolStripMenuItem.Text = "&English";
            this.russianToolStripMenuItem.Name = "russianToolStripMenuItem";
            this.russianToolStripMenuItem.Text = "&Russian";
            this.usersToolStripMenuItem.Name = "usersToolStripMenuItem";
            this.usersToolStripMenuItem.Text = "&Users...";
            this.usersToolStripMenuItem.Click += new System.EventHandler(this.usersToolStripMenuItem_Click);
            this.loginToolStripMenuItem.Image = global::JalvaTor.Resources.Login;
            this.loginToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.loginToolStripMenuItem.Name = "loginToolStripMenuItem";
            this.loginToolStripMenuItem.Text = "Lo&gin...";
            this.loginToolStripMenuItem.Click += new System.EventHandler(this.loginToolStripMenuItem_Click);
            this.stageMotionToolStripMenuItem.Name = "stageMotionToolStripMenuItem";
            this.stageMotionToolStripMenuItem.Text = "&Stage Motion...";
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.windowToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startWeldingToolStripMenuItem,
            this.toggleGuideLaserToolStripMenuItem,
            this.toggleFocusGuideLaserToolStripMenuItem});
            this.windowToolStripMenuItem.Name = "windowToolStripMenuItem";
            this.windowToolStripMenuItem.Text = "&Welding";
            this.startWeldingToolStripMenuItem.Image = global::JalvaTor.Resources.StartWelding;
            this.startWeldingToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.startWeldingToolStripMenuItem.Name = "startWeldingToolStripMenuItem";
            this.startWeldingToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F5)));
            this.startWeldingToolStripMenuItem.Text = "&Start Welding";
            this.startWeldingToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonStartWelding_Click);
            this.toggleGuideLaserToolStripMenuItem.Image = global::JalvaTor.Resources.GuideLaser;
            this.toggleGuideLaserToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.toggleGuideLaserToolStripMenuItem.Name = "toggleGuideLaserToolStripMenuItem";
            this.toggleGuideLaserToolStripMenuItem.Text = "Toggle &Guide Laser";
            this.toggleFocusGuideLaserToolStripMenuItem.Image = global::JalvaTor.Resources.FocusGuide;
            this.toggleFocusGuideLaserToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.toggleFocusGuideLaserToolStripMenuItem.Name = "toggleFocusGuideLaserToolStripMenuItem";
            this.toggleFocusGuideLaserToolStripMenuItem.Text = "Toggle &Focus Guide Laser";
            this.cameraToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setupToolStripMenuItem,
            this.connectToolStripMenuItem,
            this.disconnectToolStripMenuItem,
            this.startToolStripMenuItem,
            this.stopToolStripMenuItem,
            this.toolStripSeparator6,
            this.scanToolStripMenuItem,
            this.scanPartialToolStripMenuItem});
            this.cameraToolStripMenuItem.Name = "cameraToolStripMenuItem";
            this.cameraToolStripMenuItem.Text = "&Camera";
            this.setupToolStripMenuItem.Image = global::JalvaTor.Resources.CameraSetup;
            this.setupToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.setupToolStripMenuItem.Name = "setupToolStripMenuItem";
            this.setupToolStripMenuItem.Text = "&Setup";
            this.setupToolStripMenuItem.Click += new System.EventHandler(this.setupToolStripMenuItem_Click);
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Text = "&Connect";
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
            this.disconnectToolStripMenuItem.Name = "disconnectToolStripMenuItem";
            this.disconnectToolStripMenuItem.Text = "&Disconnect";
            this.disconnectToolStripMenuItem.Click += new System.EventHandler(this.disconnectToolStripMenuItem_Click);
            this.startToolStripMenuItem.Image = global::JalvaTor.Resources.CameraStart;
            this.startToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.startToolStripMenuItem.Name = "startToolStripMenuItem";
            this.startToolStripMenuItem.Text = "S&tart";
            this.startToolStripMenuItem.Click += new System.EventHandler(this.startToolStripMenuItem_Click);
            this.stopToolStripMenuItem.Image = global::JalvaTor.Resources.CameraStop;
            this.stopToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.stopToolStripMenuItem.Name = "stopToolStripMenuItem";
            this.stopToolStripMenuItem.Text = "St&op";
            this.stopToolStripMenuItem.Click += new System.EventHandler(this.stopToolStripMenuItem_Click);
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.scanToolStripMenuItem.Image = global::JalvaTor.Resources.CameraScan;
            this.scanToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.scanToolStripMenuItem.Name = "scanToolStripMenuItem";
            this.scanToolStripMenuItem.Enabled = false;
            this.scanToolStripMenuItem.Text = "Sc&an";
            this.scanToolStripMenuItem.Click += new System.EventHandler(this.scanToolStripMenuItem_Click);
            this.scanPartialToolStripMenuItem.Name = "scanPartialToolStripMenuItem";
            this.scanPartialToolStripMenuItem.Enabled = false;
            this.scanPartialToolStripMenuItem.Text = "Scan &Partial";
            this.scanPartialToolStripMenuItem.Click += new System.EventHandler(this.scanPartialToolStripMenuItem_Click);
            this.robotToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem3,
            this.disconnectToolStripMenuItem2,
            this.getTrajectoryToolStripMenuItem,
            this.loadTrajectoryToolStripMenuItem,
            this.clearTrajectoryToolStripMenuItem,
            this.userFrameSetupToolStripMenuItem,
            this.startRobotTrackingToolStripMenuItem,
            this.robotCalibrationToolStripMenuItem});
            this.robotToolStripMenuItem.Name = "robotToolStripMenuItem";
            this.robotToolStripMenuItem.Text = "&Robot";
            this.connectToolStripMenuItem3.Name = "connectToolStripMenuItem3";
            this.connectToolStripMenuItem3.Text = "&Connect";
            this.connectToolStripMenuItem3.Click += new System.EventHandler(this.connectToolStripMenuItem3_Click);
            this.disconnectToolStripMenuItem2.Name = "disconnectToolStripMenuItem2";
            this.disconnectToolStripMenuItem2.Text = "&Disconnect";
            this.disconnectToolStripMenuItem2.Click += new System.EventHandler(this.disconnectToolStripMenuItem2_Click);
            this.getTrajectoryToolStripMenuItem.Name = "getTrajectoryToolStripMenuItem";
            this.getTrajectoryToolStripMenuItem.Text = "&Get Trajectory...";
            this.getTrajectoryToolStripMenuItem.Click += new System.EventHandler(this.getTrajectoryToolStripMenuItem_Click);
            this.loadTrajectoryToolStripMenuItem.Name = "loadTrajectoryToolStripMenuItem";
            this.loadTrajectoryToolStripMenuItem.Text = "&Load Trajectory...";
            this.loadTrajectoryToolStripMenuItem.Click += new System.EventHandler(this.loadTrajectoryToolStripMenuItem_Click);
            this.clearTrajectoryToolStripMenuItem.Name = "clearTrajectoryToolStripMenuItem";
            this.clearTrajectoryToolStripMenuItem.Text = "C&lear Trajectory";
            this.clearTrajectoryToolStripMenuItem.Click += new System.EventHandler(this.clearTrajectoryToolStripMenuItem_Click);
            this.userFrameSetupToolStripMenuItem.Name = "userFrameSetupToolStripMenuItem";
            this.userFrameSetupToolStripMenuItem.Text = "&User Frame Setup";
            this.userFrameSetupToolStripMenuItem.Click += new System.EventHandler(this.userFrameSetupToolStripMenuItem_Click);
            this.startRobotTrackingToolStripMenuItem.Name = "startRobotTrackingToolStripMenuItem";
            this.startRobotTrackingToolStripMenuItem.Text = "Start Robot &Tracking";
            this.startRobotTrackingToolStripMenuItem.Click += new System.EventHandler(this.startRobotTrackingToolStripMenuItem_Click);
            this.robotCalibrationToolStripMenuItem.Name = "robotCalibrationToolStripMenuItem";
            this.robotCalibrationToolStripMenuItem.Text = "Robot Ca&libration...";
            this.robotCalibrationToolStripMenuItem.Click += new System.EventHandler(this.robotCalibrationToolStripMenuItem_Click);
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "&Help";
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = "&About...";
            // 
            // toolStripMain
            // 
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonNew,
            this.toolStripButtonOpen,
            this.toolStripButtonSave,
            this.toolStripButtonSaveAs,
            this.toolStripButtonClose,
            this.toolStripSeparator1,
            this.toolStripButtonCreateGroup,
            this.toolStripButtonClear,
            this.toolStripButtonDeleteWeld,
            this.toolStripButtonUndo,
            this.toolStripButtonCopy,
            this.toolStripButtonPaste,
            this.toolStripSeparator2,
            this.toolStripButtonSelectNone,
            this.toolStripButtonSelectByPick,
            this.toolStripButtonSelectByRectangle,
            this.toolStripButtonShowSelected,
            this.toolStripSeparator3,
            this.toolStripButtonStartWelding,
            this.toolStripButtonToggleGuide,
            this.toolStripButtonToggleFocusGuide,
            this.toolStripButtonParkAt,
            this.toolStripButtonShowCurveDirection,
            this.toolStripButtonShowVertices,
            this.toolStripButtonGridSnap,
            this.toolStripSeparator4,
            this.toolStripDropDownButtonCamera,
            this.toolStripDropDownButtonRobot,
            this.toolStripSeparator13,
            this.toolStripButtonOptions,
            this.toolStripButtonLogin,
            this.toolStripSeparator14});
            this.toolStripMain.Location = new System.Drawing.Point(0, 24);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(1280, 25);
            this.toolStripMain.TabIndex = 1;
            this.toolStripButtonNew.Image = global::JalvaTor.Resources.NewFile;
            this.toolStripButtonNew.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonNew.Name = "toolStripButtonNew";
            this.toolStripButtonNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNew.ToolTipText = "New";
            this.toolStripButtonNew.Text = "New";
            this.toolStripButtonNew.Click += new System.EventHandler(this.toolStripButtonNew_Click);
            this.toolStripButtonOpen.Image = global::JalvaTor.Resources.OpenFile;
            this.toolStripButtonOpen.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonOpen.Name = "toolStripButtonOpen";
            this.toolStripButtonOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonOpen.ToolTipText = "Open";
            this.toolStripButtonOpen.Text = "Open";
            this.toolStripButtonOpen.Click += new System.EventHandler(this.toolStripButtonOpen_Click);
            this.toolStripButtonSave.Image = global::JalvaTor.Resources.SaveFile;
            this.toolStripButtonSave.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonSave.Name = "toolStripButtonSave";
            this.toolStripButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSave.ToolTipText = "Save";
            this.toolStripButtonSave.Text = "Save";
            this.toolStripButtonSave.Click += new System.EventHandler(this.toolStripButtonSave_Click);
            this.toolStripButtonSaveAs.Image = global::JalvaTor.Resources.SaveAs;
            this.toolStripButtonSaveAs.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonSaveAs.Name = "toolStripButtonSaveAs";
            this.toolStripButtonSaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSaveAs.ToolTipText = "Save As";
            this.toolStripButtonSaveAs.Text = "Save As";
            this.toolStripButtonSaveAs.Click += new System.EventHandler(this.toolStripButtonSaveAs_Click);
            this.toolStripButtonClose.Image = global::JalvaTor.Resources.Close;
            this.toolStripButtonClose.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonClose.Name = "toolStripButtonClose";
            this.toolStripButtonClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonClose.ToolTipText = "Close";
            this.toolStripButtonClose.Text = "Close";
            this.toolStripButtonClose.Click += new System.EventHandler(this.toolStripButtonClose_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripButtonCreateGroup.Image = global::JalvaTor.Resources.CreateGroup;
            this.toolStripButtonCreateGroup.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonCreateGroup.Name = "toolStripButtonCreateGroup";
            this.toolStripButtonCreateGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCreateGroup.ToolTipText = "Create Group";
            this.toolStripButtonCreateGroup.Text = "Create Group";
            this.toolStripButtonCreateGroup.Click += new System.EventHandler(this.toolStripButtonCreateGroup_Click);
            this.toolStripButtonClear.Image = global::JalvaTor.Resources.Clear;
            this.toolStripButtonClear.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonClear.Name = "toolStripButtonClear";
            this.toolStripButtonClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonClear.ToolTipText = "Clear";
            this.toolStripButtonClear.Text = "Clear";
            this.toolStripButtonClear.Click += new System.EventHandler(this.toolStripButtonClear_Click);
            this.toolStripButtonDeleteWeld.Image = global::JalvaTor.Resources.DeleteWeld;
            this.toolStripButtonDeleteWeld.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonDeleteWeld.Name = "toolStripButtonDeleteWeld";
            this.toolStripButtonDeleteWeld.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDeleteWeld.ToolTipText = "Delete Weld";
            this.toolStripButtonDeleteWeld.Text = "Delete Weld";
            this.toolStripButtonDeleteWeld.Click += new System.EventHandler(this.toolStripButtonDeleteWeld_Click);
            this.toolStripButtonUndo.Image = global::JalvaTor.Resources.Undo;
            this.toolStripButtonUndo.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonUndo.Name = "toolStripButtonUndo";
            this.toolStripButtonUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUndo.ToolTipText = "Undo";
            this.toolStripButtonUndo.Text = "Undo";
            this.toolStripButtonUndo.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
            this.toolStripButtonCopy.Image = global::JalvaTor.Resources.Copy;
            this.toolStripButtonCopy.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonCopy.Name = "toolStripButtonCopy";
            this.toolStripButtonCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCopy.ToolTipText = "Copy";
            this.toolStripButtonCopy.Text = "Copy";
            this.toolStripButtonCopy.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            this.toolStripButtonPaste.Image = global::JalvaTor.Resources.Paste;
            this.toolStripButtonPaste.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonPaste.Name = "toolStripButtonPaste";
            this.toolStripButtonPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPaste.ToolTipText = "Paste";
            this.toolStripButtonPaste.Text = "Paste";
            this.toolStripButtonPaste.Click += new System.EventHandler(this.PasteToolStripMenuItem_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripButtonSelectNone.Image = global::JalvaTor.Resources.SelectNone;
            this.toolStripButtonSelectNone.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonSelectNone.Name = "toolStripButtonSelectNone";
            this.toolStripButtonSelectNone.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSelectNone.ToolTipText = "Select None";
            this.toolStripButtonSelectNone.Text = "Select None";
            this.toolStripButtonSelectNone.Click += new System.EventHandler(this.toolStripButtonSelectNone_Click);
            this.toolStripButtonSelectByPick.Image = global::JalvaTor.Resources.SelectByPick;
            this.toolStripButtonSelectByPick.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonSelectByPick.Name = "toolStripButtonSelectByPick";
            this.toolStripButtonSelectByPick.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSelectByPick.ToolTipText = "Select By Pick";
            this.toolStripButtonSelectByPick.CheckOnClick = true;
            this.toolStripButtonSelectByPick.Text = "Select By Pick";
            this.toolStripButtonSelectByPick.Click += new System.EventHandler(this.toolStripButtonSelectByPick_Click);
            this.toolStripButtonSelectByRectangle.Image = global::JalvaTor.Resources.SelectByRect;
            this.toolStripButtonSelectByRectangle.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonSelectByRectangle.Name = "toolStripButtonSelectByRectangle";
            this.toolStripButtonSelectByRectangle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSelectByRectangle.ToolTipText = "Select By Rectangle";
            this.toolStripButtonSelectByRectangle.CheckOnClick = true;
            this.toolStripButtonSelectByRectangle.Text = "Select By Rectangle";
            this.toolStripButtonSelectByRectangle.Click += new System.EventHandler(this.toolStripButtonSelectByRectangle_Click);
            this.toolStripButtonShowSelected.Image = global::JalvaTor.Resources.ShowSelected;
            this.toolStripButtonShowSelected.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonShowSelected.Name = "toolStripButtonShowSelected";
            this.toolStripButtonShowSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonShowSelected.ToolTipText = "Show Selected";
            this.toolStripButtonShowSelected.CheckOnClick = true;
            this.toolStripButtonShowSelected.Text = "Show Selected";
            this.toolStripButtonShowSelected.Click += new System.EventHandler(this.toolStripButtonShowSelected_Click);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripButtonStartWelding.Image = global::JalvaTor.Resources.StartWelding;
            this.toolStripButtonStartWelding.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonStartWelding.Name = "toolStripButtonStartWelding";
            this.toolStripButtonStartWelding.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonStartWelding.ToolTipText = "Start Welding";
            this.toolStripButtonStartWelding.Text = "Start Welding";
            this.toolStripButtonStartWelding.Click += new System.EventHandler(this.toolStripButtonStartWelding_Click);
            this.toolStripButtonToggleGuide.Image = global::JalvaTor.Resources.GuideLaser;
            this.toolStripButtonToggleGuide.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonToggleGuide.Name = "toolStripButtonToggleGuide";
            this.toolStripButtonToggleGuide.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonToggleGuide.ToolTipText = "Toggle Guide Laser";
            this.toolStripButtonToggleGuide.Text = "Toggle Guide Laser";
            this.toolStripButtonToggleFocusGuide.Image = global::JalvaTor.Resources.FocusGuide;
            this.toolStripButtonToggleFocusGuide.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonToggleFocusGuide.Name = "toolStripButtonToggleFocusGuide";
            this.toolStripButtonToggleFocusGuide.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonToggleFocusGuide.ToolTipText = "Toggle Focus Guide Laser";
            this.toolStripButtonToggleFocusGuide.Text = "Toggle Focus Guide Laser";
            this.toolStripButtonParkAt.Image = global::JalvaTor.Resources.ParkAtImage;
            this.toolStripButtonParkAt.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonParkAt.Name = "toolStripButtonParkAt";
            this.toolStripButtonParkAt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonParkAt.ToolTipText = "Park At";
            this.toolStripButtonParkAt.Text = "Park At";
            this.toolStripButtonShowCurveDirection.Image = global::JalvaTor.Resources.CurveDirection;
            this.toolStripButtonShowCurveDirection.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonShowCurveDirection.Name = "toolStripButtonShowCurveDirection";
            this.toolStripButtonShowCurveDirection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonShowCurveDirection.ToolTipText = "Show Curve Direction";
            this.toolStripButtonShowCurveDirection.Text = "Show Curve Direction";
            this.toolStripButtonShowVertices.Image = global::JalvaTor.Resources.Vertices;
            this.toolStripButtonShowVertices.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonShowVertices.Name = "toolStripButtonShowVertices";
            this.toolStripButtonShowVertices.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonShowVertices.ToolTipText = "Show Vertices";
            this.toolStripButtonShowVertices.Text = "Show Vertices";
            this.toolStripButtonGridSnap.Image = global::JalvaTor.Resources.GridSnap;
            this.toolStripButtonGridSnap.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonGridSnap.Name = "toolStripButtonGridSnap";
            this.toolStripButtonGridSnap.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonGridSnap.ToolTipText = "Grid Snap";
            this.toolStripButtonGridSnap.Text = "Grid Snap";
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripDropDownButtonCamera.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setupToolStripMenuItem1,
            this.connectToolStripMenuItem1,
            this.disconnectToolStripMenuItem1,
            this.startToolStripMenuItem1,
            this.stopToolStripMenuItem1,
            this.toolStripSeparator12,
            this.scanToolStripMenuItem1,
            this.scanPartialToolStripMenuItem1});
            this.toolStripDropDownButtonCamera.Image = global::JalvaTor.Resources.Camera;
            this.toolStripDropDownButtonCamera.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripDropDownButtonCamera.Name = "toolStripDropDownButtonCamera";
            this.toolStripDropDownButtonCamera.Text = "Camera";
            this.setupToolStripMenuItem1.Image = global::JalvaTor.Resources.CameraSetup;
            this.setupToolStripMenuItem1.ImageTransparentColor = System.Drawing.Color.White;
            this.setupToolStripMenuItem1.Name = "setupToolStripMenuItem1";
            this.setupToolStripMenuItem1.Text = "&Setup";
            this.setupToolStripMenuItem1.Click += new System.EventHandler(this.setupToolStripMenuItem_Click);
            this.connectToolStripMenuItem1.Name = "connectToolStripMenuItem1";
            this.connectToolStripMenuItem1.Text = "&Connect";
            this.connectToolStripMenuItem1.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
            this.disconnectToolStripMenuItem1.Name = "disconnectToolStripMenuItem1";
            this.disconnectToolStripMenuItem1.Text = "&Disconnect";
            this.disconnectToolStripMenuItem1.Click += new System.EventHandler(this.disconnectToolStripMenuItem_Click);
            this.startToolStripMenuItem1.Image = global::JalvaTor.Resources.CameraStart;
            this.startToolStripMenuItem1.ImageTransparentColor = System.Drawing.Color.White;
            this.startToolStripMenuItem1.Name = "startToolStripMenuItem1";
            this.startToolStripMenuItem1.Text = "S&tart";
            this.startToolStripMenuItem1.Click += new System.EventHandler(this.startToolStripMenuItem_Click);
            this.stopToolStripMenuItem1.Image = global::JalvaTor.Resources.CameraStop;
            this.stopToolStripMenuItem1.ImageTransparentColor = System.Drawing.Color.White;
            this.stopToolStripMenuItem1.Name = "stopToolStripMenuItem1";
            this.stopToolStripMenuItem1.Text = "St&op";
            this.stopToolStripMenuItem1.Click += new System.EventHandler(this.stopToolStripMenuItem_Click);
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.scanToolStripMenuItem1.Image = global::JalvaTor.Resources.CameraScan;
            this.scanToolStripMenuItem1.ImageTransparentColor = System.Drawing.Color.White;
            this.scanToolStripMenuItem1.Name = "scanToolStripMenuItem1";
            this.scanToolStripMenuItem1.Enabled = false;
            this.scanToolStripMenuItem1.Text = "Sc&an";
            this.scanToolStripMenuItem1.Click += new System.EventHandler(this.scanToolStripMenuItem1_Click);
            this.scanPartialToolStripMenuItem1.Name = "scanPartialToolStripMenuItem1";
            this.scanPartialToolStripMenuItem1.Enabled = false;
            this.scanPartialToolStripMenuItem1.Text = "Scan &Partial";
            this.scanPartialToolStripMenuItem1.Click += new System.EventHandler(this.scanPartialToolStripMenuItem1_Click);
            this.toolStripDropDownButtonRobot.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem2,
            this.disconnectToolStripMenuItem3,
            this.getTrajectoryToolStripMenuItem1,
            this.loadTrajectoryToolStripMenuItem1,
            this.clearTrajectoryToolStripMenuItem1,
            this.userFrameSetupToolStripMenuItem1,
            this.startRobotTrackingToolStripMenuItem1,
            this.robotCalibrationToolStripMenuItem1});
            this.toolStripDropDownButtonRobot.Image = global::JalvaTor.Resources.Robot;
            this.toolStripDropDownButtonRobot.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripDropDownButtonRobot.Name = "toolStripDropDownButtonRobot";
            this.toolStripDropDownButtonRobot.Text = "Robot";
            this.connectToolStripMenuItem2.Name = "connectToolStripMenuItem2";
            this.connectToolStripMenuItem2.Text = "&Connect";
            this.connectToolStripMenuItem2.Click += new System.EventHandler(this.connectToolStripMenuItem2_Click);
            this.disconnectToolStripMenuItem3.Name = "disconnectToolStripMenuItem3";
            this.disconnectToolStripMenuItem3.Text = "&Disconnect";
            this.disconnectToolStripMenuItem3.Click += new System.EventHandler(this.disconnectToolStripMenuItem3_Click);
            this.getTrajectoryToolStripMenuItem1.Name = "getTrajectoryToolStripMenuItem1";
            this.getTrajectoryToolStripMenuItem1.Text = "&Get Trajectory...";
            this.getTrajectoryToolStripMenuItem1.Click += new System.EventHandler(this.getTrajectoryToolStripMenuItem1_Click);
            this.loadTrajectoryToolStripMenuItem1.Name = "loadTrajectoryToolStripMenuItem1";
            this.loadTrajectoryToolStripMenuItem1.Text = "&Load Trajectory...";
            this.loadTrajectoryToolStripMenuItem1.Click += new System.EventHandler(this.loadTrajectoryToolStripMenuItem1_Click);
            this.clearTrajectoryToolStripMenuItem1.Name = "clearTrajectoryToolStripMenuItem1";
            this.clearTrajectoryToolStripMenuItem1.Text = "C&lear Trajectory";
            this.clearTrajectoryToolStripMenuItem1.Click += new System.EventHandler(this.clearTrajectoryToolStripMenuItem1_Click);
            this.userFrameSetupToolStripMenuItem1.Name = "userFrameSetupToolStripMenuItem1";
            this.userFrameSetupToolStripMenuItem1.Text = "&User Frame Setup";
            this.userFrameSetupToolStripMenuItem1.Click += new System.EventHandler(this.userFrameSetupToolStripMenuItem1_Click);
            this.startRobotTrackingToolStripMenuItem1.Name = "startRobotTrackingToolStripMenuItem1";
            this.startRobotTrackingToolStripMenuItem1.Text = "Start Robot &Tracking";
            this.startRobotTrackingToolStripMenuItem1.Click += new System.EventHandler(this.startRobotTrackingToolStripMenuItem1_Click);
            this.robotCalibrationToolStripMenuItem1.Name = "robotCalibrationToolStripMenuItem1";
            this.robotCalibrationToolStripMenuItem1.Text = "Robot Ca&libration...";
            this.robotCalibrationToolStripMenuItem1.Click += new System.EventHandler(this.robotCalibrationToolStripMenuItem1_Click);
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripButtonOptions.Image = global::JalvaTor.Resources.Options;
            this.toolStripButtonOptions.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonOptions.Name = "toolStripButtonOptions";
            this.toolStripButtonOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonOptions.ToolTipText = "Options";
            this.toolStripButtonOptions.Text = "Options";
            this.toolStripButtonOptions.Click += new System.EventHandler(this.toolStripButtonOptions_Click);
            this.toolStripButtonLogin.Image = global::JalvaTor.Resources.Login;
            this.toolStripButtonLogin.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonLogin.Name = "toolStripButtonLogin";
            this.toolStripButtonLogin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLogin.ToolTipText = "Login";
            this.toolStripButtonLogin.Text = "Login";
            this.toolStripButtonLogin.Click += new System.EventHandler(this.loginToolStripMenuItem_Click);
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelUserLabel,
            this.toolStripStatusLabelUser,
            this.toolStripStatusLabelGroupLabel,
            this.toolStripStatusLabelGroup,
            this.toolStripStatusLabelUnitLabel,
            this.toolStripStatusLabelUnit,
            this.toolStripStatusLabelStatus,
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 878);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1280, 22);
            this.statusStrip1.TabIndex = 3;
            this.toolStripStatusLabelUserLabel.Name = "toolStripStatusLabelUserLabel";
            this.toolStripStatusLabelUserLabel.Text = "User:";
            this.toolStripStatusLabelUser.Name = "toolStripStatusLabelUser";
            this.toolStripStatusLabelUser.Text = "";
            this.toolStripStatusLabelGroupLabel.Name = "toolStripStatusLabelGroupLabel";
            this.toolStripStatusLabelGroupLabel.Text = "Role:";
            this.toolStripStatusLabelGroup.Name = "toolStripStatusLabelGroup";
            this.toolStripStatusLabelGroup.Text = "";
            this.toolStripStatusLabelUnitLabel.Name = "toolStripStatusLabelUnitLabel";
            this.toolStripStatusLabelUnitLabel.Text = "Unit:";
            this.toolStripStatusLabelUnit.Name = "toolStripStatusLabelUnit";
            this.toolStripStatusLabelUnit.Text = "";
            this.toolStripStatusLabelStatus.Name = "toolStripStatusLabelStatus";
            this.toolStripStatusLabelStatus.Text = "";
            this.toolStripStatusLabelStatus.Spring = true;
            this.toolStripStatusLabelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Text = "";
            // 
            // dockPanel
            // 
            this.dockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel.Location = new System.Drawing.Point(0, 49);
            this.dockPanel.Name = "dockPanel";
            this.dockPanel.Size = new System.Drawing.Size(1280, 829);
            this.dockPanel.TabIndex = 2;
            // 
            // openFileDlg
            // 
            this.openFileDlg.DefaultExt = "wjb";
            this.openFileDlg.Filter = "Welding jobs (*.wjb)|*.wjb";
            // 
            // evrariaWeldSecurity1
            // 
            this.evrariaWeldSecurity1.SetCanEnable(this.toolStripButtonOptions, true);
            this.evrariaWeldSecurity1.SetFunctionGroup(this.toolStripButtonOptions, new JalvaTor.Security.Function[] { JalvaTor.Security.Function.None });
            this.evrariaWeldSecurity1.SetUserRole(this.toolStripButtonOptions, JalvaTor.Security.UserRole.None);
            this.evrariaWeldSecurity1.SetCanEnable(this.optionsToolStripMenuItem, true);
            this.evrariaWeldSecurity1.SetFunctionGroup(this.optionsToolStripMenuItem, new JalvaTor.Security.Function[] { JalvaTor.Security.Function.None });
            this.evrariaWeldSecurity1.SetUserRole(this.optionsToolStripMenuItem, JalvaTor.Security.UserRole.None);
            this.evrariaWeldSecurity1.SetCanEnable(this.usersToolStripMenuItem, true);
            this.evrariaWeldSecurity1.SetFunctionGroup(this.usersToolStripMenuItem, new JalvaTor.Security.Function[] { JalvaTor.Security.Function.None });
            this.evrariaWeldSecurity1.SetUserRole(this.usersToolStripMenuItem, JalvaTor.Security.UserRole.None);
            this.evrariaWeldSecurity1.SetCanEnable(this.weldParametersToolStripMenuItem, true);
            this.evrariaWeldSecurity1.SetFunctionGroup(this.weldParametersToolStripMenuItem, new JalvaTor.Security.Function[] { JalvaTor.Security.Function.None });
            this.evrariaWeldSecurity1.SetUserRole(this.weldParametersToolStripMenuItem, JalvaTor.Security.UserRole.None);
            this.evrariaWeldSecurity1.SetCanEnable(this.toolStripButtonStartWelding, true);
            this.evrariaWeldSecurity1.SetFunctionGroup(this.toolStripButtonStartWelding, new JalvaTor.Security.Function[] { JalvaTor.Security.Function.None });
            this.evrariaWeldSecurity1.SetUserRole(this.toolStripButtonStartWelding, JalvaTor.Security.UserRole.None);
            this.evrariaWeldSecurity1.SetCanEnable(this.startWeldingToolStripMenuItem, true);
            this.evrariaWeldSecurity1.SetFunctionGroup(this.startWeldingToolStripMenuItem, new JalvaTor.Security.Function[] { JalvaTor.Security.Function.None });
            this.evrariaWeldSecurity1.SetUserRole(this.startWeldingToolStripMenuItem, JalvaTor.Security.UserRole.None);
            this.evrariaWeldSecurity1.SetCanEnable(this.robotCalibrationToolStripMenuItem, true);
            this.evrariaWeldSecurity1.SetFunctionGroup(this.robotCalibrationToolStripMenuItem, new JalvaTor.Security.Function[] { JalvaTor.Security.Function.None });
            this.evrariaWeldSecurity1.SetUserRole(this.robotCalibrationToolStripMenuItem, JalvaTor.Security.UserRole.None);
            this.evrariaWeldSecurity1.SetCanEnable(this.robotCalibrationToolStripMenuItem1, true);
            this.evrariaWeldSecurity1.SetFunctionGroup(this.robotCalibrationToolStripMenuItem1, new JalvaTor.Security.Function[] { JalvaTor.Security.Function.None });
            this.evrariaWeldSecurity1.SetUserRole(this.robotCalibrationToolStripMenuItem1, JalvaTor.Security.UserRole.None);
            this.evrariaWeldSecurity1.SetCanEnable(this.userFrameSetupToolStripMenuItem, true);
            this.evrariaWeldSecurity1.SetFunctionGroup(this.userFrameSetupToolStripMenuItem, new JalvaTor.Security.Function[] { JalvaTor.Security.Function.None });
            this.evrariaWeldSecurity1.SetUserRole(this.userFrameSetupToolStripMenuItem, JalvaTor.Security.UserRole.None);
            this.evrariaWeldSecurity1.SetCanEnable(this.userFrameSetupToolStripMenuItem1, true);
            this.evrariaWeldSecurity1.SetFunctionGroup(this.userFrameSetupToolStripMenuItem1, new JalvaTor.Security.Function[] { JalvaTor.Security.Function.None });
            this.evrariaWeldSecurity1.SetUserRole(this.userFrameSetupToolStripMenuItem1, JalvaTor.Security.UserRole.None);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1280, 900);
            this.Controls.Add(this.dockPanel);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStripMain);
            this.Controls.Add(this.menuStripJalvaTor);
            this.Icon = System.Drawing.Icon.FromHandle(global::JalvaTor.Resources.WeldingApplication.GetHicon());
            this.MainMenuStrip = this.menuStripJalvaTor;
            this.Name = "MainForm";
            this.Text = "JalvaTor";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.menuStripJalvaTor.ResumeLayout(false);
            this.menuStripJalvaTor.PerformLayout();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

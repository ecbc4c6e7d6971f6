/*
 * The MainForm event handlers prepare the application at startup, route operator commands and tidy
 * up at shutdown. MainForm_Load runs a fixed sequence and reports each step on the splash screen:
 * it restores or builds the dock layout, starts the TCP server, wires log events into the logs
 * window, builds a toolbar button and a Tools menu item for each weld shape, opens a command-line
 * job, loads weld parameters and may reconnect a scan controller. MainForm_FormClosing reverses
 * this: it unsubscribes events, saves the layout and configuration, then closes each job window.
 * Most other handlers wrap one call on SelectedJob, Robot or cameraWindow in a try/catch that
 * shows the exception to the operator. Handlers whose names end in "1", "2" or "3" often just
 * forward to a twin. m_bSaveLayout, set by the reset-layout command and read at closing, is shared
 * state between handlers.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using JalvaTor.Helpers;
using ThreeDWelding;
using System.IO;

namespace JalvaTor
{
	partial class MainForm
	{
		#region Events

		/// <summary>
		/// Each step here depends on the ones before it: windows are docked before the panel
		/// re-lays out, scanPack is configured before weldingSequence is built around it, and weld
		/// parameters are loaded only after the command-line job. An exception in the TCP block is
		/// logged and startup goes on; any other exception ends up in the outer catch.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			try
			{
				//Initialize Mru Manager
				mruManager = new Helpers.UIControls.MRUManager(
					recentFilesToolStripMenuItem,
					Application.ProductName,
					RecentFileGotClicked,
					RecentFilesGotCleared);

				// UpdateSplashScreen only changes the splash status text, so the operator can see
				// which step startup is on.
				UpdateSplashScreen(JalvaTor.Properties.Resources.SplashPreparingScreenLayout);
				//Restore Dock Layout
				var layoutPath = Path.Combine(Path.Combine(Path.Combine(GetAccessibleFolder(),"Users"),
					Environment.UserName),"DockPanel.config");
				// The path is <accessible folder>\Users\<Windows user name>\DockPanel.config, the
				// same path SaveDockPanelLayout writes, so each Windows user keeps a separate
				// layout.
				if (File.Exists(layoutPath))
				{
					// The deserializeDockContent callback is how LoadFromXml maps each saved entry
					// back to one of this form's windows.
					dockPanel.LoadFromXml(
						layoutPath,
						new DigitalRune.Windows.Docking.DeserializeDockContent(deserializeDockContent));
				}
				else
				{
					// With no saved layout, a default arrangement is built instead. Windows docked
					// against another window's Pane need that window shown first, so these lines
					// must keep this order.
					jobExplorer.Show(dockPanel, DigitalRune.Windows.Docking.DockState.DockLeftAutoHide);
					dataWindow.Show(dockPanel, DigitalRune.Windows.Docking.DockState.DockRight);
					logsWindow.Show(dockPanel, DigitalRune.Windows.Docking.DockState.DockBottom);
					// The scan controllers window takes the top of the logs pane with ratio 0.3,
					// and laserStatusWindow then splits that new pane with ratio 0.5. The camera
					// and system status windows split the logs and data panes in the same way.
					scanControllersWindow.Show(logsWindow.Pane, DigitalRune.Windows.Docking.DockPaneAlignment.Top, 0.3);
					laserStatusWindow.Show(scanControllersWindow.Pane, DigitalRune.Windows.Docking.DockPaneAlignment.Bottom, 0.5);
					cameraWindow.Show(logsWindow.Pane, DigitalRune.Windows.Docking.DockPaneAlignment.Bottom, 0.3);
					systemStatusWindow.Show(dataWindow.Pane, DigitalRune.Windows.Docking.DockPaneAlignment.Bottom, 0.5);
				}
				//force re-layout
				dockPanel.ResumeLayout(true, true);

				//Initialize the TCP/IP Server
				UpdateSplashScreen(JalvaTor.Properties.Resources.SplashInitTCPIP);
				// The nested try means a TCP start failure, such as the configured port being in
				// use, only writes an error line to the logs window and does not stop the rest of
				// startup.
				try
				{
					tcpServer = TcpServer.GetInstance();
					tcpServer.ReplyString = "";
					// The handlers are attached before StartServer, so connection and data events
					// from the start of listening already reach the logs window.
					tcpServer.TcpServerDataReceivedEvent += TcpServer_DataReceivedEvent;
					tcpServer.ClientConnectedEvent += TcpServer_ClientConnectedEvent;
					tcpServer.ClientDisconnectedEvent += TcpServer_ClientDisconnectedEvent;
					// The listening address and port come from EVRARIAWeldConfig.Settings rather
					// than from this form.
					tcpServer.StartServer(EVRARIAWeldConfig.Settings.IPAddress, EVRARIAWeldConfig.Settings.Port);
				}
				catch (Exception ex)
				{
					logsWindow.LogEvent("TCP/IP server init failed - " + ex.Message, EventsMsgType.Error);
				}

				//Initialize Scan Pack
				scanPack.VectorsOrPoints = OperatingMode.Vectors;
				// ScanPack and WeldingSequence messages are forwarded to logsWindow by the two
				// small handlers further down.
				scanPack.LogEvent += ScanPack_LogEvent;

				//Create partweldingsequence object 
				weldingSequence = new Welding.WeldingSequence(scanPack, this);
				// weldingSequence receives both scanPack and this form, and is built only after
				// scanPack has been set to Vectors mode.
				weldingSequence.LogEvent += WeldingSequence_LogEvent;

				scanControllersWindow.Initialize();

				dockPanel.ShowDocumentIcon = true;

				//Initialize welding toolstrip buttons
				UpdateSplashScreen(JalvaTor.Properties.Resources.SplashAddingShapes);
				// The order of these Add calls sets the order of the toolbar buttons and of the
				// Tools menu items created by the loop below.
				weldShapes.Add(new Shapes.PointShape());
				weldShapes.Add(new Shapes.PointArray());
				weldShapes.Add(new Shapes.LineShape());
				weldShapes.Add(new Shapes.CircleShape());
				weldShapes.Add(new Shapes.RectangleShape());
				weldShapes.Add(new Shapes.SpiralShape());
				weldShapes.Add(new Shapes.ZigZagShape());
				weldShapes.Add(new Shapes.CShape());
				weldShapes.Add(new Shapes.SShape());
				weldShapes.Add(new Shapes.TextShape());
				weldShapes.Add(new Shapes.HersheyTextShape());
				weldShapes.Add(new Shapes.DXFShape());
				weldShapes.Add(new Shapes.STLShape());
				weldShapes.Add(new Shapes.MultiShape());
				weldShapes.Add(new Shapes.ActionControl());

				//create buttons on main menu bar ane "tools" menu tab
				foreach (var eachWeldShape in weldShapes)
				{
					//button to main toolbar
					ToolStripButton toolButton = new ToolStripButton(eachWeldShape.Name,
						eachWeldShape.IconImage,
						this.Toolstripbutton_Click);
					// White pixels of the icon are drawn transparent, and the image is shown at
					// its own size without scaling.
					toolButton.ImageTransparentColor = System.Drawing.Color.White;
					toolButton.ImageScaling = ToolStripItemImageScaling.None;
					toolButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
					toolButton.Margin = new Padding(5, 1, 0, 2);
					// Every button shares the same click handler, so Tag is what links a button
					// back to its shape instance.
					toolButton.Tag = eachWeldShape;
					KeysConverter kc = new KeysConverter();
					// KeysConverter turns the shape's Keys value into readable text for the
					// tooltip, after a tab.
					toolButton.ToolTipText = eachWeldShape.Name + "\t" + kc.ConvertToString(eachWeldShape.ShortcutKeys) + "\n"
						+ JalvaTor.Properties.Resources.MultiCreateHint;
					toolStripMain.Items.Add(toolButton);
					// weldShapesButtons keeps the created buttons so they can be reached later
					// without searching toolStripMain.Items.
					weldShapesButtons.Add(toolButton);

					//buttons inside tools menu tab
					ToolStripMenuItem toolMenu = new ToolStripMenuItem(eachWeldShape.Name,
						eachWeldShape.IconImage,
						this.Toolstripmenu_Click);
					toolMenu.ImageTransparentColor = System.Drawing.Color.White;
					toolMenu.Tag = eachWeldShape;
					toolMenu.ToolTipText = eachWeldShape.Name + "\n"
						+ JalvaTor.Properties.Resources.MultiCreateHint;
					// Only the menu item registers the shortcut. The toolbar button just shows it
					// in its tooltip.
					toolMenu.ShortcutKeys = eachWeldShape.ShortcutKeys;
					toolsToolStripMenuItem.DropDownItems.Add(toolMenu);
					weldShapesMenus.Add(toolMenu);
				}

				//If a filename was specified, try loading it
				if (!string.IsNullOrEmpty(jobNameArg))
				{
					// jobNameArg is opened only when not null or empty, and autoStartArg is passed
					// through to OpenFile.
					UpdateSplashScreen(string.Format(JalvaTor.Properties.Resources.SplashOpeningJob, jobNameArg));
					OpenFile(jobNameArg, autoStartArg);
				}

				//Init the WeldParameters
				UpdateSplashScreen(JalvaTor.Properties.Resources.SplashLoadingWeldParameters);
				// This file is read after the command-line job has already been opened above. If
				// the file is missing, WeldParameters keeps whatever it already held.
				string weldparamspath = Path.Combine(GetAccessibleFolder(),"WeldParameters.xml");
				if (File.Exists(weldparamspath))
				{
					// When the file exists, the loaded dictionary replaces
					// WeldingData.WeldParameters entirely.
					WeldingData.WeldParameters = HelperMethods.DeserializeWeldParameters(weldparamspath);
				}
				//create fastmode and default weldparams if they dont exist
				if (!WeldingData.WeldParameters.Keys.Contains(FastModeString))
				{
					// After these two checks, the dictionary always has FastModeString and
					// DefaultString entries. An entry already loaded under either name is kept as
					// it is, and a missing one is added with default WeldingData values.
					WeldingData speedMode = new WeldingData();
					speedMode.WeldName = FastModeString;
					WeldingData.WeldParameters.Add(speedMode.WeldName, speedMode);
				}
				if (!WeldingData.WeldParameters.Keys.Contains(DefaultString))
				{
					WeldingData defaultMode = new WeldingData();
					defaultMode.WeldName = DefaultString;
					WeldingData.WeldParameters.Add(defaultMode.WeldName, defaultMode);
				}

				//try connecting to last used scanner
				ScanControllerConnectionUpdate(false);
				// A scanner name from the command line overwrites the stored last-connected name
				// before the check below.
				if (!String.IsNullOrEmpty(scannerNameArg))
				{
					EVRARIAWeldConfig.Settings.LastConnectedScanController = scannerNameArg;
				}
				// An empty stored name means no connection attempt and no prompt.
				if (!String.IsNullOrEmpty(EVRARIAWeldConfig.Settings.LastConnectedScanController))
				{
					bool doConnect = true;
					// The operator is asked only while LastConnectedOnStartupPrompt is set.
					// Otherwise the connection goes ahead without asking.
					if (EVRARIAWeldConfig.Settings.LastConnectedOnStartupPrompt)
					{
						OperatorInputDialog opInputDlg = new OperatorInputDialog()
						{
							ShowDontAskAgain = true,
							Buttons = MessageBoxButtons.YesNo,
							MessageIcon = MessageBoxIcon.Exclamation,
							Message = string.Format(
							JalvaTor.Properties.Resources.ConnectLastConnectedPrompt, EVRARIAWeldConfig.Settings.LastConnectedScanController)
						};
						if (opInputDlg.ShowDialog() == DialogResult.No)
						{
							doConnect = false;
						}
						if (opInputDlg.DontAskAgain && !doConnect)
						{
							EVRARIAWeldConfig.Settings.LastConnectedScanController = "";
						}
						// Ticking "don't ask again" stops the prompt on later starts whatever the
						// answer. After Yes, later starts connect without asking. After No, the
						// name is also cleared above, so later starts do not connect.
						EVRARIAWeldConfig.Settings.LastConnectedOnStartupPrompt = !opInputDlg.DontAskAgain;
						// The prompt answer can change the settings, so the configuration is saved
						// straight away.
						SaveConfiguration();
					}
					else
					{
						doConnect = true;
					}
					// A scanner name given on the command line forces a connection whatever the
					// prompt answer was.
					if (!String.IsNullOrEmpty(scannerNameArg))
					{
						doConnect = true;
					}

					if (doConnect)
					{
						UpdateSplashScreen(string.Format(JalvaTor.Properties.Resources.SplashConnectingToScanner,
							EVRARIAWeldConfig.Settings.LastConnectedScanController));
						// If Connect throws, the trace line below is skipped and the outer catch
						// closes the splash.
						scanControllersWindow.scanControllers1.Connect(EVRARIAWeldConfig.Settings.LastConnectedScanController);
						Helpers.Log.Logger.TraceInformation(this, "",
							String.Format("Connected to the scan controller - {0}", EVRARIAWeldConfig.Settings.LastConnectedScanController));
					}
				}

				UpdateSplashScreen(JalvaTor.Properties.Resources.SplashInitComplete);
				// The splash is closed before Activate, so the main form comes to the front once
				// startup is done.
				Splasher.Close();
				Activate();
			}
			catch (Exception ex)
			{
				// Any exception from here to the end skips every later step; the splash is closed
				// all the same.
				Splasher.Close();
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void UpdateSplashScreen(string msg)
		{
			// Status writes lock on the form instance, so callers that lock the same object cannot
			// change the splash text at the same time.
			lock (this)
			{
				Splasher.Status = msg;
			}

		}

		void TcpServer_ClientDisconnectedEvent()
		{
			// Both connection events write only an Info line to the logs window.
			logsWindow.LogEvent(JalvaTor.Properties.Resources.TcpClientDisconnected, EventsMsgType.Info);
		}

		void TcpServer_ClientConnectedEvent()
		{
			logsWindow.LogEvent(JalvaTor.Properties.Resources.TcpClientConnected, EventsMsgType.Info);
		}

		void TcpServer_DataReceivedEvent(object sender, string data)
		{
			// The received text is put into the TcpDataReceived resource format and logged.
			// Nothing else is done with it here.
			logsWindow.LogEvent(string.Format(JalvaTor.Properties.Resources.TcpDataReceived, data), EventsMsgType.Info);
		}

		private void RecentFileGotClicked(object obj, EventArgs evt)
		{
			// The MRU menu item's Text is used as the full file path.
			var fileFullName = (obj as ToolStripItem).Text;
			// For a missing file, the operator may remove it from the recent list. Either way
			// nothing is opened.
			if (!File.Exists(fileFullName))
			{
				if (OperatorInputDialog.ShowOperatorInputDialog(MessageBoxButtons.YesNo,
					MessageBoxIcon.Question, string.Format(JalvaTor.Properties.Resources.RecentFileDoesntExist, fileFullName))
					== DialogResult.Yes)
				{
					mruManager.RemoveRecentFile(fileFullName);
				}
				return;
			}
			// Files opened from the recent list never auto-start, unlike the command-line job.
			OpenFile(fileFullName, false);
		}

		private void RecentFilesGotCleared(object obj, EventArgs evt)
		{
			// This only confirms to the operator that the recent-files list was cleared.
			OperatorInputDialog.ShowOperatorInputDialog(MessageBoxButtons.OK,
				MessageBoxIcon.Asterisk, JalvaTor.Properties.Resources.ClearedRecentFiles);
		}

		/// <summary>
		/// ScanPack and WeldingSequence use different event signatures, but both are written the
		/// same way into logsWindow.
		/// </summary>
		void ScanPack_LogEvent(object source, LogEventArgs e)
		{
			logsWindow.LogEvent(e.GetLogText(), e.GetMessageType());
		}

		void WeldingSequence_LogEvent(LogEventArgs e)
		{
			logsWindow.LogEvent(e.GetLogText(), e.GetMessageType());
		}

		/// <summary>
		/// This runs at closing. When m_bSaveLayout is true, the user folder is created if needed
		/// and both layout files are written. When it is false, the two files are deleted so the
		/// next MainForm_Load finds none and builds the default arrangement. The status file is
		/// deleted only when DockPanel.config exists.
		/// </summary>
		private void SaveDockPanelLayout()
		{
			//path to the user settings directory
			var userPath = Path.Combine(Path.Combine(GetAccessibleFolder(), "Users"), Environment.UserName);
			//path to the user dockpanel, syncdomain config
			var layoutPath = Path.Combine(userPath, "DockPanel.config");
			var statusLayoutPath = Path.Combine(userPath, "SystemStatusDockPanel.config");
			if (m_bSaveLayout) //save the user layout
			{
				//Save layout and defaults
				Directory.CreateDirectory(userPath);
				dockPanel.SaveAsXml(layoutPath);
				// The system status window saves its own inner layout to a second file next to
				// DockPanel.config.
				systemStatusWindow.SaveLayout(statusLayoutPath);
			}
			else //if user said to reset the layout
			{
				if (File.Exists(layoutPath))
				{
					File.Delete(layoutPath);
					File.Delete(statusLayoutPath);
				}
			}
		}

		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				// If an earlier handler has already cancelled the close, none of the shutdown
				// steps run.
				if (e.Cancel)
				{
					return;
				}
				//unsubscribe to the events
				weldingSequence.LogEvent -= WeldingSequence_LogEvent;
				tcpServer.TcpServerDataReceivedEvent -= TcpServer_DataReceivedEvent;
				tcpServer.ClientConnectedEvent -= TcpServer_ClientConnectedEvent;
				tcpServer.ClientDisconnectedEvent -= TcpServer_ClientDisconnectedEvent;
				// Unsubscribing before Close means no TCP event can reach logsWindow during
				// shutdown.
				tcpServer.Close();
				SaveDockPanelLayout();
				SaveConfiguration();
				// The count is read once because OpenJobs shrinks as windows close. With three
				// jobs there are three passes, and each pass closes whichever job is first at that
				// moment.
				int n = OpenJobs.Count;
				for (int idx = 0; idx < n; idx++)
				{
					var jobWindow = OpenJobs.ElementAt(0); //The list gets updated as windows close, so always pick the 0th
					// The undo list is cleared before Close is called on the job window.
					jobWindow.ClearUndoList();
					jobWindow.Close();
					// A window that is still Created after Close did not close. The whole form
					// close is then cancelled, and the remaining jobs stay open.
					if (jobWindow.Created)
					{
						e.Cancel = true;
						return;
					}
				}
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void loadTrajectoryToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// Without a selected job, nothing happens and no dialog opens.
				if (SelectedJob != null)
				{
					// The folder is created so the dialog can open there even on first use.
					// Robot.GetTrajectory, in the Get Trajectory handler below, uses the same folder.
					var defPath = Path.Combine(GetAccessibleFolder(), "Trajectories");
					Directory.CreateDirectory(defPath);
					openFileDlg.Filter = "Trajectory file (*.csv)|*.csv";
					openFileDlg.FilterIndex = 1;
					openFileDlg.InitialDirectory = defPath;
					if (openFileDlg.ShowDialog() == DialogResult.OK)
					{
						// The chosen .csv file is handed to the selected job to load as its robot
						// trajectory.
						SelectedJob.LoadRobotTrajectory(openFileDlg.FileName);
					}
				}
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void loadTrajectoryToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			// This menu item forwards to its twin, so both entries behave the same way.
			loadTrajectoryToolStripMenuItem_Click(sender, e);
		}

		private void clearTrajectoryToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				if (SelectedJob != null)
				{
					// Clearing also needs a selected job; otherwise the click does nothing.
					SelectedJob.ClearRobotTrajectory();
				}
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void clearTrajectoryToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			clearTrajectoryToolStripMenuItem_Click(sender, e);
		}

		private void startRobotTrackingToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			startRobotTrackingToolStripMenuItem_Click(sender, e);
		}

		/// <summary>
		/// Each successful call flips bRobotTracking, sets both menu captions to the opposite
		/// action and passes the new state to the job. If the robot does not connect, an error is
		/// shown and the tracking state is left unchanged.
		/// </summary>
		private void startRobotTrackingToolStripMenuItem_Click(object sender, EventArgs e)
		{
			bool retSuccess = true;
			try
			{
				if (SelectedJob != null)
				{
					//try to connect to the robot
					connectToolStripMenuItem3_Click(sender, e);
					if (!Robot.isConnected)
					{
						OperatorInputDialog.ShowOperatorInputDialog(MessageBoxButtons.OK,
						   MessageBoxIcon.Error, JalvaTor.Properties.Resources.RobotConnectionFailed);
						return;
					}
					bRobotTracking = !bRobotTracking;
					//menu items on the job window
					if (bRobotTracking)
					{
						if (retSuccess)
						{
							startRobotTrackingToolStripMenuItem.Text = JalvaTor.Properties.Resources.StopRobotTracking;
							startRobotTrackingToolStripMenuItem1.Text = JalvaTor.Properties.Resources.StopRobotTracking;
						}
					}
					else
					{
						startRobotTrackingToolStripMenuItem.Text = JalvaTor.Properties.Resources.StartRobotTracking;
						startRobotTrackingToolStripMenuItem1.Text = JalvaTor.Properties.Resources.StartRobotTracking;
					}
					SelectedJob.RobotTracking(bRobotTracking);
				}
			}
			catch (Exception ex)
			{
				// On any failure the flag, the captions and the job go back to the stopped state.
				bRobotTracking = false;
				startRobotTrackingToolStripMenuItem.Text = JalvaTor.Properties.Resources.StartRobotTracking;
				startRobotTrackingToolStripMenuItem1.Text = JalvaTor.Properties.Resources.StartRobotTracking;
				SelectedJob.RobotTracking(false);
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void connectToolStripMenuItem3_Click(object sender, EventArgs e)
		{
			try
			{
				// The status bar shows "connecting" only while Robot.Connect runs, and returns to
				// Idle on success or failure.
				UpdateStatusBarStatus(JalvaTor.Properties.Resources.RobotConnecting);
				Robot.Connect();
				UpdateStatusBarStatus(JalvaTor.Properties.Resources.Idle);
			}
			catch (Exception ex)
			{
				UpdateStatusBarStatus(JalvaTor.Properties.Resources.Idle);
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void connectToolStripMenuItem2_Click(object sender, EventArgs e)
		{
			connectToolStripMenuItem3_Click(sender, e);
		}

		private void disconnectToolStripMenuItem3_Click(object sender, EventArgs e)
		{
			// Both disconnect menu items end in the same Robot.Disconnect call.
			disconnectToolStripMenuItem2_Click(sender, e);
		}

		private void disconnectToolStripMenuItem2_Click(object sender, EventArgs e)
		{
			try
			{
				Robot.Disconnect();
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void robotCalibrationToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			robotCalibrationToolStripMenuItem_Click(sender, e);
		}

		private void robotCalibrationToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				//try to connect to the robot
				connectToolStripMenuItem3_Click(sender, e);
				// Calibration runs only after a connection attempt leaves the robot connected. The
				// same check guards the robot tracking and trajectory download commands.
				if (!Robot.isConnected)
				{
					OperatorInputDialog.ShowOperatorInputDialog(MessageBoxButtons.OK,
					   MessageBoxIcon.Error, JalvaTor.Properties.Resources.RobotConnectionFailed);
					return;
				}
				Robot.Calibration();
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void userFrameSetupToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// This handler only shows a fixed message box.
				OperatorInputDialog.ShowOperatorInputDialog(MessageBoxButtons.OK,
					   MessageBoxIcon.Exclamation, "Fix Dependancy on IRobot.UserFrameSetup()");
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void userFrameSetupToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			userFrameSetupToolStripMenuItem_Click(sender, e);
		}

		private void getTrajectoryToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				//try to connect to the robot
				connectToolStripMenuItem3_Click(sender, e);
				if (!Robot.isConnected)
				{
					OperatorInputDialog.ShowOperatorInputDialog(MessageBoxButtons.OK,
					   MessageBoxIcon.Error, JalvaTor.Properties.Resources.RobotConnectionFailed);
					return;
				}
				var folderPath = Path.Combine(GetAccessibleFolder(),"Trajectories");
				// The trajectory is fetched into the Trajectories folder, the same folder the
				// load-trajectory dialog opens in.
				Robot.GetTrajectory(folderPath);
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void getTrajectoryToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			getTrajectoryToolStripMenuItem_Click(sender, e);
		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The logger is closed before Close, which then runs MainForm_FormClosing.
			Helpers.Log.Logger.Close();
			Close();
		}

		private void toolStripButtonOptions_Click(object sender, EventArgs e)
		{
			try
			{
				// The options window gets this form as an argument and is shown modally.
				OptionsWindow optWnd = new OptionsWindow(this);
				optWnd.ShowDialog();
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void toolStripButtonNew_Click(object sender, System.EventArgs e)
		{
			try
			{
				// A new job always starts with one group, created right after the file.
				CreateNewFile();
				CreateNewGroup();
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void toolStripButtonCreateGroup_Click(object sender, EventArgs e)
		{
			try
			{
				CreateNewGroup();
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void toolStripButtonOpen_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Passing false here matches the recent-files path: opened jobs do not auto-start.
				OpenFile(false);
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void toolStripButtonClose_Click(object sender, EventArgs e)
		{
			try
			{
				CloseFile();
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void toolStripButtonSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				SaveFile();
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void toolStripButtonSaveAs_Click(object sender, System.EventArgs e)
		{
			try
			{
				SaveAsFile();
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void toolStripButtonClear_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Clearing needs a selected job. The clear menu item further down does the same
				// thing.
				if (SelectedJob != null)
					SelectedJob.ClearJob(true);
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void newToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				CreateNewFile();
				CreateNewGroup();
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void openToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				OpenFile(false);
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void closeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				CloseFile();
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void closeAllToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				// CloseAll is wrapped in the same exception dialog as the single-job close.
				CloseAll();
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void saveToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				SaveFile();
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void saveAsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				SaveAsFile();
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void newPartToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				CreateNewGroup();
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void printToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// The print, print preview and page setup handlers read the selectedJob field directly
			// and have no try/catch, unlike the handlers around them.
			if (selectedJob != null)
			{
				selectedJob.Print();
			}
		}

		private void printPreviewToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (selectedJob != null)
			{
				selectedJob.PrintPreview();
			}
		}

		private void pageSetupToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (selectedJob != null)
			{
				selectedJob.viewportLayout.PageSetup(false);
			}
		}

		private void clearToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (SelectedJob != null)
					SelectedJob.ClearJob(true);
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void logsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				logsWindow.Show(dockPanel);
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void setupToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// All camera commands do nothing while a job window's scan camera view is running.
			if (JobWindow.ScanCameraViewInProgress)
			{
				return;
			}
			try
			{
				cameraWindow.Setup();
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void connectToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (JobWindow.ScanCameraViewInProgress)
			{
				return;
			}
			try
			{
				cameraWindow.Connect();
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void disconnectToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (JobWindow.ScanCameraViewInProgress)
			{
				return;
			}
			try
			{
				cameraWindow.Disconnect();
				// After disconnect, start or stop, the four scan menu items stay enabled only
				// while the camera is live.
				scanToolStripMenuItem.Enabled = cameraWindow.IsLive;
				scanPartialToolStripMenuItem.Enabled = cameraWindow.IsLive;
				scanToolStripMenuItem1.Enabled = cameraWindow.IsLive;
				scanPartialToolStripMenuItem1.Enabled = cameraWindow.IsLive;
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void startToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (JobWindow.ScanCameraViewInProgress)
			{
				return;
			}

			try
			{
				cameraWindow.Start();
				scanToolStripMenuItem.Enabled = cameraWindow.IsLive;
				scanPartialToolStripMenuItem.Enabled = cameraWindow.IsLive;
				scanToolStripMenuItem1.Enabled = cameraWindow.IsLive;
				scanPartialToolStripMenuItem1.Enabled = cameraWindow.IsLive;
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void stopToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (JobWindow.ScanCameraViewInProgress)
			{
				return;
			}
			try
			{
				cameraWindow.Stop();
				scanToolStripMenuItem.Enabled = cameraWindow.IsLive;
				scanPartialToolStripMenuItem.Enabled = cameraWindow.IsLive;
				scanToolStripMenuItem1.Enabled = cameraWindow.IsLive;
				scanPartialToolStripMenuItem1.Enabled = cameraWindow.IsLive;
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void scanToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			try
			{
				// The scan menu items ending in "1" forward to their twins, inside an extra
				// try/catch.
				scanToolStripMenuItem_Click(sender, e);
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void scanPartialToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			try
			{
				scanPartialToolStripMenuItem_Click(sender, e);
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void cameraToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// Showing a window from the View menu brings it back if it has been closed or
				// hidden.
				cameraWindow.Show(dockPanel);
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void dataToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				dataWindow.Show(dockPanel);
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void jobsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				jobExplorer.Show(dockPanel);
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void resetLayoutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				if (OperatorInputDialog.ShowOperatorInputDialog(MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Question, JalvaTor.Properties.Resources.AreYouSureResetLayout)
					== DialogResult.Yes)
				{
					// Only a Yes answer changes anything. The layout stays as it is for this
					// session, and SaveDockPanelLayout then deletes the saved files at closing
					// instead of writing them.
					m_bSaveLayout = false;
					OperatorInputDialog.ShowOperatorInputDialog(MessageBoxButtons.OK,
						MessageBoxIcon.Asterisk, JalvaTor.Properties.Resources.LayoutResetOnRestart);
				}
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void undoToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (SelectedJob != null)
				{
					// Undo, copy and paste all act on the selected job and do nothing when none is
					// selected.
					SelectedJob.UndoAction();
				}
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void copyToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (SelectedJob != null)
				{
					SelectedJob.CopyWeld();
				}
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void PasteToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (SelectedJob != null)
				{
					SelectedJob.PasteWeld();
				}
			}
			catch (Exception ex)
			{
				OperatorInputDialog.ShowExceptionMessage(ex);
			}
		}

		private void usersToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// This opens the Windows Local Users and Groups console through the shell.
			System.Diagnostics.Process.Start("lusrmgr.msc");
		}
		#endregion Events
	}
}

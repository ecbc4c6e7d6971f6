/*
 * Lets the operator edit sections of the main form's configuration in a PropertyGrid, picking the
 * section from a tree of five names. Load fills the tree, selects the first node so that
 * AfterSelect binds the grid, hooks the value-changed handler and records the camera type, robot
 * type and weld object color. Grid edits write straight into the objects under
 * m_mainForm.EVRARIAWeldConfig, and camera values are also pushed to the live camera as they
 * change. OK restyles every open job's viewport and saves the configuration and security settings,
 * while Cancel asks the main form to reload its configuration. Selecting Welding Surface shows an
 * extra panel with a button that reads the canvas size from scanPack.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ScanPackHelper;
using JalvaTor.Helpers;
using JalvaTor.Helpers.UIControls;
using JalvaTor.Security;

namespace JalvaTor
{
    public partial class OptionsWindow : Form
    {
        /// <summary>
        /// Owner of every object the grid edits; all handlers read and write configuration through
        /// it.
        /// </summary>
        private MainForm m_mainForm;
        /// <summary>
        /// Filled by reference in GetCanvasSizeButton_Click and kept between clicks, so a new query
        /// starts from the previous result.
        /// </summary>
        Linesegment_type canvasSize;

        // values before the user's changes
        private JalvaTor.Factories.CameraType oldCameraType;
        /// <summary>
        /// Compared in buttonOK_Click, where a difference only raises a restart warning.
        /// </summary>
        private JalvaTor.Factories.RobotType oldRobotType;
        /// <summary>
        /// Compared in buttonOK_Click so that open jobs are recolored only when the weld object
        /// color differs from its value at Load.
        /// </summary>
        private Color oldWeldObjectColor;

        /// <summary>
        /// The configuration is not touched here; the tree and the snapshots are set up in
        /// OptionsWindow_Load.
        /// </summary>
        public OptionsWindow(MainForm mainForm)
        {
            m_mainForm = mainForm;

            InitializeComponent();
        }

        private void treeViewOptions_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Hides the extra panel first, so only the Welding Surface branch below turns it back
            // on.
            ShowExtraControls(false);

            // Nodes are matched by their displayed text against the same resource strings Load
            // used to create them; a node matching none keeps the previous SelectedObject.
            if (treeViewOptions.SelectedNode.Text == Properties.Resources.Settings)
            {
                propertyGridOptions.SelectedObject = m_mainForm.EVRARIAWeldConfig.Settings;
            }
            else if (treeViewOptions.SelectedNode.Text == Properties.Resources.WeldingSurface)
            {
                propertyGridOptions.SelectedObject = m_mainForm.EVRARIAWeldConfig.WeldingSurface;
                
                // Shown before the button is added, so the panel is already visible when it
                // receives its control.
                ShowExtraControls(true);
                AddWeldingSurfaceControls();
            }
            else if (treeViewOptions.SelectedNode.Text == Properties.Resources.Camera)
            {
                propertyGridOptions.SelectedObject = m_mainForm.EVRARIAWeldConfig.CameraSettings;
            }
            else if (treeViewOptions.SelectedNode.Text == Properties.Resources.Robot)
            {
                propertyGridOptions.SelectedObject = m_mainForm.EVRARIAWeldConfig.RobotSettings;
            }
            else if (treeViewOptions.SelectedNode.Text == Properties.Resources.Security)
            {
                // A new adapter is built on each selection so the grid can show the security
                // dictionary's entries as properties.
                propertyGridOptions.SelectedObject = new DictionaryPropertyGridAdapter(EVRARIAWeldSecurity.Configuration);
            }
            
            // Turns off sorting by name and category, so properties appear in the order the grid
            // receives them.
            propertyGridOptions.PropertySort = PropertySort.NoSort;
            propertyGridOptions.ExpandAllGridItems();
        }

        /// <summary>
        /// Swaps the two rows of tableLayoutPanelOptions: true gives row 1 (extra panel) height 100
        /// and row 0 (grid) height 0, and false does the reverse.
        /// </summary>
        private void ShowExtraControls(bool bShow)
        {
            // Invoke runs the change on the form's UI thread, which needs the form's window handle
            // to exist.
            Invoke(new MethodInvoker(() =>
            {
                if (bShow == true)
                {
                    tableLayoutPanelOptions.RowStyles[1].Height = 100;
                    tableLayoutPanelOptions.RowStyles[0].Height = 0;
                }
                else
                {
                    tableLayoutPanelOptions.RowStyles[0].Height = 100;
                    tableLayoutPanelOptions.RowStyles[1].Height = 0;
                }
            }));
        }

        private void AddWeldingSurfaceControls()
        {
            // Cleared first so that selecting Welding Surface again does not stack duplicate
            // buttons, each with its own click handler. Clear only detaches them, so they are
            // disposed first.
            while (panelExtraControls.Controls.Count > 0)
            {
                // Disposing a control removes it from its parent's collection, so the count falls
                // and the loop ends.
                panelExtraControls.Controls[0].Dispose();
            }
            panelExtraControls.Controls.Clear();

            // A new button and click handler are built on each selection, since the old ones were
            // disposed above.
            Button getCanvasSize = new Button();
            getCanvasSize.Anchor = AnchorStyles.None;
            getCanvasSize.Click += new System.EventHandler(GetCanvasSizeButton_Click);
            getCanvasSize.Text = Properties.Resources.GetCancasSize;
            getCanvasSize.AutoSize = true;
            getCanvasSize.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            getCanvasSize.AutoEllipsis = false;
            panelExtraControls.Controls.Add(getCanvasSize);
        }

        /// <summary>
        /// Queries the scanner for the canvas bounds and copies them into the welding surface. An
        /// axis with zero extent gets its End raised by one, e.g. Start.x = End.x = 5 becomes 5 to
        /// 6, so no axis of the surface is flat.
        /// </summary>
        private void GetCanvasSizeButton_Click(object sender, EventArgs e)
        {
            // On false, only the error dialog is shown and WeldingSurface keeps its values.
            if (m_mainForm.scanPack.GetCanvasSize(ref canvasSize) == true)
            {
                bool bCanvasSizeFixed = false;
                if (canvasSize.End.x - canvasSize.Start.x == 0)
                {
                    bCanvasSizeFixed = true;
                    canvasSize.End.x++;
                }
                if (canvasSize.End.y - canvasSize.Start.y == 0)
                {
                    bCanvasSizeFixed = true;
                    canvasSize.End.y++;
                }
                if (canvasSize.End.z - canvasSize.Start.z == 0)
                {
                    bCanvasSizeFixed = true;
                    canvasSize.End.z++;
                }

                // One message is shown however many axes were adjusted.
                if (bCanvasSizeFixed == true)
                {
                    OperatorInputDialog.ShowOperatorInputDialog(MessageBoxButtons.OK, MessageBoxIcon.Information, Properties.Resources.CanvasSizeFixed);
                }

                m_mainForm.EVRARIAWeldConfig.WeldingSurface.XStart = canvasSize.Start.x;
                m_mainForm.EVRARIAWeldConfig.WeldingSurface.XEnd = canvasSize.End.x;
                m_mainForm.EVRARIAWeldConfig.WeldingSurface.YStart = canvasSize.Start.y;
                m_mainForm.EVRARIAWeldConfig.WeldingSurface.YEnd = canvasSize.End.y;
                m_mainForm.EVRARIAWeldConfig.WeldingSurface.ZStart = canvasSize.Start.z;
                m_mainForm.EVRARIAWeldConfig.WeldingSurface.ZEnd = canvasSize.End.z;

                // Needed because the bounds were set on the object directly, not through the grid,
                // so it would otherwise show the old values.
                propertyGridOptions.Refresh();
            }
            else
            {
                OperatorInputDialog.ShowOperatorInputDialog(MessageBoxButtons.OK, MessageBoxIcon.Error, Properties.Resources.GetCanvasSizeFailed);
            }
        }

        /// <summary>
        /// This function is called at the opening of the Options Window Dialog.
        /// (1) populates the options on the left side menu
        /// (2) attaches the handler that applies changed camera values at once
        /// (3) remembers the values before the user's changes
        /// </summary>
        /// <param name="sender">The reference that initiated the call to this function</param>
        /// <param name="e">Default event arguments</param>
        private void OptionsWindow_Load(object sender, EventArgs e)
        {
            // populate the side menu with options
            treeViewOptions.Nodes.Add(new TreeNode(Properties.Resources.Settings));
            treeViewOptions.Nodes.Add(new TreeNode(Properties.Resources.WeldingSurface));
            treeViewOptions.Nodes.Add(new TreeNode(Properties.Resources.Camera));
            treeViewOptions.Nodes.Add(new TreeNode(Properties.Resources.Robot));
            treeViewOptions.Nodes.Add(new TreeNode(Properties.Resources.Security));

            // select the first option
            treeViewOptions.SelectedNode = treeViewOptions.Nodes[0];
            
            // Subscribed after the first node is selected, once per form instance.
            propertyGridOptions.PropertyValueChanged += PropertyGridOptions_PropertyValueChanged;

            // save the values before the user's changes, so that changes needing a restart can be detected
            oldCameraType = m_mainForm.EVRARIAWeldConfig.CameraSettings.Camera;
            oldRobotType = m_mainForm.EVRARIAWeldConfig.RobotSettings.Robot;
            oldWeldObjectColor = m_mainForm.EVRARIAWeldConfig.Settings.WeldObjectColor;
        }

        /// <summary>
        /// Applies changed camera settings (e.g. Digital Gain, Exposure, etc.) to the camera at once.
        /// </summary>
        private void PropertyGridOptions_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Each check compares the grid's label for the changed item with the property name
            // returned by GetVariableName, so it only matches when the grid shows the property
            // under that name. A match copies the config value onto
            // m_mainForm.cameraWindow.Camera, and edits on other pages match none.
            if (e.ChangedItem.Label == HelperMethods.GetVariableName(() => m_mainForm.EVRARIAWeldConfig.CameraSettings.DigitalGain))
            {
                m_mainForm.cameraWindow.Camera.DigitalGain = m_mainForm.EVRARIAWeldConfig.CameraSettings.DigitalGain;
            }
            if (e.ChangedItem.Label == HelperMethods.GetVariableName(() => m_mainForm.EVRARIAWeldConfig.CameraSettings.ExposureTime))
            {
                m_mainForm.cameraWindow.Camera.ExposureTime = m_mainForm.EVRARIAWeldConfig.CameraSettings.ExposureTime;
            }
            if (e.ChangedItem.Label == HelperMethods.GetVariableName(() => m_mainForm.EVRARIAWeldConfig.CameraSettings.FlipHorizontal))
            {
                m_mainForm.cameraWindow.Camera.FlipHorizontal = m_mainForm.EVRARIAWeldConfig.CameraSettings.FlipHorizontal;
            }
            if (e.ChangedItem.Label == HelperMethods.GetVariableName(() => m_mainForm.EVRARIAWeldConfig.CameraSettings.FlipVertical))
            {
                m_mainForm.cameraWindow.Camera.FlipVertical = m_mainForm.EVRARIAWeldConfig.CameraSettings.FlipVertical;
            }
            if (e.ChangedItem.Label == HelperMethods.GetVariableName(() => m_mainForm.EVRARIAWeldConfig.CameraSettings.XOffset))
            {
                m_mainForm.cameraWindow.Camera.XOffset = m_mainForm.EVRARIAWeldConfig.CameraSettings.XOffset;
            }
            if (e.ChangedItem.Label == HelperMethods.GetVariableName(() => m_mainForm.EVRARIAWeldConfig.CameraSettings.YOffset))
            {
                m_mainForm.cameraWindow.Camera.YOffset = m_mainForm.EVRARIAWeldConfig.CameraSettings.YOffset;
            }
        }

        /// <summary>
        /// The is the handler for the OK button for the Options window. 
        /// That is. once the Operator presses OK on their input for the settings of the UI.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Only a warning is shown; nothing here switches the camera or robot.
                if (oldCameraType != m_mainForm.EVRARIAWeldConfig.CameraSettings.Camera)
                {
                    OperatorInputDialog.ShowOperatorInputDialog(MessageBoxButtons.OK, MessageBoxIcon.Warning, Properties.Resources.CameraTypeChangedRestart);
                }
                if (oldRobotType != m_mainForm.EVRARIAWeldConfig.RobotSettings.Robot)
                {
                    OperatorInputDialog.ShowOperatorInputDialog(MessageBoxButtons.OK, MessageBoxIcon.Warning, Properties.Resources.RobotTypeChangedRestart);
                }

                EVRARIAWeldConfig.SettingsClass settings = m_mainForm.EVRARIAWeldConfig.Settings;
                // Every open job is reset to an orthographic left view and restyled from settings,
                // whether or not any view setting changed.
                foreach (JobWindow openJob in m_mainForm.OpenJobs)
                {
                    openJob.viewportLayout.Viewports[0].Camera.ProjectionMode = devDept.Graphics.projectionType.Orthographic;
                    openJob.viewportLayout.Viewports[0].SetView(devDept.Eyeshot.viewType.Left);

                    CADWelding.CadWelding v = openJob.viewportLayout;
                    v.SelectionColor = settings.WeldObjectSelectColor;
                    if (oldWeldObjectColor != settings.WeldObjectColor)
                    {
                        // Recoloring runs only on a change since Load, so unchanged colors leave
                        // the entities as they are.
                        openJob.UpdateEntitiesColor(settings.WeldObjectColor);
                    }
                    v.Viewports[0].Background.BottomColor = settings.BackgroundBottom;
                    v.Viewports[0].Background.TopColor = settings.BackgroundTop;
                    v.Grid.Visible = settings.ViewportGrid;
                    v.OriginSymbol.Visible = settings.ViewportOrigin;
                    v.ShowRuler = settings.ViewportRuler;
                    v.CoordinateSystemIcon.Visible = settings.ViewportAxisIcon;

                    // Selects the first node of each job's tree before the viewport is redrawn.
                    openJob.JobTreeView.SelectedNode = openJob.JobTreeView.Nodes[0];
                    v.Refresh();
                }
                // save the configuration
                m_mainForm.SaveConfiguration();
                // Saved here because the Security page edits that configuration through the
                // adapter.
                m_mainForm.SaveSecurityConfiguration();
            }

            catch (System.Exception ex)
            {
                // An exception in the loop skips both saves; the dialog still closes, since
                // buttonOK has DialogResult OK.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The is the handler for the cancel button for the Options window.
        /// User wants to make sure that whatever settings in the Options  window are thrown out.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The grid edits the config objects directly, so this reload is what discards the
            // operator's changes.
            m_mainForm.LoadConfiguration(true);
        }

        /// <summary>
        /// This is the handler for the right-click reset options for the Options window.
        /// User wants to reset the selected options to the default.
        /// </summary>
        private void resetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the Settings and Welding Surface pages can be reset; on other nodes the menu
            // item does nothing.
            if (treeViewOptions.SelectedNode.Text == Properties.Resources.Settings)
            {
                m_mainForm.EVRARIAWeldConfig.Settings = new EVRARIAWeldConfig.SettingsClass();
                // The grid is rebound because the old object it showed has been replaced in the
                // configuration.
                propertyGridOptions.SelectedObject = m_mainForm.EVRARIAWeldConfig.Settings;
            }
            else if (treeViewOptions.SelectedNode.Text == Properties.Resources.WeldingSurface)
            {
                m_mainForm.EVRARIAWeldConfig.WeldingSurface = new EVRARIAWeldConfig.WeldingSurfaceClass();
                propertyGridOptions.SelectedObject = m_mainForm.EVRARIAWeldConfig.WeldingSurface;
            }
        }
    }
}

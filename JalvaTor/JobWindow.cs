using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DigitalRune.Windows.Docking;
using JalvaTor.Devices.Robot;
using JalvaTor.Shapes;
using ScanPackHelper;
using WeldingJobStore;

namespace JalvaTor
{
    /// <summary>
    /// The document of one welding job: its groups and welds in a tree (job, groups, welds) beside
    /// the CAD view, kept in a JobStore. Each weld is a block reference in the view whose
    /// EntityData is its shape; the tree's weld nodes hold that block in Tag and the store's weld
    /// id in Name, the group nodes the group id in Tag.
    /// </summary>
    public class JobWindow : DockableForm
    {
        /// <summary>Set while the camera scan draws into a job's view; camera commands wait.</summary>
        public static bool ScanCameraViewInProgress { get; set; }

        /// <summary>The weld last copied, in any job.</summary>
        private static WeldShapesBase clipboard;

        public CADWelding.CadWelding viewportLayout;

        private readonly EVRARIAWeldConfig config;
        private readonly IIPGRobot robot;
        private readonly JobStore jobStore = new JobStore();
        private readonly Stack<WeldingJobDataSet> undoList = new Stack<WeldingJobDataSet>();
        private readonly Timer trackingTimer = new Timer { Interval = 200 };
        private Color weldColor;
        private bool showSelectedOnly;
        private bool syncingSelection;
        private Entity trajectoryEntity, robotEntity;

        /// <summary>Raised when the selected job, group or weld changes.</summary>
        public event EventHandler SelectedShapeChanged;

        public JobWindow(EVRARIAWeldConfig config, IIPGRobot robot)
        {
            this.config = config;
            this.robot = robot;
            this.weldColor = config.Settings.WeldObjectColor;
            this.DockAreas = DockAreas.Document;

            JobTreeView = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
            viewportLayout = new CADWelding.CadWelding { Dock = DockStyle.Fill, ActionMode = actionType.SelectByPick };
            var split = new SplitContainer { Dock = DockStyle.Fill, FixedPanel = FixedPanel.Panel1 };
            split.Panel1.Controls.Add(JobTreeView);
            split.Panel2.Controls.Add(viewportLayout);
            Controls.Add(split);
            split.SplitterDistance = 200;

            EVRARIAWeldConfig.SettingsClass settings = config.Settings;
            viewportLayout.SelectionColor = settings.WeldObjectSelectColor;
            viewportLayout.Viewports[0].Background.BottomColor = settings.BackgroundBottom;
            viewportLayout.Viewports[0].Background.TopColor = settings.BackgroundTop;
            viewportLayout.Grid.Visible = settings.ViewportGrid;
            viewportLayout.OriginSymbol.Visible = settings.ViewportOrigin;
            viewportLayout.ShowRuler = settings.ViewportRuler;
            viewportLayout.CoordinateSystemIcon.Visible = settings.ViewportAxisIcon;

            JobTreeView.AfterSelect += JobTreeView_AfterSelect;
            viewportLayout.ElementSelected += ViewportLayout_ElementSelected;
            trackingTimer.Tick += TrackingTimer_Tick;
        }

        public TreeView JobTreeView { get; private set; }

        /// <summary>The .wjb file the job was opened from or last saved to; null for a new job.</summary>
        public string FileName { get; private set; }

        public string JobName
        {
            get { return jobStore.GetJobName(); }
        }

        /// <summary>The job's unit; the configured unit when the job names none.</summary>
        public UserUnits JobUnit
        {
            get
            {
                UserUnits unit;
                return Enum.TryParse(jobStore.GetJobUnit(), out unit) ? unit : config.Settings.UserUnits;
            }
        }

        /// <summary>The shape of the selected weld, or null when a job or group is selected.</summary>
        public WeldShapesBase SelectedShape
        {
            get { return ShapeOf(JobTreeView.SelectedNode); }
        }

        #region Job, groups and files

        public void NewJob(string name, UserUnits unit)
        {
            jobStore.CreateNewJob(name);
            jobStore.SetJobUnit(unit.ToString());
            FileName = null;
            undoList.Clear();
            LoadFromStore();
        }

        /// <summary>Adds a group (named "Group n" when no name is given) and selects it.</summary>
        public void NewGroup(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                int n = jobStore.GetGroupsCount();
                var names = jobStore.GetGroupNames(jobStore.GetJobId());
                do name = "Group" + ++n; while (names.Contains(name));
            }
            bool success = false;
            Guid id = jobStore.AddNewGroup(name, "", null, ref success);
            if (!success)
                throw new ArgumentException(name);
            TreeNode node = JobTreeView.Nodes[0].Nodes.Add(id.ToString(), name);
            node.Tag = id;
            JobTreeView.SelectedNode = node;
        }

        public void OpenJob(string path)
        {
            jobStore.DeserializeWeldingJobStore(path);
            FileName = path;
            undoList.Clear();
            LoadFromStore();
        }

        public void SaveJob(string path)
        {
            jobStore.SerializeWeldingJobStore(path);
            FileName = path;
        }

        /// <summary>Rebuilds the tree and the view from the store.</summary>
        private void LoadFromStore()
        {
            JobTreeView.BeginUpdate();
            JobTreeView.SelectedNode = null;
            JobTreeView.Nodes.Clear();
            TreeNode root = JobTreeView.Nodes.Add(jobStore.GetJobName());
            foreach (Guid groupId in jobStore.GetGroupsIds(jobStore.GetJobId()))
            {
                TreeNode group = root.Nodes.Add(groupId.ToString(), jobStore.GetGroupName(groupId));
                group.Tag = groupId;
                foreach (Guid weldId in jobStore.GetWeldIdsInGroup(groupId))
                    AddWeldNode(group, weldId, jobStore.GetWeldNameById(weldId), WeldShapesBase.Deserialize(jobStore.GetWeldObject(weldId)));
            }
            root.ExpandAll();
            JobTreeView.EndUpdate();
            Text = TabText = jobStore.GetJobName();
            trajectoryEntity = MakeTrajectory(jobStore.GetRobotTrajectory());
            RebuildEntities();
            viewportLayout.ZoomFit();
            OnSelectedShapeChanged();
        }

        /// <summary>The groups in order, each with its welds' shapes in order (the welding sequence).</summary>
        public Dictionary<string, List<WeldShapesBase>> GetWeldingGroups()
        {
            var groups = new Dictionary<string, List<WeldShapesBase>>();
            foreach (TreeNode group in GroupNodes())
                groups.Add(group.Text, group.Nodes.Cast<TreeNode>().Select(ShapeOf).ToList());
            return groups;
        }

        /// <summary>The name of one of this job's welds, as the tree shows it.</summary>
        public string GetWeldName(WeldShapesBase shape)
        {
            return WeldNodes().First(n => ShapeOf(n) == shape).Text;
        }

        #endregion

        #region Welds

        /// <summary>
        /// Adds a weld made from a copy of the template, sized from the settings' defaults and
        /// placed at center (where the template has it when null), to the selected group. A
        /// drawing-file shape first asks for its file; nothing is added when that is cancelled.
        /// </summary>
        public void CreateShape(WeldShapesBase template, Point3D center, bool select)
        {
            WeldShapesBase shape = template.Copy();
            shape.SetDefaults(config.Settings);
            shape.ConvertDimension(config.Settings.UserUnits, JobUnit);
            if (center != null)
                shape.Center = center;
            var imported = shape as ImportedShape;
            if (imported != null && !imported.Import(viewportLayout, JobUnit, config.WeldingSurface))
                return;
            PushUndo();
            TreeNode node = AddWeld(shape);
            RebuildEntities();
            viewportLayout.ZoomFit();
            if (select)
                JobTreeView.SelectedNode = node;
        }

        /// <summary>
        /// Asks Multi Create for a grid and adds rows by columns of the template: column c, row r
        /// at the start point plus (c * column distance, r * row distance). One undo removes them all.
        /// </summary>
        public void CreateShapes(WeldShapesBase template)
        {
            // a drawing-file shape reads its file once for the whole grid
            var imported = template.Copy() as ImportedShape;
            if (imported != null)
            {
                imported.SetDefaults(config.Settings);
                if (!imported.Import(viewportLayout, JobUnit, config.WeldingSurface))
                    return;
                template = imported;
            }
            using (var dialog = new MultiCreate())
            {
                dialog.Rows = config.Settings.DefaultRows;
                dialog.Columns = config.Settings.DefaultColumns;
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                PushUndo();
                for (int r = 0; r < dialog.Rows; r++)
                    for (int c = 0; c < dialog.Columns; c++)
                    {
                        WeldShapesBase shape = template.Copy();
                        if (imported == null)
                        {
                            shape.SetDefaults(config.Settings);
                            shape.ConvertDimension(config.Settings.UserUnits, JobUnit);
                        }
                        shape.Center = new Point3D(dialog.StartAtX + c * dialog.ColumnDistance, dialog.StartAtY + r * dialog.RowDistance, dialog.StartAtZ);
                        AddWeld(shape);
                    }
            }
            RebuildEntities();
            viewportLayout.ZoomFit();
        }

        /// <summary>Deletes the selected weld.</summary>
        public void DeleteWeld()
        {
            TreeNode node = JobTreeView.SelectedNode;
            if (ShapeOf(node) == null)
                return;
            PushUndo();
            jobStore.DeleteWeld(new Guid(node.Name));
            node.Remove();
            RebuildEntities();
            OnSelectedShapeChanged();
        }

        /// <summary>Deletes every weld; the groups stay.</summary>
        public void ClearJob(bool ask)
        {
            if (ask && OperatorInputDialog.ShowOperatorInputDialog(MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                Properties.Resources.AreYouSureClearJob) != DialogResult.Yes)
                return;
            PushUndo();
            foreach (TreeNode group in GroupNodes())
                foreach (TreeNode weld in group.Nodes)
                    jobStore.DeleteWeld(new Guid(weld.Name));
            LoadFromStore();
        }

        public void CopyWeld()
        {
            if (SelectedShape != null)
                clipboard = SelectedShape.Copy();
        }

        /// <summary>Adds an independent copy of the copied weld to the selected group.</summary>
        public void PasteWeld()
        {
            if (clipboard == null)
                return;
            PushUndo();
            TreeNode node = AddWeld(clipboard.Copy());
            RebuildEntities();
            JobTreeView.SelectedNode = node;
        }

        /// <summary>
        /// To be called after a weld's properties were edited in place: keeps the edit in the
        /// store (undoable) and redraws the weld.
        /// </summary>
        public void UpdateWeld(WeldShapesBase shape)
        {
            UpdateJobStore(shape.Id);
            UpdateBlockReference(shape.Id, shape, GetEntityFromTreeNode(shape.Id));
        }

        /// <summary>Writes the weld's shape, as it is now, to the store; undo gives back the one stored before.</summary>
        public void UpdateJobStore(Guid shapeId)
        {
            TreeNode node = FindWeldNode(shapeId);
            PushUndo();
            jobStore.SetWeldObject(new Guid(node.Name), ShapeOf(node).Serialize());
        }

        /// <summary>The view's block reference of the weld whose shape has this id, or null.</summary>
        public BlockReference GetEntityFromTreeNode(Guid shapeId)
        {
            TreeNode node = FindWeldNode(shapeId);
            return node == null ? null : (BlockReference)node.Tag;
        }

        /// <summary>Redraws the block reference from the shape.</summary>
        public void UpdateBlockReference(Guid shapeId, WeldShapesBase shape, BlockReference block)
        {
            block.Entities.Clear();
            block.Entities.AddRange(shape.Strokes().Select(s => shape.OperatingMode == OperatingMode.Points
                ? (Entity)new PointEntity(s) : new Polyline(s)));
            block.Transformation = shape.GetTransformation();
            block.EntityData = shape;
            viewportLayout.Invalidate();
        }

        public void UndoAction()
        {
            if (undoList.Count == 0)
                return;
            WeldingJobDataSet data = jobStore.GetDataSet;
            data.Clear();
            data.Merge(undoList.Pop());
            data.AcceptChanges();
            LoadFromStore();
        }

        public void ClearUndoList()
        {
            undoList.Clear();
        }

        private void PushUndo()
        {
            undoList.Push((WeldingJobDataSet)jobStore.GetDataSet.Copy());
        }

        /// <summary>Adds the weld to the store and the tree under the selected group (the last group, or a new one, when none is selected).</summary>
        private TreeNode AddWeld(WeldShapesBase shape)
        {
            TreeNode group = JobTreeView.SelectedNode;
            if (group != null && group.Level == 2)
                group = group.Parent;
            if (group == null || group.Level != 1)
            {
                if (JobTreeView.Nodes[0].Nodes.Count == 0)
                    NewGroup(null);
                group = JobTreeView.Nodes[0].LastNode;
            }
            Guid groupId = (Guid)group.Tag;
            List<string> names = jobStore.GetWeldNames(groupId);
            int n = jobStore.GetWeldFigureCount(groupId, shape.Name);
            string name;
            do name = shape.Name + ++n; while (names.Contains(name));
            bool success = false;
            Guid weldId = jobStore.AddNewWeld(name, groupId, shape.GetType().Name, shape.Serialize(), ref success);
            if (!success)
                throw new ArgumentException(name);
            return AddWeldNode(group, weldId, name, shape);
        }

        private TreeNode AddWeldNode(TreeNode group, Guid weldId, string name, WeldShapesBase shape)
        {
            var block = new BlockReference(new Entity[0]) { Color = weldColor };
            UpdateBlockReference(shape.Id, shape, block);
            TreeNode node = group.Nodes.Add(weldId.ToString(), name);
            node.Tag = block;
            group.Expand();
            return node;
        }

        private IEnumerable<TreeNode> GroupNodes()
        {
            return JobTreeView.Nodes.Count == 0 ? new TreeNode[0] : JobTreeView.Nodes[0].Nodes.Cast<TreeNode>();
        }

        private IEnumerable<TreeNode> WeldNodes()
        {
            return GroupNodes().SelectMany(g => g.Nodes.Cast<TreeNode>());
        }

        private TreeNode FindWeldNode(Guid shapeId)
        {
            return WeldNodes().FirstOrDefault(n => ShapeOf(n).Id == shapeId);
        }

        private static WeldShapesBase ShapeOf(TreeNode node)
        {
            var block = node == null ? null : node.Tag as BlockReference;
            return block == null ? null : (WeldShapesBase)block.EntityData;
        }

        #endregion

        #region View and selection

        /// <summary>Puts the welds (only the selected ones while show-selected is on), the trajectory and the robot into the view.</summary>
        private void RebuildEntities()
        {
            EntityList entities = viewportLayout.Entities;
            entities.Clear();
            entities.AddRange(WeldNodes().Select(n => (Entity)n.Tag).Where(e => !showSelectedOnly || e.Selected));
            if (trajectoryEntity != null)
                entities.Add(trajectoryEntity);
            if (robotEntity != null)
                entities.Add(robotEntity);
            entities.Regen();
        }

        public void UpdateEntitiesColor(Color color)
        {
            weldColor = color;
            foreach (TreeNode node in WeldNodes())
                ((Entity)node.Tag).Color = color;
            viewportLayout.Invalidate();
        }

        /// <summary>MainForm's AllowPickChangedEvent: what a click or drag in the view selects.</summary>
        public void AllowPickChanged(actionType action)
        {
            viewportLayout.ActionMode = action;
        }

        /// <summary>MainForm's ShowSelectedChangedEvent: while on, only the selected welds are shown.</summary>
        public void ShowSelectedChanged(bool showSelected)
        {
            showSelectedOnly = showSelected;
            RebuildEntities();
        }

        public void SelectNone()
        {
            JobTreeView.SelectedNode = null;
            foreach (TreeNode node in WeldNodes())
                ((Entity)node.Tag).Selected = false;
            RebuildEntities();
            OnSelectedShapeChanged();
        }

        /// <summary>A weld node selects its weld in the view, a group node its group's welds.</summary>
        private void JobTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (!syncingSelection)
            {
                foreach (TreeNode node in WeldNodes())
                    ((Entity)node.Tag).Selected = node == e.Node || node.Parent == e.Node;
                RebuildEntities();
            }
            OnSelectedShapeChanged();
        }

        /// <summary>A pick in the view selects the node of the first weld selected there; picking nothing selects none.</summary>
        private void ViewportLayout_ElementSelected(object sender, CADWelding.ElementSelectedEventArgs e)
        {
            syncingSelection = true;
            try
            {
                JobTreeView.SelectedNode = WeldNodes().FirstOrDefault(n => ((Entity)n.Tag).Selected);
                // Mono raises no AfterSelect when the selection is cleared
                if (JobTreeView.SelectedNode == null)
                    OnSelectedShapeChanged();
            }
            finally
            {
                syncingSelection = false;
            }
        }

        private void OnSelectedShapeChanged()
        {
            SelectedShapeChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Shows the camera scan's image under the welds, covering area (mm); null removes it.</summary>
        public void SetBackgroundImage(Image image, RectangleF area)
        {
            Background background = viewportLayout.Viewports[0].Background;
            background.Image = image;
            background.ImageArea = area;
            viewportLayout.Invalidate();
        }

        public void Print()
        {
            viewportLayout.Print();
        }

        public void PrintPreview()
        {
            viewportLayout.PrintPreview();
        }

        #endregion

        #region Robot

        /// <summary>
        /// Loads the CSV the trajectory control writes (#time,x,y,z,rx,ry,rz,flags; # lines are
        /// comments) into the job and shows its path.
        /// </summary>
        public void LoadRobotTrajectory(string csvPath)
        {
            byte[] data = Encoding.UTF8.GetBytes(File.ReadAllText(csvPath));
            Entity path = MakeTrajectory(data);
            jobStore.SetRobotTrajectory(data);
            trajectoryEntity = path;
            RebuildEntities();
        }

        public void ClearRobotTrajectory()
        {
            jobStore.SetRobotTrajectory(null);
            trajectoryEntity = null;
            RebuildEntities();
        }

        private Entity MakeTrajectory(byte[] data)
        {
            if (data == null || data.Length == 0)
                return null;
            var points = Encoding.UTF8.GetString(data).Split('\n').Select(l => l.Trim())
                .Where(l => l.Length > 0 && !l.StartsWith("#"))
                .Select(l => l.Split(',').Skip(1).Take(3).Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray())
                .Select(v => new Point3D(v[0], v[1], v[2]));
            return new Polyline(points) { Color = config.Settings.RobotTrajectoryColor };
        }

        /// <summary>While on, the robot's current location is polled and shown.</summary>
        public void RobotTracking(bool track)
        {
            trackingTimer.Enabled = track;
            if (!track)
            {
                robotEntity = null;
                RebuildEntities();
            }
        }

        private void TrackingTimer_Tick(object sender, EventArgs e)
        {
            if (robot == null || !robot.isConnected)
                return;
            var rotation = new Point3D();
            Point3D location = robot.GetCurrentLocation(ref rotation);
            robotEntity = new PointEntity(new[] { location }) { Color = config.Settings.RobotTrajectoryColor };
            RebuildEntities();
        }

        #endregion

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            trackingTimer.Stop();
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                trackingTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}

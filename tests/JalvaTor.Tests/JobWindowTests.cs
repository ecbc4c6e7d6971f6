/*
 * Tests JobWindow through its public members without a main window. Each test starts from NewJob,
 * then creates shapes, saves and reopens, undoes, copies and pastes, multi-creates, picks, or
 * loads a trajectory, and compares snapshots taken by State before and after. State flattens the
 * whole tree into one string of node levels, texts and drawn points, so two equal snapshots mean
 * both the tree and the geometry match. Dialogs that a job opens are answered from a WinForms
 * timer whose ticks run while the job call waits.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using JalvaTor.Shapes;
using ScanPackHelper;
using Xunit;

namespace JalvaTor.Tests
{
    public class JobWindowTests
    {
        /// <summary>
        /// Every test starts from a millimetre job named Bracket with one group, so the tree has
        /// job, group and weld levels that the tests index as Nodes[0].Nodes[0].Nodes[i].
        /// </summary>
        private static JobWindow NewJob()
        {
            // The second argument is left null throughout these tests.
            var job = new JobWindow(new EVRARIAWeldConfig(), null);
            job.NewJob("Bracket", UserUnits.millimeters);
            job.NewGroup(null);
            return job;
        }

        /// <summary>The tree as text, each weld with the points it draws.</summary>
        private static string State(JobWindow job)
        {
            // Each node becomes its level, its text and, after a colon, its points, and nodes are
            // joined with "|". For example, a level-2 node with text T that draws (1,2,0) and
            // (3,4.5,0) reads "2T:1,2,0;3,4.5,0".
            return string.Join("|", Nodes(job.JobTreeView.Nodes).Select(n =>
            {
                var block = n.Tag as BlockReference;
                // Nodes whose Tag is not a BlockReference, such as the job and group nodes, get an
                // empty point list. Points from all paths run together, and rounding to three
                // decimals lets values equal to that precision compare equal.
                string points = block == null ? "" : string.Join(";", block.GetPaths().SelectMany(p => p).Select(p => p.X.ToString("0.###") + "," + p.Y.ToString("0.###") + "," + p.Z.ToString("0.###")));
                return n.Level + n.Text + ":" + points;
            }));
        }

        private static TreeNode[] Nodes(TreeNodeCollection nodes)
        {
            // Pre-order walk: each node comes before its children, so a snapshot lists a group and
            // then its welds in tree order.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes))).ToArray();
        }

        private static Polyline[] Trajectories(JobWindow job)
        {
            // The trajectory tests count every Polyline among the viewport's entities as a loaded
            // robot trajectory.
            return job.viewportLayout.Entities.OfType<Polyline>().ToArray();
        }

        [Fact]
        public void SavedJobOpensWithTheSameTreeAndPoints()
        {
            // GetTempFileName creates an empty file, and the finally block deletes it even when an
            // assertion fails.
            string path = Path.GetTempFileName();
            try
            {
                string saved;
                using (var job = NewJob())
                {
                    // A circle at (5,0,0) and a rectangle at the default place go into the first
                    // group, and a line goes into "Part B", giving group sizes 2 and 1.
                    job.CreateShape(new CircleShape(), new Point3D(5, 0, 0), true);
                    job.CreateShape(new RectangleShape(), null, true);
                    job.NewGroup("Part B");
                    job.CreateShape(new LineShape(), new Point3D(0, 10, 0), true);
                    job.SaveJob(path);
                    saved = State(job);
                }
                // A fresh window with no job of its own must rebuild everything from the file
                // alone.
                using (var job = new JobWindow(new EVRARIAWeldConfig(), null))
                {
                    job.OpenJob(path);
                    Assert.Equal(saved, State(job));
                    Assert.Equal(new[] { 2, 1 }, job.GetWeldingGroups().Values.Select(g => g.Count));
                    // Six nodes: one job, two groups and three welds.
                    Assert.Equal(6, State(job).Split('|').Length);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void UndoBringsBackTheStateBeforeAddDeletePasteClearAndEdit()
        {
            using (var job = NewJob())
            {
                // The snapshot of the empty group is the baseline for the first undo.
                string before = State(job);
                job.CreateShape(new CircleShape(), null, true);
                job.UndoAction();
                Assert.Equal(before, State(job));

                job.CreateShape(new CircleShape(), null, true);
                job.CreateShape(new LineShape(), null, true);
                before = State(job);
                job.DeleteWeld();
                // Checking that the delete changed the snapshot keeps the next equality from
                // passing trivially.
                Assert.NotEqual(before, State(job));
                job.UndoAction();
                Assert.Equal(before, State(job));

                // The first weld is selected before copying, so the paste adds one weld and the
                // undo must remove exactly that weld.
                job.JobTreeView.SelectedNode = job.JobTreeView.Nodes[0].Nodes[0].Nodes[0];
                job.CopyWeld();
                job.PasteWeld();
                job.UndoAction();
                Assert.Equal(before, State(job));

                // ClearJob(false) empties the single group, and one undo has to restore every weld
                // at once.
                job.ClearJob(false);
                Assert.Empty(job.GetWeldingGroups().Values.Single());
                job.UndoAction();
                Assert.Equal(before, State(job));

                // Changing Center on the shape object is only pushed to the tree and drawing by
                // UpdateWeld, so the undo must restore the geometry as well as the value.
                job.JobTreeView.SelectedNode = job.JobTreeView.Nodes[0].Nodes[0].Nodes[1];
                WeldShapesBase shape = job.SelectedShape;
                shape.Center = new Point3D(7, 7, 0);
                job.UpdateWeld(shape);
                job.UndoAction();
                Assert.Equal(before, State(job));
            }
        }

        [Fact]
        public void PasteThenEditLeavesTheOriginalAlone()
        {
            using (var job = NewJob())
            {
                job.CreateShape(new CircleShape(), null, true);
                WeldShapesBase original = job.SelectedShape;
                string originalPoints = State(job);
                job.CopyWeld();
                job.PasteWeld();
                WeldShapesBase pasted = job.SelectedShape;
                // A paste must produce its own shape object, or the edit below would also move the
                // original.
                Assert.NotSame(original, pasted);
                pasted.Center = new Point3D(50, 0, 0);
                job.UpdateWeld(pasted);
                // Created at the default place, the original's centre sits at X 0 and must stay
                // there.
                Assert.Equal(0, original.Center.X);
                // In pre-order the pasted weld's node comes after the original's, so an unchanged
                // original keeps the earlier snapshot as a prefix.
                Assert.StartsWith(originalPoints, State(job));
                // With the pasted centre moved to X 50, the pasted block's bounding box is
                // expected to start 10 to its left, at X 40, to six decimals.
                Assert.Equal(50, job.GetEntityFromTreeNode(pasted.Id).BoxMin.X + 10, 6);
            }
        }

        /// <summary>Ctrl+click of a shape: the operator answers Multi Create; gives the welds' centres.</summary>
        private static string[] MultiCreated(JobWindow job, WeldShapesBase shape, Action<MultiCreate> answer)
        {
            // CreateShapes does not return until the dialog closes, so the answer has to come from
            // timer ticks processed while it waits. The 50 ms timer polls until the dialog is
            // open.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    MultiCreate dialog = Application.OpenForms.OfType<MultiCreate>().FirstOrDefault();
                    if (dialog == null)
                        return;
                    // Stopping first keeps a later tick from answering a second time.
                    timer.Stop();
                    answer(dialog);
                    dialog.DialogResult = DialogResult.OK;
                };
                timer.Start();
                job.CreateShapes(shape);
                // Centres are written with the default number format, which is why the culture
                // part of the test below checks whole-number results.
                return job.GetWeldingGroups().Values.Single().Select(w => w.Center.X + " " + w.Center.Y + " " + w.Center.Z).ToArray();
            }
        }

        [Fact]
        public void MultiCreateTwoByThreeMakesSixWeldsAtTheirPlaces()
        {
            using (var job = NewJob())
            {
                string[] centers = MultiCreated(job, new CircleShape(), dialog =>
                {
                    dialog.Rows = 2;
                    dialog.Columns = 3;
                    dialog.RowDistance = 20;
                    dialog.ColumnDistance = 15;
                    dialog.StartAtX = 1;
                    dialog.StartAtY = 2;
                    dialog.StartAtZ = 3;
                });
                // Columns step X by 15 from 1 (1, 16, 31), and rows step Y by 20 from 2 (2, 22). Z
                // stays 3, and the order runs row by row.
                Assert.Equal(new[] { "1 2 3", "16 2 3", "31 2 3", "1 22 3", "16 22 3", "31 22 3" }, centers);
                // One undo removes all six welds, so Multi Create counts as a single undo step.
                job.UndoAction();
                Assert.Empty(job.GetWeldingGroups().Values.Single());
            }
            // The dialog's default distances and start read the same where a comma is the decimal
            // separator (de-DE with a dot for grouping, fr-FR without).
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                foreach (string name in new[] { "de-DE", "fr-FR" })
                {
                    CultureInfo.CurrentCulture = new CultureInfo(name);
                    using (var job = NewJob())
                        Assert.Equal(new[] { "0 0 0", "10 0 0", "0 10 0", "10 10 0" }, MultiCreated(job, new LineShape(), dialog => { dialog.Rows = 2; dialog.Columns = 2; }));
                }
            }
            finally
            {
                // Restored in finally so later tests run in the culture they started with.
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void PickingInTheViewSelectsTheTreeNodeAndTheReverse()
        {
            using (var job = NewJob())
            {
                job.CreateShape(new CircleShape(), new Point3D(0, 0, 0), true);
                WeldShapesBase first = job.SelectedShape;
                job.CreateShape(new CircleShape(), new Point3D(100, 0, 0), true);
                // SelectNone clears the selection so that only the box pick decides what is
                // selected.
                job.SelectNone();
                var size = job.viewportLayout.ClientSize;
                // The assertions below expect the left half of the viewport to hold the circle at
                // the origin and not the one at X 100.
                job.viewportLayout.Select(devDept.Eyeshot.actionType.SelectByBox, new System.Drawing.Rectangle(0, 0, size.Width / 2, size.Height), false);
                Func<bool[]> picked = () => job.GetWeldingGroups().Values.Single().Select(w => job.GetEntityFromTreeNode(w.Id).Selected).ToArray();
                Assert.Same(first, job.SelectedShape);
                Assert.Equal(new[] { true, false }, picked());
                // Selecting the second weld's tree node must move the entity selection to it and
                // clear the first.
                job.JobTreeView.SelectedNode = job.JobTreeView.Nodes[0].Nodes[0].Nodes[1];
                Assert.Equal(new[] { false, true }, picked());
            }
        }

        [Fact]
        public void WeldNamesStayUniqueAfterADelete()
        {
            using (var job = NewJob())
            {
                job.CreateShape(new CircleShape(), null, true);
                job.CreateShape(new CircleShape(), null, true);
                job.JobTreeView.SelectedNode = job.JobTreeView.Nodes[0].Nodes[0].Nodes[0];
                // The first circle is deleted, leaving only the second one.
                job.DeleteWeld();
                job.CreateShape(new CircleShape(), null, true);
                // The new circle takes the next number after those already used instead of reusing
                // the deleted circle's name.
                Assert.Equal(new[] { "Circle2", "Circle3" }, job.JobTreeView.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }

        [Fact]
        public void TrajectoryLoadsSurvivesSaveAndOpenAndClears()
        {
            string csv = Path.GetTempFileName(), path = Path.GetTempFileName();
            // The file has decimal points, read in a culture whose decimal separator is a comma.
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // The header and three rows hold time, x, y, z, three rotations and flags. Only x,
                // y and z are expected as vertices, and rows with a rotation or a flag still
                // count. Read with the de-DE format, "4.5" would come out as 45 because the dot is
                // that culture's group separator.
                File.WriteAllText(csv, "#time[s],x[mm],y[mm],z[mm],rx[deg],ry[deg],rz[deg],flags\n0,1,2,3,0,0,0,0\n0.1,4.5,5,6,10,0,0,2\n0.2,7,8,9,0,0,0,0\n");
                using (var job = NewJob())
                {
                    job.LoadRobotTrajectory(csv);
                    job.SaveJob(path);
                }
                using (var job = new JobWindow(new EVRARIAWeldConfig(), null))
                {
                    job.OpenJob(path);
                    Polyline path3 = Trajectories(job).Single();
                    // The loaded trajectory takes its colour from the configuration's
                    // RobotTrajectoryColor, even after a save and reopen.
                    Assert.Equal(new EVRARIAWeldConfig().Settings.RobotTrajectoryColor, path3.Color);
                    Assert.Equal(new[] { 1, 2, 3, 4.5, 5, 6, 7, 8, 9 }, path3.Vertices.SelectMany(p => new[] { p.X, p.Y, p.Z }));
                    job.ClearRobotTrajectory();
                    Assert.Empty(Trajectories(job));
                    job.SaveJob(path);
                    // Saving after ClearRobotTrajectory must drop the trajectory from the file
                    // too, not just from the view.
                    job.OpenJob(path);
                    Assert.Empty(Trajectories(job));
                }
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
                File.Delete(csv);
                File.Delete(path);
            }
        }
    }
}

using System;
using System.Windows.Forms;
using DigitalRune.Windows.Docking;

namespace JalvaTor.myUserControls
{
    /// <summary>
    /// Docked property grid of the selected job's selected weld. An edit is handed to the job,
    /// which redraws the weld and keeps it.
    /// </summary>
    public class DataWindow : ToolWindow
    {
        private readonly PropertyGrid propertyGridData = new PropertyGrid();
        private JobWindow job;

        public DataWindow(MainForm mainForm)
        {
            this.Name = "DataWindow";
            this.Text = this.TabText = "Data";
            propertyGridData.Dock = DockStyle.Fill;
            propertyGridData.PropertyValueChanged += (sender, e) =>
            {
                if (job != null && job.SelectedShape != null)
                {
                    job.UpdateWeld(job.SelectedShape);
                }
            };
            this.Controls.Add(propertyGridData);
        }

        /// <summary>
        /// Follows the selection of this job from now on.
        /// </summary>
        public void SetData(JobWindow jobWindow)
        {
            if (job != null)
            {
                job.SelectedShapeChanged -= Job_SelectedShapeChanged;
            }
            job = jobWindow;
            if (job != null)
            {
                job.SelectedShapeChanged += Job_SelectedShapeChanged;
            }
            Job_SelectedShapeChanged(job, EventArgs.Empty);
        }

        private void Job_SelectedShapeChanged(object sender, EventArgs e)
        {
            propertyGridData.SelectedObject = job == null ? null : job.SelectedShape;
        }
    }
}

/*
 * A dockable panel that lists the .wjb job files in the main form's jobs folder by name, without
 * extension, and opens the chosen file in the main form on double-click. On load it builds the
 * list and subscribes to the main form's static job events. A FileSystemWatcher then rebuilds the
 * whole list on the UI thread whenever a job file is created, renamed or deleted. The name-to-path
 * dictionary and the list box are cleared and refilled together, so every listed name is a
 * dictionary key. Dispose stops the watcher and drops the static subscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DigitalRune.Windows.Docking;

namespace JalvaTor
{
    public class JobExplorer : ToolWindow
    {
        private MainForm m_mainForm;
        private IContainer components = null;
        private DataGridView dgvProperties;
        private ListBox listBoxJobs;
        /// <summary>
        /// Maps a job name to its full path; the list box shows only the keys, and double-click
        /// turns a key back into a path.
        /// </summary>
        private Dictionary<String, String> jobDict = new Dictionary<string, string>();
        private FileSystemWatcher fileWatcher = new System.IO.FileSystemWatcher();

        public JobExplorer(MainForm mainForm)
        {
            InitializeComponent();
            m_mainForm = mainForm;
        }

        //Fill the job list and follow job changes in the main form
        private void JobExplorer_Load(object sender, EventArgs e)
        {
            UpdateJobListing();
            
            MainForm.SelectedJobChanged += MainForm_SelectedJobChanged;
            MainForm.OpenJobsChanged += MainForm_OpenJobsChanged;
        }

        private void MainForm_SelectedJobChanged(JobWindow jobWnd)
        {
            // Setting Text on a ListBox selects the item whose text matches the job name.
            listBoxJobs.Text = jobWnd.JobName;
        }

        private void MainForm_OpenJobsChanged(List<JobWindow> jobs)
        {
        }

        private void listBoxJobs_DoubleClick(object sender, EventArgs e)
        {
            string fileName;
            // Text is the selected item's text; if nothing is selected or the name is unknown, the
            // lookup fails and nothing opens.
            if (!jobDict.TryGetValue(listBoxJobs.Text, out fileName)) return;
            m_mainForm.OpenFile(fileName, false);
        }

        private void UpdateJobListing()
        {
            listBoxJobs.Items.Clear();
            jobDict.Clear();

            // This method runs again on each watcher event, so the handlers are detached first;
            // otherwise each rebuild would add another set and trigger repeated rebuilds.
            fileWatcher.Created -= FileWatcher_Created;
            fileWatcher.Renamed -= FileWatcher_Renamed;
            fileWatcher.Deleted -= FileWatcher_Deleted;

            // With no jobs folder set, the list stays empty, and with the handlers detached, later
            // file changes cause no rebuild.
            if (!String.IsNullOrEmpty(m_mainForm.JobsFolder))
            {
                //set job monitor location
                fileWatcher.Path = m_mainForm.JobsFolder;

                // Only watch job files.
                fileWatcher.Filter = "*.wjb";

                // Add event handlers.
                fileWatcher.Created += FileWatcher_Created;
                fileWatcher.Renamed += FileWatcher_Renamed;
                fileWatcher.Deleted += FileWatcher_Deleted;

                // Begin watching.
                fileWatcher.EnableRaisingEvents = true;

                //Recreate a Key/Value pair relationship with files and their names (without extension)
                //Key is used for selecting the file
                //Value is used for operating on the file
                Directory.GetFiles(m_mainForm.JobsFolder, "*.wjb").ToList()
                    .ForEach(fileName =>
                    {
                        // The key is the bare file name, so C:\Jobs\Cut1.wjb is listed as Cut1.
                        jobDict.Add(Path.GetFileNameWithoutExtension(fileName), fileName);
                    });
                jobDict.Keys.ToList().ForEach(job =>
                {
                    listBoxJobs.Items.Add(job);
                });

                
            }
            // Clearing the items dropped the selection, so the main form's current job is selected
            // again.
            if (m_mainForm.SelectedJob != null) listBoxJobs.Text = m_mainForm.SelectedJob.JobName;
        }

        #region File Watcher Events

        private void FileWatcher_Deleted(object sender, FileSystemEventArgs e)
        {
            // Watcher events arrive off the UI thread; Invoke runs the rebuild on the thread that
            // owns the list box and waits for it to finish.
            this.Invoke(new MethodInvoker(() =>
            {
                UpdateJobListing();
            }));
        }

        private void FileWatcher_Renamed(object sender, RenamedEventArgs e)
        {
            this.Invoke(new MethodInvoker(() =>
            {
                UpdateJobListing();
            }));
        }


        private void FileWatcher_Created(object sender, FileSystemEventArgs e)
        {
            this.Invoke(new MethodInvoker(() =>
            {
                UpdateJobListing();
            }));
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // The watcher and the main form's static events would otherwise keep calling this
                // panel after it is gone.
                fileWatcher.Dispose();
                MainForm.SelectedJobChanged -= MainForm_SelectedJobChanged;
                MainForm.OpenJobsChanged -= MainForm_OpenJobsChanged;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out both docked controls and wires the Load and double-click handlers that drive
        /// the panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.listBoxJobs = new ListBox();
            this.dgvProperties = new DataGridView();
            ((ISupportInitialize)(this.dgvProperties)).BeginInit();
            this.SuspendLayout();
            // 
            // listBoxJobs
            // 
            this.listBoxJobs.Dock = DockStyle.Fill;
            this.listBoxJobs.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.listBoxJobs.FormattingEnabled = true;
            this.listBoxJobs.IntegralHeight = false;
            this.listBoxJobs.ItemHeight = 16;
            this.listBoxJobs.Location = new Point(0, 0);
            this.listBoxJobs.Name = "listBoxJobs";
            this.listBoxJobs.Size = new Size(127, 218);
            this.listBoxJobs.TabIndex = 1;
            this.listBoxJobs.DoubleClick += new EventHandler(this.listBoxJobs_DoubleClick);
            // 
            // dgvProperties
            // 
            this.dgvProperties.AllowUserToAddRows = false;
            this.dgvProperties.AllowUserToDeleteRows = false;
            this.dgvProperties.BackgroundColor = SystemColors.Control;
            this.dgvProperties.BorderStyle = BorderStyle.Fixed3D;
            this.dgvProperties.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProperties.Dock = DockStyle.Fill;
            this.dgvProperties.Location = new Point(0, 0);
            this.dgvProperties.Name = "dgvProperties";
            this.dgvProperties.RowHeadersVisible = false;
            this.dgvProperties.Size = new Size(127, 218);
            this.dgvProperties.TabIndex = 0;
            // 
            // JobExplorer
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(127, 218);
            this.Controls.Add(this.listBoxJobs);
            this.Controls.Add(this.dgvProperties);
            this.DockAreas = DockAreas.Float | DockAreas.Left | DockAreas.Right | DockAreas.Top | DockAreas.Bottom | DockAreas.Document;
            this.Margin = new Padding(2);
            this.Name = "JobExplorer";
            this.TabText = "Jobs";
            this.Text = "Jobs";
            this.Load += new EventHandler(this.JobExplorer_Load);
            ((ISupportInitialize)(this.dgvProperties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

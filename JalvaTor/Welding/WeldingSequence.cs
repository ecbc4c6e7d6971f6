using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using devDept.Geometry;
using JalvaTor.Helpers;
using JalvaTor.Shapes;
using ThreeDWelding;

namespace JalvaTor.Welding
{
    /// <summary>
    /// Welds the groups of WeldingList one after the other through the scan pack, each group's
    /// welds in order; action controls wait their time.
    /// </summary>
    public class WeldingSequence
    {
        /// <summary>
        /// The offset the arrow keys move the output by in the welding window (ScanPack.ApplyXForm).
        /// </summary>
        public static Point3D FastModeXForm = new Point3D();

        public event GenericDelegate<LogEventArgs> LogEvent;
        public event GenericDelegate JobStartEvent;
        public event GenericDelegate<double> JobCompletedEvent;

        /// <summary>
        /// Group name to the group's welds, in welding order.
        /// </summary>
        public Dictionary<string, List<WeldingObject>> WeldingList { get; } = new Dictionary<string, List<WeldingObject>>();

        private readonly ScanPack scanPack;
        private readonly MainForm mainForm;
        private volatile bool aborted;

        public WeldingSequence(ScanPack scanPack, MainForm mainForm)
        {
            this.scanPack = scanPack;
            this.mainForm = mainForm;
        }

        /// <summary>
        /// Fills WeldingList with the job's groups and their welds in order, each welded with the
        /// Default weld parameters.
        /// </summary>
        public void LoadWeldingList(JobWindow job)
        {
            WeldingList.Clear();
            WeldingData weldingData = WeldingData.WeldParameters[mainForm.DefaultString];
            foreach (KeyValuePair<string, List<WeldShapesBase>> group in job.GetWeldingGroups())
            {
                WeldingList.Add(group.Key, group.Value.Select(shape => new WeldingObject(job.GetWeldName(shape), shape, weldingData)).ToList());
            }
        }

        /// <summary>
        /// Outputs every weld of WeldingList inside the job ScanPack.StartJobPrep started, and
        /// waits until each is done. Stops at an abort or a failed weld; only a job welded to its
        /// end gives its time to JobCompletedEvent.
        /// </summary>
        public void Execute(JobWindow job)
        {
            aborted = false;
            JobStartEvent?.Invoke();
            Stopwatch watch = Stopwatch.StartNew();
            bool welded = true;
            foreach (WeldingObject weld in WeldingList.Values.SelectMany(welds => welds).ToList())
            {
                if (aborted)
                {
                    break;
                }
                ActionControl action = weld.WeldShape as ActionControl;
                if (action != null)
                {
                    scanPack.Wait((float)action.WaitTime);
                    scanPack.WaitForFIFOToBeEmpty();
                }
                else if (!scanPack.Weld(weld))
                {
                    welded = false;
                    break;
                }
            }
            watch.Stop();
            // the output may be cut short before AbortOperation is called; such a job has no cycle time
            bool cutShort = aborted || scanPack.OutputAborted;
            if (cutShort || !welded)
            {
                LogEvent?.Invoke(new LogEventArgs(string.Format(cutShort ? "{0}: welding aborted" : "{0}: welding failed", job.JobName), EventsMsgType.Warning));
                return;
            }
            LogEvent?.Invoke(new LogEventArgs(string.Format("{0}: welded in {1:0.###} s", job.JobName, watch.Elapsed.TotalSeconds), EventsMsgType.Info));
            JobCompletedEvent?.Invoke(watch.Elapsed.TotalSeconds);
        }

        /// <summary>
        /// Ends Execute after the current weld; ScanPack.ExitOutput cuts that weld short.
        /// </summary>
        public void AbortOperation()
        {
            aborted = true;
        }
    }
}

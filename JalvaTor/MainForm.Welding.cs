using System;
using System.Linq;
using System.Windows.Forms;
using JalvaTor.Helpers;

namespace JalvaTor
{
    partial class MainForm
    {
        private void toolStripButtonStartWelding_Click(object sender, EventArgs e)
        {
            StartWelding(false);
        }

        /// <summary>
        /// Opens the welding window on the selected job; with autoStart it starts welding at once.
        /// The window opens once the current message is handled. The call from MainForm_Load
        /// (/autostart:true) waits for Shown instead, as a start-up prompt handles messages
        /// before the weld parameters are loaded and the scan controller is connected.
        /// </summary>
        public void StartWelding(bool autoStart)
        {
            MethodInvoker start = () =>
            {
                if (SelectedJob == null)
                {
                    return;
                }
                weldingSequence.LoadWeldingList(SelectedJob);
                using (WeldingWindow weldingWindow = new WeldingWindow(this))
                {
                    // ScanPack before WeldingSequence and before the window loads, as they use it.
                    weldingWindow.FileName = SelectedJob.JobName;
                    weldingWindow.ScanPack = scanPack;
                    weldingWindow.WeldingSequence = weldingSequence;
                    weldingWindow.AutoStart = autoStart;
                    weldingWindow.ShowDialog(this);
                }
            };
            if (autoStart)
                Shown += (s, e) => BeginInvoke(start);
            else
                BeginInvoke(start);
        }

        /// <summary>
        /// Checks that the weld parameters can be welded with: a velocity above zero, laser powers
        /// from 0 to 100 percent, and no negative time, delay, pulse width or frequency (the key
        /// hole's only when it is on). The problems are shown to the operator when show is set.
        /// True when all are in range.
        /// </summary>
        public bool ValidateWeldingData(WeldingData weldingData, bool show)
        {
            var v = weldingData.Vectors.Vectors;
            var k = weldingData.Vectors.KeyHoleOn ? weldingData.Vectors.KeyHole : new KeyHoleProperties();
            var p = weldingData.Points.Points;
            var ranges = new[]
            {
                Tuple.Create("WeldVelocity", v.WeldVelocity, float.Epsilon, float.MaxValue),
                Tuple.Create("WeldLaserPower", v.WeldLaserPower, 0f, 100f),
                Tuple.Create("WeldPulseWidth", v.WeldPulseWidth, 0f, float.MaxValue),
                Tuple.Create("WeldPulseFreq", v.WeldPulseFreq, 0f, float.MaxValue),
                Tuple.Create("KeyHoleTime", k.KeyHoleTime, 0f, float.MaxValue),
                Tuple.Create("KeyHoleDelay", k.KeyHoleDelay, 0f, float.MaxValue),
                Tuple.Create("KeyHoleLaserPower", k.KeyHoleLaserPower, 0f, 100f),
                Tuple.Create("KeyHolePulseWidth", k.KeyHolePulseWidth, 0f, float.MaxValue),
                Tuple.Create("KeyHolePulseFreq", k.KeyHolePulseFreq, 0f, float.MaxValue),
                Tuple.Create("PointsWeldTime", p.PointsWeldTime, 0f, float.MaxValue),
                Tuple.Create("PointsWeldLaserPower", p.PointsWeldLaserPower, 0f, 100f),
                Tuple.Create("PointsWeldPulseWidth", p.PointsWeldPulseWidth, 0f, float.MaxValue),
                Tuple.Create("PointsWeldPulseFreq", p.PointsWeldPulseFreq, 0f, float.MaxValue),
            };
            string problems = string.Join(", ", ranges.Where(r => !(r.Item2 >= r.Item3 && r.Item2 <= r.Item4)).Select(r => r.Item1 + " = " + r.Item2));
            if (show && problems != "")
            {
                // the welding window checks from its welding thread
                BeginInvoke(new MethodInvoker(() => OperatorInputDialog.ShowOperatorInputDialog(MessageBoxButtons.OK, MessageBoxIcon.Warning,
                    string.Format("Weld parameters {0} out of range: {1}", weldingData.WeldName, problems))));
            }
            return problems == "";
        }
    }
}

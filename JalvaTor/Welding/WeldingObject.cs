using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using devDept.Geometry;
using JalvaTor.Helpers;
using JalvaTor.Shapes;

namespace JalvaTor.Welding
{
    /// <summary>
    /// One weld of a welding sequence: its shape and the parameters it is welded with.
    /// </summary>
    public class WeldingObject
    {
        /// <summary>
        /// While set, every weld is output with these parameters instead of its own.
        /// </summary>
        public static WeldingData FastModeWeldingData { get; set; }

        public string Name { get; }

        public WeldShapesBase WeldShape { get; }

        public WeldingData WeldingData { get; set; }

        private Control weldingObjectUI;

        /// <summary>
        /// The weld's line in the welding windows. Made on first use, on the UI thread.
        /// </summary>
        public Control WeldingObjectUI
        {
            get { return weldingObjectUI ?? (weldingObjectUI = new Label { Text = Name, AutoSize = true }); }
        }

        public WeldingObject(string name, WeldShapesBase weldShape, WeldingData weldingData)
        {
            Name = name;
            WeldShape = weldShape;
            WeldingData = weldingData;
        }

        internal WeldingData ActiveWeldingData
        {
            get { return FastModeWeldingData ?? WeldingData; }
        }

        /// <summary>
        /// Seconds the output takes: for vectors, per stroke, the keyhole time (when on) plus its
        /// length over the weld velocity; for points the weld time of each point; for an action
        /// its wait.
        /// </summary>
        public double ExpectedCycleTime()
        {
            var action = WeldShape as ActionControl;
            if (action != null)
                return action.WaitTime;
            List<List<Point3D>> strokes = WeldShape.PlacedStrokes();
            WeldingData data = ActiveWeldingData;
            if (WeldShape.OperatingMode == OperatingMode.Points)
                return strokes.Sum(s => s.Count) * data.Points.Points.PointsWeldTime;
            double time = 0;
            foreach (List<Point3D> s in strokes)
            {
                time += data.Vectors.KeyHoleOn ? data.Vectors.KeyHole.KeyHoleTime : 0;
                for (int i = 1; i < s.Count; i++)
                    time += Math.Sqrt(Math.Pow(s[i].X - s[i - 1].X, 2) + Math.Pow(s[i].Y - s[i - 1].Y, 2) + Math.Pow(s[i].Z - s[i - 1].Z, 2)) / data.Vectors.Vectors.WeldVelocity;
            }
            return time;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using devDept.Geometry;

namespace JalvaTor.Helpers
{
    /// <summary>Small geometry, number and display helpers.</summary>
    public static class Utils
    {
        private const int CurveSegments = 10;
        private static readonly Dictionary<Control, Color> restingColors = new Dictionary<Control, Color>();
        private static readonly Dictionary<Control, int> pendingFlashes = new Dictionary<Control, int>();

        /// <summary>
        /// Points of a rounded corner from start to end, bent towards corner (a quadratic Bezier
        /// curve with corner as its control point), both ends included.
        /// </summary>
        public static List<Point3D> GetCurvePoints(Point3D start, Point3D end, Point3D corner)
        {
            List<Point3D> points = new List<Point3D>();
            for (int i = 0; i <= CurveSegments; i++)
            {
                double t = (double)i / CurveSegments, a = (1 - t) * (1 - t), b = 2 * t * (1 - t), c = t * t;
                points.Add(new Point3D(a * start.X + b * corner.X + c * end.X,
                    a * start.Y + b * corner.Y + c * end.Y, a * start.Z + b * corner.Z + c * end.Z));
            }
            return points;
        }

        /// <summary>Cuts value down to the given number of decimals (no rounding).</summary>
        public static double TrimValue(double value, int decimals)
        {
            double factor = Math.Pow(10, decimals);
            return Math.Truncate(value * factor) / factor;
        }

        /// <summary>
        /// Shows colorToChange as the control's back colour for timeout milliseconds, then puts back
        /// the colour it had before the first of overlapping flashes. Blocks; call it off the UI thread.
        /// </summary>
        public static void BlurringFunc(Control control, int timeout, Color colorToChange)
        {
            lock (restingColors)
            {
                if (!restingColors.ContainsKey(control))
                {
                    restingColors[control] = control.BackColor;
                    pendingFlashes[control] = 0;
                }
                pendingFlashes[control]++;
            }
            SetBackColor(control, () => colorToChange);
            Thread.Sleep(timeout);
            lock (restingColors)
            {
                pendingFlashes[control]--;
            }
            // The resting colour is forgotten only when it is put back on the UI thread, so a flash
            // that starts before that still finds it.
            SetBackColor(control, () =>
            {
                lock (restingColors)
                {
                    Color resting;
                    if (pendingFlashes[control] > 0 || !restingColors.TryGetValue(control, out resting))
                    {
                        return null;
                    }
                    restingColors.Remove(control);
                    pendingFlashes.Remove(control);
                    return resting;
                }
            });
        }

        private static void SetBackColor(Control control, Func<Color?> color)
        {
            if (control.IsDisposed)
            {
                return;
            }
            Action set = () => { Color? c = color(); if (c.HasValue) { control.BackColor = c.Value; } };
            if (control.InvokeRequired)
            {
                control.BeginInvoke(set);
            }
            else
            {
                set();
            }
        }
    }
}

// BlurringLabel and BlurringTextBox import this namespace; their Utils is JalvaTor.Helpers.Utils.
namespace SyncDomain.Utils
{
}

using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Geometry;

namespace JalvaTor.Shapes
{
    /// <summary>
    /// A weld of several separate strokes (text, imported drawings, several shapes). Draw gives
    /// them one after the other; Reverse runs the last stroke first, each backwards.
    /// </summary>
    [Serializable]
    public abstract class StrokeShape : WeldShapesBase
    {
        protected abstract List<List<Point3D>> MakeStrokes();

        public override List<List<Point3D>> Strokes()
        {
            var strokes = MakeStrokes();
            if (Reverse)
            {
                strokes.Reverse();
                strokes.ForEach(s => s.Reverse());
            }
            return strokes;
        }

        public override List<Point3D> Draw()
        {
            return Strokes().SelectMany(s => s).ToList();
        }

        /// <summary>The strokes moved so that the middle of their box is the origin.</summary>
        protected static List<List<Point3D>> Centred(List<List<Point3D>> strokes)
        {
            var all = strokes.SelectMany(s => s).ToList();
            if (all.Count == 0)
                return strokes;
            double cx = (all.Min(p => p.X) + all.Max(p => p.X)) / 2, cy = (all.Min(p => p.Y) + all.Max(p => p.Y)) / 2;
            return strokes.Select(s => s.Select(p => new Point3D(p.X - cx, p.Y - cy, p.Z)).ToList()).ToList();
        }
    }
}

/*
 * A single spot weld. Draw returns one point at the origin, so where it lands depends only on
 * Center, and the base class's SetDefaults and ConvertDimension cover everything it has.
 */
using System;
using System.Collections.Generic;
using devDept.Geometry;
using JalvaTor.Helpers;

namespace JalvaTor.Shapes
{
    /// <summary>
    /// One spot weld at the origin.
    /// </summary>
    [Serializable]
    [DisplayNameLocalized(typeof(Properties.Resources), "Point")]
    public class PointShape : WeldShapesBase
    {
        public override String Name
        {
            get { return "Point"; }
        }

        public override System.Drawing.Bitmap IconImage
        {
            get { return new System.Drawing.Bitmap(Resources.Point); }
        }

        public override OperatingMode OperatingMode
        {
            get { return OperatingMode.Points; }
        }

        public override System.Windows.Forms.Keys ShortcutKeys
        {
            get { return System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt; }
        }

        public PointShape() : base()
        {
        }

        public override List<Point3D> Draw()
        {
            // There is only one point, so Reverse has nothing to change and is not checked.
            return new List<Point3D> { new Point3D(0, 0) };
        }
    }
}

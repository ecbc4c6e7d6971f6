using System;
using System.Collections.Generic;
using ScanPackHelper;
using devDept.Geometry;
using JalvaTor.Helpers;
using JalvaTor.Units;

namespace JalvaTor.Shapes
{
    /// <summary>
    /// An S of two three-quarter arcs, Width wide and Height high, centred on the origin.
    /// </summary>
    [Serializable]
    [DisplayNameLocalized(typeof(Properties.Resources), "SShape")]
    public class SShape : WeldShapesBase
    {
        public override String Name
        {
            get { return "SShape"; }
        }

        public override System.Drawing.Bitmap IconImage
        {
            get { return new System.Drawing.Bitmap(Resources.SShape); }
        }

        public override OperatingMode OperatingMode
        {
            get { return OperatingMode.Vectors; }
        }

        public override System.Windows.Forms.Keys ShortcutKeys
        {
            get { return System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt; }
        }

        [DescriptionLocalized(typeof(Properties.Resources), "HeightDescription")]
        [DisplayNameLocalized(typeof(Properties.Resources), "Height")]
        public float Height { get; set; }

        [DescriptionLocalized(typeof(Properties.Resources), "WidthDescription")]
        [DisplayNameLocalized(typeof(Properties.Resources), "Width")]
        public float Width { get; set; }

        public SShape() : base()
        {
        }

        public override void SetDefaults(EVRARIAWeldConfig.SettingsClass settings)
        {
            base.SetDefaults(settings);
            Width = settings.DefaultWidth;
            Height = settings.DefaultHeight;
        }

        public override void ConvertDimension(UserUnits OldUnit, UserUnits Unit)
        {
            base.ConvertDimension(OldUnit, Unit);
            Height = (float)DimensionConverter.ConvertDimension(OldUnit, Height, Unit);
            Width = (float)DimensionConverter.ConvertDimension(OldUnit, Width, Unit);
        }

        /// <summary>
        /// The upper arc runs counter-clockwise from its right end (W/2, H/4) over the top to the
        /// centre; the lower arc runs clockwise from there round the right to its left end
        /// (-W/2, -H/4). 36 segments each, 73 points.
        /// </summary>
        public override List<Point3D> Draw()
        {
            const int segments = 36;
            double rx = Width / 2.0, ry = Height / 4.0;
            List<Point3D> points = new List<Point3D>();
            for (int i = 0; i <= segments; i++)
            {
                double a = 1.5 * Math.PI * i / segments;
                points.Add(new Point3D(rx * Math.Cos(a), ry + ry * Math.Sin(a)));
            }
            for (int i = 1; i <= segments; i++)
            {
                double a = Math.PI / 2 - 1.5 * Math.PI * i / segments;
                points.Add(new Point3D(rx * Math.Cos(a), -ry + ry * Math.Sin(a)));
            }

            if (Reverse)
                points.Reverse();
            return points;
        }
    }
}

/*
 * Draws a rounded rectangle weld. SetDefaults fills the sides and the corner radius from the
 * settings, and ConvertDimension rescales all three. Draw first forces them into range and writes
 * the corrected values back to the properties, then joins four corner arcs into one closed path.
 */
using System;
using System.Collections.Generic;
using ScanPackHelper;
using devDept.Geometry;
using JalvaTor.Helpers;
using JalvaTor.Units;

namespace JalvaTor.Shapes
{
    /// <summary>
    /// A closed rectangle with rounded corners, centred on the origin: CShape without its opening.
    /// </summary>
    [Serializable]
    [DisplayNameLocalized(typeof(Properties.Resources), "Rectangle")]
    public class RectangleShape : WeldShapesBase
    {
        public override String Name
        {
            get { return "Rectangle"; }
        }

        public override System.Drawing.Bitmap IconImage
        {
            get { return new System.Drawing.Bitmap(Resources.Square); }
        }

        public override OperatingMode OperatingMode
        {
            get { return OperatingMode.Vectors; }
        }

        public override System.Windows.Forms.Keys ShortcutKeys
        {
            get { return System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt; }
        }

        [DescriptionLocalized(typeof(Properties.Resources), "HeightDescription")]
        [DisplayNameLocalized(typeof(Properties.Resources), "Height")]
        public float Height { get; set; }

        [DescriptionLocalized(typeof(Properties.Resources), "WidthDescription")]
        [DisplayNameLocalized(typeof(Properties.Resources), "Width")]
        public float Width { get; set; }

        [DescriptionLocalized(typeof(Properties.Resources), "CornerRadiusDescription")]
        [DisplayNameLocalized(typeof(Properties.Resources), "CornerRadius")]
        public float CornerRadius { get; set; }

        public RectangleShape() : base()
        {
        }

        public override void SetDefaults(EVRARIAWeldConfig.SettingsClass settings)
        {
            base.SetDefaults(settings);
            Width = settings.DefaultWidth;
            Height = settings.DefaultHeight;
            // CornerRadius reuses the shared curve radius setting; Draw cuts it down if it is too
            // large for these sides.
            CornerRadius = settings.DefaultCurveRadius;
        }

        public override void ConvertDimension(UserUnits OldUnit, UserUnits Unit)
        {
            base.ConvertDimension(OldUnit, Unit);
            Height = (float)DimensionConverter.ConvertDimension(OldUnit, Height, Unit);
            Width = (float)DimensionConverter.ConvertDimension(OldUnit, Width, Unit);
            CornerRadius = (float)DimensionConverter.ConvertDimension(OldUnit, CornerRadius, Unit);
        }

        /// <summary>
        /// Starts CornerRadius below the top-right corner, runs counter-clockwise round the four
        /// corners and ends where it started.
        /// </summary>
        public override List<Point3D> Draw()
        {
            // Sides positive, the radius at most half the shorter side, as in CShape.
            Height = Math.Abs(Height);
            Width = Math.Abs(Width);
            // Width 20, Height 10, CornerRadius 8: the radius is cut to 5, half the shorter side.
            // A negative side such as -20 becomes 20 before that comparison.
            CornerRadius = Math.Min(Math.Abs(CornerRadius), Math.Min(Width, Height) / 2);

            // With those numbers w = 10, h = 5 and r = 5, so the right and left sides shrink to
            // nothing and the corner arcs meet end to end.
            double w = Width / 2.0, h = Height / 2.0, r = CornerRadius;
            List<Point3D> points = new List<Point3D>();
            // Each call passes an arc's start, its end and the sharp corner it rounds, top right
            // first. The straight sides are the steps from one arc's last point to the next arc's
            // first point.
            points.AddRange(Utils.GetCurvePoints(new Point3D(w, h - r), new Point3D(w - r, h), new Point3D(w, h)));
            points.AddRange(Utils.GetCurvePoints(new Point3D(-w + r, h), new Point3D(-w, h - r), new Point3D(-w, h)));
            points.AddRange(Utils.GetCurvePoints(new Point3D(-w, -h + r), new Point3D(-w + r, -h), new Point3D(-w, -h)));
            points.AddRange(Utils.GetCurvePoints(new Point3D(w - r, -h), new Point3D(w, -h + r), new Point3D(w, -h)));
            // Repeating the first point closes the path; Reverse then runs the same loop clockwise
            // from that same point.
            points.Add(new Point3D(w, h - r));

            if (Reverse)
                points.Reverse();
            return points;
        }
    }
}

/*
 * Draws a spiral weld whose distance from the origin grows with the angle. SetDefaults takes the
 * outer radius from the circle radius setting and the turn count from its own setting.
 * ConvertDimension rescales only the radius, and Draw walks a fixed angle step while spreading the
 * radius over all the steps.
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
    /// A spiral from the origin out to Radius in Revolutions counter-clockwise turns, its distance
    /// from the origin growing evenly with the angle.
    /// </summary>
    [Serializable]
    [DisplayNameLocalized(typeof(Properties.Resources), "Spiral")]
    public class SpiralShape : WeldShapesBase
    {
        public override String Name
        {
            get { return "Spiral"; }
        }

        public override System.Drawing.Bitmap IconImage
        {
            get { return new System.Drawing.Bitmap(Resources.Spiral); }
        }

        public override OperatingMode OperatingMode
        {
            get { return OperatingMode.Vectors; }
        }

        public override System.Windows.Forms.Keys ShortcutKeys
        {
            get { return System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt; }
        }

        [DescriptionLocalized(typeof(Properties.Resources), "RadiusDescription")]
        [DisplayNameLocalized(typeof(Properties.Resources), "Radius")]
        public double Radius { get; set; }

        [DescriptionLocalized(typeof(Properties.Resources), "RevolutionsDescription")]
        [DisplayNameLocalized(typeof(Properties.Resources), "Revolutions")]
        public int Revolutions { get; set; }

        public SpiralShape() : base()
        {
        }

        public override void SetDefaults(EVRARIAWeldConfig.SettingsClass settings)
        {
            base.SetDefaults(settings);
            // The spiral's outer radius starts equal to the default circle radius.
            Radius = settings.CircleRadius;
            Revolutions = settings.DefaultSpiralRevolutions;
        }

        /// <summary>
        /// Revolutions is a count; only Radius is a length.
        /// </summary>
        public override void ConvertDimension(UserUnits OldUnit, UserUnits Unit)
        {
            base.ConvertDimension(OldUnit, Unit);
            Radius = DimensionConverter.ConvertDimension(OldUnit, Radius, Unit);
        }

        /// <summary>
        /// Fifty segments per turn, as CircleShape: 5 turns give 251 points from (0, 0) to (Radius, 0).
        /// </summary>
        public override List<Point3D> Draw()
        {
            List<Point3D> points = new List<Point3D>();
            // Negative Revolutions count as the same number of counter-clockwise turns. Zero still
            // gives one segment, so the list never holds only a single point.
            int segCount = Math.Max(1, Math.Abs(Revolutions) * 50);
            for (int i = 0; i <= segCount; i++)
            {
                // The angle step is always 2π/50 while r is spread over segCount, so the last
                // point sits on the +X axis after all the turns. With Revolutions 0, the one
                // segment runs from the origin to Radius at 7.2 degrees.
                double angle = 2 * Math.PI * i / 50, r = Radius * i / segCount;
                points.Add(new Point3D(r * Math.Cos(angle), r * Math.Sin(angle)));
            }

            // Reverse welds from the outer end in to the origin, turning clockwise.
            if (Reverse)
                points.Reverse();
            return points;
        }
    }
}

/*
 * Describes a straight weld of adjustable length. SetDefaults and ConvertDimension keep Length in
 * step with the configured default and the current unit, after the base class has handled Rotation
 * and Center. Draw turns Length into the two end points, which the base class then places at
 * Center and Rotation.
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
    /// A straight line of Length along X, centred on the origin.
    /// </summary>
    [Serializable]
    [DisplayNameLocalized(typeof(Properties.Resources), "Line")]
    public class LineShape : WeldShapesBase
    {
        public override String Name
        {
            get { return "Line"; }
        }

        public override System.Drawing.Bitmap IconImage
        {
            get { return new System.Drawing.Bitmap(Resources.Line); }
        }

        public override OperatingMode OperatingMode
        {
            get { return OperatingMode.Vectors; }
        }

        public override System.Windows.Forms.Keys ShortcutKeys
        {
            get { return System.Windows.Forms.Keys.L | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt; }
        }

        [DescriptionLocalized(typeof(Properties.Resources), "LengthDescription")]
        [DisplayNameLocalized(typeof(Properties.Resources), "Length")]
        public float Length { get; set; }

        public LineShape() : base()
        {
        }

        public override void SetDefaults(EVRARIAWeldConfig.SettingsClass settings)
        {
            base.SetDefaults(settings);
            // This runs after the base call, which has already set the default Rotation, so only
            // Length is taken from the settings here.
            Length = settings.DefaultLength;
        }

        public override void ConvertDimension(UserUnits OldUnit, UserUnits Unit)
        {
            base.ConvertDimension(OldUnit, Unit);
            Length = (float)DimensionConverter.ConvertDimension(OldUnit, Length, Unit);
        }

        public override List<Point3D> Draw()
        {
            // Length 10 gives (-5, 0) then (5, 0); Length 0 gives two points, both at the origin.
            List<Point3D> points = new List<Point3D> { new Point3D(-Length / 2.0, 0), new Point3D(Length / 2.0, 0) };

            // Reverse only swaps the two ends, so the line is welded from +X to -X.
            if (Reverse)
                points.Reverse();
            return points;
        }
    }
}

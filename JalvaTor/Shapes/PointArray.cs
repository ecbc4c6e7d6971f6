/*
 * Lays out a grid of spot welds. SetDefaults takes the counts and the spacing from the settings,
 * and ConvertDimension rescales only the spacing. Draw builds the grid symmetrically about the
 * origin, so Center places its middle.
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
    /// Rows by columns of spot welds, Distance apart, centred on the origin.
    /// </summary>
    [Serializable]
    [DisplayNameLocalized(typeof(Properties.Resources), "PointArray")]
    public class PointArray : WeldShapesBase
    {
        public override String Name
        {
            get { return "PointArray"; }
        }

        public override System.Drawing.Bitmap IconImage
        {
            get { return new System.Drawing.Bitmap(Resources.PointsArray); }
        }

        public override OperatingMode OperatingMode
        {
            get { return OperatingMode.Points; }
        }

        public override System.Windows.Forms.Keys ShortcutKeys
        {
            get { return System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt; }
        }

        [DescriptionLocalized(typeof(Properties.Resources), "RowsDescription")]
        [DisplayNameLocalized(typeof(Properties.Resources), "Rows")]
        public int Rows { get; set; }

        [DescriptionLocalized(typeof(Properties.Resources), "ColumnsDescription")]
        [DisplayNameLocalized(typeof(Properties.Resources), "Columns")]
        public int Columns { get; set; }

        [DescriptionLocalized(typeof(Properties.Resources), "DistanceDescription")]
        [DisplayNameLocalized(typeof(Properties.Resources), "Distance")]
        public float Distance { get; set; }

        public PointArray() : base()
        {
        }

        public override void SetDefaults(EVRARIAWeldConfig.SettingsClass settings)
        {
            base.SetDefaults(settings);
            // Only the counts and the spacing come from the settings here; the base call has
            // already set the default rotation.
            Rows = settings.DefaultRows;
            Columns = settings.DefaultColumns;
            Distance = settings.DefaultPointArrayDistance;
        }

        /// <summary>
        /// Rows and Columns are counts; only Distance is a length.
        /// </summary>
        public override void ConvertDimension(UserUnits OldUnit, UserUnits Unit)
        {
            base.ConvertDimension(OldUnit, Unit);
            Distance = (float)DimensionConverter.ConvertDimension(OldUnit, Distance, Unit);
        }

        /// <summary>
        /// Row by row from the bottom left, each row left to right.
        /// </summary>
        public override List<Point3D> Draw()
        {
            // Rows or Columns of zero or less skip the loops and give an empty list.
            List<Point3D> points = new List<Point3D>();
            for (int r = 0; r < Rows; r++)
                for (int c = 0; c < Columns; c++)
                    points.Add(new Point3D((c - (Columns - 1) / 2.0) * Distance, (r - (Rows - 1) / 2.0) * Distance));

            // Reverse welds the same spots from the top right back to the bottom left.
            if (Reverse)
                points.Reverse();
            return points;
        }
    }
}

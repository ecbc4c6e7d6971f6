/*
 * Produces a zigzag line centred on the origin that alternates between the bottom and top edges of
 * a Width by Height box. Segment is treated as a count of lines: AdjustDimensions turns it into a
 * non-negative even integer before every Draw. ConvertDimension rescales Width and Height but
 * leaves Segment untouched.
 */
using System;
using System.Collections.Generic;
using ScanPackHelper;
using devDept.Geometry;
using System.Drawing.Design;
using JalvaTor.Helpers;
using JalvaTor.Units;

namespace JalvaTor.Shapes
{
    [Serializable]
    [DisplayNameLocalized(typeof(Properties.Resources), "ZigZag")]
    public class ZigZagShape : WeldShapesBase
    {
        public override String Name
        {
            get { return "ZigZag"; }
        }

        public override System.Drawing.Bitmap IconImage
        {
            get { return new System.Drawing.Bitmap(Resources.ZigZagShape); }
        }

        public override OperatingMode OperatingMode
        {
            get { return OperatingMode.Vectors; }
        }

        public override System.Windows.Forms.Keys ShortcutKeys
        {
            get { return System.Windows.Forms.Keys.Z | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt; }
        }


        [DescriptionLocalized(typeof(Properties.Resources), "HeightDescription")]
        [DisplayNameLocalized(typeof(Properties.Resources), "Height")]        
        public float Height { get; set; }
        [DescriptionLocalized(typeof(Properties.Resources), "WidthDescription")]
        [DisplayNameLocalized(typeof(Properties.Resources), "Width")]
        public float Width { get; set; }
        [DescriptionLocalized(typeof(Properties.Resources), "SegmentDescription")]
        [DisplayNameLocalized(typeof(Properties.Resources), "Segment")]
        public float Segment { get; set; }

        public ZigZagShape()
            : base()
        {
        }

        public override void SetDefaults(EVRARIAWeldConfig.SettingsClass settings)
        {
            base.SetDefaults(settings);
            Width = settings.DefaultWidth;
            Height = settings.DefaultHeight;
            Segment = settings.DefaultSegment;
        }


        public override List<Point3D> Draw()
        {
            AdjustDimensions();
            List<Point3D> points = new List<Point3D>();
            float x;
            float y = 0;

            // Each pass moves x right by Width / Segment, and subtracting half the width and
            // height centres the line. With Width 10 and Segment 4, points fall at x 0, 2.5, 5 and
            // 7.5, and the strict test stops the loop at 10.
            for (x = 0; x < Width; x += Width / Segment)
            {
                points.Add(new Point3D(x - Width / 2, y - Height / 2));
                // The next point goes to the opposite edge.
                y = (y == 0) ? Height : 0;
                
            }

            // When the loop stops short of Segment + 1 points, as in the 10-by-4 example, the
            // right-hand end point is added here at the current x with the toggled y.
            if(points.Count < Segment + 1)
               points.Add(new Point3D(x - Width / 2, y - Height / 2));

            if (Reverse)
                points.Reverse();

            return points;

        }


        public override void ConvertDimension(UserUnits OldUnit, UserUnits Unit)
        {
            base.ConvertDimension(OldUnit, Unit);

            Width = (float)DimensionConverter.ConvertDimension(OldUnit, Width, Unit);
            Height = (float)DimensionConverter.ConvertDimension(OldUnit, Height, Unit);
        }

        private void AdjustDimensions()
        {
            
            // Negative counts are flipped and fractions are dropped, so 5.7 becomes 5 here and
            // then 6 below.
            Segment = (int)(Segment < 0 ? Segment * -1 : Segment);

            // An even count makes the line end on the bottom edge, where it started.
            if (Segment % 2 != 0)
                Segment++;
        }


    }
}

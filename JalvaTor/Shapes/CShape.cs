/*
 * Builds the outline of a C shape: a rounded rectangle centred on the origin whose right side is
 * open between two points that sit Segment away from the top and bottom corners. SetDefaults fills
 * the sizes from settings, and ConvertDimension rescales them. Each Draw first runs
 * AdjustDimensions, which writes corrected values back into the properties. It then walks
 * counter-clockwise from the upper open end, through the four corners, to the lower open end.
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
    [DisplayNameLocalized(typeof(Properties.Resources), "CShape")]
    public class CShape : WeldShapesBase
    {
        public override String Name
        {
            get { return "CShape"; }
        }

        public override System.Drawing.Bitmap IconImage
        {
            get { return new System.Drawing.Bitmap(Resources.CShape); }
        }

        public override OperatingMode OperatingMode
        {
            get { return OperatingMode.Vectors; }
        }

        public override System.Windows.Forms.Keys ShortcutKeys
        {
            get { return System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt; }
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

        [DescriptionLocalized(typeof(Properties.Resources), "SegmentDescription")]
        [DisplayNameLocalized(typeof(Properties.Resources), "Segment")]    
        public float Segment { get; set; }

        public CShape()  
            : base()
        {
        }

        /// <summary>
        /// Base defaults are applied first, then the four sizes come from the shared settings, with
        /// CornerRadius taken from the curve radius default.
        /// </summary>
        public override void SetDefaults(EVRARIAWeldConfig.SettingsClass settings)
        {
            base.SetDefaults(settings);
            Width = settings.DefaultWidth;
            Height = settings.DefaultHeight;
            CornerRadius = settings.DefaultCurveRadius;
            Segment = settings.DefaultSegment;
        }

        /// <summary>
        /// Corners 1P to 4P run clockwise from bottom-right. Each arc gets two tangent points
        /// CornerRadius away from its corner along the two adjoining sides, with the corner passed
        /// third to Utils.GetCurvePoints.
        /// </summary>
        public override List<Point3D> Draw()
        {
            AdjustDimensions();
            List<Point3D> points = new List<Point3D>();

            Point3D point4P = new Point3D(-Width / 2, -Height / 2, 0.0);
            Point3D point3P = new Point3D(-Width / 2, Height / 2, 0.0);
            Point3D point2P = new Point3D(Width / 2, Height / 2, 0.0);
            Point3D point1P = new Point3D(Width / 2, -Height / 2, 0.0);

            // The start point lies on the right edge, Segment below the top-right corner. Because
            // AdjustDimensions keeps Segment at least CornerRadius, it never lies above that
            // corner's first tangent point.
            Point3D point1 = new Point3D(point2P.X, point2P.Y - Segment, 0.0);
            points.Add(point1);

            Point3D tp1 = new Point3D(point2P.X, point2P.Y - CornerRadius, 0.0);
            Point3D tp2 = new Point3D(point2P.X - CornerRadius, point2P.Y, 0.0);
            points.AddRange(Utils.GetCurvePoints(tp1, tp2, point2P));


            // Tangent points are listed in travel order, so each arc leads from the side just
            // walked to the next side.
            tp1 = new Point3D(point3P.X + CornerRadius, point3P.Y, 0.0);
            tp2 = new Point3D(point3P.X, point3P.Y - CornerRadius, 0.0);
            points.AddRange(Utils.GetCurvePoints(tp1, tp2, point3P));

            tp1 = new Point3D(point4P.X, point4P.Y + CornerRadius, 0.0);
            tp2 = new Point3D(point4P.X + CornerRadius, point4P.Y, 0.0);
            points.AddRange(Utils.GetCurvePoints(tp1, tp2, point4P));


            tp1 = new Point3D(point1P.X - CornerRadius, point1P.Y, 0.0);
            tp2 = new Point3D(point1P.X, point1P.Y + CornerRadius, 0.0);
            points.AddRange(Utils.GetCurvePoints(tp1, tp2, point1P));


            //Add last segment
            Point3D point2 = new Point3D(point1P.X, point1P.Y + Segment, 0.0);
            // The end point mirrors the start, Segment above the bottom-right corner, so the
            // opening spans Height minus twice Segment.
            points.Add(point2);

            // Reverse only flips the finished list, so the same outline runs clockwise.
            if (Reverse)
                points.Reverse();
            return points;
        }



        public override void ConvertDimension(UserUnits OldUnit, UserUnits Unit)
        {
            base.ConvertDimension(OldUnit, Unit);
            this.Height = (float)DimensionConverter.ConvertDimension(OldUnit, Height, Unit);
            this.Width = (float)DimensionConverter.ConvertDimension(OldUnit, Width, Unit);
            this.Segment = (float)DimensionConverter.ConvertDimension(OldUnit, Segment, Unit);
            this.CornerRadius = (float)DimensionConverter.ConvertDimension(OldUnit, CornerRadius, Unit);
        }

        /// <summary>
        /// For example, Width 10, Height 6, CornerRadius -5 and Segment 1 give CornerRadius 5,
        /// which is clamped to 6 / 2 = 3, and Segment is then raised to 3. A negative Segment is
        /// never flipped, but it is raised to the non-negative radius.
        /// </summary>
        private void AdjustDimensions()
        {
            //Make sure nothing is negative
            Height = Height < 0 ? Height * -1 : Height;
            Width = Width < 0 ? Width * -1 : Width;


            CornerRadius = CornerRadius < 0 ? CornerRadius * -1 : CornerRadius;
            float dim = Height > Width ? Width : Height;
            if (CornerRadius > dim / 2)
                CornerRadius = dim / 2;

            if (Segment < CornerRadius)
                Segment = CornerRadius;
        }
    }
}

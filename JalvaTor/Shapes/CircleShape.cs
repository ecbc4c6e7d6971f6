/*
 * Produces points along a circular arc of radius Radius centred on the origin, from StartAngle to
 * EndAngle in degrees. The constructor defaults to a full turn, and SetDefaults supplies only the
 * radius. ConvertDimension rescales only Radius, because the angles are not lengths. Draw splits
 * the span into equal angular steps and turns each angle into a point through GeneratePoint.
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
    [DisplayNameLocalized(typeof(Properties.Resources), "Circle")]
    public class CircleShape : WeldShapesBase
    {
        public override String Name
        {
            get { return "Circle"; }
        }

        public override System.Drawing.Bitmap IconImage
        {
            get { return new System.Drawing.Bitmap(Resources.Circle); }
        }

        public override OperatingMode OperatingMode
        {
            get { return OperatingMode.Vectors; }
        }

        public override System.Windows.Forms.Keys ShortcutKeys
        {
            get { return System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt; }
        }
       

        [DescriptionLocalized(typeof(Properties.Resources), "RadiusDescription")]
        [DisplayNameLocalized(typeof(Properties.Resources), "Radius")]  
        public double Radius { get; set; }

        [DescriptionLocalized(typeof(Properties.Resources), "StartAngleDescription")]
        [DisplayNameLocalized(typeof(Properties.Resources), "StartAngle")]
        public int StartAngle { get; set; }

        [DescriptionLocalized(typeof(Properties.Resources), "EndAngleDescription")]
        [DisplayNameLocalized(typeof(Properties.Resources), "EndAngle")]
        public int EndAngle { get; set; }

         
      

        public CircleShape()  : base()
        {
            StartAngle = 0;
            EndAngle = 360;
        }

        public override void SetDefaults(EVRARIAWeldConfig.SettingsClass settings)
        {
            base.SetDefaults(settings);
            Radius = settings.CircleRadius;
        }


        public override void ConvertDimension(UserUnits OldUnit, UserUnits Unit)
        {
            base.ConvertDimension(OldUnit, Unit);

            this.Radius = DimensionConverter.ConvertDimension(OldUnit, Radius, Unit);
        }

        public override List<Point3D> Draw()
        {
            List<Point3D> points = new List<Point3D>();
            int segments = 50; // total circle segments
            // The segment count scales with the span at 50 per full turn, and Math.Round rounds
            // halves to even. A span of 0 to 90 gives 4500 / 360 = 12.5, which rounds to 12.
            int segCount = (int)Math.Round((double)(Math.Abs(StartAngle - EndAngle) * segments / 360f));
            // Integer spans of 3 degrees or less, including equal angles, round to 0. Forcing 1
            // keeps the step finite and still yields two points.
            if (segCount == 0)
                segCount = 1;

            double angle = StartAngle;
            // The step keeps its sign, so an EndAngle below StartAngle walks the arc clockwise.
            double step = (double)(EndAngle - StartAngle) / (double)segCount;
            // The loop is inclusive, so it yields segCount + 1 points. For 0 to 360 that is 51,
            // and the last one lands back at the start to close the circle.
            for (int i = 0; i <= segCount; i++)
            {
                points.Add(GeneratePoint(angle));
                angle += step;
            }

            if (Reverse)
                points.Reverse();

            return points;
        }


        private Point3D GeneratePoint(double angle)
		{
			// Angles are kept in degrees and converted to radians here for Math.Cos and Math.Sin.
			double angleRad = angle * Math.PI / 180.0;
			return new Point3D(Radius * Math.Cos(angleRad), Radius * Math.Sin(angleRad));
		}
    }
}

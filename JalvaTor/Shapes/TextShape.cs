/*
 * Turns a string into weld strokes. MakeStrokes lays the text out as GDI+ glyph outlines, flattens
 * curves into straight segments and splits them into one stroke per figure. It then scales the
 * strokes to Height and centres them; StrokeShape applies Reverse and the base class places the
 * result. SetDefaults and ConvertDimension handle Height only, because Text and FontName are set
 * in the constructor and carry no unit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using ScanPackHelper;
using devDept.Geometry;
using JalvaTor.Helpers;
using JalvaTor.Units;

namespace JalvaTor.Shapes
{
    /// <summary>
    /// The outline of a text in a font, Height being the font's em size, centred on the origin.
    /// </summary>
    [Serializable]
    [DisplayNameLocalized(typeof(Properties.Resources), "TextShape")]
    public class TextShape : StrokeShape
    {
        public override String Name
        {
            get { return "Text"; }
        }

        public override System.Drawing.Bitmap IconImage
        {
            get { return new System.Drawing.Bitmap(Resources.TextWeld); }
        }

        public override OperatingMode OperatingMode
        {
            get { return OperatingMode.Vectors; }
        }

        public override System.Windows.Forms.Keys ShortcutKeys
        {
            get { return System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt; }
        }

        [DescriptionLocalized(typeof(Properties.Resources), "TextDescription")]
        [DisplayNameLocalized(typeof(Properties.Resources), "Text")]
        public string Text { get; set; }

        [DescriptionLocalized(typeof(Properties.Resources), "FontNameDescription")]
        [DisplayNameLocalized(typeof(Properties.Resources), "FontName")]
        public string FontName { get; set; }

        [DescriptionLocalized(typeof(Properties.Resources), "HeightDescription")]
        [DisplayNameLocalized(typeof(Properties.Resources), "Height")]
        public float Height { get; set; }

        public TextShape() : base()
        {
            Text = "Text";
            // A new shape starts with the name of the generic sans-serif family that GDI+
            // supplies.
            FontName = FontFamily.GenericSansSerif.Name;
        }

        public override void SetDefaults(EVRARIAWeldConfig.SettingsClass settings)
        {
            base.SetDefaults(settings);
            Height = settings.DefaultHeight;
        }

        public override void ConvertDimension(UserUnits OldUnit, UserUnits Unit)
        {
            base.ConvertDimension(OldUnit, Unit);
            Height = (float)DimensionConverter.ConvertDimension(OldUnit, Height, Unit);
        }

        /// <summary>
        /// Each closed figure of the glyph outlines is a stroke ending on its first point. The
        /// outline is made at em size 100 and scaled, so the flattening stays fine at any Height.
        /// </summary>
        protected override List<List<Point3D>> MakeStrokes()
        {
            var strokes = new List<List<Point3D>>();
            using (var path = new GraphicsPath())
            using (var family = new FontFamily(FontName))
            {
                // A null Text is laid out as empty, and the generic typographic format adds no
                // extra padding around the glyphs.
                path.AddString(Text ?? "", family, (int)FontStyle.Regular, 100f, new PointF(0, 0), StringFormat.GenericTypographic);
                // Text that gives no outline points returns the empty list here, without going
                // through Centred.
                if (path.PointCount == 0)
                    return strokes;
                // A tolerance of 0.2 at em size 100 is 0.002 of the em, so a Height of 5 keeps the
                // flattening error near 0.01.
                path.Flatten(new Matrix(), 0.2f);
                PointF[] pts = path.PathPoints;
                byte[] types = path.PathTypes;
                // Height 5 gives a scale of 0.05, so an outline point at (40, 70) becomes (2,
                // -3.5).
                double scale = Height / 100.0;
                for (int i = 0; i < pts.Length; i++)
                {
                    // Only the low type bits are compared, because flag bits such as CloseSubpath
                    // can be set on the same point. Each Start point opens a new stroke, and the
                    // points after it join that stroke.
                    if ((types[i] & (byte)PathPointType.PathTypeMask) == (byte)PathPointType.Start)
                        strokes.Add(new List<Point3D>());
                    var stroke = strokes[strokes.Count - 1];
                    // The outline's y runs down the page; the weld's runs up.
                    stroke.Add(new Point3D(pts[i].X * scale, -pts[i].Y * scale));
                    // The flag is tested as a bit because it is combined with the point's type.
                    // Without the copied first point, the closing edge of each figure would not be
                    // welded.
                    if ((types[i] & (byte)PathPointType.CloseSubpath) != 0)
                        stroke.Add(stroke[0]);
                }
            }
            // The box of all strokes together is centred, not each letter on its own, so the
            // letters keep their places relative to each other.
            return Centred(strokes);
        }
    }
}

/*
 * Turns a text string into single-stroke paths from a named Hershey font, centred on the origin,
 * for vector welding. SetDefaults takes the font size from the settings, and ConvertDimension
 * rescales it with the shape's other dimensions when the user unit changes. MakeStrokes loads the
 * font by name and asks it for the strokes of Text at FontSize.
 */
using System;
using System.Collections.Generic;
using ScanPackHelper;
using devDept.Geometry;
using JalvaTor.Helpers;
using JalvaTor.Helpers.HersheyFonts;
using JalvaTor.Units;

namespace JalvaTor.Shapes
{
    /// <summary>
    /// A text in single strokes of a Hershey font, capitals FontSize high, centred on the origin.
    /// </summary>
    [Serializable]
    [DisplayNameLocalized(typeof(Properties.Resources), "HersheyText")]
    public class HersheyTextShape : StrokeShape
    {
        public override String Name
        {
            get { return "HersheyText"; }
        }

        public override System.Drawing.Bitmap IconImage
        {
            get { return new System.Drawing.Bitmap(Resources.HersheyText); }
        }

        public override OperatingMode OperatingMode
        {
            get { return OperatingMode.Vectors; }
        }

        public override System.Windows.Forms.Keys ShortcutKeys
        {
            get { return System.Windows.Forms.Keys.H | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt; }
        }

        [DescriptionLocalized(typeof(Properties.Resources), "TextDescription")]
        [DisplayNameLocalized(typeof(Properties.Resources), "Text")]
        public string Text { get; set; }

        [DescriptionLocalized(typeof(Properties.Resources), "HersheyFontNameDescription")]
        [DisplayNameLocalized(typeof(Properties.Resources), "FontName")]
        public string FontName { get; set; }

        [DescriptionLocalized(typeof(Properties.Resources), "FontSizeDescription")]
        [DisplayNameLocalized(typeof(Properties.Resources), "FontSize")]
        public float FontSize { get; set; }

        public HersheyTextShape() : base()
        {
            Text = "Text";
            // The default font name; FontSize stays 0 until SetDefaults sets it.
            FontName = "futural";
        }

        public override void SetDefaults(EVRARIAWeldConfig.SettingsClass settings)
        {
            base.SetDefaults(settings);
            // Set after the base defaults so the settings value is the one kept.
            FontSize = settings.HersheyFontsize;
        }

        public override void ConvertDimension(UserUnits OldUnit, UserUnits Unit)
        {
            base.ConvertDimension(OldUnit, Unit);
            // Without this the size would keep its old number in the new unit, and the welded text
            // would change its real size.
            FontSize = (float)DimensionConverter.ConvertDimension(OldUnit, FontSize, Unit);
        }

        protected override List<List<Point3D>> MakeStrokes()
        {
            // The font is loaded on every call, so a change to FontName or Text takes effect the
            // next time strokes are made.
            return Centred(HersheyFont.Load(FontName).GetStrokes(Text, FontSize));
        }
    }
}

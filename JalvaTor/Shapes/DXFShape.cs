/*
 * Reads a DXF drawing with Eyeshot's ReadDXF and hands its entities to ImportedShape, which turns
 * them into paths. The other members only supply the shape's name, icon, Vectors mode, Ctrl+Alt+D
 * shortcut and the file dialog's filter.
 */
using System;
using System.Collections.Generic;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using JalvaTor.Helpers;

namespace JalvaTor.Shapes
{
    /// <summary>
    /// The geometry of a DXF drawing's lines, polylines, arcs and circles.
    /// </summary>
    [Serializable]
    [DisplayNameLocalized(typeof(Properties.Resources), "DXF")]
    public class DXFShape : ImportedShape
    {
        public override String Name
        {
            get { return "DXF"; }
        }

        public override System.Drawing.Bitmap IconImage
        {
            get { return new System.Drawing.Bitmap(Resources.DXF); }
        }

        public override OperatingMode OperatingMode
        {
            get { return OperatingMode.Vectors; }
        }

        public override System.Windows.Forms.Keys ShortcutKeys
        {
            get { return System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt; }
        }

        protected override string Filter
        {
            // Uses the "description|pattern" form, so the open dialog lists only .dxf files.
            get { return "DXF drawings (*.dxf)|*.dxf"; }
        }

        public DXFShape() : base()
        {
        }

        protected override List<Entity> Read(string fileName)
        {
            var reader = new ReadDXF(fileName);
            // DoWork has to run before Entities holds the file's entities.
            reader.DoWork();
            return reader.Entities;
        }
    }
}

/*
 * Imports an STL mesh as a weld. It supplies the two STL-specific pieces that ImportedShape lets
 * it override: the file filter text and a reader that hands the file to Eyeshot's ReadSTL and
 * returns the entities it produces.
 */
using System;
using System.Collections.Generic;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using JalvaTor.Helpers;

namespace JalvaTor.Shapes
{
    /// <summary>
    /// The geometry of an STL mesh's facets, each a closed three-sided path.
    /// </summary>
    [Serializable]
    [DisplayNameLocalized(typeof(Properties.Resources), "STL")]
    public class STLShape : ImportedShape
    {
        public override String Name
        {
            get { return "STL"; }
        }

        public override System.Drawing.Bitmap IconImage
        {
            get { return new System.Drawing.Bitmap(Resources.STL); }
        }

        public override OperatingMode OperatingMode
        {
            get { return OperatingMode.Vectors; }
        }

        public override System.Windows.Forms.Keys ShortcutKeys
        {
            get { return System.Windows.Forms.Keys.M | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt; }
        }

        protected override string Filter
        {
            // Written in the description|pattern form of a Windows Forms file dialog filter.
            get { return "STL meshes (*.stl)|*.stl"; }
        }

        public STLShape() : base()
        {
        }

        protected override List<Entity> Read(string fileName)
        {
            var reader = new ReadSTL(fileName);
            // DoWork reads the file before Entities is taken, so these two calls must stay in this
            // order.
            reader.DoWork();
            return reader.Entities;
        }
    }
}

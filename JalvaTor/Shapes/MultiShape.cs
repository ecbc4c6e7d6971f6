/*
 * Groups child shapes into one weld. Each child's strokes are built with the child's own Reverse
 * and placed at its own Center and Rotation, then joined in list order. StrokeShape reverses the
 * whole set when this shape's Reverse is set, and this shape's PlacedStrokes applies its own
 * Center and Rotation on top. ConvertDimension passes unit changes down to every child, so the
 * whole group stays in one unit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Linq;
using ScanPackHelper;
using devDept.Geometry;
using JalvaTor.Helpers;

namespace JalvaTor.Shapes
{
    /// <summary>
    /// One weld made of several shapes in turn, each placed at its own Center and Rotation.
    /// </summary>
    [Serializable]
    [DisplayNameLocalized(typeof(Properties.Resources), "Multi")]
    public class MultiShape : StrokeShape
    {
        public override String Name
        {
            get { return "Multi"; }
        }

        public override System.Drawing.Bitmap IconImage
        {
            get { return new System.Drawing.Bitmap(Resources.Multi); }
        }

        public override OperatingMode OperatingMode
        {
            get { return OperatingMode.Vectors; }
        }

        public override System.Windows.Forms.Keys ShortcutKeys
        {
            get { return System.Windows.Forms.Keys.U | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt; }
        }

        [Editor(typeof(ShapeCollectionEditor), typeof(UITypeEditor))]
        [DescriptionLocalized(typeof(Properties.Resources), "ShapesDescription")]
        [DisplayNameLocalized(typeof(Properties.Resources), "Shapes")]
        public List<WeldShapesBase> Shapes { get; set; } = new List<WeldShapesBase>();

        public MultiShape() : base()
        {
        }

        public override void ConvertDimension(UserUnits OldUnit, UserUnits Unit)
        {
            base.ConvertDimension(OldUnit, Unit);
            Shapes.ForEach(s => s.ConvertDimension(OldUnit, Unit));
        }

        protected override List<List<Point3D>> MakeStrokes()
        {
            // Two children with two strokes and one stroke give three strokes, the first child's
            // first.
            return Shapes.SelectMany(s => s.PlacedStrokes()).ToList();
        }

        /// <summary>Lets the property grid add any shape but another MultiShape.</summary>
        private class ShapeCollectionEditor : CollectionEditor
        {
            public ShapeCollectionEditor(Type type) : base(type)
            {
            }

            /// <summary>
            /// Offers every non-abstract subclass of WeldShapesBase in that class's assembly,
            /// including indirect ones such as TextShape, but not MultiShape itself, so a group
            /// cannot be added inside a group from the grid.
            /// </summary>
            protected override Type[] CreateNewItemTypes()
            {
                return typeof(WeldShapesBase).Assembly.GetTypes()
                    .Where(t => t.IsSubclassOf(typeof(WeldShapesBase)) && !t.IsAbstract && t != typeof(MultiShape)).ToArray();
            }
        }
    }
}

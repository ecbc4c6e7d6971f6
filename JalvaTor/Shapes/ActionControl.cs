/*
 * Defines a weld-list item that produces no geometry and only holds a wait time in seconds, one
 * second by default, which the welding sequence carries out in its turn. Its name, icon, Vectors
 * mode and Ctrl+Alt+W shortcut present it alongside the other shapes.
 */
using System;
using System.Collections.Generic;
using devDept.Geometry;
using JalvaTor.Helpers;

namespace JalvaTor.Shapes
{
    /// <summary>
    /// No weld: a wait of WaitTime seconds that the welding sequence carries out in its turn.
    /// </summary>
    [Serializable]
    [DisplayNameLocalized(typeof(Properties.Resources), "Action")]
    public class ActionControl : WeldShapesBase
    {
        public override String Name
        {
            get { return "Action"; }
        }

        public override System.Drawing.Bitmap IconImage
        {
            get { return new System.Drawing.Bitmap(Resources.Action); }
        }

        public override OperatingMode OperatingMode
        {
            get { return OperatingMode.Vectors; }
        }

        public override System.Windows.Forms.Keys ShortcutKeys
        {
            get { return System.Windows.Forms.Keys.W | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt; }
        }

        [DescriptionLocalized(typeof(Properties.Resources), "WaitTimeDescription")]
        [DisplayNameLocalized(typeof(Properties.Resources), "WaitTime")]
        public double WaitTime { get; set; }

        public ActionControl() : base()
        {
            // The default wait is one second.
            WaitTime = 1.0;
        }

        /// <summary>Nothing to weld.</summary>
        public override List<Point3D> Draw()
        {
            // A new empty list each time, so the sequence gets no points to weld for this item.
            return new List<Point3D>();
        }
    }
}

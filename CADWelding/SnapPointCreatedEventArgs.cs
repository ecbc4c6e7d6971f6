/*
 * Event data reporting a snapped 3D point together with the objectSnapType value that says which
 * kind of snap produced it.
 */
namespace CADWelding
{
    using System;

    using devDept.Geometry;

    public class SnapPointCreatedEventArgs : EventArgs
    {
        public Point3D SnapPoint { get; set; }
        public objectSnapType SnapType { get; set; }

        public SnapPointCreatedEventArgs(Point3D snapPoint, objectSnapType snapType)
        {
            this.SnapPoint = snapPoint;
            this.SnapType = snapType;
        }
    }
}

/*
 * Event data pairing a list of 3D points with a tag string; the constructor stores the caller's
 * list itself, not a copy.
 */
namespace CADWelding
{
    using System;
    using System.Collections.Generic;

    using devDept.Geometry;

    public class PointsCreatedEventArgs: EventArgs
    {
        public List<Point3D> Points { get; set; }
        public string Tag { get; set; }

        public PointsCreatedEventArgs(List<Point3D> points, string tag)
        {
            this.Points = points;
            this.Tag = tag;
        }
    }
}

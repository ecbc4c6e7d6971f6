// Stand-in for devDept Eyeshot (commercial CAD control): the entities a viewport draws,
// each a set of paths in world coordinates.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>Base of everything a viewport draws.</summary>
    public abstract class Entity
    {
        public object EntityData { get; set; }

        public Color Color { get; set; } = Color.Black;

        public bool Selected { get; set; }

        /// <summary>The entity as polylines in world coordinates; a one-point path is a spot.</summary>
        public abstract List<Point3D[]> GetPaths();

        public abstract void TransformBy(Transformation transformation);

        /// <summary>Lowest corner of the box round the entity.</summary>
        public Point3D BoxMin { get { return Box()[0]; } }

        /// <summary>Extent of the box round the entity along each axis.</summary>
        public Point3D BoxSize
        {
            get { var b = Box(); return new Point3D(b[1].X - b[0].X, b[1].Y - b[0].Y, b[1].Z - b[0].Z); }
        }

        private Point3D[] Box()
        {
            var all = GetPaths().SelectMany(p => p).ToList();
            if (all.Count == 0)
                return new[] { new Point3D(), new Point3D() };
            return new[] { new Point3D(all.Min(p => p.X), all.Min(p => p.Y), all.Min(p => p.Z)),
                           new Point3D(all.Max(p => p.X), all.Max(p => p.Y), all.Max(p => p.Z)) };
        }
    }

    public class Line : Entity
    {
        public Point3D StartPoint, EndPoint;

        public Line(Point3D start, Point3D end) { StartPoint = start; EndPoint = end; }

        public override List<Point3D[]> GetPaths() { return new List<Point3D[]> { new[] { StartPoint, EndPoint } }; }

        public override void TransformBy(Transformation t) { StartPoint = t.Apply(StartPoint); EndPoint = t.Apply(EndPoint); }
    }

    /// <summary>Straight segments through the vertices, in order.</summary>
    public class Polyline : Entity
    {
        public Point3D[] Vertices;

        public Polyline(IEnumerable<Point3D> vertices) { Vertices = vertices.ToArray(); }

        public override List<Point3D[]> GetPaths() { return new List<Point3D[]> { Vertices }; }

        public override void TransformBy(Transformation t) { Vertices = Vertices.Select(t.Apply).ToArray(); }
    }

    /// <summary>Separate spots.</summary>
    public class PointEntity : Entity
    {
        public Point3D[] Positions;

        public PointEntity(IEnumerable<Point3D> positions) { Positions = positions.ToArray(); }

        public override List<Point3D[]> GetPaths() { return Positions.Select(p => new[] { p }).ToList(); }

        public override void TransformBy(Transformation t) { Positions = Positions.Select(t.Apply).ToArray(); }
    }

    /// <summary>A group of entities drawn, boxed and picked as one, under its own transformation.</summary>
    public class BlockReference : Entity
    {
        public List<Entity> Entities { get; private set; }

        public Transformation Transformation { get; set; } = new Transformation();

        public BlockReference(IEnumerable<Entity> entities) { Entities = entities.ToList(); }

        public override List<Point3D[]> GetPaths()
        {
            return Entities.SelectMany(e => e.GetPaths()).Select(p => p.Select(Transformation.Apply).ToArray()).ToList();
        }

        public override void TransformBy(Transformation t) { Transformation = t * Transformation; }
    }
}

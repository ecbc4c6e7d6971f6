// Stand-in for devDept Eyeshot (commercial CAD control): readers of ASCII DXF drawings
// (LINE, LWPOLYLINE, POLYLINE, ARC, CIRCLE) and of STL meshes (ASCII and binary).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.Eyeshot.Translators
{
    /// <summary>Reads the drawing's ENTITIES section into lines and polylines (arcs as polylines).</summary>
    public class ReadDXF
    {
        private readonly string fileName;

        public ReadDXF(string fileName) { this.fileName = fileName; }

        public List<Entity> Entities { get; } = new List<Entity>();

        public void DoWork()
        {
            var lines = File.ReadAllLines(fileName);
            var items = new List<KeyValuePair<string, List<KeyValuePair<int, string>>>>();
            string section = null;
            // Only groups inside the ENTITIES section are kept here; Eyeshot's own reader also
            // loads the drawing's layers, blocks and other tables, which this stub drops.
            for (int i = 0; i + 1 < lines.Length; i += 2)
            {
                int code = int.Parse(lines[i].Trim(), CultureInfo.InvariantCulture);
                string value = lines[i + 1].Trim();
                if (code == 2 && items.Count > 0 && items[items.Count - 1].Key == "SECTION")
                    section = value;
                if (code == 0)
                    items.Add(new KeyValuePair<string, List<KeyValuePair<int, string>>>(value, new List<KeyValuePair<int, string>>()));
                else if (items.Count > 0 && section == "ENTITIES")
                    items[items.Count - 1].Value.Add(new KeyValuePair<int, string>(code, value));
            }
            List<Point3D> polyline = null;
            bool polylineClosed = false;
            foreach (var item in items)
            {
                var g = item.Value;
                Func<int, double> num = c => g.Where(p => p.Key == c).Select(p => double.Parse(p.Value, CultureInfo.InvariantCulture)).FirstOrDefault();
                bool closed = ((int)num(70) & 1) == 1;
                switch (item.Key)
                {
                    case "LINE":
                        Entities.Add(new Line(new Point3D(num(10), num(20), num(30)), new Point3D(num(11), num(21), num(31))));
                        break;
                    case "LWPOLYLINE":
                        var xs = g.Where(p => p.Key == 10).ToList();
                        var ys = g.Where(p => p.Key == 20).ToList();
                        var pts = xs.Select((x, k) => new Point3D(double.Parse(x.Value, CultureInfo.InvariantCulture), double.Parse(ys[k].Value, CultureInfo.InvariantCulture), num(38))).ToList();
                        Entities.Add(new Polyline(closed ? pts.Concat(pts.Take(1)) : pts));
                        break;
                    case "POLYLINE":
                        polyline = new List<Point3D>();
                        polylineClosed = closed;
                        break;
                    case "VERTEX":
                        polyline?.Add(new Point3D(num(10), num(20), num(30)));
                        break;
                    case "SEQEND":
                        if (polyline != null)
                            Entities.Add(new Polyline(polylineClosed ? polyline.Concat(polyline.Take(1)) : polyline));
                        polyline = null;
                        break;
                    // Unlike Eyeshot, whose reader gives Arc and Circle curve entities, this stub
                    // flattens both into a Polyline of straight segments.
                    case "ARC":
                    case "CIRCLE":
                        double start = item.Key == "ARC" ? num(50) : 0, end = item.Key == "ARC" ? num(51) : 360;
                        if (end <= start)
                            end += 360;
                        // Fifty straight segments per full turn, as many as the span needs.
                        int n = Math.Max(1, (int)Math.Ceiling((end - start) * 50 / 360));
                        Entities.Add(new Polyline(Enumerable.Range(0, n + 1).Select(k => (start + (end - start) * k / n) * Math.PI / 180)
                            .Select(a => new Point3D(num(10) + num(40) * Math.Cos(a), num(20) + num(40) * Math.Sin(a), num(30)))));
                        break;
                }
            }
        }
    }

    /// <summary>Reads an STL mesh; each facet becomes a closed three-sided polyline.</summary>
    public class ReadSTL
    {
        private readonly string fileName;

        public ReadSTL(string fileName) { this.fileName = fileName; }

        public List<Entity> Entities { get; } = new List<Entity>();

        public void DoWork()
        {
            var bytes = File.ReadAllBytes(fileName);
            var vertices = new List<Point3D>();
            if (bytes.Length >= 84 && bytes.Length == 84 + 50 * (long)BitConverter.ToUInt32(bytes, 80))
            {
                // Binary: an 80-byte header, the facet count, then per facet a normal, three
                // vertices (floats) and two attribute bytes.
                for (int f = 84; f < bytes.Length; f += 50)
                    for (int v = 0; v < 3; v++)
                    {
                        int o = f + 12 + v * 12;
                        vertices.Add(new Point3D(BitConverter.ToSingle(bytes, o), BitConverter.ToSingle(bytes, o + 4), BitConverter.ToSingle(bytes, o + 8)));
                    }
            }
            else
            {
                foreach (var line in File.ReadAllLines(fileName).Select(l => l.Trim()).Where(l => l.StartsWith("vertex", StringComparison.OrdinalIgnoreCase)))
                {
                    var v = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Skip(1)
                        .Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                    vertices.Add(new Point3D(v[0], v[1], v[2]));
                }
            }
            // Each facet becomes a closed three-point outline here, whereas Eyeshot's STL reader
            // gives a Mesh entity.
            for (int i = 0; i + 2 < vertices.Count; i += 3)
                Entities.Add(new Polyline(new[] { vertices[i], vertices[i + 1], vertices[i + 2], vertices[i] }));
        }
    }
}

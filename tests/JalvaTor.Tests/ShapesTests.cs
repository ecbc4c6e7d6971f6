/*
 * Tests the weld shapes: the point paths they draw, reversal, text outlines, placement by centre
 * and rotation, and unit conversion. It also checks icons and shortcut keys, DXF and STL import,
 * and the import dialog that centres and fits a block. Near compares only X and Y, within 1e-6.
 * The Drawn rows feed one theory that checks each shape's path and its reverse.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using JalvaTor;
using JalvaTor.Shapes;
using ScanPackHelper;
using Xunit;

namespace JalvaTor.Tests
{
    public class ShapesTests
    {
        private static void Near(double x, double y, Point3D p)
        {
            // Z is ignored, so only the planar position is checked.
            Assert.True(Math.Abs(p.X - x) < 1e-6 && Math.Abs(p.Y - y) < 1e-6, string.Format("expected {0}, {1}; got {2}", x, y, p));
        }

        // Each shape on given sizes: count, first, last and the point at index `at`.
        public static IEnumerable<object[]> Drawn()
        {
            // The array is first X, first Y, last X, last Y, the index to check, and that point's
            // X and Y.
            Func<WeldShapesBase, int, double[], object[]> row = (s, n, v) => new object[] { s, n, v };
            yield return row(new PointShape(), 1, new double[] { 0, 0, 0, 0, 0, 0, 0 });
            // A 2 by 3 grid, 2 apart: the first row runs x -2, 0, 2 at y -1, so index 2 is (2,
            // -1).
            yield return row(new PointArray { Rows = 2, Columns = 3, Distance = 2 }, 6, new double[] { -2, -1, 2, 1, 2, 2, -1 });
            yield return row(new LineShape { Length = 10 }, 2, new double[] { -5, 0, 5, 0, 1, 5, 0 });
            // 51 points (50 chords) start and end at (10, 0); index 25, half-way, is (-10, 0).
            yield return row(new CircleShape { Radius = 10 }, 51, new double[] { 10, 0, 10, 0, 25, -10, 0 });
            yield return row(new RectangleShape { Width = 10, Height = 6, CornerRadius = 2 }, 45, new double[] { 5, 1, 5, 1, 11, -3, 3 });
            // Two turns out to radius 10: index 50 of 100 steps lies at radius 5, after one full
            // turn.
            yield return row(new SpiralShape { Radius = 10, Revolutions = 2 }, 101, new double[] { 0, 0, 10, 0, 50, 5, 0 });
            yield return row(new ZigZagShape { Width = 10, Height = 4, Segment = 4 }, 5, new double[] { -5, -2, 5, -2, 1, -2.5, 2 });
            yield return row(new CShape { Width = 10, Height = 10, CornerRadius = 2, Segment = 2 }, 46, new double[] { 5, 3, 5, -3, 12, -3, 5 });
            yield return row(new SShape { Width = 10, Height = 8 }, 73, new double[] { 5, 2, -5, -2, 36, 0, 0 });
            yield return row(new HersheyTextShape { Text = "L", FontSize = 21 }, 4, new double[] { -6, 10.5, 6, -10.5, 1, -6, -10.5 });
            var multi = new MultiShape();
            multi.Shapes.Add(new LineShape { Length = 10 });
            multi.Shapes.Add(new LineShape { Length = 10, Center = new Point3D(0, 5) });
            // The second line is centred at (0, 5), so its points are (-5, 5) and (5, 5) after the
            // first line's two.
            yield return row(multi, 4, new double[] { -5, 0, 5, 5, 2, -5, 5 });
        }

        [Theory]
        [MemberData(nameof(Drawn))]
        public void DrawGivesThePathAndReverseTurnsItRound(WeldShapesBase shape, int count, double[] v)
        {
            var points = shape.Draw();
            Assert.Equal(count, points.Count);
            Near(v[0], v[1], points[0]);
            Near(v[2], v[3], points[count - 1]);
            Near(v[5], v[6], points[(int)v[4]]);

            shape.Reverse = true;
            var reversed = shape.Draw();
            // Reversed in place, after the reversed path is drawn, to compare the two point by
            // point.
            points.Reverse();
            for (int i = 0; i < count; i++)
                Near(points[i].X, points[i].Y, reversed[i]);
        }

        [Fact]
        public void TextOutlineIsClosedFiguresCentredOnTheOrigin()
        {
            var strokes = new TextShape { Text = "I", Height = 20 }.Strokes();
            Assert.NotEmpty(strokes);
            var all = strokes.SelectMany(s => s).ToList();
            // Each stroke is closed: its last point repeats its first.
            Assert.All(strokes, s => Near(s[0].X, s[0].Y, s[s.Count - 1]));
            Assert.InRange(all.Max(p => p.Y) - all.Min(p => p.Y), 5, 20);
            // The centre of the bounding box must be at the origin.
            Near(0, 0, new Point3D((all.Min(p => p.X) + all.Max(p => p.X)) / 2, (all.Min(p => p.Y) + all.Max(p => p.Y)) / 2));
        }

        [Fact]
        public void CenterAndRotationPlaceThePoints()
        {
            var line = new LineShape { Length = 10, Center = new Point3D(1, 2), Rotation = new Point3D(0, 0, 90) };
            var placed = line.PlacedStrokes()[0];
            // The line runs (-5, 0) to (5, 0); turning 90 degrees about z gives (0, -5) and (0,
            // 5), and moving by (1, 2) gives (1, -3) and (1, 7).
            Near(1, -3, placed[0]);
            Near(1, 7, placed[1]);
        }

        [Fact]
        public void ConvertDimensionConvertsLengthsOnly()
        {
            var array = new PointArray { Rows = 2, Columns = 3, Distance = 25.4f, Center = new Point3D(50.8, 0), Rotation = new Point3D(0, 0, 45) };
            array.ConvertDimension(UserUnits.mm, UserUnits.inches);
            // 25.4 mm is 1 inch, and the centre at 50.8 mm becomes 2 inches; counts and angles
            // stay as they are.
            Assert.Equal(1, array.Distance, 5);
            Assert.Equal(2, array.Rows);
            Assert.Equal(3, array.Columns);
            Near(2, 0, array.Center);
            Assert.Equal(45, array.Rotation.Z);

            var circle = new CircleShape { Radius = 25.4, StartAngle = 10, EndAngle = 90 };
            circle.ConvertDimension(UserUnits.mm, UserUnits.inches);
            Assert.Equal(1, circle.Radius, 5);
            Assert.Equal(90, circle.EndAngle);
        }

        [Fact]
        public void EveryShapeHasAnIconAndItsOwnShortcut()
        {
            var shapes = new WeldShapesBase[] { new PointShape(), new PointArray(), new LineShape(), new CircleShape(), new RectangleShape(),
                new SpiralShape(), new ZigZagShape(), new CShape(), new SShape(), new TextShape(), new HersheyTextShape(),
                new DXFShape(), new STLShape(), new MultiShape(), new ActionControl() };
            foreach (var shape in shapes)
                using (var icon = shape.IconImage)
                    Assert.True(icon.Width > 0);
            // All 15 shortcut keys must be distinct.
            Assert.Equal(shapes.Length, shapes.Select(s => s.ShortcutKeys).Distinct().Count());
        }

        [Fact]
        public void DxfLinePolylineAndArcImportAsTheirGeometry()
        {
            string file = Path.GetTempFileName();
            // Group code 0 names each entity. Codes 10/20/30 give the start point and 11/21/31 the
            // end. The polyline has three vertices (90) and flag 1 for a closed shape, and the arc
            // has radius 40 with angles 50 and 51 in degrees.
            File.WriteAllText(file, string.Join("\n", "0", "SECTION", "2", "ENTITIES",
                "0", "LINE", "10", "0", "20", "0", "30", "0", "11", "10", "21", "0", "31", "0",
                "0", "LWPOLYLINE", "90", "3", "70", "1", "10", "0", "20", "0", "10", "10", "20", "0", "10", "10", "20", "5",
                "0", "ARC", "10", "0", "20", "0", "30", "0", "40", "5", "50", "0", "51", "90",
                "0", "ENDSEC", "0", "EOF"));
            var dxf = new DXFShape();
            dxf.ReadFile(file);
            File.Delete(file);

            var strokes = dxf.Strokes();
            // The closed three-vertex polyline gives 4 points, returning to (0, 0); the arc from 0
            // to 90 degrees gives 14 points from (5, 0) to (0, 5).
            Assert.Equal(new[] { 2, 4, 14 }, strokes.Select(s => s.Count));
            Near(10, 0, strokes[0][1]);
            Near(10, 5, strokes[1][2]);
            Near(0, 0, strokes[1][3]);
            Near(5, 0, strokes[2][0]);
            Near(0, 5, strokes[2][13]);
            // The drawn path joins all strokes: 2 + 4 + 14 = 20 points.
            Assert.Equal(20, dxf.Draw().Count);
        }

        [Fact]
        public void StlCubeImportsAsItsTwelveFacetsAsciiAndBinary()
        {
            // Two triangles on each of the six faces of the unit cube.
            var facets = new List<Point3D[]>();
            for (int axis = 0; axis < 3; axis++)
                for (int side = 0; side < 2; side++)
                {
                    Func<double, double, Point3D> p = (u, w) => axis == 0 ? new Point3D(side, u, w) : axis == 1 ? new Point3D(u, side, w) : new Point3D(u, w, side);
                    facets.Add(new[] { p(0, 0), p(1, 0), p(1, 1) });
                    facets.Add(new[] { p(0, 0), p(1, 1), p(0, 1) });
                }
            var ascii = new StringBuilder("solid cube\n");
            var binary = new MemoryStream();
            var writer = new BinaryWriter(binary);
            // Binary STL: an 80-byte header, the facet count, then per facet a 12-byte normal,
            // three vertices of three floats and a 2-byte attribute.
            writer.Write(new byte[80]);
            writer.Write((uint)facets.Count);
            foreach (var f in facets)
            {
                ascii.Append("facet normal 0 0 0\nouter loop\n");
                writer.Write(new byte[12]);
                foreach (var v in f)
                {
                    ascii.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "vertex {0} {1} {2}\n", v.X, v.Y, v.Z);
                    writer.Write((float)v.X); writer.Write((float)v.Y); writer.Write((float)v.Z);
                }
                ascii.Append("endloop\nendfacet\n");
                writer.Write((ushort)0);
            }
            ascii.Append("endsolid cube\n");

            string file = Path.GetTempFileName();
            foreach (var content in new[] { Encoding.ASCII.GetBytes(ascii.ToString()), binary.ToArray() })
            {
                File.WriteAllBytes(file, content);
                var stl = new STLShape();
                stl.ReadFile(file);
                var strokes = stl.Strokes();
                Assert.Equal(12, strokes.Count);
                // Each triangle is closed, so its first vertex comes again as a fourth point.
                Assert.All(strokes, s => Assert.Equal(4, s.Count));
                var box = new BlockReference(strokes.Select(s => new Polyline(s)));
                Assert.True(Point3D.AreEqual(new Point3D(0, 0, 0), box.BoxMin, 1e-9) && Point3D.AreEqual(new Point3D(1, 1, 1), box.BoxSize, 1e-9));
                // The order of facets and vertices is kept: the sixth facet's third vertex
                // matches.
                Assert.True(Point3D.AreEqual(facets[5][2], strokes[5][2], 1e-6));
            }
            File.Delete(file);
        }

        [Fact]
        public void ImportPreferenceMovesAndSizesTheBlockAndUncheckingRestoresIt()
        {
            using (var view = new CADWelding.CadWelding())
            {
                var block = new BlockReference(new[] { new Polyline(new[] { new Point3D(10, 20), new Point3D(50, 40) }) });
                view.Entities.Add(block);
                // The default welding surface is -50..50 on X and Y.
                using (var dialog = new Import_Preference(view, block, UserUnits.mm, new EVRARIAWeldConfig.WeldingSurfaceClass()))
                {
                    // Found by name through the nested controls.
                    var center = (CheckBox)dialog.Controls.Find("checkBoxMoveToTheCEnter", true)[0];
                    var fit = (CheckBox)dialog.Controls.Find("checkBoxSizeToFit", true)[0];
                    Action<double, double, double, double> box = (x, y, w, h) =>
                    {
                        Near(x, y, block.BoxMin);
                        Near(w, h, block.BoxSize);
                    };
                    center.Checked = true;
                    // Centred, the 40 by 20 box running from (10, 20) to (50, 40) starts at (-20,
                    // -10).
                    box(-20, -10, 40, 20);
                    center.Checked = false;
                    box(10, 20, 40, 20);
                    // Keeping the aspect ratio: min(100 / 40, 100 / 20) = 2.5, about the origin.
                    fit.Checked = true;
                    box(25, 50, 100, 50);
                    fit.Checked = false;
                    box(10, 20, 40, 20);
                    // Unchecked out of order: the undone shift is the one the fit has scaled.
                    center.Checked = true;
                    fit.Checked = true;
                    center.Checked = false;
                    // Centring shifts the block by (-30, -30), so its min is (-20, -10). Fitting
                    // scales that to (-50, -25) and the shift to (-75, -75). Undoing the scaled
                    // shift leaves (25, 50), the same as fitting alone.
                    box(25, 50, 100, 50);
                    fit.Checked = false;
                    box(10, 20, 40, 20);
                }
            }
        }
    }
}

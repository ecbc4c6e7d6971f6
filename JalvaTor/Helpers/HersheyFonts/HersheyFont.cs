using System;
using System.Collections.Generic;
using System.IO;
using devDept.Geometry;

namespace JalvaTor.Helpers.HersheyFonts
{
    /// <summary>
    /// A single-stroke Hershey font read from its .jhf file (as the hershey-fonts-data package
    /// installs them). Glyph n of the file is the character 32 + n.
    /// </summary>
    public class HersheyFont
    {
        /// <summary>Where the .jhf files are.</summary>
        public static string FontFolder = "/usr/share/hershey-fonts";

        private static readonly Dictionary<string, HersheyFont> loaded = new Dictionary<string, HersheyFont>();

        // Per glyph: left and right edge, then the coordinates; null marks a pen lift.
        private readonly List<int[]> bounds = new List<int[]>();
        private readonly List<List<int[]>> glyphs = new List<List<int[]>>();

        /// <summary>The font of that name (file name without .jhf), read once.</summary>
        public static HersheyFont Load(string name)
        {
            lock (loaded)
            {
                HersheyFont font;
                if (!loaded.TryGetValue(name, out font))
                    loaded[name] = font = new HersheyFont(File.ReadAllText(Path.Combine(FontFolder, name + ".jhf")));
                return font;
            }
        }

        /// <summary>
        /// Each record: a 5-column number, a 3-column count of coordinate pairs (the edges
        /// included), then the pairs as letters offset from 'R'; " R" lifts the pen. Long records
        /// go on over the next lines.
        /// </summary>
        private HersheyFont(string text)
        {
            int pos = 0;
            while (pos < text.Length)
            {
                if (text[pos] == '\r' || text[pos] == '\n') { pos++; continue; }
                int count = int.Parse(text.Substring(pos + 5, 3).Trim());
                pos += 8;
                var chars = new List<char>();
                while (chars.Count < 2 * count && pos < text.Length)
                {
                    if (text[pos] != '\r' && text[pos] != '\n')
                        chars.Add(text[pos]);
                    pos++;
                }
                bounds.Add(new[] { chars[0] - 'R', chars[1] - 'R' });
                var glyph = new List<int[]>();
                for (int i = 2; i + 1 < chars.Count; i += 2)
                    glyph.Add(chars[i] == ' ' && chars[i + 1] == 'R' ? null : new[] { chars[i] - 'R', chars[i + 1] - 'R' });
                glyphs.Add(glyph);
            }
        }

        /// <summary>
        /// The strokes of a line of text, the baseline at y = 0 and capitals height high (the
        /// Roman capitals span 21 units); characters the font lacks are left out.
        /// </summary>
        public List<List<Point3D>> GetStrokes(string text, double height)
        {
            var strokes = new List<List<Point3D>>();
            double scale = height / 21.0;
            int cursor = 0;
            foreach (char c in text ?? "")
            {
                int n = c - 32;
                if (n < 0 || n >= glyphs.Count)
                    continue;
                List<Point3D> stroke = null;
                foreach (var p in glyphs[n])
                {
                    if (p == null) { stroke = null; continue; }
                    if (stroke == null)
                        strokes.Add(stroke = new List<Point3D>());
                    // Glyph y runs down from the middle; the baseline is at 9.
                    stroke.Add(new Point3D((cursor + p[0] - bounds[n][0]) * scale, (9 - p[1]) * scale));
                }
                cursor += bounds[n][1] - bounds[n][0];
            }
            return strokes;
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ScanPackHelper;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using JalvaTor.Helpers;
using JalvaTor.Units;

namespace JalvaTor.Shapes
{
    /// <summary>
    /// The geometry of a drawing file the operator picks, kept in the shape as its paths.
    /// </summary>
    [Serializable]
    public abstract class ImportedShape : StrokeShape
    {
        [ReadOnly(true)]
        [DescriptionLocalized(typeof(Properties.Resources), "FileNameDescription")]
        [DisplayNameLocalized(typeof(Properties.Resources), "FileName")]
        public string FileName { get; set; }

        [Browsable(false)]
        public List<List<Point3D>> Paths { get; set; } = new List<List<Point3D>>();

        /// <summary>The open-file dialog's filter.</summary>
        protected abstract string Filter { get; }

        /// <summary>The file's entities.</summary>
        protected abstract List<Entity> Read(string fileName);

        /// <summary>Takes the file's geometry as it is in the file.</summary>
        public void ReadFile(string fileName)
        {
            FileName = fileName;
            Paths = Read(fileName).SelectMany(e => e.GetPaths()).Select(p => p.ToList()).ToList();
        }

        /// <summary>
        /// Asks the operator for a file, shows it in the view and lets Import_Preference move and
        /// size it; the geometry as the dialog leaves it is kept. False when the operator cancels.
        /// </summary>
        public bool Import(ViewportLayout viewport, UserUnits unit, EVRARIAWeldConfig.WeldingSurfaceClass weldingSurface)
        {
            using (var dialog = new OpenFileDialog { Filter = Filter })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
                ReadFile(dialog.FileName);
            }
            var block = new BlockReference(Paths.Select(p => new Polyline(p)));
            viewport.Entities.Add(block);
            viewport.ZoomFit();
            using (var preference = new Import_Preference(viewport, block, unit, weldingSurface))
                preference.ShowDialog();
            viewport.Entities.Remove(block);
            Paths = block.GetPaths().Select(p => p.ToList()).ToList();
            return true;
        }

        public override void ConvertDimension(UserUnits OldUnit, UserUnits Unit)
        {
            base.ConvertDimension(OldUnit, Unit);
            Func<double, double> c = v => DimensionConverter.ConvertDimension(OldUnit, v, Unit);
            Paths = Paths.Select(s => s.Select(p => new Point3D(c(p.X), c(p.Y), c(p.Z))).ToList()).ToList();
        }

        protected override List<List<Point3D>> MakeStrokes()
        {
            return Paths.Select(s => s.ToList()).ToList();
        }
    }
}

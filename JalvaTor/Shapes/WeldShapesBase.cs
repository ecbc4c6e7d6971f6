using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using ScanPackHelper;
using devDept.Geometry;
using JalvaTor.Helpers;
using JalvaTor.Units;

namespace JalvaTor.Shapes
{
    /// <summary>
    /// A weld of a job. Draw gives its path (or spots) round the origin; the job places it at
    /// Center, turned by Rotation (degrees about X, then Y, then Z).
    /// </summary>
    [Serializable]
    public abstract class WeldShapesBase
    {
        protected WeldShapesBase()
        {
            Id = Guid.NewGuid();
            Center = new Point3D();
            Rotation = new Point3D();
        }

        [Browsable(false)]
        public abstract string Name { get; }

        [Browsable(false)]
        public abstract System.Drawing.Bitmap IconImage { get; }

        [Browsable(false)]
        public abstract OperatingMode OperatingMode { get; }

        [Browsable(false)]
        public abstract System.Windows.Forms.Keys ShortcutKeys { get; }

        /// <summary>Set at start-up: whether the cell has a robot.</summary>
        public static bool RobotPresent { get; set; }

        [Browsable(false)]
        public Guid Id { get; set; }

        [DescriptionLocalized(typeof(Properties.Resources), "CenterDescription")]
        [DisplayNameLocalized(typeof(Properties.Resources), "Center")]
        public Point3D Center { get; set; }

        [DescriptionLocalized(typeof(Properties.Resources), "RotationDescription")]
        [DisplayNameLocalized(typeof(Properties.Resources), "Rotation")]
        public Point3D Rotation { get; set; }

        [DescriptionLocalized(typeof(Properties.Resources), "ReverseDescription")]
        [DisplayNameLocalized(typeof(Properties.Resources), "Reverse")]
        public bool Reverse { get; set; }

        /// <summary>The weld's points round the origin, in welding order.</summary>
        public abstract List<Point3D> Draw();

        /// <summary>The weld as separate strokes, the laser off between them; most shapes are one.</summary>
        public virtual List<List<Point3D>> Strokes()
        {
            return new List<List<Point3D>> { Draw() };
        }

        /// <summary>Turns about X, Y and Z by Rotation, then moves to Center.</summary>
        public Transformation GetTransformation()
        {
            Transformation rx = new Transformation(), ry = new Transformation(), rz = new Transformation(), move = new Transformation();
            rx.Rotation(Rotation.X * Math.PI / 180, new Vector3D(1, 0, 0));
            ry.Rotation(Rotation.Y * Math.PI / 180, new Vector3D(0, 1, 0));
            rz.Rotation(Rotation.Z * Math.PI / 180, new Vector3D(0, 0, 1));
            move.Translation(new Vector3D(Center.X, Center.Y, Center.Z));
            return move * rz * ry * rx;
        }

        /// <summary>The strokes placed in the job.</summary>
        public List<List<Point3D>> PlacedStrokes()
        {
            var t = GetTransformation();
            return Strokes().Select(s => s.Select(t.Apply).ToList()).ToList();
        }

        /// <summary>Converts the lengths: here Center; Rotation is in degrees and stays.</summary>
        public virtual void ConvertDimension(UserUnits OldUnit, UserUnits Unit)
        {
            Center = new Point3D(DimensionConverter.ConvertDimension(OldUnit, Center.X, Unit),
                DimensionConverter.ConvertDimension(OldUnit, Center.Y, Unit), DimensionConverter.ConvertDimension(OldUnit, Center.Z, Unit));
        }

        /// <summary>Gives a new shape the configured default sizes of the properties it has.</summary>
        public virtual void SetDefaults(EVRARIAWeldConfig.SettingsClass settings)
        {
            Rotation = new Point3D(0, 0, settings.DefaultRotation);
        }

        /// <summary>An independent deep copy with a new Id.</summary>
        public WeldShapesBase Copy()
        {
            WeldShapesBase copy = Deserialize(Serialize());
            copy.Id = Guid.NewGuid();
            return copy;
        }

        /// <summary>The shape as the job file stores it.</summary>
        public byte[] Serialize()
        {
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, this);
                return stream.ToArray();
            }
        }

        public static WeldShapesBase Deserialize(byte[] data)
        {
            using (var stream = new MemoryStream(data))
            {
                return (WeldShapesBase)new BinaryFormatter().Deserialize(stream);
            }
        }
    }
}

/*
 * Holds a shape's fill settings as five plain properties. The class and each property carry a
 * localized name and description, looked up in Resources, for display in a property grid.
 * TypeConverterAttribute attaches FillOptionsDataConverter for converting the object. The class is
 * marked Serializable so its values can go through standard .NET serialization.
 */
using JalvaTor.Helpers;
using JalvaTor.Properties;
using System;
using System.ComponentModel;

namespace JalvaTor.Shapes
{
    [Serializable]
    [DescriptionLocalized(typeof(Resources), "FillOptionsDescription")]
    [DisplayNameLocalized(typeof(Resources), "FillOptions")]
    [TypeConverter(typeof(FillOptionsDataConverter))]
    public class FillOptions
    {
        /// <summary>
        /// A new instance starts with zero beam diameter and angle, a pitch of 1.0, the outline
        /// included and uni-directional lines.
        /// </summary>
        public FillOptions()
        {
            BeamDiameter = 0;
            FillAngle = 0;
            FillPitch = 1.0;
            FillOutline = true;
            FillType = eFillType.LinesUniDirectional;
        }

        /// <summary>
        /// BeamDiameter
        /// </summary>
        [DescriptionLocalized(typeof(Resources), "BeamDiameterDescription")]
        [DisplayNameLocalized(typeof(Resources), "BeamDiameter")]
        public double BeamDiameter { get; set; }

        /// <summary>
        /// FillAngle
        /// </summary>
        [DescriptionLocalized(typeof(Resources), "FillAngleDescription")]
        [DisplayNameLocalized(typeof(Resources), "FillAngle")]
        public double FillAngle { get; set; }

        /// <summary>
        /// FillPitch
        /// </summary>
        [DescriptionLocalized(typeof(Resources), "FillPitchDescription")]
        [DisplayNameLocalized(typeof(Resources), "FillPitch")]
        public double FillPitch { get; set; }

        /// <summary>
        /// FillOutline
        /// </summary>
        [DescriptionLocalized(typeof(Resources), "FillOutlineDescription")]
        [DisplayNameLocalized(typeof(Resources), "FillOutline")]
        public bool FillOutline { get; set; }

        /// <summary>
        /// FillType
        /// </summary>
        [DescriptionLocalized(typeof(Resources), "FillTypeDescription")]
        [DisplayNameLocalized(typeof(Resources), "FillType")]
        public eFillType FillType { get; set; }
    }
}

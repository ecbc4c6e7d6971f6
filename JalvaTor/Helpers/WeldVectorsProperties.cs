/*
 * Holds the four float settings of a weld along vectors: velocity, laser power, pulse width and
 * pulse frequency. They are auto-properties with no range checks. VectorsWeldingData owns one
 * instance as its Vectors. The class-level TypeConverter and the resource keys on each property
 * shape how the object appears when edited.
 */
using JalvaTor.Classes;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;

namespace JalvaTor.Helpers
{
    [Serializable]
    [TypeConverter(typeof(WeldVectorsPropertiesConverter))]
    public class WeldVectorsProperties
    {
        /// <summary>
        /// Owning WeldingData; stored by the one-argument constructor and left null by the
        /// parameterless one.
        /// </summary>
        WeldingData ParentWeldingData = null;
        public WeldVectorsProperties() { }
        public WeldVectorsProperties(WeldingData parentWeldingData) => ParentWeldingData = parentWeldingData;

        /// <summary>
        /// Velocity takes any float, including zero or negative values.
        /// </summary>
        [DisplayNameLocalized(typeof(JalvaTor.Properties.Resources), "Velocity")]
        [DescriptionLocalized(typeof(JalvaTor.Properties.Resources), "VelocityWeldVectorsDescription")]
        public float WeldVelocity { get; set; }

        [DisplayNameLocalized(typeof(JalvaTor.Properties.Resources), "LaserPower")]
        [DescriptionLocalized(typeof(JalvaTor.Properties.Resources), "LaserPowerWeldVectorsDescription")]
        public float WeldLaserPower { get; set; }

        [DisplayNameLocalized(typeof(JalvaTor.Properties.Resources), "PulseWidth")]
        [DescriptionLocalized(typeof(JalvaTor.Properties.Resources), "PulseWidthWeldVectorsDescription")]
        public float WeldPulseWidth { get; set; }

        [DisplayNameLocalized(typeof(JalvaTor.Properties.Resources), "PulseFrequency")]
        [DescriptionLocalized(typeof(JalvaTor.Properties.Resources), "PulseFrequencyWeldVectorsDescription")]
        public float WeldPulseFreq { get; set; }
    }
}

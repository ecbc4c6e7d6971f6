/*
 * Holds the four float settings of a point weld: time, laser power, pulse frequency and pulse
 * width. They are auto-properties with no range checks. PointsWeldingData owns one instance as its
 * Points. The class-level TypeConverter and the resource keys on each property shape how the
 * object appears when edited.
 */
using JalvaTor.Classes;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;

namespace JalvaTor.Helpers
{
    [Serializable]
    [TypeConverter(typeof(WeldPointsPropertiesConverter))]
    public class WeldPointsProperties
    {
        /// <summary>
        /// Owning WeldingData; stored by the one-argument constructor and left null by the
        /// parameterless one.
        /// </summary>
        WeldingData ParentWeldingData = null;
        public WeldPointsProperties() { }
        public WeldPointsProperties(WeldingData parentWeldingData) => ParentWeldingData = parentWeldingData;

        [DisplayNameLocalized(typeof(JalvaTor.Properties.Resources), "Time")]
        [DescriptionLocalized(typeof(JalvaTor.Properties.Resources), "TimeWeldPointsDescription")]
        public float PointsWeldTime { get; set; }

        [DisplayNameLocalized(typeof(JalvaTor.Properties.Resources), "Power")]
        [DescriptionLocalized(typeof(JalvaTor.Properties.Resources), "PowerWeldPointsDescription")]
        public float PointsWeldLaserPower { get; set; }

        [DisplayNameLocalized(typeof(JalvaTor.Properties.Resources), "PulseFrequency")]
        [DescriptionLocalized(typeof(JalvaTor.Properties.Resources), "PulseFrequencyWeldPointsDescription")]
        public float PointsWeldPulseFreq { get; set; }

        /// <summary>
        /// Pulse width sits beside pulse frequency, and no check here ties the two values together.
        /// </summary>
        [DisplayNameLocalized(typeof(JalvaTor.Properties.Resources), "PulseWidth")]
        [DescriptionLocalized(typeof(JalvaTor.Properties.Resources), "PulseWidthWeldPointsDescription")]
        public float PointsWeldPulseWidth { get; set; }
    }
}

/*
 * Holds the wobble settings for point welds: a wobble type plus frequency, amplitude and delay as
 * floats. PointsWeldingData owns one instance as its Wobble and sets WobbleType to Off whenever
 * its WobbleOn flag is cleared. None of the properties checks its range.
 */
using JalvaTor.Classes;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;

namespace JalvaTor.Helpers
{
    [Serializable]
    [TypeConverter(typeof(WobblePointsPropertiesConverter))]
    public class WobblePointsProperties
    {
        /// <summary>
        /// Owning WeldingData; stored by the one-argument constructor and left null by the
        /// parameterless one.
        /// </summary>
        WeldingData ParentWeldingData = null;
        public WobblePointsProperties() { }
        public WobblePointsProperties(WeldingData parentWeldingData) => ParentWeldingData = parentWeldingData;

        /// <summary>
        /// PointsWeldingData.WobbleOn writes Off here when cleared, but a direct set can change the
        /// type regardless of that flag.
        /// </summary>
        [DisplayNameLocalized(typeof(JalvaTor.Properties.Resources), "Type")]
        [DescriptionLocalized(typeof(JalvaTor.Properties.Resources), "TypeWobbleDescription")]
        public eWobbleType WobbleType { get; set; }

        [DisplayNameLocalized(typeof(JalvaTor.Properties.Resources), "Frequency")]
        [DescriptionLocalized(typeof(JalvaTor.Properties.Resources), "FrequencyWobblePointsDescription")]
        public float PointsWobbleFreq { get; set; }

        [DisplayNameLocalized(typeof(JalvaTor.Properties.Resources), "Amplitude")]
        [DescriptionLocalized(typeof(JalvaTor.Properties.Resources), "AmplitudeWobblePointsDescription")]
        public float PointsWobbleAmplitude { get; set; }

        [DisplayNameLocalized(typeof(JalvaTor.Properties.Resources), "Delay")]
        [DescriptionLocalized(typeof(JalvaTor.Properties.Resources), "DelayWobblePointsDescription")]
        public float PointsWobbleTimeDelay { get; set; }
    }
}

/*
 * Holds the wobble settings for vector welds: a wobble type plus frequency, amplitude and delay as
 * floats. VectorsWeldingData owns one instance as its Wobble and sets WobbleType to Off whenever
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
    [TypeConverter(typeof(WobbleVectorsPropertiesConverter))]
    public class WobbleVectorsProperties
    {
        /// <summary>
        /// Owning WeldingData; stored by the one-argument constructor and left null by the
        /// parameterless one.
        /// </summary>
        WeldingData ParentWeldingData = null;
        public WobbleVectorsProperties() { }
        public WobbleVectorsProperties(WeldingData parentWeldingData) => ParentWeldingData = parentWeldingData;

        /// <summary>
        /// VectorsWeldingData.WobbleOn writes Off here when cleared, but a direct set can change
        /// the type regardless of that flag.
        /// </summary>
        [DisplayNameLocalized(typeof(JalvaTor.Properties.Resources), "Type")]
        [DescriptionLocalized(typeof(JalvaTor.Properties.Resources), "TypeWobbleDescription")]
        public eWobbleType WobbleType { get; set; }

        [DisplayNameLocalized(typeof(JalvaTor.Properties.Resources), "Frequency")]
        [DescriptionLocalized(typeof(JalvaTor.Properties.Resources), "FrequencyWobbleDescription")]
        public float WobbleFreq { get; set; }

        [DisplayNameLocalized(typeof(JalvaTor.Properties.Resources), "Amplitude")]
        [DescriptionLocalized(typeof(JalvaTor.Properties.Resources), "AmplitudeWobbleDescription")]
        public float WobbleAmplitude { get; set; }

        [DisplayNameLocalized(typeof(JalvaTor.Properties.Resources), "Delay")]
        [DescriptionLocalized(typeof(JalvaTor.Properties.Resources), "DelayWobbleDescription")]
        public float WobbleTimeDelay { get; set; }
    }
}

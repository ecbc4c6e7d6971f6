/*
 * Holds the five float settings of a keyhole step: time, delay, laser power, pulse width and pulse
 * frequency. They are plain auto-properties with no range checks, so any float is kept as set. The
 * class-level TypeConverter and the resource keys on each property shape how the object appears
 * when edited. VectorsWeldingData owns one instance as its KeyHole and writes 0 into KeyHoleTime
 * when its KeyHoleOn flag is cleared.
 */
using JalvaTor.Classes;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;

namespace JalvaTor.Helpers
{
    [Serializable]
    [TypeConverter(typeof(KeyHolePropertiesConverter))]
    public class KeyHoleProperties
    {
        /// <summary>
        /// Owning WeldingData; the one-argument constructor sets it and the parameterless one
        /// leaves it null.
        /// </summary>
        WeldingData ParentWeldingData = null;
        public KeyHoleProperties() { }
        public KeyHoleProperties(WeldingData _parentWeldingData) => ParentWeldingData = _parentWeldingData;

        /// <summary>
        /// Each property names two keys in JalvaTor.Properties.Resources, one for its label and one
        /// for its description.
        /// </summary>
        [DisplayNameLocalized(typeof(JalvaTor.Properties.Resources), "Time")]
        [DescriptionLocalized(typeof(JalvaTor.Properties.Resources), "TimeKeyHoleDescription")]
        public float KeyHoleTime { get; set; }

        [DisplayNameLocalized(typeof(JalvaTor.Properties.Resources), "Delay")]
        [DescriptionLocalized(typeof(JalvaTor.Properties.Resources), "DelayKeyHoleDescription")]
        public float KeyHoleDelay { get; set; }

        [DisplayNameLocalized(typeof(JalvaTor.Properties.Resources), "LaserPower")]
        [DescriptionLocalized(typeof(JalvaTor.Properties.Resources), "LaserPowerKeyHoleDescription")]
        public float KeyHoleLaserPower { get; set; }

        [DisplayNameLocalized(typeof(JalvaTor.Properties.Resources), "PulseWidth")]
        [DescriptionLocalized(typeof(JalvaTor.Properties.Resources), "PulseWidthKeyHoleDescription")]
        public float KeyHolePulseWidth { get; set; }

        [DisplayNameLocalized(typeof(JalvaTor.Properties.Resources), "PulseFrequency")]
        [DescriptionLocalized(typeof(JalvaTor.Properties.Resources), "PulseFrequencyKeyHoleDescription")]
        public float KeyHolePulseFreq { get; set; }
    }
}

/*
 * Groups the settings for vector welds into three child objects, for keyhole, weld vectors and
 * wobble, plus KeyHoleOn and WobbleOn flags. Both constructors build all three children, and only
 * the one-argument form hands the parent WeldingData down to them. Clearing a flag writes into the
 * matching child, so that child must already exist. Each getter reads only its own field and not
 * the child's values.
 */
using JalvaTor.Classes;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace JalvaTor.Helpers
{
    [Serializable]
    [TypeConverter(typeof(VectorsWeldingDataConverter))]
    public class VectorsWeldingData
    {
        WeldingData ParentWeldingData = null;
        private bool keyHoleOn = false;
        private bool wobbleOn = false;

        /// <summary>
        /// The parameterless constructor still creates all three children, so the flag setters have
        /// an object to write to. The children's parent references stay null.
        /// </summary>
        public VectorsWeldingData() { KeyHole = new KeyHoleProperties(); Vectors = new WeldVectorsProperties(); Wobble = new WobbleVectorsProperties(); }

        public VectorsWeldingData(WeldingData parentWeldingData)
        {
            ParentWeldingData = parentWeldingData;
            KeyHole = new KeyHoleProperties(parentWeldingData);
            Vectors = new WeldVectorsProperties(parentWeldingData);
            Wobble = new WobbleVectorsProperties(parentWeldingData);
        }

        [DisplayNameLocalized(typeof(JalvaTor.Properties.Resources), "KeyHoleOn")]
        [DescriptionLocalized(typeof(JalvaTor.Properties.Resources), "KeyHoleOnDescription")]
        public bool KeyHoleOn
        {
            get
            {
                return keyHoleOn;
            }
            // Only KeyHoleTime is zeroed when the flag is cleared; delay, power, pulse width and
            // frequency keep their values. Setting the flag back to true restores nothing. For
            // example, a time of 5 becomes 0 when the flag is set to false, and it stays 0 after
            // the flag is set to true again.
            set
            {
                keyHoleOn = value;
                if (!keyHoleOn)
                    KeyHole.KeyHoleTime = 0;
            }
        }

        [DisplayNameLocalized(typeof(JalvaTor.Properties.Resources), "KeyHole")]
        [DescriptionLocalized(typeof(JalvaTor.Properties.Resources), "KeyHoleDescription")]
        [TypeConverter(typeof(KeyHolePropertiesConverter))]
        public KeyHoleProperties KeyHole { get; set; }

        [DisplayNameLocalized(typeof(JalvaTor.Properties.Resources), "VectorsWeldingData")]
        [DescriptionLocalized(typeof(JalvaTor.Properties.Resources), "VectorsWeldingDataDescription")]
        [TypeConverter(typeof(WeldVectorsPropertiesConverter))]
        public WeldVectorsProperties Vectors { get; set; }

        [DisplayNameLocalized(typeof(JalvaTor.Properties.Resources), "WobbleOn")]
        [DescriptionLocalized(typeof(JalvaTor.Properties.Resources), "WobbleOnDescription")]
        public bool WobbleOn
        {
            get
            {
                return wobbleOn;
            }
            // False forces Wobble.WobbleType to Off. True leaves the stored type unchanged, so
            // after an off-then-on sequence the type is still Off until it is set again.
            set
            {
                wobbleOn = value;
                if (!wobbleOn)
                    Wobble.WobbleType = eWobbleType.Off;
            }
        }

        /// <summary>
        /// This child is where WobbleOn writes; replacing it with null makes a later WobbleOn =
        /// false throw.
        /// </summary>
        [DisplayNameLocalized(typeof(JalvaTor.Properties.Resources), "WobbleWeldingData")]
        [DescriptionLocalized(typeof(JalvaTor.Properties.Resources), "WobbleWeldingDataDescription")]
        [TypeConverter(typeof(WobbleVectorsPropertiesConverter))]
        public WobbleVectorsProperties Wobble { get; set; }
    }
}

/*
 * Groups the settings for point welds: a WeldPointsProperties for the weld itself, a
 * WobblePointsProperties for the wobble, and a WobbleOn flag. Both constructors create both
 * children, but only the one-argument form passes the parent WeldingData down to them.
 */
using JalvaTor.Classes;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace JalvaTor.Helpers
{
    [Serializable]
    [TypeConverter(typeof(PointsWeldingDataConverter))]
    public class PointsWeldingData
    {
        WeldingData ParentWeldingData = null;
        private bool wobbleOn = false;

        public PointsWeldingData() { Points = new WeldPointsProperties(); Wobble = new WobblePointsProperties(); }
        public PointsWeldingData(WeldingData parentWeldingData)
        {
            ParentWeldingData = parentWeldingData;
            Points = new WeldPointsProperties(ParentWeldingData);
            Wobble = new WobblePointsProperties(ParentWeldingData);
        }
        [TypeConverter(typeof(WeldPointsPropertiesConverter))]
        public WeldPointsProperties Points { get; set; }

        [TypeConverter(typeof(WobblePointsPropertiesConverter))]
        [DisplayNameLocalized(typeof(JalvaTor.Properties.Resources), "WobbleOn")]
        [DescriptionLocalized(typeof(JalvaTor.Properties.Resources), "WobbleOnDescription")]
        public bool WobbleOn
        {
            get
            {
                return wobbleOn;
            }
            // Setting false forces Wobble.WobbleType to Off, so Wobble must not be null at that
            // moment. Setting true keeps whatever type is stored. The getter returns only the flag
            // and never reads WobbleType.
            set
            {
                wobbleOn = value;
                if (!wobbleOn)
                    Wobble.WobbleType = eWobbleType.Off;
            }
        }

        public WobblePointsProperties Wobble { get; set; }
    }
}

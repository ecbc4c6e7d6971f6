using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace JalvaTor.Helpers
{
    /// <summary>
    /// A named set of weld parameters, for vectors and for points. The presets are kept in
    /// WeldParameters by WeldName and read from WeldParameters.xml.
    /// </summary>
    [Serializable]
    public class WeldingData
    {
        public static Dictionary<string, WeldingData> WeldParameters { get; set; } = new Dictionary<string, WeldingData>();

        public string WeldName { get; set; }

        public OperatingMode OperatingMode { get; set; } = OperatingMode.Vectors;

        public VectorsWeldingData Vectors { get; set; }

        public PointsWeldingData Points { get; set; }

        /// <summary>
        /// A preset that can be welded with: 100 units per second along vectors, 0.1 s per spot.
        /// </summary>
        public WeldingData()
        {
            Vectors = new VectorsWeldingData(this);
            Points = new PointsWeldingData(this);
            Vectors.Vectors.WeldVelocity = 100f;
            Points.Points.PointsWeldTime = 0.1f;
        }
    }

    public static partial class HelperMethods
    {
        /// <summary>
        /// Reads WeldParameters.xml, an XmlSerializer list of WeldingData (ArrayOfWeldingData),
        /// keyed by WeldName.
        /// </summary>
        public static Dictionary<string, WeldingData> DeserializeWeldParameters(string path)
        {
            using (var reader = new StreamReader(path))
                return ((List<WeldingData>)new XmlSerializer(typeof(List<WeldingData>)).Deserialize(reader)).ToDictionary(w => w.WeldName);
        }
    }
}

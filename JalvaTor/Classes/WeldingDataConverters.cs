using System.ComponentModel;

namespace JalvaTor.Classes
{
    /// <summary>The figure the beam wobbles in around the weld path.</summary>
    public enum eWobbleType { Off, Circle, Line, Eight }

    // The parameter models expand into their values in a property grid.
    public class KeyHolePropertiesConverter : ExpandableObjectConverter { }
    public class PointsWeldingDataConverter : ExpandableObjectConverter { }
    public class VectorsWeldingDataConverter : ExpandableObjectConverter { }
    public class WeldPointsPropertiesConverter : ExpandableObjectConverter { }
    public class WeldVectorsPropertiesConverter : ExpandableObjectConverter { }
    public class WobblePointsPropertiesConverter : ExpandableObjectConverter { }
    public class WobbleVectorsPropertiesConverter : ExpandableObjectConverter { }
}

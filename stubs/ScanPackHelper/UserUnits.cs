// Stand-in for the ScanPackHelper scan-head controller SDK (a device): the units it works in.
namespace ScanPackHelper
{
    /// <summary>Length units of a job; the SDK's two spellings of millimetres are one value.</summary>
    public enum UserUnits
    {
        millimeters = 0,
        mm = millimeters,
        inches = 1
    }
}

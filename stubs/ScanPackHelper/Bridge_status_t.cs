// Stand-in for the ScanPackHelper scan-head / laser controller SDK (a device): the controller's
// output-bridge status record (counters and current IDs) that the Status Bytes window shows.
namespace ScanPackHelper
{
    public struct Bridge_status_t
    {
        public uint OutObjectCount;
        public uint OutByteCount;
        public uint OutJobCount;
        public uint OutFrameCount;
        public uint JobID;
        public uint ObjectID;
        public uint FrameID;
        public uint IssuedObjectID;
        public uint OutStalled;
    }
}

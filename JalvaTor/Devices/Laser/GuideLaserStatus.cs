namespace JalvaTor.Devices.Laser
{
    /// <summary>State of the guide (pointer) laser.</summary>
    public enum GuideLaserStatus
    {
        Off,
        On
    }
}

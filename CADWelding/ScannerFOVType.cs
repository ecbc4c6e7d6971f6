namespace CADWelding
{
    /// <summary>
    /// type of scanner field of view to draw
    /// </summary>
    public enum ScannerFOVType
    {
        Square,
        Radial,
    }
}

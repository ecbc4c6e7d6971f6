namespace JalvaTor
{
    /// <summary>Whether a weld is a path of vectors or a set of separate spot points.</summary>
    public enum OperatingMode
    {
        Points,
        Vectors
    }
}

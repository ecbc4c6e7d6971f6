namespace JalvaTor.Helpers
{
    /// <summary>Event and callback delegates with no, one, two or three arguments.</summary>
    public delegate void GenericDelegate();
    public delegate void GenericDelegate<T>(T arg);
    public delegate void GenericDelegate<T1, T2>(T1 arg1, T2 arg2);
    public delegate void GenericDelegate<T1, T2, T3>(T1 arg1, T2 arg2, T3 arg3);
}

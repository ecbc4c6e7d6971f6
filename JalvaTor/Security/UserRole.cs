namespace JalvaTor.Security
{
    /// <summary>
    /// Roles from least to most rights; each name other than None is also the name of the local
    /// group that grants it. AccessControl indexes its role table by these values, so they run
    /// 0..n-1 with Engineer last.
    /// </summary>
    public enum UserRole
    {
        None,
        Engineer
    }
}

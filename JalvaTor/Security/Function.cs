namespace JalvaTor.Security
{
    /// <summary>
    /// Function groups a component can belong to; EVRARIAWeldSecurity.Configuration maps each to
    /// the role it needs. None is open to anyone.
    /// </summary>
    public enum Function
    {
        None
    }
}

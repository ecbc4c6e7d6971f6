namespace JalvaTor.Security
{
    /// <summary>
    /// dwLogonType of advapi32 LogonUser (Win32 values).
    /// </summary>
    public enum LogonType
    {
        LOGON32_LOGON_INTERACTIVE = 2
    }

    /// <summary>
    /// dwLogonProvider of advapi32 LogonUser (Win32 values).
    /// </summary>
    public enum LogonProvider
    {
        LOGON32_PROVIDER_DEFAULT = 0
    }
}

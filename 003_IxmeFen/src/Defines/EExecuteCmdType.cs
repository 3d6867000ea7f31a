namespace IxmeFen.Defines
{
    /// <summary>
    /// Server-side execute commands.
    /// </summary>
    public enum EExecuteCmdType
    {
        None = 0,
        LicenseUpdate = 1,
        SalaryDefaults = 2,
        // the names the app server uses
        ChkLicense = LicenseUpdate,
        CreDefaults = SalaryDefaults,
    }
}

namespace Sage.CRE300.PRSetup.Tasks.EEO
{
    /// <summary>
    /// Standardized options to handle merging, appending and overwritting reports.
    /// Typed all as positive numbers so the enum value "NotSet" is never -1.
    /// </summary>
    public enum ReportExistsOptions
    {
        /// <summary>
        /// Zero is the default value, so an unset option reads as NotSet.
        /// </summary>
        NotSet = 0,
        AppendAmend = 1,
        Overwrite = 2
    }
}

using Sage.CRE300.PRSetup.Tasks.EEO.Reporting;

namespace Sage.CRE300.PRSetup.Tasks.EEO.Reporting
{
    /// <summary>
    /// Represents valid report output types.
    /// </summary>
    /// <remarks>
    /// Typed all as positive numbers so the enum value "NotDefined" is never -1.
    /// </remarks>
    public enum ReportTypes
    {
        /// <summary>
        /// Zero is the default, so an unset report type reads as NotDefined.
        /// </summary>
        NotDefined = 0,
        Csv = 1
    }
}

/*
 * Log entry kinds; each maps to one EEOCEventSource event or upper-case text label.
 */
namespace Sage.CRE300.PRSetup.Tasks.EEO.Logging
{
    public enum LogTypes
    {
        Informational,
        Performance,
        Error,
        Warning
    }
}

/*
 * Log destinations; NotSet makes LogFactory take the app settings default.
 */
namespace Sage.CRE300.PRSetup.Tasks.EEO.Logging
{
    public enum LogMethods
    { 
        NotSet = 0,
        EventSource = 1,
        Text = 2
    }
}

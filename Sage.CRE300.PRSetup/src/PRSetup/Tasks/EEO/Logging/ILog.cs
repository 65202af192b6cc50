/*
 * Contract shared by the text and event source logs that LogFactory chooses between.
 */
namespace Sage.CRE300.PRSetup.Tasks.EEO.Logging
{
    public interface ILog
    {
        void LogLine(LogTypes logType, string className, string methodName, string message, 
            double milliseconds = 0.0);

        void StartLogSession();
        void EndLogSession();
    }
}

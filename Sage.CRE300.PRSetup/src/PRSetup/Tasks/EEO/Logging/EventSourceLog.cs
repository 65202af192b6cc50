/*
 * Implements ILog by forwarding each line to the EEOCEventSource event that matches its log type.
 * Any exception is wrapped with a fixed message and rethrown. Session start and end do nothing for
 * this log.
 */
using System;
using Sage.CRE300.AcctgInfrastructure;
using Newtonsoft.Json;
using Sage.CRE300.SetupInfrastructure;
using System.Runtime.Remoting.Contexts;

namespace Sage.CRE300.PRSetup.Tasks.EEO.Logging
{
    public class EventSourceLog : ILog
    {
        public void LogLine(LogTypes logType, string className, string methodName, string message,
            double milliseconds = 0.0)
        {
            try
            {
                // Only the Performance case passes milliseconds on; the other types drop it.
                switch (logType)
                {
                    case (LogTypes.Informational):
                        EEOCEventSource.Log.Informational(className, methodName, message);
                        break;

                    case (LogTypes.Error):
                        EEOCEventSource.Log.Error(className, methodName, message);
                        break;

                    case (LogTypes.Performance):
                        EEOCEventSource.Log.Performance(className, methodName, message, milliseconds);
                        break;

                    case (LogTypes.Warning):
                        EEOCEventSource.Log.Warning(className, methodName, message);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Wraps the failure so callers see which log failed, with the cause kept as the
                // inner exception.
                throw new Exception("Unable to write log using Event Source", ex);
            }
        }

        public void StartLogSession()
        {
            
        }

        public void EndLogSession()
        {
        }

    }
}

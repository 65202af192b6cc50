/*
 * Defines an EventSource singleton with one event for each of error, diagnostic, performance and
 * warning messages, and prefixes each class name with a fixed source string. EventSourceLog
 * forwards LogFactory writes here when event source logging is chosen. Event ids, keywords and
 * message names are constants, so the Event attributes can refer to them.
 */
using System;
using System.Diagnostics.Tracing;

namespace Sage.CRE300.PRSetup.Tasks.EEO.Logging
{
    public class EEOCEventSource : EventSource
    {
        /// <summary>
        /// Prepended to className on every event, e.g. "Config" is written as
        /// "Sage.CRE300.PRSetup.Tasks.EEO::Config".
        /// </summary>
        private static readonly string _appSource = "Sage.CRE300.PRSetup.Tasks.EEO::";

        /// <summary>
        /// Private, so Log is the only instance.
        /// </summary>
        private EEOCEventSource()
        { }

        private static readonly Lazy<EEOCEventSource> log = new Lazy<EEOCEventSource>(
                                         () => new EEOCEventSource());

        public static EEOCEventSource Log { get { return log.Value; } }

        /// <summary>
        /// Each event method passes to WriteEvent the same id it declares in its Event attribute,
        /// which EventSource requires for the event to match.
        /// </summary>
        public static class EventId
        {
            private const int Base = 100;
            public const int Error = 100;
            public const int Diagnostic = 101;
            public const int Performance = 102;
            public const int Warning = 103;
        }
        
        /// <summary>
        /// Single-bit values, so a listener can combine them into one keyword mask.
        /// </summary>
        public static class Keywords
        {
            public const EventKeywords Diagnostic = (EventKeywords)1L;
            public const EventKeywords Performance = (EventKeywords)2L;
            public const EventKeywords Error = (EventKeywords)4L;
            public const EventKeywords Warning = (EventKeywords)8L;
        }

        /// <summary>
        /// nameof gives each constant its own name as text, so an Error event's message reads
        /// "Error".
        /// </summary>
        private static class Messages
        {
            public const string Error = nameof(Error);
            public const string Diagnostic = nameof(Diagnostic);
            public const string Performance = nameof(Performance);
            public const string Warning = nameof(Warning);
        }

        [Event(EventId.Error, 
            Message = Messages.Error,
            Level = EventLevel.Error,
            Keywords = Keywords.Error)]
        public void Error(string className, string methodName, string message)
        {
            WriteEvent(EventId.Error, _appSource + className, methodName, message);
        }

        /// <summary>
        /// Informational messages use the Diagnostic id and keyword.
        /// </summary>
        [Event(EventId.Diagnostic, 
            Message = Messages.Diagnostic,
            Level = EventLevel.Informational,
            Keywords = Keywords.Diagnostic)]
        public void Informational(string className, string methodName, string message)
        {
            WriteEvent(EventId.Diagnostic, _appSource + className, methodName, message);
        }

        [Event(EventId.Performance,
            Message = Messages.Performance,
            Level = EventLevel.Informational,
            Keywords = Keywords.Performance)]
        public void Performance(string className, string methodName, string message, double milliseconds)
        {
            // The duration goes as a fourth payload value, a double after the three strings.
            WriteEvent(EventId.Performance, _appSource + className, methodName, message, milliseconds);
        }

        /// <summary>
        /// Warnings carry the Diagnostic keyword, not Warning, so a listener that enables only
        /// Diagnostic receives both informational and warning events.
        /// </summary>
        [Event(EventId.Warning,
            Message = Messages.Warning,
            Level = EventLevel.Warning,
            Keywords = Keywords.Diagnostic)]
        public void Warning(string className, string methodName, string message)
        {
            WriteEvent(EventId.Warning, _appSource + className, methodName, message);
        }
    }
}

/*
 * Static entry point for EEO logging. The static constructor picks a text or event source log from
 * EeoOptions.Current, falling back to the DefaultLogMethod and DefaultLogPath app settings, then
 * starts a session. Write sends lines to that log, and WriteError can also ask the user whether to
 * open it. StopSession ends the session and clears the log, so the next Write builds a new one
 * from the options as they stand then.
 */
using System;
using System.Linq;
using System.Configuration;
using System.Windows;
using Sage.CRE300.PRSetup.Tasks.EEO.Configuration;

namespace Sage.CRE300.PRSetup.Tasks.EEO.Logging
{
    public class LogFactory
    {
        /// <summary>
        /// Runs before the first use of any static member, so the log exists before the first
        /// Write.
        /// </summary>
        static LogFactory()
        {
            InitializeLog();
        }

        /// <summary>
        /// Static field initializers run before the static constructor body, so this null
        /// assignment does not undo InitializeLog.
        /// </summary>
        private static ILog _log = null;

        /// <summary>
        /// SetLogMethod must run before SetLogPath, because SetLogPath acts only once the method is
        /// Text.
        /// </summary>
        private static void InitializeLog()
        {
            // First get the log method and location from app settings
            // or overridden app.config file.
            SetLogMethod();
            SetLogPath();

            LogMethods logMethod = EeoOptions.Current.LoggingMethod;
            // Any value other than EventSource gets a TextLog.
            switch (logMethod)
            {
                case (LogMethods.EventSource):
                    _log = new EventSourceLog();
                    break;

                default:
                    _log = new TextLog();
                    break;
            }

            StartLogSession();
        }

        private static void SetLogMethod()
        {
            // Don't override user config.
            if (EeoOptions.Current.LoggingMethod == LogMethods.NotSet)
            {
                // Enum.Parse is case-sensitive and throws on an unknown name. It also accepts
                // numbers, so "EventSource" gives EventSource and "2" gives Text.
                string defaultLogMethod = ConfigurationManager.AppSettings["DefaultLogMethod"];

                if (!string.IsNullOrWhiteSpace(defaultLogMethod))
                    EeoOptions.Current.LoggingMethod = (LogMethods)Enum.Parse(typeof(LogMethods), defaultLogMethod);
                else
                    EeoOptions.Current.LoggingMethod = LogMethods.Text;
            }
        }

        private static void SetLogPath()
        {
            // Don't override user config.
            if (EeoOptions.Current.LoggingMethod == LogMethods.Text && string.IsNullOrWhiteSpace(EeoOptions.Current.LogPath))
            {
                // A blank setting or "CurrentDirectory" puts EEO.log in the working directory as
                // it is when the log is set up.
                string defaultLogPath = ConfigurationManager.AppSettings["DefaultLogPath"];

                if (string.IsNullOrWhiteSpace(defaultLogPath) || defaultLogPath == "CurrentDirectory")
                    EeoOptions.Current.LogPath = Environment.CurrentDirectory + @"\EEO.log";
                else
                    EeoOptions.Current.LogPath = defaultLogPath;
            }
        }

        private static void StartLogSession()
        {
            _log.StartLogSession();
        }

        public static void Write(LogTypes logType
            , string className
            , string methodName
            , string message
            , double milliseconds = 0.0)
        {
            // _log is null only after StopSession. Setting up again rereads the options and starts
            // a new session.
            if (_log == null)
                InitializeLog();

            _log.LogLine(logType, className, methodName, message, milliseconds);
        }

        public static void WriteError(string className
            , string methodName
            , string message
            , bool showMessageBox
            , MessageBoxImage messageBoxImage = MessageBoxImage.Exclamation
            , string messageBoxCaption = null
            , string messageBoxText = null, double milliseconds = 0.0)
        {
            // The line is logged before the box is shown, and the log opens only when the user
            // answers Yes.
            Write(LogTypes.Error, className, methodName, message, milliseconds);

            if (showMessageBox 
                && MessageBox.Show(messageBoxText, messageBoxCaption, MessageBoxButton.YesNo, messageBoxImage) 
                    == MessageBoxResult.Yes)
                OpenLog();
        }

        /// <summary>
        /// Expects a current log. Clearing _log makes the next Write run InitializeLog again.
        /// </summary>
        public static void StopSession()
        {
            _log.EndLogSession();
            _log = null;
        }

        public static void OpenLog()
        {
            // This opens the file with its associated program. LogPath is set only for text
            // logging; event-source logging writes no file, so there is nothing to open.
            if (!string.IsNullOrWhiteSpace(EeoOptions.Current.LogPath))
                System.Diagnostics.Process.Start(EeoOptions.Current.LogPath);
        }
    }
}

/*
 * Appends tab-separated lines to the file at EeoOptions.Current.LogPath. One static lock, shared
 * by all instances, keeps writes in order. Starting a session renames any existing log to a
 * timestamped archive, deletes matching files not written in the last 14 days, then writes a
 * banner; ending a session writes a closing banner. Session failures are swallowed, while a failed
 * LogLine is wrapped and rethrown. The path is read on each call, so it must be set before use,
 * which LogFactory does.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using Sage.CRE300.MvvmInfrastructure;
using Unity;
using System.Security.Principal;
using System.Security.AccessControl;
using Sage.CRE300.AcctgInfrastructure;
using System.Linq.Expressions;
using System.Windows;
using Sage.CRE300.AccountingServices;
using Sage.CRE300.AccountingCore;
using System.Runtime.InteropServices;

using Sage.CRE300.PRSetup.Tasks.EEO.Configuration;

namespace Sage.CRE300.PRSetup.Tasks.EEO.Logging
{
    /// <summary>
    /// Writes the time, date, log type and message of each event to a text log file.
    /// </summary>
    public class TextLog : ILog
    {
        /// <summary>
        /// Static, so every TextLog in the process shares one lock for the file.
        /// </summary>
        private static readonly object fileLock = new object();

        public void LogLine(LogTypes logType, string className, string methodName, string message, 
            double milliseconds = 0.0)
        {
            try
            {
                lock (fileLock)
                {
                    StringBuilder logMessage = new StringBuilder();
                    // Example: type Error, message "m", class "Config", method "Load" and 12.5 ms
                    // give "<current-culture time>:\tERROR\tm\t(Config.Load)\t(12.5 ms)".
                    logMessage.Append(DateTime.Now.ToString() + ":\t");
                    logMessage.Append(logType.ToString().ToUpper() +"\t");
                    logMessage.Append(message + "\t");
                    if (!string.IsNullOrWhiteSpace(className) ||
                        !string.IsNullOrWhiteSpace(methodName))
                    {
                        logMessage.Append("(" + GetCombinedMethodClassName(className, methodName) + ")");
                    }

                    // A duration of zero, the default, or below is left off.
                    if (milliseconds > 0.0)
                    {
                        logMessage.Append("\t(" + milliseconds.ToString() + " ms)");
                    }

                    // Creates the folder if it is missing; AppendAllText then creates the file if
                    // needed.
                    Directory.CreateDirectory(Path.GetDirectoryName(EeoOptions.Current.LogPath));
                    File.AppendAllText(EeoOptions.Current.LogPath, logMessage.ToString() + Environment.NewLine);
                }
            }
            catch (Exception ex)
            {
                // Unlike the session methods, a write failure reaches the caller, wrapped with the
                // cause kept as the inner exception.
                throw new Exception("Unable to write log to text.", ex);
            }
        }

        public void StartLogSession()
        {
            lock (fileLock)
            {
                // Cleanup errors are ignored so that the banner is still written.
                try
                {
                    // Archiving first means each session writes into a fresh file.
                    this.CleanupLogs();
                }
                catch { }

                try
                {
                    StringBuilder message = new StringBuilder();
                    message.Append(Environment.NewLine);
                    message.Append(Environment.NewLine);
                    message.Append(string.Format("****************Log Session Starting {0}****************", DateTime.Now));
                    message.Append(Environment.NewLine);

                    Directory.CreateDirectory(Path.GetDirectoryName(EeoOptions.Current.LogPath));
                    File.AppendAllText(EeoOptions.Current.LogPath, message.ToString());
                }
                catch { }
            }
        }

        /// <summary>
        /// Trims each part; for example " Config " and "Load" give "Config.Load", while " Config "
        /// and "" give "Config".
        /// </summary>
        private string GetCombinedMethodClassName(string className, string methodName)
        {
            string combinedName = "";

            // Both are filled so join them.
            if (!string.IsNullOrWhiteSpace(className) && !string.IsNullOrWhiteSpace(methodName))
                combinedName = className.Trim() + "." + methodName.Trim();

            // Only className is filled so return that.
            else if (!string.IsNullOrWhiteSpace(className))
                combinedName = className.Trim();

            // Only methodName is filled so return that.
            else if (!string.IsNullOrWhiteSpace(methodName))
                combinedName = methodName.Trim();

            return combinedName;
        }

        public void EndLogSession()
        {
            lock (fileLock)
            {
                try
                {
                    StringBuilder message = new StringBuilder();
                    message.Append(Environment.NewLine);
                    message.Append(string.Format("****************Log Session Ending {0}****************", DateTime.Now));
                    File.AppendAllText(EeoOptions.Current.LogPath, message.ToString());
                }
                catch { }
            }
        }

        private void CleanupLogs()
        {
            // RemoveOldLogs then checks every matching file, archives included, by its last write
            // time.
            this.ArchiveLog();
            this.RemoveOldLogs();
        }

        private void ArchiveLog()
        {
            if (File.Exists(EeoOptions.Current.LogPath))
            {
                string folder = Path.GetDirectoryName(EeoOptions.Current.LogPath);
                string extension = Path.GetExtension(EeoOptions.Current.LogPath);
                // For EEO.log, the archive is named EEO_ followed by month, day, two-digit year,
                // hour, minute and second, then .log, in the same folder.
                string archivedFile = folder + @"\" + Path.GetFileNameWithoutExtension(EeoOptions.Current.LogPath) + "_" + DateTime.Now.ToString("MMddyyhhmmss") + extension;

                try
                {
                    // If the move fails, the error is ignored, the file keeps its name, and new
                    // lines are appended to it.
                    File.Move(EeoOptions.Current.LogPath, archivedFile);
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }

        private void RemoveOldLogs()
        {
            // The pattern is the log's base name, "*", then its extension. For EEO.log it is
            // "EEO*.log", which matches the live log and its archives.
            string[] files = Directory.GetFiles(Path.GetDirectoryName(EeoOptions.Current.LogPath),
                Path.GetFileNameWithoutExtension(EeoOptions.Current.LogPath) + "*" + Path.GetExtension(EeoOptions.Current.LogPath));

            foreach (string file in files)
            {
                FileInfo fi = new FileInfo(file);
                // Files last written more than 14 days before now are deleted; each failed delete
                // is ignored.
                if (fi.LastWriteTime < DateTime.Now.AddDays(-14))
                {
                    try
                    { File.Delete(file); }
                    catch { }
                }
            }
        }
    }
}

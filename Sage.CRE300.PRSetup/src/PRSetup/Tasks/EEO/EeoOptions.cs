/*
 * Holds the EEO task's run settings in one shared instance, created on first read and replaceable
 * through Current.
 */
using System;
using Sage.CRE300.PRSetup.Tasks.EEO.Logging;

namespace Sage.CRE300.PRSetup.Tasks.EEO
{
    public class EeoOptions
    {
        public const short FEDERAL_TAX_LEVEL = 1;

        public static EeoOptions Current
        {
            get
            {
                // Setting Current to null makes the next read create a fresh default instance
                // rather than return null.
                if (_current == null)
                {
                    _current = new EeoOptions();
                }
                return _current;
            }
            set
            {
                _current = value;
            }
        }
        private static EeoOptions _current = null;

        public string UserId { get; set; }
        public string DataFolder { get; set; }
        public string OutputPath { get; set; }
        public string LogPath { get; set; }

        public string HelpLink { get; set; } = "https://help.example/en-us/EEO-1_Comp2_Reports.html";

        /// <summary>
        /// Both period bounds stay at DateTime.MinValue until a caller sets them.
        /// </summary>
        public DateTime SelectedPayPeriodBegin { get; set; }
        public DateTime SelectedPayPeriodEnd { get; set; }

        /// <summary>
        /// Text logging is used unless a caller picks another method.
        /// </summary>
        public LogMethods LoggingMethod { get; set; } = LogMethods.Text;

        public const string TAX_ID = "FWH";

        public EeoOptions()
        {

        }
    }
}

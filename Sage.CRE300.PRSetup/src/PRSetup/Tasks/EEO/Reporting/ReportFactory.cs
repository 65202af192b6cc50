using Sage.CRE300.PRSetup.Properties;
using Sage.CRE300.PRSetup.Tasks.EEO.Model;
using System;

namespace Sage.CRE300.PRSetup.Tasks.EEO.Reporting
{
    /// <summary>
    /// Picks the generator for a report type and passes the file-exists choice through unchanged,
    /// with appending as the default.
    /// </summary>
    public class ReportFactory
    {
        /// <summary>
        /// Creates the EEO Report for the specified report type.
        /// </summary>
        /// <param name="eeo">Eeo object</param>
        /// <param name="saveToPath">Path to save report</param>
        /// <param name="reportType">Type of report</param>
        /// <param name="reportExistsOptions">File exists option on report generation</param>
        public static void GenerateReport(Eeo eeo, string saveToPath, ReportTypes reportType, ReportExistsOptions reportExistsOptions = ReportExistsOptions.AppendAmend)
        {
            var reportGenerator = GetReportGenerator(reportType);

            reportGenerator.GenerateReport(eeo, saveToPath, reportExistsOptions);
        }

        /// <summary>
        /// Determines the report generator class based on the report type.  This allows for future report types.
        /// </summary>
        /// <param name="reportType">ReportTypes enumeration value</param>
        /// <returns>Type of ReportGenerator class</returns>
        private static IReportGenerator GetReportGenerator(ReportTypes reportType)
        {
            IReportGenerator generator;

            // Csv is the only type handled; any other value throws, so new report types need a
            // branch here.
            if (reportType == ReportTypes.Csv)
            {
                generator = new Eeo1C2CsvReportGenerator();
            }
            else
            {
                throw new InvalidOperationException(string.Format(Resources.Eeo_EnumNotDefined, "Report Type"));
            }

            return generator;
        }
    }
}

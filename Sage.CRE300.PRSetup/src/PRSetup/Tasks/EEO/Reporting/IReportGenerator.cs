/*
 * Contract for writing an Eeo model to a path, with AppendAmend as the default when the file
 * exists.
 */
using Sage.CRE300.PRSetup.Tasks.EEO.Model;

namespace Sage.CRE300.PRSetup.Tasks.EEO.Reporting
{
    public interface IReportGenerator
    {
        void GenerateReport(Eeo eeo, string saveToPath, ReportExistsOptions fileExistsOption = ReportExistsOptions.AppendAmend);
    }
}

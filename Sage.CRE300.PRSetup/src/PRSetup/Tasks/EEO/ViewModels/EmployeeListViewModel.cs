/*
 * Shows the employees of EmployeeData.EmployeeList as rows the user can include or leave out, and
 * writes the report through GenerateReportCommand. The output path lives in the shared
 * EeoOptions.Current, not in this object. Writing the report fills each establishment's employee
 * summaries, warns about data errors, and stops when no establishment has a summary. Otherwise it
 * asks whether to overwrite an existing file and writes a CSV. ExportSuccessful records how it
 * ended.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Sage.CRE300.PRSetup.Tasks.EEO.DataAccess;
using Sage.CRE300.PRSetup.Tasks.EEO.Logging;
using Sage.CRE300.PRSetup.Tasks.EEO.Model;
using Sage.CRE300.PRSetup.Tasks.EEO.Reporting;
using Sage.SystemWrapper;

namespace Sage.CRE300.PRSetup.Tasks.EEO.ViewModels
{
    /// <summary>
    /// Employee list of the EEO-1 component 2 report: who is included, where the report goes, and
    /// writing it.
    /// </summary>
    public class EmployeeListViewModel
    {
        /// <summary>
        /// Its establishments get their employee summaries filled in each time the report is
        /// written.
        /// </summary>
        private readonly Eeo _eeo;
        /// <summary>
        /// Source of the message boxes shown to the user.
        /// </summary>
        private readonly ISystemContainer _system;

        public EmployeeListViewModel(Eeo eeo, ISystemContainer system)
        {
            _eeo = eeo;
            _system = system;
            // Each row wraps an entry of EmployeeData.EmployeeList, and a row's IsIncluded reads
            // and writes that entry's flag.
            Employees = EmployeeData.EmployeeList.Select(e => new PRMEmployeeEeoViewModel(e)).ToList();
            GenerateReportCommand = new ReportCommand(GenerateReport);
        }

        public List<PRMEmployeeEeoViewModel> Employees { get; }

        public string OutputPath
        {
            // Kept in EeoOptions.Current, so the path outlives this view model; GenerateReport
            // reads it from there.
            get { return EeoOptions.Current.OutputPath; }
            set { EeoOptions.Current.OutputPath = value; }
        }

        /// <summary>
        /// Writes the report before it returns, so ExportSuccessful can be read right after.
        /// </summary>
        public ICommand GenerateReportCommand { get; }

        public bool ExportSuccessful { get; private set; }

        public void SelectAllEmployees()
        {
            Employees.ForEach(e => e.IsIncluded = true);
        }

        public void DeselectAllEmployees()
        {
            Employees.ForEach(e => e.IsIncluded = false);
        }

        /// <summary>
        /// Flips each listed row, so included rows become excluded and the reverse; rows not in the
        /// list keep their state.
        /// </summary>
        public void ModifyInclusioByList(List<PRMEmployeeEeoViewModel> employees)
        {
            employees.ForEach(e => e.IsIncluded = !e.IsIncluded);
        }

        /// <summary>
        /// Writes the report after telling the user of data errors; with no employee to report it
        /// only warns. An existing file is overwritten when the user answers Yes, else amended.
        /// </summary>
        private void GenerateReport()
        {
            // Built before the try so both the data-error warning and the failure message can
            // point to the log file.
            string referToLog = string.Format(Properties.Resources.Eeo_ReferToLog, EeoOptions.Current.LogPath);
            try
            {
                int errors = 0;
                foreach (EeoEstablishment establishment in _eeo.Establishments)
                {
                    // Each call returns that establishment's count of data errors; counts of 2 and
                    // 0 add up to 2. Errors only warn, and the report still goes on.
                    errors += EstablishmentData.GetEstablishmentEmployeeSummaries(establishment);
                }
                if (errors > 0)
                {
                    Tell(Properties.Resources.Eeo_DataSetLoadedWithErrors + "  " + referToLog, MessageBoxImage.Warning);
                }
                // Also true when there are no establishments, so an empty report is never written.
                if (_eeo.Establishments.All(e => e.EmployeeSummaries.Count == 0))
                {
                    Tell(Properties.Resources.Eeo_WarningEmployeeCount, MessageBoxImage.Warning);
                    ExportSuccessful = false;
                    return;
                }
                // Asks only when the file exists. Yes gives Overwrite; No, or no existing file,
                // gives AppendAmend.
                var fileExistsOption = File.Exists(OutputPath) && _system.Windows.MessageBox.Show(Properties.Resources.Eeo_WarningReportExists,
                    Properties.Resources.Title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes
                    ? ReportExistsOptions.Overwrite : ReportExistsOptions.AppendAmend;
                ReportFactory.GenerateReport(_eeo, OutputPath, ReportTypes.Csv, fileExistsOption);
                ExportSuccessful = true;
            }
            catch (Exception ex)
            {
                // The log gets the full exception, while the user sees only the short message and
                // the log path.
                LogFactory.Write(LogTypes.Error, nameof(EmployeeListViewModel), nameof(GenerateReport), Properties.Resources.Eeo_ErrorReportGeneration + " " + ex);
                Tell(Properties.Resources.Eeo_ErrorReportGeneration + "  " + referToLog, MessageBoxImage.Error);
                ExportSuccessful = false;
            }
        }

        private void Tell(string message, MessageBoxImage icon)
        {
            _system.Windows.MessageBox.Show(message, Properties.Resources.Title, MessageBoxButton.OK, icon);
        }

        private class ReportCommand : ICommand
        {
            private readonly Action _execute;

            public ReportCommand(Action execute)
            {
                _execute = execute;
            }

            /// <summary>
            /// CanExecute is always true, so this event is never raised and handlers are simply
            /// dropped.
            /// </summary>
            public event EventHandler CanExecuteChanged { add { } remove { } }

            public bool CanExecute(object parameter) => true;

            public void Execute(object parameter) => _execute();
        }
    }
}

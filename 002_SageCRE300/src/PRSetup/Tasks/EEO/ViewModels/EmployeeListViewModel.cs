using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Sage.CRE300.PRSetup.Tasks.EEO.DataAccess;
using Sage.CRE300.PRSetup.Tasks.EEO.Logging;
using Sage.CRE300.PRSetup.Tasks.EEO.Model;
using Sage.CRE300.PRSetup.Tasks.EEO.Reporting;

namespace Sage.CRE300.PRSetup.Tasks.EEO.ViewModels
{
    /// <summary>
    /// Employee list of the EEO-1 component 2 report: who is included, where the report goes, and
    /// writing it.
    /// </summary>
    public class EmployeeListViewModel
    {
        private readonly Eeo _eeo;

        public EmployeeListViewModel(Eeo eeo)
        {
            _eeo = eeo;
            Employees = EmployeeData.EmployeeList.Select(e => new PRMEmployeeEeoViewModel(e)).ToList();
            GenerateReportCommand = new ReportCommand(GenerateReport);
        }

        public List<PRMEmployeeEeoViewModel> Employees { get; }

        public string OutputPath
        {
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

        public void ModifyInclusioByList(List<PRMEmployeeEeoViewModel> employees)
        {
            employees.ForEach(e => e.IsIncluded = !e.IsIncluded);
        }

        private void GenerateReport()
        {
            try
            {
                foreach (EeoEstablishment establishment in _eeo.Establishments)
                {
                    EstablishmentData.GetEstablishmentEmployeeSummaries(establishment);
                }
                ReportFactory.GenerateReport(_eeo, OutputPath, ReportTypes.Csv);
                ExportSuccessful = true;
            }
            catch (Exception ex)
            {
                LogFactory.Write(LogTypes.Error, nameof(EmployeeListViewModel), nameof(GenerateReport), Properties.Resources.Eeo_ErrorReportGeneration + " " + ex);
                ExportSuccessful = false;
            }
        }

        private class ReportCommand : ICommand
        {
            private readonly Action _execute;

            public ReportCommand(Action execute)
            {
                _execute = execute;
            }

            public event EventHandler CanExecuteChanged { add { } remove { } }

            public bool CanExecute(object parameter) => true;

            public void Execute(object parameter) => _execute();
        }
    }
}

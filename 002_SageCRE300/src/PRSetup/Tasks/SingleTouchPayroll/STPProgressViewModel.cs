using System;
using System.Threading.Tasks;

namespace Sage.CRE300.PRSetup.Tasks.SingleTouchPayroll
{
    /// <summary>
    /// Runs one single touch payroll submission in the background behind the progress window and
    /// reports how it ended.
    /// </summary>
    public class STPProgressViewModel
    {
        private readonly RepositoryContainer _repositories;
        private readonly STPEmployeeService _employeeService;
        private readonly STPOptions _options;

        public STPProgressViewModel(RepositoryContainer repositories, STPEmployeeService employeeService, STPOptions options)
        {
            _repositories = repositories;
            _employeeService = employeeService;
            _options = options;
        }

        public ISTPProgressWindowView View { get; set; }

        public Exception Error { get; private set; }

        public bool IsCanceled { get; private set; }

        public int Warnings { get; private set; }

        /// <summary>
        /// Starts the run and returns at once; the window is closed when the run ends.
        /// </summary>
        public void Run()
        {
            Task.Run(() =>
            {
                // Building the pay-event file from the employees' year-to-date figures is job 18
                // of the program, not done yet.
                Error = new NotImplementedException("Building the single touch payroll file is not implemented yet.");
                View?.CloseWindow();
            });
        }
    }
}

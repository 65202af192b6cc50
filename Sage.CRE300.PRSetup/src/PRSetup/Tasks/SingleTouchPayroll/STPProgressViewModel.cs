using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Sage.CRE300.AccountingCore.Entities;
using Sage.CRE300.PRSetup.Tasks.SingleTouchPayroll.Model;

namespace Sage.CRE300.PRSetup.Tasks.SingleTouchPayroll
{
    /// <summary>
    /// Runs one single touch payroll submission in the background behind the progress window and
    /// reports how it ended: the pay event of the payer company with a record per chosen employee
    /// is written to the XML file unless the user stops at a warning.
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
                try
                {
                    BuildPayEventFile();
                }
                catch (Exception ex)
                {
                    Error = ex;
                }
                finally
                {
                    View?.CloseWindow();
                }
            });
        }

        private void BuildPayEventFile()
        {
            PRSSTPCompany company = _repositories.Company.Get(new PRSSTPCompanyKey { Payer_ABN = _options.PayerABN, Payer_Branch_Code = _options.PayerBranchCode })
                ?? throw new InvalidDataException(string.Format(CultureInfo.InvariantCulture, "No STP company with ABN {0} and branch {1}.", _options.PayerABN, _options.PayerBranchCode));
            // The host passes the chosen employee IDs separated by commas.
            List<string> employeeIds = (_options.EmployeeIDList ?? string.Empty).Split(',')
                .Select(id => id.Trim()).Where(id => id.Length > 0).ToList();
            if (employeeIds.Count == 0)
            {
                throw new InvalidDataException(Properties.Resources.STP_Processing_Error_EmployeeListEmpty);
            }

            var payEvent = new STPPayEvent(company, _options);
            int documentId = 0;
            foreach (string employeeId in employeeIds)
            {
                STPPayEventEmployee employee = _employeeService.GetPayEventEmployee(payEvent, (documentId + 1).ToString(CultureInfo.InvariantCulture), employeeId);
                if (employee == null)
                {
                    if (!Warn(string.Format(CultureInfo.InvariantCulture, Properties.Resources.Warning_STP_EmployeeProcessing, employeeId)))
                        return;
                    continue;
                }
                // A record that fails its checks is shown as a warning and, when the user goes on,
                // left out of the pay event.
                Collection<string> problems = employee.Validate();
                if (!Warn("Employee " + employeeId, problems))
                    return;
                if (problems.Count > 0)
                    continue;
                payEvent.AddEmployee(employee);
                documentId++;
            }
            if (!Warn(company.Payer_Organisation_Name, payEvent.Validate()))
                return;

            File.WriteAllText(_options.XmlFilePath, payEvent.ToXml());
        }

        /// <summary>
        /// Shows the problems found in a record, if any; false when the user chose to stop.
        /// </summary>
        private bool Warn(string record, Collection<string> problems)
        {
            return problems.Count == 0 || Warn(record + ":" + Environment.NewLine + string.Join(Environment.NewLine, problems));
        }

        /// <summary>
        /// Counts and shows a warning; false when the user chose to stop, which cancels the run.
        /// </summary>
        private bool Warn(string message)
        {
            Warnings++;
            if (View == null || View.ShowWarning(message))
            {
                return true;
            }
            IsCanceled = true;
            return false;
        }
    }
}

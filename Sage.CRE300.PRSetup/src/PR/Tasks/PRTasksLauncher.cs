/*
 * Runs two payroll tasks against the company data folder and reports each outcome as an integer
 * code. SingleTouchPayroll checks its options and opens master, system and check data through
 * repositories gathered in one RepositoryContainer. It then runs an STP progress dialog and turns
 * the dialog's error, cancel and warning state into one STPResult, appending any error to the
 * options' error file. EEO fills shared static data holders, sets up logging and gets the federal
 * employer ID. It then takes the user through a setup dialog and an employee list dialog and
 * returns Run or Cancel.
 */
using System;
using Interop.PRBusinessLayer;
using Paysched;
using PRWriter;
using Sage.CRE300.AcctgInfrastructure.Repositories;
using Sage.CRE300.PRSetup.Tasks.EEO;
using Sage.CRE300.PRSetup.Tasks.EEO.Logging;
using Sage.Payroll.PRWriter.STPAdditionalOtherAllowances;
using Sage.CRE300.DatabaseConnection.Pervasive;
using Sage.Data.CRE;
using Sage.SystemWrapper;
using Sage.CRE300.PRSetup.Tasks.SingleTouchPayroll;
using Sage.CRE300.PRSetup.Tasks.SingleTouchPayroll.Model;
using Sage.CRE300.PRSetup.Tasks.EEO.DataAccess;
using Sage.CRE300.PRSetup.Tasks.EEO.ViewModels;
using Sage.CRE300.PRSetup.Tasks.EEO.Views;
using System.IO;
using System.Windows;
using System.Globalization;

namespace Sage.CRE300.PR.Tasks
{
    /// <summary>
    /// Launch tasks of PROLL
    /// </summary>
    public class PRTasksLauncher
    {
        /// <summary>
        /// Company data folder captured at construction; both tasks use it for the connection and
        /// for each check repository's session.
        /// </summary>
        private string _dataFolder;

        /// <summary>
        /// Constructor
        /// </summary>
        public PRTasksLauncher()
        {
            CRESession session = CRESessionFactory.GetCRESession();
            _dataFolder = session.CompanyDataFolder;
        }

        /// <summary>
        /// Single Touch Payroll
        /// </summary>
        /// <param name="prmFileNum"></param>
        /// <param name="prsFileNum"></param>
        /// <param name="prtFileNum"></param>
        /// <param name="options"></param>
        public int SingleTouchPayroll(int prmFileNum, int prsFileNum, int prtFileNum, STPOptions options)
        {
            if (options == null)
            {
                // A null options object throws to the caller before any file is opened; failures
                // inside the try block below are caught and reported instead.
                throw new InvalidDataException("Single Touch Payroll options is null");
            }

            // Here '\0' means no invalid character was found; any other value is the offending
            // character and is quoted in the message.
            char invalidCharacter = STPValidation.GetFirstInvalidChar(options.SubmissionID);
            if (invalidCharacter != '\0')
            {
                MessageBox.Show(string.Format(CultureInfo.InvariantCulture, "SubmissionID has invalid character '{0}'", invalidCharacter),
                    PRSetup.Properties.Resources.Title_SingleTouchPayroll);

                // This early return skips the result messages and the error file below, and no
                // files have been opened yet.
                return (int)STPResult.Error_InvalidSubmissionID;
            }

            // Success is the default and changes only through the cancel, warning and error checks
            // after the dialog.
            STPResult result = STPResult.Success;
            Exception error = null;

            try
            {
                PervasiveConnect pervasiveConnect = new PervasiveConnect
                {
                    dataFolder = _dataFolder
                };

                // These two file numbers are set on the connection shared by the employee,
                // settings, company, pay and allowance repositories below.
                pervasiveConnect.SetFileNum("MASTER.PRM", prmFileNum, 0);
                pervasiveConnect.SetFileNum("SYSTEM.PRS", prsFileNum, 0);

                //Repositories
                PRMEmployeeRepository EmployeeRepo = new PRMEmployeeRepository(pervasiveConnect);
                PRMEmployeeTaxRepository EmployeeTaxRepo = new PRMEmployeeTaxRepository(pervasiveConnect);
                PRMEmployeeDeductRepository EmployeeDeductRepo = new PRMEmployeeDeductRepository(pervasiveConnect);
                PRMEmployeeFringeRepository EmployeeFringeRepo = new PRMEmployeeFringeRepository(pervasiveConnect);
                PRSSTPSettingsRepository PRSSTPOptionsRepo = new PRSSTPSettingsRepository(pervasiveConnect);
                PRSSTPSpecialPaysSettingsRepository PRSSTPSpecialPayOptionsRepo = new PRSSTPSpecialPaysSettingsRepository(pervasiveConnect);
                PRSSTPCompanyRepository PRSSTPCompanyRepo = new PRSSTPCompanyRepository(pervasiveConnect);
                PRSPayRepository PRSPayRepo = new PRSPayRepository(pervasiveConnect);
                PRSSTPOtherAllowancesRepository PRSSTPOtherAllowancesRepo = new PRSSTPOtherAllowancesRepository(pervasiveConnect);

                PRTCheckPayRepository CheckPayRepo = new PRTCheckPayRepository();
                // The check repositories do not use the connection: each opens its own session on
                // the data folder with the caller's prtFileNum, so five sessions use the same file
                // number.
                CheckPayRepo.OpenSession(_dataFolder, prtFileNum);

                PRTCheckTaxRepository CheckTaxRepo = new PRTCheckTaxRepository();
                CheckTaxRepo.OpenSession(_dataFolder, prtFileNum);

                PRTCheckRepository CheckRepo = new PRTCheckRepository();
                CheckRepo.OpenSession(_dataFolder, prtFileNum);

                PRTCheckDeductRepository CheckDeductRepo = new PRTCheckDeductRepository();
                CheckDeductRepo.OpenSession(_dataFolder, prtFileNum);

                PRTCheckFringeRepository CheckFringeRepo = new PRTCheckFringeRepository();
                CheckFringeRepo.OpenSession(_dataFolder, prtFileNum);

                // The allowance repository given to the container wraps the other-allowances
                // repository together with a new STPAdditionalOtherAllowances and the data folder.
                STPMergedAllowanceRepository MergedAllowanceRepository = new STPMergedAllowanceRepository(
                  PRSSTPOtherAllowancesRepo,
                  new Sage.Payroll.PRWriter.STPAdditionalOtherAllowances.STPAdditionalOtherAllowances(),
                  _dataFolder);

                //Pay Formula
                int nFileNo = pervasiveConnect.GetFileNum("TAX.PRX");
                // The caller passes no tax file number, so it is read back from the connection;
                // SetFiles then receives it followed by the system, master and check numbers.
                IPRFormulaEvaluator payFormula = new PRFormulaEvaluator();
                payFormula.SetFiles(nFileNo, prsFileNum, prmFileNum, prtFileNum);

                RepositoryContainer repositoryContainer = new RepositoryContainer
                {
                    Employee = EmployeeRepo,
                    EmployeeTax = EmployeeTaxRepo,
                    EmployeeDeduct = EmployeeDeductRepo,
                    EmployeeFringe = EmployeeFringeRepo,
                    Settings = PRSSTPOptionsRepo,
                    SpecialPaysSettings = PRSSTPSpecialPayOptionsRepo,
                    CheckPay = CheckPayRepo,
                    Company = PRSSTPCompanyRepo,
                    CheckTax = CheckTaxRepo,
                    Check = CheckRepo,
                    CheckDeduct = CheckDeductRepo,
                    CheckFringe = CheckFringeRepo,
                    PayIds = PRSPayRepo,
                    OtherAllowances = MergedAllowanceRepository
                };

                // The employee service shares the repository container and formula evaluator with
                // the progress model and is fixed to options.PayDate.
                STPEmployeeService employeeService = new STPEmployeeService(repositoryContainer, payFormula, options.PayDate);

                STPProgressWindow progress = new STPProgressWindow();
                // View and DataContext are both set before Run is called.
                STPProgressViewModel progressViewModel = new STPProgressViewModel(repositoryContainer, employeeService, options)
                {
                    View = progress
                };
                progress.DataContext = progressViewModel;

                progressViewModel.Run();
                // ShowDialog blocks until the progress window closes; only then are Error,
                // IsCanceled and Warnings read.
                progress.ShowDialog();

                error = progressViewModel.Error;

                // Cancel takes precedence over warnings, so a canceled run with 3 warnings yields
                // Canceled; an error found afterwards overrides both.
                if (progressViewModel.IsCanceled)
                {
                    result = STPResult.Canceled;
                }
                else if (progressViewModel.Warnings > 0)
                {
                    result = STPResult.Success_WithWarnings;
                }
            }
            catch (Exception ex)
            {
                // A failure while opening files or building the dialog takes the same error path
                // as an error reported by the progress view model.
                error = ex;
            }

            // An error wins over a cancel: if both are reported, the result becomes Error and the
            // cancel message is skipped. The full exception text, inner exceptions included, is
            // appended to the error file, so earlier contents stay.
            if (error != null)
            {
                MessageBox.Show("The STP file couldn’t be generated. See the Error File for details.",
                    PRSetup.Properties.Resources.Title_SingleTouchPayroll);

                result = STPResult.Error;

                File.AppendAllText(options.ErrorFilePath, error.ToString());
            }
            else if (result == STPResult.Canceled)
            {
                MessageBox.Show("Processing canceled", PRSetup.Properties.Resources.Title_SingleTouchPayroll);
            }
            else
            {
                // Success_WithWarnings also reaches this branch and gets the same message; only
                // the returned code tells it apart from a clean run.
                MessageBox.Show("The file was successfully generated.",
                    PRSetup.Properties.Resources.Title_SingleTouchPayroll);
            }

            // The STPResult is returned as its integer value, for example Canceled or Error.
            return (int)result;
        }

        /// <summary>
        /// Task: EEO 1 Component 2 Report
        /// </summary>
        public int EEO(int prmFileNum, int prsFileNum, int prtFileNum)
        {
            // Exceptions that are not handled inside are logged and shown by the catch below, and
            // the method then returns Cancel.
            try
            {
                PervasiveConnect pervasiveConnect = new PervasiveConnect
                {
                    dataFolder = _dataFolder
                };

                // Master and system file numbers go on the connection used by the employee,
                // employer and pay-type repositories.
                pervasiveConnect.SetFileNum("MASTER.PRM", prmFileNum, 0);
                pervasiveConnect.SetFileNum("SYSTEM.PRS", prsFileNum, 0);

                // Setup repositories for data access
                EmployeeData.EmployeeRepo = new PRMEmployeeRepository(pervasiveConnect);

                // CheckData, EmployeeData and EmployerData are static holders, so these
                // assignments are shared by the views opened below. Data an earlier run loaded is
                // dropped here, as that run may have ended before its cleanup.
                CheckData.ClearChecks();
                CheckData.ClearCheckTaxes();
                EmployeeData.ClearEmployees();
                // Each check-file repository opens its own session with the caller's prtFileNum,
                // while the employer and pay-type repositories below use the shared connection.
                CheckData.CheckRepo = new PRTCheckRepository();
                CheckData.CheckRepo.OpenSession(_dataFolder, prtFileNum);

                CheckData.CheckTaxesRepo = new PRTCheckTaxRepository();
                CheckData.CheckTaxesRepo.OpenSession(_dataFolder, prtFileNum);

                EmployeeData.EmployeePayRepo = new PRTCheckPayRepository();
                EmployeeData.EmployeePayRepo.OpenSession(_dataFolder, prtFileNum);

                EmployerData.EmployerRepo = new PRMFederalEmployerIdRepository(pervasiveConnect);
                EmployerData.PaymentTypesRepo = new PRSPayRepository(pervasiveConnect);

                //Setup data folder for Logging framework
                EeoTaskHelper.EeoSetDataFolderPath(pervasiveConnect);

                // Setup log before trying to get federal employer ID which may throw an exception without logging
                EeoTaskHelper.EeoSetupLog();

                // The catch below returns, so this is always assigned when the view model is
                // built.
                string federalEmployerId;

                try
                {
                    federalEmployerId = EeoTaskHelper.GetFein();
                }
                catch
                {
                    // A failed lookup returns Cancel directly, which skips the outer catch's
                    // logging and message box and leaves the static holders and log setup in
                    // place.
                    return (int)TaskLaunchResult.Cancel;
                }

                // The setup view model gets the employee and check repositories from the static
                // holders together with the employer ID just read.
                var viewModel = new EeoReportSetupViewModel(EmployeeData.EmployeeRepo, CheckData.CheckRepo, federalEmployerId);
                var view = new EeoReportSetupView(viewModel);

                // ShowDialog returns a nullable bool; only true continues, while false or null
                // goes to the else branch and returns Cancel.
                if (view.ShowDialog() == true)
                {
                    // CreateEEO is called only after the setup dialog is accepted, and its result
                    // seeds the employee list view model.
                    var employeeListViewModel = new EmployeeListViewModel(viewModel.CreateEEO(), new SystemContainer());
                    var employeeListView = new EmployeeListView(employeeListViewModel);

                    var result = employeeListView.ShowDialog();
                    // Cleanup runs only on this path; declining the setup dialog or an exception
                    // leaves the log session and EeoOptions.Current in place.
                    CheckData.ClearChecks();
                    CheckData.ClearCheckTaxes();
                    EmployeeData.ClearEmployees();
                    LogFactory.StopSession();
                    EeoOptions.Current = null;

                    // Run is returned only when the employee list dialog returns true; closing it
                    // any other way still runs the cleanup above but returns Cancel.
                    return result == true ? (int)TaskLaunchResult.Run : (int)TaskLaunchResult.Cancel;
                }
                else
                {
                    return (int)TaskLaunchResult.Cancel;
                }
            }
            catch (Exception exc)
            {
                // The caught exception is kept as the inner exception, so its message and stack
                // trace appear in both the logged text and the message box.
                var wrappedException = new Exception("Error in Tasks > EEO-1 Component 2", exc);
                LogFactory.Write(LogTypes.Error, nameof(PRTasksLauncher), "EEO", wrappedException.ToString());
                // This message box is the Windows Forms one, unlike the WPF MessageBox used
                // elsewhere in this class, and it shows the full exception text.
                System.Windows.Forms.MessageBox.Show(wrappedException.ToString());
            }

            // Reached only after an exception: the report was not made.
            return (int)TaskLaunchResult.Cancel;
        }
    }
}

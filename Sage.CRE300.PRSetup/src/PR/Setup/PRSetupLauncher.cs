/*
 * Opens the payroll setup windows for STP company settings, tax rates and employees. Each entry
 * point builds its own PervasiveConnect over the company data folder and sets on it the file
 * numbers the caller passes. It then wraps repositories or services in a setup view model and
 * hosts that model in a window whose resources are merged from a named template. STPCompany and
 * EmployeeSetup catch any exception, show its message and end the caller's task, while TaxRate
 * lets exceptions reach its caller.
 */
using Unity;
using Sage.CRE300.AccountingCore.Interfaces;
using Sage.CRE300.AccountingCore.Interfaces.ServiceInterfaces;
using Sage.CRE300.AccountingServices.PR.Model;
using Sage.CRE300.AccountingServices.Services.PR;
using Sage.CRE300.AccountingUI.Interfaces.Controls.DataEntryInterface;
using Sage.CRE300.AcctgInfrastructure.Repositories;
using Sage.CRE300.AcctgInfrastructure.Services;
using Sage.CRE300.AccountingServiceConfiguration;
using Sage.CRE300.DatabaseConnection.Pervasive;
using Sage.CRE300.PR.Employee;
using Sage.CRE300.PRSetup.Setup.STPCompany;
using Sage.CRE300.PRSetup.Setup.TaxRate;
using Sage.CRE300.SetupInfrastructure.Services;
using Sage.Data.CRE;
using Sage.Data.CRE.Transactional;
using Sage.SystemWrapper;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Interop;
using static Sage.CRE300.PR.Employee.PREmployeeSetupViewModel;
using SetupWindow = Sage.CRE300.SetupInfrastructure.Setup.SetupWindow;
using AccountingUI = Sage.CRE300.AccountingUI.Interfaces;
using PRSetupInfrastructure = Sage.CRE300.SetupInfrastructure.Setup;

namespace Sage.CRE300.PR.Setup
{
    /// <summary>
    /// Launch setup functionalities of Payroll
    /// </summary>
    public class PRSetupLauncher
    {
        /// <summary>
        /// Company data folder read from the session once, in the constructor; STPCompany and
        /// TaxRate use it, while EmployeeSetup reads the session again on each call.
        /// </summary>
        private string _dataFolder;

        /// <summary>
        /// Constructor
        /// </summary>
        public PRSetupLauncher()
        {
            // The session is looked up when the launcher is built, so this field keeps the folder
            // current at that moment.
            CRESession session = CRESessionFactory.GetCRESession();
            _dataFolder = session.CompanyDataFolder;
        }

        /// <summary>
        /// Setup STP Company
        /// </summary>
        /// <param name="endTaskNotifier"></param>
        /// <param name="systemFileNum"></param>
        public void STPCompany(AccountingUI.IEndTaskNotifier endTaskNotifier, int systemFileNum)
        {
            try
            {
                PervasiveConnect pervasiveConnect = new PervasiveConnect { dataFolder = _dataFolder };
                // Only this one file number is set here; the STP company repository reaches its
                // data through this connection.
                pervasiveConnect.SetFileNum("SYSTEM.PRS", systemFileNum, 0);

                PRSTPCompanySetupViewModel viewModel = new PRSTPCompanySetupViewModel(new PRSSTPCompanyRepository(pervasiveConnect), new SystemContainer());
                PRSetupInfrastructure.SetupSingularWindow singularWindow = new PRSetupInfrastructure.SetupSingularWindow(viewModel, endTaskNotifier);

                // Add the STPCompanySetupTemplate Resource
                var STPCompanySetupTemplate = PRSetup.Setup.Common.ResourceDictionaryTemplate.GetResourceDictionary("PRSTPCompanySetupTemplate.baml");
                // The template dictionary is merged into the window's own resources before the
                // window is shown.
                singularWindow.Resources.MergedDictionaries.Add(STPCompanySetupTemplate);

                // Show returns at once and leaves the window modeless, so unlike TaxRate this
                // method does not wait for the user.
                singularWindow.Show();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                // The message is shown first; then EndTask is called if a notifier was given, and
                // a null notifier is skipped.
                endTaskNotifier?.EndTask();
            }
        }

        /// <summary>
        /// Setup Tax Rate
        /// </summary>
        /// <param name="endTaskNotifier"></param>
        /// <param name="prxFileNum"></param>
        /// <param name="prsFileNum"></param>
        public void TaxRate(AccountingUI.IEndTaskNotifier endTaskNotifier, int prxFileNum, int prsFileNum)
        {
            // This method has no try/catch, so a failure while setting files, building the view
            // model or loading the template reaches the caller instead of a message box.
            PervasiveConnect pervasiveConnect = new PervasiveConnect { dataFolder = _dataFolder };
            pervasiveConnect.SetFileNum("TAX.PRX", prxFileNum, 0);
            // Both file numbers go on the same connection, which the tax repository then receives.
            pervasiveConnect.SetFileNum("SYSTEM.PRS", prsFileNum, 0);

            TaxRateSetupViewModel viewModel = new TaxRateSetupViewModel(new PRXTaxRepository(pervasiveConnect));
            PRSetupInfrastructure.SetupSingularWindow singularWindow = new PRSetupInfrastructure.SetupSingularWindow(viewModel, endTaskNotifier);
            
            // Add the TaxRateSetupTemplate Resource
            var taxRateSetupTemplate = PRSetup.Setup.Common.ResourceDictionaryTemplate.GetResourceDictionary("TaxRateSetupTemplate.baml");
            singularWindow.Resources.MergedDictionaries.Add(taxRateSetupTemplate);

            // ShowDialog blocks until the window closes, so this call returns only after the user
            // leaves tax rate setup.
            singularWindow.ShowDialog();
        }

        /// <summary>
        /// Setup Employee
        /// </summary>
        /// <param name="fileNum"></param>
        /// <param name="endTaskNotifier"></param>
        public void EmployeeSetup(int fileNum, AccountingUI.IEndTaskNotifier endTaskNotifier)
        {
            try
            {
                // The folder comes from a fresh session lookup here rather than from the cached
                // field.
                string dataFolderName = CRESessionFactory.GetCRESession().CompanyDataFolder;

                PervasiveConnect pervasiveConnect = new PervasiveConnect { dataFolder = dataFolderName };
                pervasiveConnect.SetFileNum("MASTER.PRM", fileNum, 0);

                // A new container is made on each call and holds the connection and a DataFolder
                // over the same folder; both are registered before ServiceConfiguration adds the
                // label and description services and before those services are resolved.
                var unityContainer = new UnityContainer();
                unityContainer.RegisterInstance<IPervasiveConnect>(pervasiveConnect);
                unityContainer.RegisterInstance<IVirtualDataFolder>(new DataFolder(dataFolderName));
                ServiceConfiguration.CustomLabelsService(unityContainer);
                ServiceConfiguration.CustomDescriptionService(unityContainer);

                // PREmployeeSetupGeneralPageViewModel later reads custom descriptions and pay
                // groups through the CustomDescription and PayGroup entries set here; the Employee
                // service and PayGroup both work over this one connection.
                PREmployeeSetupViewModel viewModel = new PREmployeeSetupViewModel(new PREmployeeSetupServiceContainer
                {
                    CustomLabel = unityContainer.Resolve<ICustomLabelsService>(),
                    CustomDescription = unityContainer.Resolve<ICustomDescriptionService>(),
                    CountryCode = new CountryCodeService(),
                    Employee = new PREmployeeSetupService(new PRMEmployeeRepository(pervasiveConnect)),
                    PayGroup = new PRSPayGroupRepository(pervasiveConnect),
                });

                var singularWindow = new SetupWindow(viewModel, endTaskNotifier);

                // The Process object is disposed as soon as its main window handle has been read;
                // the handle is kept as the setup window's owner, so the setup window stays above
                // that main window.
                WindowInteropHelper singularWindowInteropHelper = new WindowInteropHelper(singularWindow);
                using (Process currentProcess = Process.GetCurrentProcess())
                {
                    singularWindowInteropHelper.Owner = currentProcess.MainWindowHandle;
                }

                // Add the EmployeeSetupTemplate Resource
                var employeeSetupTemplate = PRSetup.Setup.Common.ResourceDictionaryTemplate.GetResourceDictionary("PREmployeeSetupTemplate.baml");
                singularWindow.Resources.MergedDictionaries.Add(employeeSetupTemplate);

                // A null notifier gets a modal window and a blocking call; when a notifier is
                // given, the window is modeless and this method returns at once.
                if (endTaskNotifier == null)
                {
                    singularWindow.ShowDialog();
                }
                else
                {
                    singularWindow.Show();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                // As in STPCompany, the error message is shown before the notifier, if one was
                // given, ends the task.
                endTaskNotifier?.EndTask();
            }
        }
    }
}

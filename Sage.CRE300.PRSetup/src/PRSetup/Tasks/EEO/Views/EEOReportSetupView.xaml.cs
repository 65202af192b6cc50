/*
 * Code-behind for a dialog that collects EEO report setup values and then loads employee data
 * before closing. The view model passed to the constructor becomes the DataContext, and each
 * handler casts DataContext back to that type. When the window loads it fetches company info. Next
 * first validates through the view model, then reads employee data on a BackgroundWorker. The
 * worker's boolean result becomes the DialogResult that ends the dialog.
 */
using Sage.CRE300.PRSetup.Tasks.EEO.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Navigation;
using Sage.CRE300.PRSetup.Tasks.EEO.DataAccess;
using Sage.CRE300.PRSetup.Tasks.EEO.Logging;
using Sage.CRE300.PRSetup.Tasks.EEO.Utilities;

namespace Sage.CRE300.PRSetup.Tasks.EEO.Views
{
    /// <summary>
    /// Interaction logic for EEOReportSetupView.xaml
    /// </summary>
    public partial class EeoReportSetupView : Window
    {
        #region Fields
        private readonly Dictionary<TextBox, string> _textboxDefaults = new Dictionary<TextBox, string>();
        #endregion

        #region Constructors
        public EeoReportSetupView()
        {
            InitializeComponent();
            SetupHelpIcon();
        }
       
        /// <summary>
        /// The bindings set here take the view model just assigned to DataContext as their source,
        /// with each property name as the path.
        /// </summary>
        public EeoReportSetupView(EeoReportSetupViewModel vm)
        {
            InitializeComponent();
            DataContext = vm;
            // The view's fields are named, not bound: join each to its view model property.
            periodBegin.SetBinding(DatePicker.SelectedDateProperty, nameof(vm.PeriodBegin));
            periodEnd.SetBinding(DatePicker.SelectedDateProperty, nameof(vm.PeriodEnd));
            // The combo box is made editable so that its Text binding can carry a typed value, not
            // only an item from the list.
            statusCode.IsEditable = true;
            statusCode.SetBinding(ComboBox.TextProperty, nameof(vm.StatusCode));
            unitNumber.SetBinding(TextBox.TextProperty, nameof(vm.UnitNumber));
            unitAddress.SetBinding(TextBox.TextProperty, nameof(vm.UnitAddress));
            unitAddress2.SetBinding(TextBox.TextProperty, nameof(vm.UnitAddress2));
            city.SetBinding(TextBox.TextProperty, nameof(vm.City));
            state.SetBinding(TextBox.TextProperty, nameof(vm.State));
            zipCode.SetBinding(TextBox.TextProperty, nameof(vm.ZipCode));
            county.SetBinding(TextBox.TextProperty, nameof(vm.CountyName));
            SetupHelpIcon();
        }

        #endregion

        #region Methods
        private void SetupHelpIcon()
        {
            var icon = System.Drawing.SystemIcons.Question;
            helpButtonImage.Source = icon.ToImageSource();
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Checked stores 1 and unchecked stores 2 in the view model; the D2 handlers below use the
        /// same coding.
        /// </summary>
        private void QuestionB2cCheck_Checked(object sender, RoutedEventArgs e)
        {
            ((EeoReportSetupViewModel)this.DataContext).QuestionB2C = 1;
        }
        private void QuestionB2cCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            ((EeoReportSetupViewModel)this.DataContext).QuestionB2C = 2;
        }

        private void QuestionD2Check_Checked(object sender, RoutedEventArgs e)
        {
            ((EeoReportSetupViewModel)this.DataContext).QuestionD2 = 1;
        }
        private void QuestionD2Check_Unchecked(object sender, RoutedEventArgs e)
        {
            ((EeoReportSetupViewModel)this.DataContext).QuestionD2 = 2;
        }


        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            var vm = (EeoReportSetupViewModel)DataContext;

            // An invalid entry leaves the dialog open with nothing started.
            if (!vm.IsValidEntry())
            {
                return;
            }

            // Disabled so that a second click cannot start another worker. It is not re-enabled
            // here because the completion handler closes the window.
            nextButton.IsEnabled = false;

            var worker = new BackgroundWorker();
            worker.DoWork += Worker_DoWork;
            worker.RunWorkerCompleted += Worker_RunWorkerCompleted;

            worker.RunWorkerAsync(vm);
            // Shows the loading indicator while the worker runs.
            vm.LoadingDataVisibility = Visibility.Visible;
        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {

            try
            {
                // Reads the employee list and the annual pay for the year of SelectedPayPeriodEnd
                // off the UI thread.
                var employeeList = EmployeeData.EmployeeList;
                var annualPay = EmployeeData.GetEmployeeAnnualPay(EeoOptions.Current.SelectedPayPeriodEnd.Year);
                e.Result = true;
            }
            catch (Exception ex)
            {
                var message =string.Format(Properties.Resources.Eeo_ErrorDataLoad, "Employee List");
                LogFactory.Write(LogTypes.Error, "EeoReportSetupView", "Worker_DoWork", message + ": " + ex);
                MessageBox.Show(message + ".  " +
                    Properties.Resources.Eeo_ReferToLog, 
                    "Error", 
                    MessageBoxButton.OK, 
                    MessageBoxImage.Error);
                // A false result makes the completion handler close the dialog as cancelled.
                e.Result = false;
            }
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs back on the UI thread. Assigning DialogResult ends ShowDialog with true after a
            // good load or false after a failure.
            this.DialogResult = (bool)e.Result;
        }

        private void HelpButton_Click(object sender, RoutedEventArgs e)
        {
            Process.Start(EeoOptions.Current.HelpLink);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var vm = (EeoReportSetupViewModel)this.DataContext;
            // Company info is fetched once the window has loaded, and the cursor then starts at
            // the period start date.
            vm.GetCompanyInfo();
            this.periodBegin.Focus();
        }

        private void NorcNav_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Opens a fixed web address through the shell, normally in the default browser.
            Process.Start("https://eeoccomp2.norc.org/Info");
        }

        #endregion
    }
}

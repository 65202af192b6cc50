/*
 * Code-behind for a WPF window that lists employees, lets the user mark which ones to include, and
 * saves a report. The window's DataContext must be an EmployeeListViewModel, and the select,
 * remove and Space-key handlers pass their work on to it. The save button runs the view model's
 * GenerateReportCommand on a BackgroundWorker. When the worker finishes, the view model's
 * ExportSuccessful value becomes the window's DialogResult.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Sage.CRE300.PRSetup.Tasks.EEO.ViewModels;


namespace Sage.CRE300.PRSetup.Tasks.EEO.Views
{
    /// <summary>
    /// Interaction logic for EmployeeListView.xaml
    /// </summary>
    public partial class EmployeeListView : Window
    {

        
        public EmployeeListView()
        {
            InitializeComponent();

            outputPathText.Focus();
            // Places the caret after the last character instead of selecting any text.
            outputPathText.Select(outputPathText.Text.Length, 0);
            
        }

        public EmployeeListView(EmployeeListViewModel vm)
        {
            InitializeComponent();

            outputPathText.Focus();
            outputPathText.Select(outputPathText.Text.Length, 0);
            // The handlers cast DataContext to this type, so it must be set before any of them
            // run.
            this.DataContext = vm;
        }


        private void OutputPathText_LostFocus(object sender, RoutedEventArgs e)
        {
            outputPathText.Select(outputPathText.Text.Length, 0);
        }

        private void SaveReport_Click(object sender, RoutedEventArgs e)
        {
            EmployeeListViewModel vm = (EmployeeListViewModel)DataContext;
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += Worker_DoWork;
            worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
            // The view model is handed over as the argument, so the worker reads it without
            // touching DataContext off the UI thread.
            worker.RunWorkerAsync(vm);
        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            EmployeeListViewModel vm = (EmployeeListViewModel)e.Argument;
            // This runs on a thread-pool thread, not the UI thread.
            vm.GenerateReportCommand.Execute(null);
            e.Result = vm.ExportSuccessful;
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // If DoWork threw, reading e.Result rethrows that error wrapped in an exception.
            DialogResult = (bool)e.Result;
        }
        private void EmployeesGrid_GotFocus(object sender, RoutedEventArgs e)
        {
            DataGridCell cell = e.OriginalSource as DataGridCell;
            if (cell != null &&
                cell.Column is DataGridCheckBoxColumn)
            {
                // Focusing a checkbox cell enters edit mode and flips the box, so a single click
                // toggles it.
                employeesGrid.BeginEdit();
                CheckBox cb = cell.Content as CheckBox;
                if(cb != null)
                {
                    cb.IsChecked = !cb.IsChecked;
                }
            }
        }

        private void SelectAll_Click(object sender, RoutedEventArgs e)
        {
            ((EmployeeListViewModel)DataContext).SelectAllEmployees();
        }

        private void RemoveAll_Click(object sender, RoutedEventArgs e)
        {
            ((EmployeeListViewModel)DataContext).DeselectAllEmployees();
        }

        private void EmployeesGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if(e.Key == Key.Space)
            {
                EmployeeListViewModel listVM = (EmployeeListViewModel)DataContext;

                System.Collections.Generic.List<PRMEmployeeEeoViewModel> allSelected = new System.Collections.Generic.List<PRMEmployeeEeoViewModel>();
                // Copies the grid's selected rows so they can be passed on as one list.
                foreach(PRMEmployeeEeoViewModel item in employeesGrid.SelectedItems)
                {
                    allSelected.Add(item);
                }
                listVM.ModifyInclusioByList(allSelected);
                // Marking the key handled stops the grid's own Space behaviour.
                e.Handled = true;
                employeesGrid.Focus();
            }
        }
    }
}

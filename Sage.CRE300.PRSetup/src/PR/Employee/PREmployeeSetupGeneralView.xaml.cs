/*
 * Code-behind for a WPF control that stores its page view model on load, so a help click can open
 * that model's help topic.
 */
using System.Windows;
using System.Windows.Controls;
using Sage.CRE300.AccountingUI;

namespace Sage.CRE300.PR.Employee
{
    public partial class PREmployeeSetupGeneralView : UserControl
    {
        private PREmployeeSetupGeneralPageViewModel _vm;
        public PREmployeeSetupGeneralView()
        {
            InitializeComponent();
        }

        private void OnHelpClick(object sender, RoutedEventArgs e)
        {
            var help = new WindowsHelp();
            help.ShowHelp(Sage.CRE300.PRSetup.Properties.Resources.IDS_PR_HELP_FILE, _vm.HelpTopic);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // If the DataContext is another type, the as cast yields null instead of throwing, and
            // OnHelpClick reads this field.
            _vm = this.DataContext as PREmployeeSetupGeneralPageViewModel;
        }
    }
}

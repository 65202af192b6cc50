/*
 * Code-behind for a WPF user control that, on load, keeps a typed reference to the view model held
 * in its data context.
 */
using System.Windows;
using System.Windows.Controls;

namespace Sage.CRE300.PRSetup.Setup.STPCompany
{
    public partial class PRSTPCompanySetupGeneralPage : UserControl
    {
        private PRSTPCompanySetupGeneralPageViewModel _vm;
        public PRSTPCompanySetupGeneralPage() => InitializeComponent();
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The as cast leaves _vm null when DataContext is unset or of another type, so code
            // reading _vm must allow for null.
            _vm = this.DataContext as PRSTPCompanySetupGeneralPageViewModel;
        }
    }
}

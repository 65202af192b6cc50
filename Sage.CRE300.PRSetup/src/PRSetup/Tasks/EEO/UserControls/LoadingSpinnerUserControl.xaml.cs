using System.Windows.Controls;

namespace Sage.CRE300.PRSetup.Tasks.EEO.UserControls
{
    /// <summary>
    /// Busy indicator shown while data loads or the report is written.
    /// </summary>
    public partial class LoadingSpinnerUserControl : UserControl
    {
        public LoadingSpinnerUserControl()
        {
            InitializeComponent();
        }
    }
}

using System.Windows;

namespace Sage.CRE300.PRSetup.Tasks.SingleTouchPayroll
{
    /// <summary>
    /// Progress window of a single touch payroll run; the run talks to it from its worker thread.
    /// </summary>
    public partial class STPProgressWindow : Window, ISTPProgressWindowView
    {
        public STPProgressWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Queued on the window's thread, so a run that ends before ShowDialog starts still closes it.
        /// </summary>
        public void CloseWindow()
        {
            Dispatcher.BeginInvoke(new System.Action(Close));
        }

        public bool ShowWarning(string message)
        {
            return Dispatcher.Invoke(() => MessageBox.Show(this, message, Title, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes);
        }
    }
}

/*
 * View operations of a progress window: closing it, and showing a warning that returns a bool.
 */
namespace Sage.CRE300.PRSetup.Tasks.SingleTouchPayroll
{
    public interface ISTPProgressWindowView
    {
        void CloseWindow();
        bool ShowWarning(string message);
    }
}

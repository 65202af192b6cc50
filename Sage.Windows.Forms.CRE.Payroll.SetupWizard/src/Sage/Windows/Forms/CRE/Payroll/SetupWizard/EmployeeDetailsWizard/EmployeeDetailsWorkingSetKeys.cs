namespace Sage.Windows.Forms.CRE.Payroll.SetupWizard.EmployeeDetailsWizard
{
    /// <summary>
    /// Keys under which the host control places the employee ID, row, detail data and settings
    /// coordinator on the sub-wizard's working set; TextService uses its own literal key.
    /// </summary>
    public class EmployeeDetailsWorkingSetKeys
    {
        /// <summary>
        /// the employeeId used to bind the grids
        /// </summary>
        public const string EmployeeId = "EmployeeId";

        /// <summary>
        /// the employee row used to pass the employee record
        /// </summary>
        public const string EmployeeRow = "EmployeeRow";

        /// <summary>
        /// the employeeDetailsData used to pass employee's detail related records
        /// </summary>
        public const string EmployeeDetailsData = "EmployeeDetailsData";
        
        /// <summary>
        /// the SettingsCoordinator
        /// </summary>
        public const string SettingsCoordinator = "SettingsCoordinator";
    }
}

using System;
using System.Data;
using Sage.AOF;
using Sage.Business.CRE.SetupCentral;
using Sage.Windows.Forms.Controls.Elements;

namespace Sage.Windows.Forms.CRE.Payroll.SetupWizard.EmployeeDetailsWizard
{
    /// <summary>
    /// Base of the employee details pages: what the host control put on the sub-wizard's working
    /// set under EmployeeDetailsWorkingSetKeys (and TextService under its own key).
    /// </summary>
    public class EmployeeDetailsWindowBaseElement : WizardElement
    {
        private WorkingSet _workingSet;

        public EmployeeDetailsWindowBaseElement( object oWorkingSet )
        {
            _workingSet = (WorkingSet)oWorkingSet;
        }

        public TextService TextService
        {
            get { return (TextService)_workingSet.GetValue("TextService"); }
        }

        public DataSet EmployeeDetailsData
        {
            get { return (DataSet)_workingSet.GetValue(EmployeeDetailsWorkingSetKeys.EmployeeDetailsData); }
        }

        /// <summary>
        /// The employee ID as text (the host stores the row's EMPID value).
        /// </summary>
        public string EmployeeId
        {
            get { return Convert.ToString(_workingSet.GetValue(EmployeeDetailsWorkingSetKeys.EmployeeId)); }
        }

        public DataRow EmployeeRow
        {
            get { return (DataRow)_workingSet.GetValue(EmployeeDetailsWorkingSetKeys.EmployeeRow); }
        }

        public SettingsCoordinator SettingsCoordinator
        {
            get { return (SettingsCoordinator)_workingSet.GetValue(EmployeeDetailsWorkingSetKeys.SettingsCoordinator); }
        }
    }
}

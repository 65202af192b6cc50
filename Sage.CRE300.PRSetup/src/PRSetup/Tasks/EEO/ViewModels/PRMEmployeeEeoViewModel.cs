using System.ComponentModel;
using Sage.CRE300.PRSetup.Tasks.EEO.Model;

namespace Sage.CRE300.PRSetup.Tasks.EEO.ViewModels
{
    /// <summary>
    /// One row of the employee list.
    /// </summary>
    public class PRMEmployeeEeoViewModel : INotifyPropertyChanged
    {
        private readonly PRMEmployeeEeo _employee;

        public PRMEmployeeEeoViewModel(PRMEmployeeEeo employee)
        {
            _employee = employee;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Told to the grid, so Select All and Remove All show in the rows.
        /// </summary>
        public bool IsIncluded
        {
            get { return _employee.IsIncluded; }
            set
            {
                _employee.IsIncluded = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsIncluded)));
            }
        }

        public string Employee => _employee.Employee;
        public string Name => _employee.Employee_Name;
        public double AnnualHours => _employee.AnnualHours;
        public double Salary => _employee.Salary;
    }
}

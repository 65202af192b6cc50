/*
 * Extends the payroll employee record with an EEO inclusion flag, annual hours and salary for
 * building the EEO report. The inclusion flag is mirrored into the shared
 * EmployeeData.ExcludedEmployeeIds list, keyed by the Employee id. ConvertFromPrmEmployee builds
 * an instance from an existing PRMEmployee by copying its properties through reflection.
 */
using System;
using Sage.CRE300.AccountingCore.Entities;
using System.Linq;
using Sage.CRE300.PRSetup.Tasks.EEO.Logging;
using Sage.CRE300.PRSetup.Tasks.EEO.DataAccess;

namespace Sage.CRE300.PRSetup.Tasks.EEO.Model
{
    public class PRMEmployeeEeo : PRMEmployee
    {
        /// <summary>
        /// Used to determine if they are included or not in the EEO generation.
        /// </summary>
        private bool _isIncluded = true;
        public bool IsIncluded
        {
            get 
            {                
                return _isIncluded;
            }
            set 
            { 
                // Only a real change touches the shared ExcludedEmployeeIds list. Excluding adds
                // this Employee id and including removes it, and the Contains checks keep this
                // setter from adding a duplicate.
                if(_isIncluded != value) 
                {
                    _isIncluded = value;

                    if(_isIncluded)
                    {
                        if(EmployeeData.ExcludedEmployeeIds.Contains(Employee))
                        {
                            EmployeeData.ExcludedEmployeeIds.Remove(Employee);
                        }
                    }
                    else
                    {
                        if(!EmployeeData.ExcludedEmployeeIds.Contains(Employee))
                        {
                            EmployeeData.ExcludedEmployeeIds.Add(Employee);
                        }
                    }
                }
            }
        }

        private double _annualHours;
        public double AnnualHours
        {
            get { return _annualHours; }
            set { _annualHours = value; }
        }

        private double _salary;
        public double Salary
        {
            get { return _salary; }
            set { _salary = value; }
        }
       
        public static PRMEmployeeEeo ConvertFromPrmEmployee(PRMEmployee employee)
        {
            var employeeEeo = new PRMEmployeeEeo();

            // Each public instance property of the source is copied by name onto the new object. A
            // property that cannot be read or set is logged and skipped, so the result can be
            // partly filled instead of the call failing.
            foreach (var property in employee.GetType().GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public))
            {
                try
                {
                    var value = property.GetValue(employee);
                    employeeEeo.GetType().GetProperty(property.Name).SetValue(employeeEeo, value);
                }
                catch (Exception ex)
                {
                    LogFactory.Write(LogTypes.Error, "PRMEmployeeEeo", "ConvertFromPrmEmployee", $"Unable to convert employee {employee.Employee} for to EEO specifications: {ex.ToString()}");
                }
            }

            return employeeEeo;
        }
    }
}

/*
 * Fills an establishment's employee summaries for the year of the selected pay period end,
 * filtered by the establishment's status code.
 */
using Sage.CRE300.MvvmInfrastructure;
using Sage.CRE300.PR;
using Sage.CRE300.PRSetup.Tasks.EEO.Model;
using Sage.CRE300.PRSetup.Tasks.EEO.Configuration.Coding.Naics;
using Sage.CRE300.PRSetup.Tasks.EEO.Configuration;
using System.Windows;

namespace Sage.CRE300.PRSetup.Tasks.EEO.DataAccess
{
    /// <summary>
    /// Handles retrieving the employee summaries of an Establishment.
    /// </summary>
    public class EstablishmentData
    {
        /// <summary>
        /// Stores the summaries built from Item1 of the tuple that EmployeeData returns. It passes
        /// Item2, an int, back to the caller, so the call mutates establishment.
        /// </summary>
        public static int GetEstablishmentEmployeeSummaries(Model.EeoEstablishment establishment)
        {
            var employees = EmployeeData.GetEmployeesWithHoursAndWages(EeoOptions.Current.SelectedPayPeriodEnd.Year, establishment.StatusCode);
            establishment.EmployeeSummaries = EmployeeData.GetEeoSummaries(employees.Item1, establishment.StatusCode);

            return employees.Item2;
        }
    }
}

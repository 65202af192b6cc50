/*
 * Supplies EEO reporting with payroll check records and the federal withholding tax rows for the
 * employees' checks. Each set is loaded once, on first read, and then cached in static Lazy fields
 * that all callers share. The repositories must be assigned before Checks or CheckTaxes is first
 * read, because the loaders call them directly. Reading CheckTaxes also pulls in Checks,
 * EmployeeData.EmployeeList and the selected pay period end year, so those must be ready first.
 * The Clear methods swap in fresh Lazy instances so the next read reloads; this is also how a
 * failed load is retried, since a Lazy built this way caches the exception its factory threw.
 */
using Sage.CRE300.AccountingCore.Entities;
using Sage.CRE300.AcctgInfrastructure.Repositories;
using Sage.CRE300.PRSetup.Properties;
using Sage.CRE300.PRSetup.Tasks.EEO.Logging;
using Sage.CRE300.PRSetup.Tasks.EEO.Model;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Sage.CRE300.PRSetup.Tasks.EEO.DataAccess
{
    public class CheckData
    {
        #region Private Data

        private static Lazy<IEnumerable<PRTCheck>> _checks = new Lazy<IEnumerable<PRTCheck>>(() => LoadChecks());
        /// <summary>
        /// EmployeeData.EmployeeList is read only when this value is first built, not when the
        /// field is assigned, so later changes to that list show up only after ClearCheckTaxes.
        /// </summary>
        private static Lazy<IEnumerable<PRTCheckTax>> _checkTaxes = new Lazy<IEnumerable<PRTCheckTax>>(() => LoadCheckTaxesByEmployee(EmployeeData.EmployeeList));
        #endregion

        #region Public Members
        public static PRTCheckRepository CheckRepo { get; set; }
        public static PRTCheckTaxRepository CheckTaxesRepo { get; set; }
        public static IEnumerable<PRTCheck> Checks => _checks.Value;
        public static IEnumerable<PRTCheckTax> CheckTaxes => _checkTaxes.Value;
        #endregion

        #region Private Methods
        /// <summary>
        /// Fetches every check record in one repository call and logs the elapsed time; on failure
        /// it logs the message and rethrows unchanged, so _checks keeps holding that exception
        /// until ClearChecks.
        /// </summary>
        private static IEnumerable<PRTCheck> LoadChecks()
        {
            LogFactory.Write(LogTypes.Informational, "CheckData", "LoadChecks", string.Format(Resources.Eeo_LoadingData, "PRTChecks"), 0);
            Stopwatch sw = Stopwatch.StartNew();
            try
            {
                //Load all check records
                var checks = CheckRepo.GetAll();

                LogFactory.Write(LogTypes.Performance, "CheckData", "LoadChecks", string.Format(Resources.Eeo_DataLoadCompleted, "PRTChecks"), sw.ElapsedMilliseconds);
                return checks;
            }
            catch (Exception e)
            {
                LogFactory.Write(LogTypes.Error, "CheckData", "LoadChecks", string.Format(Resources.Eeo_ErrorDataLoad, "PRTChecks") + ": " + e.Message, 0);
                throw;
            }
        }

        /// <summary>
        /// Builds the tax list one employee at a time: for each qualifying check it asks the
        /// repository for the single federal withholding row keyed by employee, period end date and
        /// check sequence. Every check is tried before the method decides whether to fail.
        /// </summary>
        private static IEnumerable<PRTCheckTax> LoadCheckTaxesByEmployee(IEnumerable<PRMEmployeeEeo> employees)
        {
            int issueCount = 0;
            LogFactory.Write(LogTypes.Informational, "CheckData", "LoadCheckTaxesByEmployee", string.Format(Resources.Eeo_LoadingData, "Tax Information for Employees"), 0);
            Stopwatch sw = Stopwatch.StartNew();

            //Load tax information for employees
            List<PRTCheckTax> filteredCheckTaxes = new List<PRTCheckTax>();
            foreach (var employee in employees)
            {
                // Only checks dated in the year of the selected pay period end with nonzero
                // employee taxes are looked up; a check with no Check_Date is skipped.
                var checksForEmployee = Checks.Where(e => e.Employee == employee.Employee && e.Check_Date.HasValue && e.Check_Date.Value.Year==EeoOptions.Current.SelectedPayPeriodEnd.Year && e.Employee_Taxes!=0);
                
                foreach (var check in checksForEmployee)
                {
                    try
                    {
                        // One lookup per check, for the federal withholding tax only.
                        var taxes = CheckTaxesRepo.GetEmployeeCheckTax(employee.Employee, check.Period_End_Date, check.Check_Sequence, EeoOptions.FEDERAL_TAX_LEVEL, EeoOptions.TAX_ID);
                        if (taxes != null)
                        {
                            filteredCheckTaxes.Add(taxes);
                        }
                        else
                        {
                            // A null lookup is not added to issueCount, so missing rows on their
                            // own never make the load throw.
                            LogFactory.Write(LogTypes.Warning, "CheckData", "LoadCheckTaxesByEmployee", "PRT Check Tax was not found and will not be included in the totals. " +
                                string.Format("(Employee: {0}, Tax ID: {1}, Period End Date: {2}, Check Sequence: {3})", employee.Employee, "FWH", check.Period_End_Date, check.Check_Sequence), 0);
                        }
                    }
                    catch (Exception e)
                    {
                        LogFactory.Write(LogTypes.Warning, "CheckData", "LoadCheckTaxesByEmployee", string.Format(Resources.Eeo_ErrorDataLoad, " Tax Information for Employee " + employee.Employee + ": " + e.Message), 0);
                        // A thrown lookup is counted and the loop moves on to the next check
                        // instead of stopping.
                        issueCount++;
                    }
                }
            }

            // issueCount is formatted with thousands separators, so 1234 becomes "1,234".
            string status = issueCount == 0 ? string.Format(Resources.Eeo_DataLoadCompleted, "Employee Tax Information") : string.Format(Resources.Eeo_DataSetLoadedWithErrors, "Employee Tax Information", issueCount.ToString("#,##0"));
            LogFactory.Write(LogTypes.Performance, "CheckData", "LoadCheckTaxesByEmployee", status, sw.ElapsedMilliseconds);

            // Any issue fails the whole load even when some rows were found, and the collected
            // rows are discarded. For example, with 3 checks where 2 rows are found and 1 lookup
            // throws, the "loaded with errors" message is used; if every lookup throws, the
            // error-load message is used instead.
            if (issueCount > 0)
            {
                Exception ex;
                if (filteredCheckTaxes.Count > 0)
                {
                    ex = new Exception(string.Format(Resources.Eeo_DataSetLoadedWithErrors, "Employee Tax Information.  ") + Resources.Eeo_ReferToLog);
                }
                else
                {
                    ex = new Exception(string.Format(Resources.Eeo_ErrorDataLoad, "Employee Tax Information.  ") + Resources.Eeo_ReferToLog);
                }
                throw ex;
            }
            return filteredCheckTaxes;
        }
        /// <summary>
        /// Loads all check tax rows in one call, with the same logging and rethrow handling as
        /// LoadChecks and no filtering by employee, year or tax.
        /// </summary>
        private static IEnumerable<PRTCheckTax> LoadCheckTaxes()
        {
            LogFactory.Write(LogTypes.Informational, "CheckData", "LoadCheckTaxes", string.Format(Resources.Eeo_LoadingData, "PRTCheckTaxes"), 0);
            Stopwatch sw = Stopwatch.StartNew();
            try
            {
                //Load all check tax records
                var checkTaxes = CheckTaxesRepo.GetAll();

                LogFactory.Write(LogTypes.Performance, "CheckData", "LoadCheckTaxes", string.Format(Resources.Eeo_DataLoadCompleted, "PRTCheckTaxes"), sw.ElapsedMilliseconds);
                return checkTaxes;
            }
            catch (Exception e)
            {
                LogFactory.Write(LogTypes.Error, "CheckData", "LoadCheckTaxes", string.Format(Resources.Eeo_ErrorDataLoad, "PRTCheckTaxes") + ": " + e.Message, 0);
                throw;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Replacing the Lazy makes the next read of Checks call the repository again. CheckTaxes
        /// is not reset here, so also call ClearCheckTaxes if the taxes should reflect the reloaded
        /// checks.
        /// </summary>
        public static void ClearChecks()
        {
            _checks = new Lazy<IEnumerable<PRTCheck>>(() => LoadChecks());
        }
        /// <summary>
        /// On next access, the new Lazy re-reads the employee list, the check list and the selected
        /// pay period year.
        /// </summary>
        public static void ClearCheckTaxes()
        {
            _checkTaxes = new Lazy<IEnumerable<PRTCheckTax>>(() => LoadCheckTaxesByEmployee(EmployeeData.EmployeeList));
        }
        #endregion
    }
}

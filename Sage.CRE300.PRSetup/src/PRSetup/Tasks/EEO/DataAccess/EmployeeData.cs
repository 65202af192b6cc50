using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Sage.CRE300.AcctgInfrastructure.Repositories;
using Sage.CRE300.AccountingCore.Entities;
using Sage.CRE300.PRSetup.Tasks.EEO.Configuration;
using Sage.CRE300.PRSetup.Tasks.EEO.Configuration.Coding.Norc;
using Sage.CRE300.PRSetup.Tasks.EEO.Logging;
using Sage.CRE300.PRSetup.Tasks.EEO.Model;
using PRSetupResources = Sage.CRE300.PRSetup.Properties;

namespace Sage.CRE300.PRSetup.Tasks.EEO.DataAccess
{
    /// <summary>
    /// Used to pull and process employee-related data to be used in reports.
    /// </summary>
    public class EmployeeData
    {
        #region Constants 

        /// <summary>
        /// The employer status code 6, for which the employee checks are skipped.
        /// </summary>
        private const int STATUS_CODE_6 = 6;
        #endregion

        #region Properties 

        /// <summary>
        /// Gets or sets the PRM employee repository.
        /// </summary>
        /// <value>
        /// The PRM employee repository.
        /// </value>
        public static PRMEmployeeRepository EmployeeRepo { get; set; }

        /// <summary>
        /// Gets or sets the check-pay repo.
        /// </summary>
        /// <value>The check-pay repo.</value>
        public static PRTCheckPayRepository EmployeePayRepo { get; set; }

        /// <summary>
        /// Holds the employee IDs that should be excluded from the report.
        /// </summary>
        public static List<string> ExcludedEmployeeIds { get; set; } = new List<string>();

        /// <summary>
        /// Loads on first read of EmployeeList, using the snapshot period selected at that moment.
        /// Later changes to the period are not picked up until ClearEmployees replaces this
        /// instance. EmployeeRepo and CheckData must be ready before the first read, because
        /// loading happens inside that read.
        /// </summary>
        private static Lazy<IEnumerable<PRMEmployeeEeo>> _employeeList = new Lazy<IEnumerable<PRMEmployeeEeo>>(
            () => { return GetEmployeesById(EeoOptions.Current.SelectedPayPeriodBegin, EeoOptions.Current.SelectedPayPeriodEnd); });
        /// <summary>
        /// Gets the employee list.
        /// </summary>
        /// <value>The employee list.</value>
        public static IEnumerable<PRMEmployeeEeo> EmployeeList
        {
            // The first read runs GetEmployeesById, which can throw for a period before 2000 or a
            // failed check query. Lazy's default mode caches that exception, so later reads
            // rethrow it until ClearEmployees runs.
            get { return _employeeList.Value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets employee records matching the check IDs.
        /// </summary>
        /// <returns>An <see cref="IEnumerable{T}"/> of the employees.</returns>
        private static IEnumerable<PRMEmployeeEeo> GetEmployeesById(DateTime periodBegin, DateTime periodEnd)
        {
            int errorCount = 0;
            // Rejects a snapshot period with either end before 2000; this also covers an unset
            // DateTime of 01/01/0001.
            if (periodBegin.Year < 2000 || periodEnd.Year < 2000)
            {
                throw new InvalidDataException(PRSetupResources.Resources.Eeo_ErrorInvalidSnapshotPeriod);
            }

            // Track time for the append start
            Stopwatch watch = Stopwatch.StartNew();
            LogFactory.Write(LogTypes.Informational, nameof(EmployeeData), nameof(GetEmployeesById),
                string.Format(PRSetupResources.Resources.Eeo_LoadingData,
                    ("Checks for Workforce Snapshot " + periodBegin.ToShortDateString() + " - " +
                     periodEnd.ToShortDateString())));
            // empIds is a deferred query. Count() on the next log line and the foreach below each
            // run the check filter again over CheckData.Checks.
            IEnumerable<string> empIds = GetEmployeeIdsByPayPeriod(periodBegin, periodEnd);
            // Add to the trace log and debug output.
            LogFactory.Write(LogTypes.Performance, nameof(EmployeeData), nameof(GetEmployeesById),
                string.Format(PRSetupResources.Resources.Eeo_DataLoadCompleted, "Checks"),
                watch.ElapsedMilliseconds);
            // Track time for the append start
            Stopwatch employeesWatch = Stopwatch.StartNew();
            LogFactory.Write(LogTypes.Informational, nameof(EmployeeData), nameof(GetEmployeesById),
                string.Format(PRSetupResources.Resources.Eeo_LoadingData, (string.Format("{0} Employees by ID", empIds.Count()))));

            var employees = new List<PRMEmployeeEeo>();
            foreach (string empId in empIds)
            {
                try
                {
                    // A missing employee, or one that fails to load, is counted as an error and
                    // added to ExcludedEmployeeIds, which keeps that employee's checks out of
                    // GetCondensedEmployeeChecks and GetEmployeesWithHoursAndWages.
                    var emp = EmployeeRepo.GetEmployeeById(empId);
                    if (emp == null)
                    {
                        errorCount++;
                        LogFactory.Write(LogTypes.Warning, nameof(EmployeeData), nameof(GetEmployeesById),
                            "Employee " + empId + " was not found in the selected PR Master file, so this employee will not be included in the report.");
                        ExcludedEmployeeIds.Add(empId);
                    }
                    else
                    {
                        employees.Add(PRMEmployeeEeo.ConvertFromPrmEmployee(emp));
                    }
                }
                catch (Exception ex)
                {
                    errorCount++;
                    // Add to the trace log and debug output.
                    LogFactory.Write(LogTypes.Error, nameof(EmployeeData), nameof(GetEmployeesById),
                        string.Format(PRSetupResources.Resources.Eeo_ErrorDataLoad, ("Employee " + empId + ": " + ex.Message)));
                    ExcludedEmployeeIds.Add(empId);
                }
            }

            // Add to the trace log and debug output.
            LogFactory.Write(LogTypes.Performance, nameof(EmployeeData), nameof(GetEmployeesById),
                errorCount == 0 ?
                    string.Format(PRSetupResources.Resources.Eeo_DataLoadCompleted, "Employees") :
                    string.Format(PRSetupResources.Resources.Eeo_DataSetLoadedWithErrors, "Employees", errorCount.ToString()),
                employeesWatch.ElapsedMilliseconds);
            return employees;
        }

        /// <summary>
        /// Gets the employee ids by pay period.
        /// </summary>
        /// <param name="periodBegin">Beginning of the Pay Period we are processing.
        /// 
        /// Data is being pulled based on whether the [check and time] Beginning of the pay period or Ending of the Pay period falls within range
        /// Setting the beginning of the pay period to the beginning of the year will catch all employees with checks
        /// that begin the current year but end the next year (pay period beginning dates)
        /// </param>
        /// <param name="periodEnd">End of the Pay Period we are processing.</param>
        private static IEnumerable<string> GetEmployeeIdsByPayPeriod(DateTime periodBegin, DateTime periodEnd)
        {
            try
            {
                // A check is selected when its period begin date falls inside the snapshot period,
                // or when its period end date does and it has nonzero employee taxes. Grouping
                // reduces the result to distinct employee IDs. The query is deferred, so a failure
                // in CheckData can surface when the caller enumerates it, outside this try block.
                return CheckData.Checks
                    .Where(p =>
                        (
                            // Return the Check ONLY if the Pay Period Begin or End Date is between the Snapshot Start and End
                            (p.Period_Begin_Date >= periodBegin && p.Period_Begin_Date <= periodEnd)
                            || (p.Period_End_Date <= periodEnd && p.Period_End_Date >= periodBegin && p.Employee_Taxes != 0)
                        )
                    ).GroupBy(g => new { g.Employee }).Select(s => new { s.Key.Employee }).Select(e => e.Employee);
            }
            catch (Exception ex)
            {
                var ex2 = new Exception(string.Format(PRSetupResources.Resources.Eeo_ErrorDataLoad,
                    " Employee IDs for pay period " + periodBegin + " - " + periodEnd + ": " + ex.Message));
                LogFactory.Write(LogTypes.Error, nameof(EmployeeData), nameof(GetEmployeeIdsByPayPeriod), ex2.ToString());
                throw ex2;
            }
        }

        /// <summary>
        /// Groups the PRM employee list by employee, sums the hours and wages,
        /// and assigns the EEO codes to each employee.
        /// Employees with neither hours nor wages are removed.
        /// </summary>
        /// <param name="calendarYear">The calendar year.</param>
        /// <param name="statusCode">The employer status code.</param>
        /// <returns>The employees and the number of errors found.</returns>
        /// <exception cref="System.Exception">Unable to combine employee data with payment information</exception>
        public static Tuple<IEnumerable<EmployeeCombined>, int> GetEmployeesWithHoursAndWages(int calendarYear,
            int statusCode)
        {
            var employees = new List<EmployeeCombined>();
            int errors = 0;
            try
            {
                // Grouping also uses SOC code, ethnicity and gender, so the same employee ID with
                // different values for these would become separate rows.
                employees = EmployeeList
                    .Where(e => !ExcludedEmployeeIds.Contains(e.Employee))
                    .GroupBy(g => new { g.Employee, g.Standard_Occ_Code, g.Ethnic, g.Gender })
                    .Select(s => new EmployeeCombined
                    {
                        Employee = s.Key.Employee,
                        Ethnic = s.Key.Ethnic,
                        Gender = s.Key.Gender,
                        StandardOccCode = s.Key.Standard_Occ_Code,
                        TotalHours = s.Sum(h => h.AnnualHours),
                        Salary = s.Sum(p => p.Salary)
                    })
                    .ToList();

                // Process all employees 
                for (int i = employees.Count - 1; i >= 0; i--)
                {
                    EmployeeCombined employee = employees[i];
                    if (employee.TotalHours == 0.0 && employee.Salary == 0.00)
                    {
                        // The employee should not be in the report since it's zero
                        LogFactory.Write(LogTypes.Warning, nameof(EmployeeData), nameof(GetEmployeesWithHoursAndWages),
                            string.Format(PRSetupResources.Resources.Eeo_WarningMissingSalaryAndHours, employee.Employee));
                        employees.Remove(employee);
                        continue;
                    }

                    // Each code is attempted separately, so one failure adds one to the error
                    // count and leaves that property unset while the other codes are still
                    // assigned. One employee can add up to four errors.
                    try
                    {
                        employee.JobCategory = GetEmployeeJobCategory(employee, statusCode);
                    }
                    catch
                    {
                        errors++; //keep track of errors
                    }
                    try
                    {
                        employee.RaceEthnicityGender = GetEmployeeRaceEthnicityGenderCode(employee, statusCode);
                    }
                    catch
                    {
                        errors++; //keep track of errors
                    }
                    try
                    {
                        employee.CompensationBand = GetEmployeeCompensationBand(employee, statusCode);
                    }
                    catch
                    {
                        errors++; //keep track of errors
                    }

                    // When the status code is not 6, zero hours together with nonzero wages is
                    // counted as an error, but the employee stays in the list.
                    if (employee.TotalHours == 0 && statusCode != STATUS_CODE_6)
                    {
                        LogFactory.Write(LogTypes.Error, nameof(EmployeeData), nameof(GetEmployeesWithHoursAndWages), string.Format(PRSetupResources.Resources.Eeo_ErrorHoursAreZero, employee.Employee));
                        errors++; //keep track of errors
                    }
                }
                return new Tuple<IEnumerable<EmployeeCombined>, int>(employees, errors);
            }
            catch (Exception ex)
            {
                var ex2 = new Exception("Unable to combine employee data with payment information: " + ex.Message);
                LogFactory.Write(LogTypes.Error, nameof(EmployeeData), nameof(GetEmployeesWithHoursAndWages), ex2.Message);
                throw ex2;
            }
        }

        /// <summary>
        /// Gets the employees job category.
        /// </summary>
        /// <param name="employee">The employee.</param>
        /// <param name="statusCode">The employer status code.</param>
        /// <returns>The job category code.</returns>
        private static int GetEmployeeJobCategory(EmployeeCombined employee, int statusCode)
        {
            // If it's a status code 6 create file, skip this check 
            if (statusCode == STATUS_CODE_6)
            {
                //Need to return Unused Job Category
                return 99;
            }

            //Make sure we're working with a valid SOC code
            if (string.IsNullOrWhiteSpace(employee.StandardOccCode))
            {
                var ex = new Exception(string.Format(PRSetupResources.Resources.Eeo_ErrorMissingStandardOccCode, employee.Employee));
                LogFactory.Write(LogTypes.Error, nameof(EmployeeData), nameof(GetEmployeeJobCategory), ex.Message);
                throw ex;
            }

            JobCategory jobCategory = Config
                .Instance
                .NorcCodes
                .JobCategories
                .Where(jc => (jc.SocCode.Replace("-", "") == employee.StandardOccCode.Replace("-", "")) || jc.CensusCode == employee.StandardOccCode)
                .FirstOrDefault();

            if (jobCategory == null)
            {
                var ex = new InvalidDataException(string.Format(PRSetupResources.Resources.Eeo_ErrorInvalidStandardOccCode,
                    employee.Employee, employee.StandardOccCode));
                LogFactory.Write(LogTypes.Error, nameof(EmployeeData), nameof(GetEmployeeJobCategory), ex.Message);
                throw ex;
            }
            return jobCategory.Code;
        }


        /// <summary>
        /// Gets the employee race ethnicity gender code.
        /// </summary>
        /// <param name="employee">The employee.</param>
        /// <param name="statusCode">The employer status code.</param>
        /// <exception cref="System.Exception">Employee {empId}: Is Hispanic or Latino or Race=Other is marked yes, but no Race provided in Employee PR Master File.</exception>
        private static string GetEmployeeRaceEthnicityGenderCode(EmployeeCombined employee, int statusCode)
        {
            // If it's a status code 6 create file, skip this check 
            if (statusCode == STATUS_CODE_6)
                return "Z";

            // Looks up ethnicity first, then gender within it. If either is missing, the result is
            // null.
            GenderCodes genderCodes = Config.Instance.NorcCodes.EnthicityGenderCodes
                .Where(egc => egc.Ethnicity == employee.Ethnic)
                .FirstOrDefault()?.GenderCodes
                .Where(g => g.Gender == employee.Gender)
                .FirstOrDefault();

            if (genderCodes == null)
            {
                var ex = new Exception("Employee " + employee.Employee + ": " + string.Format(PRSetupResources.Resources.Eeo_ErrorInvalidEthnicityGenderCode, employee.Ethnic, employee.Gender, ""));
                LogFactory.Write(LogTypes.Error, nameof(EmployeeData), nameof(GetEmployeeRaceEthnicityGenderCode), ex.Message);
                throw ex;
            }
            else if(genderCodes.Code == "Z" && statusCode != STATUS_CODE_6)
            {
                var ex = new Exception(string.Format(PRSetupResources.Resources.Eeo_ErrorEthnicityOtherSpecified, employee.Employee));
                LogFactory.Write(LogTypes.Error, nameof(EmployeeData), nameof(GetEmployeeRaceEthnicityGenderCode), ex.Message);
                throw ex;
            }
            return genderCodes.Code;
        }

        /// <summary>
        /// Gets the employee compensation band.
        /// </summary>
        /// <param name="employee">The employee.</param>
        /// <param name="statusCode">The employer status code.</param>
        /// <exception cref="System.Exception">Employee ({empId}) must have Salary greater than Zero for this company based on the Active Status Code.</exception>
        private static int GetEmployeeCompensationBand(EmployeeCombined employee, int statusCode)
        {
            // If it's a status code 6 create file, skip this check 
            if (statusCode == STATUS_CODE_6)
                return 99;

            var msg = string.Format(PRSetupResources.Resources.Eeo_ErrorInvalidCompensationBand, employee.Employee, employee.Salary);
            // A salary of exactly zero is rejected before the band lookup. Because zero-hour,
            // zero-wage employees were already removed, this catches employees who have hours but
            // no wages.
            if (employee.Salary == 0)
            {
                msg = string.Format(PRSetupResources.Resources.Eeo_ErrorSalaryIsZero, employee.Employee);
                LogFactory.Write(LogTypes.Error, nameof(EmployeeData), nameof(GetEmployeesWithHoursAndWages), msg);
                throw new Exception(msg);
            }
            try
            {
                // Bands come from the time frame covering the snapshot period's begin year, not
                // from calendarYear. Salary is floored before comparing, so 45,999.99 is tested as
                // 45,999 and falls in a band whose Max is 45,999. If no time frame covers that
                // year, FirstOrDefault returns null and the access throws. That exception, like
                // the no-band case, is logged here and then rethrown below as the missing-band
                // error.
                CompensationBand compBand = Config
                    .Instance
                    .NorcCodes
                    .CompensationBandTimeFrames
                    .Where(tf => tf.Years.Contains(EeoOptions.Current.SelectedPayPeriodBegin.Year))
                    .FirstOrDefault().CompensationBands
                    .Where(cb => (cb.Min <= Math.Floor(employee.Salary)) && (cb.Max >= Math.Floor(employee.Salary)))
                    .FirstOrDefault();

                if (compBand != null)
                    return compBand.Band;

                var ex = new Exception(msg);
                LogFactory.Write(LogTypes.Error, nameof(EmployeeData), nameof(GetEmployeeCompensationBand), ex.Message);
                throw ex;
            }
            catch (Exception ex)
            {
                LogFactory.Write(LogTypes.Error, nameof(EmployeeData), nameof(GetEmployeeCompensationBand), msg + ": " + ex.ToString());
            }


            var ex2 = new InvalidDataException(string.Format(PRSetupResources.Resources.Eeo_ErrorMissingCompensationBand,
                        employee.Employee) ?? "");
            LogFactory.Write(LogTypes.Error, nameof(EmployeeData), nameof(GetEmployeeCompensationBand), ex2.Message);
            throw ex2;
        }

        /// <summary>
        /// Creates a list of summaries by grouping employees and summing
        /// their individual rows.
        /// </summary>
        /// <param name="employees">The employees.</param>
        /// <param name="statusCode">The employer status code.</param>
        /// <exception cref="System.Exception">Unable to Summarize EEO data</exception>
        public static List<EeoEmployeeSummary> GetEeoSummaries(IEnumerable<EmployeeCombined> employees, int statusCode)
        {

            var summaries = new List<EeoEmployeeSummary>();
            try
            {
                // Employees sharing job category, pay band and race/ethnicity/gender code form one
                // summary row. Hours are totalled first and then rounded to whole hours, for
                // example 10.4 plus 20.4 gives 30.8, reported as 31.
                foreach (var emp in employees.GroupBy(g => new { g.JobCategory, g.CompensationBand, g.RaceEthnicityGender })
                    .Select(e => new
                    {
                        e.Key.JobCategory,
                        e.Key.CompensationBand,
                        e.Key.RaceEthnicityGender,
                        TotalEmployees = e.Count(),
                        TotalHours = Math.Round(e.Sum(h => h.TotalHours), 0)
                    })
                )
                {
                    summaries.Add(new EeoEmployeeSummary
                    {
                        JobCategory = emp.JobCategory,
                        RaceEthnicityGender = emp.RaceEthnicityGender,
                        AnnualSalary = emp.CompensationBand,
                        TotalEmployees = emp.TotalEmployees,
                        TotalHours = Convert.ToInt32(emp.TotalHours)
                    });
                }

                // With status 6, every employee gets the same placeholder codes, so all employees
                // form a single group, and its hours are set to -3.
                if (statusCode == STATUS_CODE_6 && summaries.Count == 1)
                    summaries[0].TotalHours = -3;

                return summaries;
            }
            catch (Exception ex)
            {
                var ex2 = new Exception("Unable to Summarize EEO data", ex);
                LogFactory.Write(LogTypes.Error, nameof(EmployeeData), nameof(GetEeoSummaries), ex2.Message);
                throw ex2;
            }
        }

        /// <summary>
        /// Gets the employee annual pay.
        /// </summary>
        /// <param name="calendarYear">The calendar year.</param>
        /// <exception cref="System.Exception">Rethrown after logging when the checks and check taxes cannot be combined.</exception>
        public static IEnumerable<EmployeePay> GetEmployeeAnnualPay(int calendarYear)
        {
            try
            {
                // Only the taxable amount on the federal withholding (FWH) tax row is used as an
                // employee's annual wages.
                const string taxId = "FWH";
                IEnumerable<EmployeeCheckCondensed> condensedEmployeeChecks = GetCondensedEmployeeChecks(calendarYear);
                IEnumerable<PRTCheckTax> checkTaxesWithFederalWithholding = CheckData.CheckTaxes.Where(f => f.Tax_ID == taxId);

                // This is an inner join, so a check with no FWH tax row adds neither hours nor
                // wages. The first grouping collapses duplicate joined rows into one per check and
                // taxable amount. For example, a check with 8 hours joined to two identical FWH
                // rows of 500 counts once, giving 8 hours and 500. Two FWH rows on one check with
                // different taxable amounts stay separate, so that check's hours are counted
                // twice.
                var payInfo = condensedEmployeeChecks
                    .Join(checkTaxesWithFederalWithholding,
                        chck => new { chck.Employee, chck.Period_End_Date, chck.Check_Sequence },
                        tax => new { tax.Employee, tax.Period_End_Date, tax.Check_Sequence },
                        (chck, tax) => new { Taxes = tax, Checks = chck })
                    .GroupBy(g => new { g.Checks.Employee, g.Checks.Period_End_Date, g.Checks.Check_Sequence, g.Taxes.Taxable, g.Checks.Hours })
                    .Select(s => new { s.Key.Employee, s.Key.Taxable, s.Key.Hours })
                    .GroupBy(g => new { g.Employee })
                    .Select(s => new EmployeePay
                    {
                        Employee = s.Key.Employee,
                        Hours = s.Sum(h => h.Hours),
                        Salary = s.Sum(p => p.Taxable),
                    });
                foreach (EmployeePay eph in payInfo)
                {
                    // This writes the yearly hours and taxable wages onto the cached employee
                    // objects. GetEmployeesWithHoursAndWages sums AnnualHours and Salary from
                    // these same objects, so this method must run first, or those totals stay at
                    // whatever the conversion set.
                    PRMEmployeeEeo parentEmployee = EmployeeList.Where(e => e.Employee == eph.Employee).FirstOrDefault();
                    if (parentEmployee != null)
                    {
                        parentEmployee.AnnualHours = eph.Hours;
                        parentEmployee.Salary = eph.Salary;
                    }
                }
                // payInfo is a deferred query, so every enumeration by the caller re-runs the join
                // and grouping against CheckData. Employees with no matching EmployeeList entry
                // are still returned even though nothing was written for them.
                return payInfo;
            }
            catch (Exception x)
            {
                LogFactory.Write(LogTypes.Error, nameof(EmployeeData), nameof(GetEmployeeAnnualPay), "An error occurred while trying to combine PRTChecks and PRTCheckTaxes: " + x.Message);
                throw;
            }
        }

        /// <summary>
        /// Gets the employee checks for a calendar year. Ignores any checks that have
        /// no employee taxes and any excluded employees, also.
        /// </summary>
        /// <param name="calendarYear">The calendar year.</param>
        public static IEnumerable<EmployeeCheckCondensed> GetCondensedEmployeeChecks(int calendarYear)
        {
            // A check is kept only if its check date falls in the calendar year, it has nonzero
            // employee taxes, and its employee is not excluded. Checks without a check date are
            // dropped. Rows sharing an employee, period end and check sequence are merged into
            // one, with regular and overtime hours added together.
            return CheckData.Checks
                .Where(c => (c.Check_Date.HasValue && c.Check_Date.Value.Year == calendarYear &&
                c.Employee_Taxes != 0 && !ExcludedEmployeeIds.Contains(c.Employee)))
                .GroupBy(g => new { g.Employee, g.Period_End_Date, g.Check_Sequence })
                .Select(s => new EmployeeCheckCondensed
                {
                    Employee = s.Key.Employee,
                    Period_End_Date = s.Key.Period_End_Date,
                    Check_Sequence = s.Key.Check_Sequence,
                    Hours = s.Sum(h => h.Overtime_Hours + h.Regular_Hours)
                });
        }

        /// <summary>
        /// Clears the employees.
        /// </summary>
        public static void ClearEmployees()
        {
            // Replaces the cached lazy list so the next read of EmployeeList reloads employees
            // using whatever snapshot period is selected at that moment. Resetting
            // ExcludedEmployeeIds alongside it matters because the reload adds missing employees
            // to that list again; keeping the old list would mix exclusions from an earlier
            // period.
            _employeeList = new Lazy<IEnumerable<PRMEmployeeEeo>>(
            () => { return GetEmployeesById(EeoOptions.Current.SelectedPayPeriodBegin, EeoOptions.Current.SelectedPayPeriodEnd); });
            ExcludedEmployeeIds = new List<string>();
        }

        /// <summary>
        /// Data from the PRTCheck table which only includes the Employee, Period Ending, Check Sequence and Hours.
        /// </summary>
        public class EmployeeCheckCondensed
        {
            /// <summary>
            /// Gets or sets the employee.
            /// </summary>
            /// <value>The employee.</value>
            public string Employee { get; set; }
            /// <summary>
            /// Gets or sets the period end date.
            /// </summary>
            /// <value>The period end date.</value>
            public DateTime? Period_End_Date { get; set; }
            /// <summary>
            /// Gets or sets the check sequence.
            /// </summary>
            /// <value>The check sequence.</value>
            public short Check_Sequence { get; set; }
            /// <summary>
            /// Gets or sets the hours.
            /// </summary>
            /// <value>The hours.</value>
            public double Hours { get; set; }
        }

        /// <summary>
        /// A collection of data from the PRTCheck table summed by employee to show the
        /// cumulative hours and pay for an employee.
        /// </summary>
        public class EmployeePay
        {
            /// <summary>
            /// Gets or sets the employee.
            /// </summary>
            /// <value>The employee.</value>
            public string Employee { get; set; }
            /// <summary>
            /// Gets or sets the salary.
            /// </summary>
            /// <value>The salary.</value>
            public double Salary { get; set; }
            /// <summary>
            /// Gets or sets the hours.
            /// </summary>
            /// <value>The hours.</value>
            public double Hours { get; set; }
        }
        #endregion
    }
}

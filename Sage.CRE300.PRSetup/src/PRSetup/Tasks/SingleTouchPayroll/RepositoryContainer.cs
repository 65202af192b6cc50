/*
 * Bundles the repositories a single touch payroll run reads into one object with settable
 * properties. Nothing here fills them, so the builder sets each one before use. STPEmployeeService
 * reads the employee, check, check pay, tax, deduction and fringe repositories from it, along with
 * the settings, special pays and other allowances.
 */
using Sage.CRE300.AcctgInfrastructure.Repositories;

namespace Sage.CRE300.PRSetup.Tasks.SingleTouchPayroll
{
    /// <summary>
    /// The repositories one single touch payroll run reads, handed around as one object.
    /// </summary>
    public class RepositoryContainer
    {
        public PRMEmployeeRepository Employee { get; set; }
        public PRMEmployeeTaxRepository EmployeeTax { get; set; }
        public PRMEmployeeDeductRepository EmployeeDeduct { get; set; }
        public PRMEmployeeFringeRepository EmployeeFringe { get; set; }
        public PRSSTPSettingsRepository Settings { get; set; }
        public PRSSTPSpecialPaysSettingsRepository SpecialPaysSettings { get; set; }
        public PRTCheckPayRepository CheckPay { get; set; }
        public PRSSTPCompanyRepository Company { get; set; }
        public PRTCheckTaxRepository CheckTax { get; set; }
        public PRTCheckRepository Check { get; set; }
        public PRTCheckDeductRepository CheckDeduct { get; set; }
        public PRTCheckFringeRepository CheckFringe { get; set; }
        public PRSPayRepository PayIds { get; set; }
        /// <summary>
        /// Gives each other allowance's description by pay ID; pay items found here are totalled
        /// under that description.
        /// </summary>
        public ISTPMergedAllowanceRepository OtherAllowances { get; set; }
    }
}

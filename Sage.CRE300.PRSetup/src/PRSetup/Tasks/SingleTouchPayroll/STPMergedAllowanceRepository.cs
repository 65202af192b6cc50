using System.Collections.Generic;
using System.Linq;
using Sage.CRE300.AcctgInfrastructure.Repositories;
using Sage.CRE300.PRSetup.Tasks.SingleTouchPayroll.Model;
using Sage.Payroll.PRWriter.STPAdditionalOtherAllowances;

namespace Sage.CRE300.PRSetup.Tasks.SingleTouchPayroll
{
    /// <summary>
    /// The "other" allowances reported to single touch payroll: the pays the system file lists
    /// with their descriptions. The payroll writer's additional allowances are the host payroll
    /// engine's own and are not listed here.
    /// </summary>
    public class STPMergedAllowanceRepository : ISTPMergedAllowanceRepository
    {
        private readonly PRSSTPOtherAllowancesRepository _otherAllowances;

        public STPMergedAllowanceRepository(PRSSTPOtherAllowancesRepository otherAllowances, STPAdditionalOtherAllowances additional, string dataFolder)
        {
            _otherAllowances = otherAllowances;
        }

        public List<STPOtherAllowance> GetAll()
        {
            return _otherAllowances.GetAll()
                .Select(a => new STPOtherAllowance { Id = a.Pay_ID, Description = a.Description })
                .ToList();
        }
    }
}

using System.Collections.Generic;
using Sage.CRE300.AcctgInfrastructure.Repositories;
using Sage.CRE300.PRSetup.Tasks.SingleTouchPayroll.Model;
using Sage.Payroll.PRWriter.STPAdditionalOtherAllowances;

namespace Sage.CRE300.PRSetup.Tasks.SingleTouchPayroll
{
    /// <summary>
    /// The "other" allowances of the system file together with the additional ones (job 18, not
    /// done yet).
    /// </summary>
    public class STPMergedAllowanceRepository : ISTPMergedAllowanceRepository
    {
        private readonly PRSSTPOtherAllowancesRepository _otherAllowances;
        private readonly STPAdditionalOtherAllowances _additional;
        private readonly string _dataFolder;

        public STPMergedAllowanceRepository(PRSSTPOtherAllowancesRepository otherAllowances, STPAdditionalOtherAllowances additional, string dataFolder)
        {
            _otherAllowances = otherAllowances;
            _additional = additional;
            _dataFolder = dataFolder;
        }

        public List<STPOtherAllowance> GetAll()
        {
            throw new System.NotImplementedException("Merging the other allowances is not implemented yet.");
        }
    }
}

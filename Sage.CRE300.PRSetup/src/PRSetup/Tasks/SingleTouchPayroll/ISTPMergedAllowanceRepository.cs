/*
 * Contract for a repository that returns all STPOtherAllowance records as a list.
 */
using System.Collections.Generic;
using Sage.CRE300.PRSetup.Tasks.SingleTouchPayroll.Model;

namespace Sage.CRE300.PRSetup.Tasks.SingleTouchPayroll
{
    public interface ISTPMergedAllowanceRepository
    {
        List<STPOtherAllowance> GetAll();
    }
}

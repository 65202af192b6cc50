using System;
using Interop.PRBusinessLayer;

namespace Sage.CRE300.PRSetup.Tasks.SingleTouchPayroll
{
    /// <summary>
    /// The employees' single touch payroll figures as of one pay date (job 18, not done yet: it
    /// holds what it is given).
    /// </summary>
    public class STPEmployeeService
    {
        public STPEmployeeService(RepositoryContainer repositories, IPRFormulaEvaluator payFormula, DateTime payDate)
        {
            Repositories = repositories;
            PayFormula = payFormula;
            PayDate = payDate;
        }

        public RepositoryContainer Repositories { get; }
        public IPRFormulaEvaluator PayFormula { get; }
        public DateTime PayDate { get; }
    }
}

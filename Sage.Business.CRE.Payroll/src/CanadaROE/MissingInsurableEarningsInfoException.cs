/*
 * Exception for missing insurable earnings; Message always returns the same fixed text.
 */
using System;

namespace Sage.Business.CRE.Payroll.CanadaROE
{
    public class MissingInsurableEarningsInfoException : Exception
    {
        public override string Message
        {
            get
            {
                return "Missing Insurable Earnings";
            }
        }
    }
}

/*
 * Exception for an invalid special payments period; Message always returns the same fixed text.
 */
using System;

namespace Sage.Business.CRE.Payroll.CanadaROE
{
    public class InvalidSpecialPaymentsPeriodException : Exception
    {
        public override string Message
        {
            get
            {
                return "Invalid Special Payments Period";
            }
        }
    }
}

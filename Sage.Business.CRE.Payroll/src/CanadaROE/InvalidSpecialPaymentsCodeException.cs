/*
 * Exception for an invalid special payments code; Message always returns the same fixed text.
 */
using System;

namespace Sage.Business.CRE.Payroll.CanadaROE
{
    public class InvalidSpecialPaymentsCodeException : Exception
    {
        public override string Message
        {
            get
            {
                return "Invalid Special Payments Code";
            }
        }
    }
}

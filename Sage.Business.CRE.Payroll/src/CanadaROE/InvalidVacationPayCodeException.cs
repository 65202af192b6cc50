/*
 * Exception for an invalid vacation pay code; Message always returns fixed text.
 */
using System;

namespace Sage.Business.CRE.Payroll.CanadaROE
{
    public class InvalidVacationPayCodeException : Exception
    {
        public override string Message
        {
            get
            {
                return "Invalid Vacation Pay Code";
            }
        }
    }
}

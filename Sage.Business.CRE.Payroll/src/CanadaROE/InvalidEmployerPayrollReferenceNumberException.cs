/*
 * Exception for an invalid employer payroll reference number; Message always returns the same
 * fixed text.
 */
using System;

namespace Sage.Business.CRE.Payroll.CanadaROE
{
    public class InvalidEmployerPayrollReferenceNumberException : Exception
    {
        public override string Message
        {
            get
            {
                return "Invalid Employer Payroll Reference Number";
            }
        }
    }
}

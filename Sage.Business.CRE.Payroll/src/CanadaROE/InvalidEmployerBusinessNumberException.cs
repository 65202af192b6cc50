/*
 * Exception for an invalid employer business number; Message always returns the same fixed text.
 */
using System;

namespace Sage.Business.CRE.Payroll.CanadaROE
{
    public class InvalidEmployerBusinessNumberException : Exception
    {
        public override string Message
        {
            get
            {
                return "Invalid Employer Business Number";
            }
        }
    }
}

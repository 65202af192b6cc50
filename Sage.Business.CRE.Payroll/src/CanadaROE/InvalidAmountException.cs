/*
 * Exception for an invalid amount; Message always returns the same fixed text.
 */
using System;

namespace Sage.Business.CRE.Payroll.CanadaROE
{
    public class InvalidAmountException : Exception
    {
        public override string Message
        {
            get
            {
                return "Invalid Amount";
            }
        }
    }
}

/*
 * Exception for an invalid pay period type; Message always returns fixed text.
 */
using System;

namespace Sage.Business.CRE.Payroll.CanadaROE
{
    public class InvalidPayPeriodTypeException : Exception
    {
        public override string Message
        {
            get
            {
                return "Invalid Pay Period Type";
            }
        }
    }
}

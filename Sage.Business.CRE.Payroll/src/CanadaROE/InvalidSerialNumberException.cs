/*
 * Exception for an invalid serial number; Message always returns fixed text.
 */
using System;

namespace Sage.Business.CRE.Payroll.CanadaROE
{
    public class InvalidSerialNumberException : Exception
    {
        public override string Message
        {
            get
            {
                return "Invalid Serial Number";
            }
        }
    }
}

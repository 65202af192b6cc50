/*
 * Exception for a second ROE record for one employee; Message always returns fixed text.
 */
using System;

namespace Sage.Business.CRE.Payroll.CanadaROE
{
    public class DuplicateRoeRecordFoundException : Exception
    {
        public override string Message
        {
            get
            {
                return "Cannot add more than one ROE Record for an employee";
            }
        }
    }
}

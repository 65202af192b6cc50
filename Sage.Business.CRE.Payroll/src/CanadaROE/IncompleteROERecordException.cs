/*
 * Exception for an ROE record lacking one or more blocks; Message always returns fixed text.
 */
using System;

namespace Sage.Business.CRE.Payroll.CanadaROE
{
    public class IncompleteROERecordException : Exception
    {
        public override string Message
        {
            get
            {
                return "The ROE Record is missing one or more blocks.";
            }
        }
    }
}

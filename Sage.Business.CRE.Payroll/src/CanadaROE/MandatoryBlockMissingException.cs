/*
 * Exception for a mandatory ROE block that is missing; Message always returns one fixed text,
 * whatever the context.
 */
using System;

namespace Sage.Business.CRE.Payroll.CanadaROE
{
    public class MandatoryBlockMissingException : Exception
    {
        #region Public Methods

        public override string Message
        {
            get
            {
                return "Mandatory ROE block is missing";
            }
        }
        #endregion
    }
}

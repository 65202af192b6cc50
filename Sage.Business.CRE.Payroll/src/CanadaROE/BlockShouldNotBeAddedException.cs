/*
 * Exception for an ROE block that should not be added; Message always returns the same fixed text.
 */
using System;

namespace Sage.Business.CRE.Payroll.CanadaROE
{
    public class BlockShouldNotBeAddedException : Exception
    {
        #region Public Methods

        public override string Message
        {
            get
            {
                return "Unexpected ROE block";
            }
        }
        #endregion
    }
}

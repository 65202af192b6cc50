/*
 * Exception for a block whose dependent block is missing; Message always returns one fixed text,
 * whatever the context.
 */
using System;

namespace Sage.Business.CRE.Payroll.CanadaROE
{
    public class DependentBlockIsMissingException : Exception
    {
        #region Public Methods

        public override string Message
        {
            get
            {
                return "Dependent block is missing";
            }
        }
        #endregion
    }
}

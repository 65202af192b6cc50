/*
 * Exception for a block that cannot be added again; the constructor builds the message from the
 * block name once, and Message returns it unchanged.
 */
using System;

namespace Sage.Business.CRE.Payroll.CanadaROE
{ 
    public class BlockCountMaxedOutException : Exception
    {
        private readonly string _exceptionMessage;

        public BlockCountMaxedOutException(string blockName)
        {
            _exceptionMessage = "Cannot add any more " + blockName + " nodes";
        }

        public override string Message
        {
            get
            {
                return _exceptionMessage;
            }
        }
    }
}

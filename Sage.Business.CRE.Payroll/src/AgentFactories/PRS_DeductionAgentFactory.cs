/*
 * Registers two read-only lookups that both fill table PRDeductionIDs: one for the full list of
 * deduction IDs and one for a single deduction.
 */
using Sage.AOF;
using Sage.AOF.AgentInterfaces;
using Sage.Business.Shared;
using Sage.Business.Shared.Agents;
using System.ComponentModel;

namespace Sage.Business.CRE.Payroll.AgentFactories
{
    /// <summary>
    /// AgentFactory handling Commands for PR Deduction ID Lookups
    /// </summary>
    public class PRS_DeductionAgentFactory : PRBaseAgentFactory
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public PRS_DeductionAgentFactory()
        {
        }

        #endregion

        #region Commands

        [AgentId("PRDeductionID_GetListCommand")]
        [Description("Retrieves a list of deduction IDs")]
        public IAgent PRDeductionID_GetListCommand()
        {              
            // Uses the four-argument form naming service CRE_PR_DbCommands and command
            // GetDeductionIDList, with an empty last argument.
            return NewGetDataAgent("CRE_PR_DbCommands", "GetDeductionIDList", "PRDeductionIDs", "");
        }


        [AgentId("PRDeduction_GetCommand")]
        [Description("Retrieves a single deduction by deduction ID")]
        public IAgent PRDeductionID_GetCommand()
        {
            // The two-argument form passes only command GetDeductionByDeductionID and the table,
            // so both lookups write to the same table name.
            return NewGetDataAgent("GetDeductionByDeductionID", "PRDeductionIDs");
        }

        #endregion
    }
}

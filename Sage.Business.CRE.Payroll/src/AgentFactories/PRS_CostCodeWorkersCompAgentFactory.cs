/*
 * Exposes one lookup command that fills the cost code workers' comp group list, with no validation
 * attached.
 */
using Sage.AOF;
using Sage.AOF.AgentInterfaces;
using Sage.Business.Shared;
using Sage.Business.Shared.Agents;
using Sage.CRE.Payroll.Public;

namespace Sage.Business.CRE.Payroll.AgentFactories
{
    /// <summary>
    /// AgentFactory handling Commands for PR Cost Code Workers Comp Groups
    /// </summary>
    public class PRS_CostCodeWorkersCompAgentFactory : PRBaseAgentFactory
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public PRS_CostCodeWorkersCompAgentFactory()
        {
        }

        #endregion

        #region Commands

        /// <summary>
        /// Returns the bare data agent rather than a composite: command PRCostCodeWorkersCompGroup
        /// of service CRE_PR_DbCommands, with the result table named by
        /// PRServiceConstants.PRCostCodeWorkersCompGroupTableName and an empty last argument.
        /// </summary>
        [AgentId(PRServiceConstants.GetPRCostCodeWorkersCompGroupList)]     //"GetPRCostCodeWorkersCompGroupList"
        public IAgent PRCostCodeWorkersCompGroup_GetListCommand()
        {       
            return NewGetDataAgent(
                "CRE_PR_DbCommands",
                "PRCostCodeWorkersCompGroup", 
                PRServiceConstants.PRCostCodeWorkersCompGroupTableName, 
                string.Empty);
        }

        #endregion

    }
}

using Sage.AOF;

namespace Sage.Business.CRE.Payroll.AgentFactories
{
    /// <summary>
    /// Agent Factory class for the PRX_TaxStatusAgentFactory agent
    /// </summary>
    public class PRX_TaxStatusAgentFactory : PRBaseAgentFactory
    {
        /// <summary>
        /// Get PR Tax Status agent retrieving the whole tax status list
        /// </summary>
        /// <returns></returns>
        [AgentIdAttribute("GetPRTaxStatusList")]
        public IAgent PRTaxStatus_GetListCommand()
        {
            // The last argument is left empty, as in the other list commands here.
            return NewGetDataAgent(
                "CRE_PR_DbCommands",
                "GetTaxStatusList",
                "PRTaxStatus",
                "");
        }

        /// <summary>
        /// Get PR Tax Status agent retrieving tax status list count
        /// </summary>
        /// <returns></returns>
        [AgentIdAttribute("GetPRTaxStatusCount")]
        public IAgent PRTaxStatus_GetCountCommand()
        {
            // Returns one count value in PRTaxStatusCount, not rows.
            return NewGetScalarDataAgent(
                "GetTaxStatusCount",
                "PRTaxStatusCount");
        }

        /// <summary>
        /// Get PR Tax Status agent retrieving tax status count by PRTS_ID and PRTS_TaxStatus
        /// </summary>
        /// <returns></returns>
        [AgentIdAttribute("GetPRTaxStatusCountByIdAndStatus")]
        public IAgent PRTaxStatus_GetCountByIdAndStatusCommand()
        {
            // Writes to the same PRTaxStatusCount name as the total count, so a later call
            // overwrites the earlier result.
            return NewGetScalarDataAgent(
                "GetTaxStatusCountByIdAndStatus",
                "PRTaxStatusCount");
        }
    }
}

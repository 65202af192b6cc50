/*
 * Exposes one agent, registered as "GetPRStateTaxGroupList", built from the "PRStateTaxGroup"
 * entry in "CRE_PR_DbCommands" with PRServiceConstants.PRStateTaxGroupTableName as its table.
 */
using Sage.AOF;
using Sage.CRE.Payroll.Public;

namespace Sage.Business.CRE.Payroll.AgentFactories
{
    /// <summary>
    /// Agent Factory class for the PRX_StateTaxGroupAgentFactory agent
    /// </summary>
    public class PRX_StateTaxGroupAgentFactory : PRBaseAgentFactory
    {
        [AgentIdAttribute( "GetPRStateTaxGroupList" )]
        public IAgent PRStateTaxGroup_GetListCommand()
        {
            return NewGetDataAgent(
                "CRE_PR_DbCommands",
                "PRStateTaxGroup",
                PRServiceConstants.PRStateTaxGroupTableName,
                "" );
        }
    }
}

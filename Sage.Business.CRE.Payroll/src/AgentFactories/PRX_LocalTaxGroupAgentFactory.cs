using Sage.AOF;
using Sage.CRE.Payroll.Public;

namespace Sage.Business.CRE.Payroll.AgentFactories
{
    /// <summary>
    /// Agent Factory class for the PRX_LocalTaxGroupAgentFactory agent
    /// </summary>
    public class PRX_LocalTaxGroupAgentFactory : PRBaseAgentFactory
    {
        /// <summary>
        /// This class is to ASM only
        /// </summary>
        /// <returns></returns>
        [AgentIdAttribute( "GetPRLocalTaxGroupList" )]
        public IAgent PRLocalTaxGroup_GetListCommand()
        {
            // The result table name comes from PRServiceConstants so consumers can look it up by
            // the shared constant.
            return NewGetDataAgent(
                "CRE_PR_DbCommands",
                "PRLocalTaxGroup",
                PRServiceConstants.PRLocalTaxGroupTableName,
                "" );
        }
    }
}

/*
 * Exposes one list agent that fills "PRPayGroups" from "GetPayGroupList" in "CRE_PR_DbCommands",
 * passing an empty final argument.
 */
using Sage.AOF;

namespace Sage.Business.CRE.Payroll.AgentFactories
{
    /// <summary>
    /// This class is to ASM only
    /// </summary>
    public class PRS_PayGroupAgentFactory : PRBaseAgentFactory
    {
        [AgentId("PRPayGroup_GetListCommand")]
        public IAgent PRPayGroup_GetListCommand()
        {
            return NewGetDataAgent(
                "CRE_PR_DbCommands", "GetPayGroupList", "PRPayGroups", "" );
        }
    }
}

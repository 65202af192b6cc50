/*
 * Provides two agents that fill "PRPayIDs". One is a list built from "GetPayIDList" in
 * "CRE_PR_DbCommands", and the other is a single-record lookup through "GetPayByPayID" using the
 * two-argument overload.
 */
using Sage.AOF;

namespace Sage.Business.CRE.Payroll.AgentFactories
{
    public class PRS_PayAgentFactory : PRBaseAgentFactory
    {
        [AgentId("PRPayID_GetListCommand")]
        public IAgent PRPayID_GetListCommand()
        {
            return NewGetDataAgent(
                "CRE_PR_DbCommands", "GetPayIDList", "PRPayIDs", "" );
        }

        [AgentId("PRPay_GetCommand")]
        [System.ComponentModel.Description("Retrieves a single pay ID record by PayID lookup")]
        public IAgent PRPayID_GetCommand()
        {
            return NewGetDataAgent(
                "GetPayByPayID", "PRPayIDs" );
        }
    }
}

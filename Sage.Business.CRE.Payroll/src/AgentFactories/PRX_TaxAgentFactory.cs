/*
 * Registers one agent, "GetPRXTaxByTaxID", built from "GetTaxByTaxID" with "PRTax" as its table.
 */
using Sage.AOF;

namespace Sage.Business.CRE.Payroll.AgentFactories
{
    public class PRX_TaxAgentFactory : PRBaseAgentFactory
    {
        #region Payroll Tax Settings Get/Update Commands
        [AgentId( "GetPRXTaxByTaxID" )]
        public IAgent PRTaxByTaxID_GetCommand()
        {
            return NewGetDataAgent(
                "GetTaxByTaxID", "PRTax"
            );
        }
        #endregion
    }
}

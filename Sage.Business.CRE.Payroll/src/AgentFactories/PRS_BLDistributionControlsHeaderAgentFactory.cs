/*
 * Registers a get and an update command for the PRBLDistributionControls table in dataset PRData,
 * both validated against PRS_SYSTEM_BL_DISTRIBUTION_CONTROLS metadata. The get loads the table and
 * then attaches an event validator; the update validates first and then adds the update agent.
 */
using Sage.AOF;
using Sage.AOF.AgentInterfaces;
using Sage.Business.CRE.Payroll.Agents;
using Sage.Business.Shared;
using Sage.Business.Shared.Agents;
using Sage.Business.Shared.ValidationAgents;
using Sage.CRE.Payroll.Public;

namespace Sage.Business.CRE.Payroll.AgentFactories
{
    /// <summary>
    /// AgentFactory handling Commands for PR Header Controls
    /// </summary>
    public class PRS_BLDistributionControlsHeaderAgentFactory : PRBaseAgentFactory
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public PRS_BLDistributionControlsHeaderAgentFactory()
        {
        }

        #endregion

        #region Commands

        /// <summary>
        /// Both ids here are string literals, not PRServiceConstants values, so callers must use
        /// this exact text.
        /// </summary>
        [AgentId("GetPRBLDistributionControls")]     
        public IAgent PRBLDistributionControls_GetCommand()
        {
            CompositeAgent compositeAgent = NewComposite("GetPRBLDistributionControls");

            compositeAgent.AddAgent(NewGetDataAgent("PRBLDistributionControls", "PRBLDistributionControls"));
            compositeAgent.AddAgent(BLDistributionControlsEventValidationAgent());
            
            return compositeAgent;
        }

        [AgentId("UpdatePRBLDistributionControls")]     
        public IAgent PRBLDistributionControls_UpdateCommand()
        {
            CompositeAgent compositeAgent = NewComposite("UpdatePRBLDistributionControls");
            // The plain MetaDataTableValidatorAgent runs ahead of the update agent; the event
            // validator appears only on the get.
            compositeAgent.AddAgent(BLDistributionControlsUpdateValidationAgent());
            compositeAgent.AddAgent(NewUpdateDataAgent("PRBLDistributionControls", "PRBLDistributionControls"));
            return compositeAgent;
        }

        #endregion

        #region Private

        /// <summary>
        /// Both helpers build a new agent on each call and repeat the same source, dataset and
        /// table names, so a rename must be made in both.
        /// </summary>
        private IAgent BLDistributionControlsEventValidationAgent()
        {
            return new MetaDataTableEventValidatorAgent("PRS_SYSTEM_BL_DISTRIBUTION_CONTROLS", "PRData", "PRBLDistributionControls");            
        }

        private IAgent BLDistributionControlsUpdateValidationAgent()
        {
            return new MetaDataTableValidatorAgent("PRS_SYSTEM_BL_DISTRIBUTION_CONTROLS", "PRData", "PRBLDistributionControls");
        }

        #endregion
    }
}

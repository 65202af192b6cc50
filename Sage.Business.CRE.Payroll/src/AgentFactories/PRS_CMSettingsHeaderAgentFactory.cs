/*
 * Provides the get and update commands for the PRCMSettings table in dataset PRData, each checked
 * against PRS_SYSTEM_CM_SETTINGS metadata. The get loads rows and then adds an event validator,
 * while the update runs a validator before the update agent.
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
    public class PRS_CMSettingsHeaderAgentFactory : PRBaseAgentFactory
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public PRS_CMSettingsHeaderAgentFactory()
        {
        }

        #endregion

        #region Commands

        /// <summary>
        /// Both AgentIds are string literals, so lookups must match GetPRCMSettings and
        /// UpdatePRCMSettings exactly.
        /// </summary>
        [AgentId("GetPRCMSettings")]
        public IAgent PRCMSettings_GetCommand()
        {
            CompositeAgent compositeAgent = NewComposite("GetPRCMSettings");

            compositeAgent.AddAgent(NewGetDataAgent("PRCMSettings", "PRCMSettings"));
            compositeAgent.AddAgent(CMSettingsEventValidatorAgent());
            
            return compositeAgent;
        }

        [AgentId("UpdatePRCMSettings")]     
        public IAgent PRCMSettings_UpdateCommand()
        {
            CompositeAgent compositeAgent = NewComposite("UpdatePRCMSettings");
            // Validation is added first so it precedes the update agent for PRCMSettings.
            compositeAgent.AddAgent(CMSettingsUpdateValidatorAgent());
            compositeAgent.AddAgent(NewUpdateDataAgent("PRCMSettings", "PRCMSettings"));
            return compositeAgent;
        }

        #endregion

        #region Private

        /// <summary>
        /// The two helpers repeat the source, dataset and table names; keep them in step with the
        /// get and update agents above.
        /// </summary>
        private IAgent CMSettingsEventValidatorAgent()
        {
            return new MetaDataTableEventValidatorAgent("PRS_SYSTEM_CM_SETTINGS", "PRData", "PRCMSettings");
            
        }

        private IAgent CMSettingsUpdateValidatorAgent()
        {
            return new MetaDataTableValidatorAgent("PRS_SYSTEM_CM_SETTINGS", "PRData", "PRCMSettings");
        }

        #endregion
    }
}

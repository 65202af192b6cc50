/*
 * Builds the get and update commands for payroll JC entry settings on the "PRData" table
 * "PRJCEntrySettings". The get composite loads the table and then adds a metadata event validator.
 * The update composite validates before writing, and both are checked against
 * "PRS_SYSTEM_JC_ENTRY_SETTINGS".
 */
using Sage.AOF;

namespace Sage.Business.CRE.Payroll.AgentFactories
{
    /// <summary>
    /// Agent Factory class for the PRS_JCEntrySettings agent
    /// </summary>
    public class PRS_JCEntrySettingsHeaderAgentFactory : PRBaseAgentFactory
    {
        #region Payroll JC Entry Setting Settings Get Commands

        /// <summary>
        /// Factory method for the GetPRJCEntrySettings command instance.
        /// </summary>
        /// <returns></returns>
        [AgentId("GetPRJCEntrySettings")]
        public IAgent PRJCEntrySettings_GetCommand()
        {
            CompositeAgent getCA = NewComposite("GetPRJCEntrySettings");

            getCA.AddAgent(NewGetDataAgent("PRJCEntrySettings", "PRJCEntrySettings"));

            getCA.AddAgent(JCEntrySettingsEventValidatorAgent());

            return getCA;
        }

        /// <summary>
        /// Factory method for the UpdatePRJCEntrySettings command instance.
        /// </summary>
        /// <returns></returns>
        [AgentId("UpdatePRJCEntrySettings")]
        public IAgent PRJCEntrySettings_UpdateCommand()
        {
            CompositeAgent updateCA = NewComposite("UpdatePRJCEntrySettings");

            // Added before the update agent, so validation comes ahead of the write.
            updateCA.AddAgent(JCEntrySettingsUpdateValidatorAgent());

            updateCA.AddAgent(NewUpdateDataAgent("PRJCEntrySettings", "PRJCEntrySettings"));

            return updateCA;
        }

        #endregion


        #region Payroll JC Entry Setting Event Validator and Update Agents

        /// <summary>
        /// Unlike the GL factory's static helpers, these pass the three names to the constructor
        /// instead of setting properties, and they are fixed to "PRJCEntrySettings". Each call
        /// returns a new instance.
        /// </summary>
        private IAgent JCEntrySettingsEventValidatorAgent()
        {
            return new MetaDataTableEventValidatorAgent(
               "PRS_SYSTEM_JC_ENTRY_SETTINGS", "PRData", "PRJCEntrySettings");
        }

        private IAgent JCEntrySettingsUpdateValidatorAgent()
        {
            return new MetaDataTableValidatorAgent(
               "PRS_SYSTEM_JC_ENTRY_SETTINGS", "PRData", "PRJCEntrySettings");
        }
        #endregion
    }
}

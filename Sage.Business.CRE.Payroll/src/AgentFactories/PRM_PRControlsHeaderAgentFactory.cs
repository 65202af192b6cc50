using Sage.AOF;
using Sage.AOF.AgentInterfaces;
using Sage.AOF.Agents;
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
    public class PRM_PRControlsHeaderAgentFactory : PRBaseAgentFactory
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public PRM_PRControlsHeaderAgentFactory()
        {
        }

        #endregion

        #region Commands

        [AgentId(PRServiceConstants.GetPRControls)]      
        public IAgent PRControls_GetCommand()
        {

            CompositeAgent compositeAgent = NewComposite(PRServiceConstants.GetPRControls);

            // The same table name is used for the command, for the result table and for the
            // validator. The validator is bound to the PRS_ prefix.
            compositeAgent.AddAgent(NewGetDataAgent("PRControls", "PRControls"));
            compositeAgent.AddAgent(PRControlsEventValidatorAgent("PRControls"));
            return compositeAgent;
        }

        [AgentId(PRServiceConstants.UpdatePRControls)]     
        public IAgent PRControls_UpdateCommand()
        {
            CompositeAgent compositeAgent = NewComposite(PRServiceConstants.UpdatePRControls);
            compositeAgent.AddAgent(PRControlsUpdateValidatorAgent("PRControls"));
            compositeAgent.AddAgent(NewUpdateDataAgent("PRControls", "PRControls"));
            return compositeAgent;
        }

        [AgentId(PRServiceConstants.GetPRAccountingPeriods)]
        public IAgent PRAccountingPeriods_GetCommand()
        {
            // Accounting Periods were originally stored in the config file but have been moved to PRControls.  This composite gets any
            // retained periods from the config file first, and apends them to the PRControls record if they exist

            var accountingPeriodsDataTableName = "PRAccountingPeriods";
            
            // Steps run in order. The load must come before the prefill so there is a table to
            // work on, and the read-only step comes last so it applies to the filled columns.
            var compositeAgent = NewComposite(PRServiceConstants.GetPRAccountingPeriods);

            // Checks whether the record exists in the database and prefills the form with either the PRM row or the DLC config file, if PRM does not exist
            compositeAgent.AddAgent(NewFileExistenceConditionalAgent(
                "system", PRConstants.PRS, 
                PRServiceConstants.GetPRAccountingPeriods_FromPRM, 
                PRServiceConstants.GetPRAccountingPeriods_FromConfig));

            // Migrates the settings in the config file to the PRControls table
            var prefillAgent = new PrefillPRAccountingPeriodsAgent();
            prefillAgent.DataSetName = "PRData";
            prefillAgent.DataTableName = accountingPeriodsDataTableName;
            compositeAgent.AddAgent(prefillAgent);

            // Checks whether the user has read-only permissions.  If so, makes the accounting periods read-only.
            compositeAgent.AddAgent(NewFileExistenceConditionalAgent(
                "current", PRConstants.PRT, 
                "ReadOnlyPRAccountingPeriods", 
                string.Empty));

            return compositeAgent;
        }

        [AgentId(PRServiceConstants.UpdatePRAccountingPeriods)]
        public IAgent PRAccountingPeriods_UpdateCommand()
        {
            // This mirrors the test in the get command. If the two tests diverge, data loaded from
            // one store would be saved to the other.
            return NewFileExistenceConditionalAgent(
                "system", PRConstants.PRS,
                PRServiceConstants.UpdatePRAccountingPeriods_InPRM,
                PRServiceConstants.UpdatePRAccountingPeriods_InConfig);
        }

        [AgentId(PRServiceConstants.GetPRAccountingPeriods_FromPRM)]
        public IAgent PRAccountingPeriods_FromPRM_GetCommand()
        {
            var compositeAgent = NewComposite(PRServiceConstants.GetPRAccountingPeriods_FromPRM);

            compositeAgent.AddAgent(NewGetDataAgent("PRAccountingPeriods",
                "PRAccountingPeriods"));

            compositeAgent.AddAgent(PRControlsEventValidatorAgent("PRAccountingPeriods"));

            return compositeAgent;
        }

        [AgentId(PRServiceConstants.GetPRAccountingPeriods_FromConfig)]
        public IAgent PRAccountingPeriods_FromConfig_GetCommand()
        {           // Gets the accounting periods settings from the config file
            var compositeAgent = NewComposite(PRServiceConstants.GetPRAccountingPeriods_FromConfig);

            compositeAgent.AddAgent(
                NewCustomFileConfigLoaderAgent(
                    "PRAccountingPeriods",
                    PRConstants.PRM,                                    // The external file module to retrieve the config from
                    "PRM_MASTER_PAYROLL_CONTROLS",                      // The external filename
                    "PRAccountingPeriods",                              // The table name in the winforms version - by convention we make this the same as the form name
                    new string[] { "CCURMTH", "CURYR" }));              // The field names to retrieve from the config

            compositeAgent.AddAgent(
                PRControlsEventValidatorAgent("PRAccountingPeriods"));

            return compositeAgent;
        }

        [AgentId(PRServiceConstants.UpdatePRAccountingPeriods_InPRM)]
        public IAgent PRAccountingPeriods_InPRM_UpdateCommand()
        {
            var compositeAgent = NewComposite(PRServiceConstants.UpdatePRAccountingPeriods_InPRM);
            compositeAgent.AddAgent(PRControlsUpdateValidatorAgent("PRAccountingPeriods"));
            compositeAgent.AddAgent(NewUpdateDataAgent("PRAccountingPeriods", "PRAccountingPeriods"));
            return compositeAgent;
        }

        [AgentId(PRServiceConstants.UpdatePRAccountingPeriods_InConfig)]
        public IAgent PRAccountingPeriods_InConfig_UpdateCommand()
        {
            var compositeAgent = NewComposite(PRServiceConstants.UpdatePRAccountingPeriods_InConfig);
            compositeAgent.AddAgent(PRControlsUpdateValidatorAgent("PRAccountingPeriods"));
            
            compositeAgent.AddAgent(
                NewCustomFileConfigUpdaterAgent(
                    "PRAccountingPeriods",
                    PRConstants.PRM,        // Module that deals with updating the config file
                    "PRAccountingPeriods",                        // Same as above
                    PRServiceConstants.GetPRAccountingPeriods_FromPRM,            // The method by which this form loaded the data
                    PRServiceConstants.UpdatePRAccountingPeriods_InPRM));                       // The (normal) method by which this form saved the data
            
            return compositeAgent;
        }

        [AgentId("ReadOnlyPRAccountingPeriods")]
        public IAgent Internal_PRAccountingPeriods_ReadOnlyPeriodsCommand()
        {
            var readOnlyColumnsAgent = new ReadOnlyColumnsAgent();
            readOnlyColumnsAgent.InstanceName = "ReadOnlyPRAccountingPeriods";
            readOnlyColumnsAgent.DataSetWorkingSetName = "PRData";
            readOnlyColumnsAgent.DataTableName = "PRAccountingPeriods";
            readOnlyColumnsAgent.ReadOnlyColumns.Add("CCURMTH");
            readOnlyColumnsAgent.ReadOnlyColumns.Add("CURYR");
            return readOnlyColumnsAgent;
        }

        #endregion

        #region Private

        /// <summary>
        /// The validators always bind to the PRData dataset. Only the table name changes, so
        /// PRControls and PRAccountingPeriods share the PRM_MASTER_PAYROLL_CONTROLS metadata.
        /// </summary>
        private static IAgent PRControlsEventValidatorAgent(string sTableName)
        {
            var mevValidatorAgent = new MetaDataTableEventValidatorAgent();
            mevValidatorAgent.DataSetName = "PRData";            
            mevValidatorAgent.DataTableName = sTableName;
            mevValidatorAgent.SourceTableName = "PRM_MASTER_PAYROLL_CONTROLS";
            return mevValidatorAgent;
        }

        private static IAgent PRControlsUpdateValidatorAgent(string sTableName)
        {
            var validatorAgent = new MetaDataTableValidatorAgent();
            validatorAgent.DataSetName = "PRData";            
            validatorAgent.DataTableName = sTableName;
            validatorAgent.SourceTableName = "PRM_MASTER_PAYROLL_CONTROLS";
            return validatorAgent;
        }

        #endregion
    }
}

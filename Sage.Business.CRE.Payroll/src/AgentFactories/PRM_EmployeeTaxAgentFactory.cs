/*
 * Builds the agent pipelines that read, validate, save, unlock and count employee tax rows in the
 * PREmployeeTax table of dataset PRData. Each get command pairs a data agent with the composite
 * validator from PREmployeeTaxEventValidationAgent. The update command runs a metadata validator
 * before its update agent. The validator's uniqueness check calls back into this factory's count
 * command, and the key columns ETEMPID, ETLEV and ETTXID are listed in three places that must stay
 * in step.
 */
using Sage.AOF;
using Sage.Business.Shared;
using Sage.Business.Shared.ValidationAgents;
using System.Collections.Specialized;
using System.Data;
using System.ComponentModel;
using Sage.CRE.Payroll.Public;

namespace Sage.Business.CRE.Payroll.AgentFactories
{
    public class PRM_EmployeeTaxAgentFactory : PRBaseAgentFactory
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public PRM_EmployeeTaxAgentFactory()
        {

        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Reads every row through the PREmployeeTax command, then attaches the event validator
        /// bound to dataset PRData.
        /// </summary>
        [AgentId(PRServiceConstants.GetAllEmployeeTax)]
        [Description("Retrieves a set of all employee tax records for all employees")]
        public IAgent PRAllEmployeeTax_GetCommand()
        {
            CompositeAgent compositeAgent = NewComposite(PRServiceConstants.GetAllEmployeeTax);

            compositeAgent.AddAgent(NewGetDataAgent("PREmployeeTax", "PREmployeeTax"));
            compositeAgent.AddAgent(PREmployeeTaxEventValidationAgent("PRData"));
            return compositeAgent;
        }

        /// <summary>
        /// Same shape as the plain get but reads through PREmployeeTax_LOCK; its id is a string
        /// literal, so lookups must use this exact text.
        /// </summary>
        [AgentId("GetAllEmployeeTax_Locked")]
        [Description("Retrieves a set of all employee tax records for all employees and creates a lock on all records retrieved")]
        public IAgent PRAllEmployeeTax_GetLockedCommand()
        {
            CompositeAgent compositeAgent = NewComposite("GetAllEmployeeTax_Locked");

            compositeAgent.AddAgent(NewGetDataAgent("PREmployeeTax_LOCK", "PREmployeeTax"));
            compositeAgent.AddAgent(PREmployeeTaxEventValidationAgent("PRData"));
            return compositeAgent;
        }


        [AgentId(PRServiceConstants.UpdateEmployeeTax)]
        public IAgent PREmployeeTax_UpdateCommand()
        {
            CompositeAgent compositeAgent = NewComposite("UpdateEmployeeTax");
            // Validation is added ahead of the update agent, the reverse of the get commands, and
            // uses the non-event validator with the same extra required columns.
            compositeAgent.AddAgent(PREmployeeTaxUpdateValidationAgent("PRData"));
            compositeAgent.AddAgent(NewUpdateDataAgent("PREmployeeTax", "PREmployeeTax"));
            return compositeAgent;
        }

        [AgentId("UnlockPREmployeeTax")]
        public IAgent PREmployeeTax_Unlock()
        {
            // A single non-query agent, not a composite, that runs PREmployeeTax_UNLOCK with no
            // dataset.
            return NewNonQueryCommandAgent("PREmployeeTax_UNLOCK");
        }

        /// <summary>
        /// Retrieves a count of employee tax records with the specified employee, level, and taxID
        /// </summary>
        /// <returns></returns>
        [AgentId(PRServiceConstants.GetEmployeeTaxCount)]
        [Description("Retrieves a count of employee tax records with the specified employee, level and taxID.  Used to validate uniqueness.")]
        public IAgent PREmployeeTax_GetCountCommand()
        {
            // The scalar comes back under the name PREmployeeTaxCount, the ReturnParamName the
            // unique-ID validator reads, so the two names must match.
            return NewGetScalarDataAgent("GetEmployeeTaxCountForEmployeeLevelAndTaxID", "PREmployeeTaxCount");
        }

        #endregion

        #region Internal Functions

        /// <summary>
        /// Composite named EmployeeTaxValidator, built in order from event validation, row
        /// management, unique-ID validation and formatting, all bound to the given dataset, table
        /// PREmployeeTax and metadata PRM_MASTER_EMPLOYEE_TAX.
        /// </summary>
        internal static IAgent PREmployeeTaxEventValidationAgent(string dataSetName)
        {
            CompositeAgent validateAgent = new CompositeAgent();
            validateAgent.InstanceName = "EmployeeTaxValidator";

            MetaDataTableEventValidatorAgent meventValidatorAgent = new MetaDataTableEventValidatorAgent("PRM_MASTER_EMPLOYEE_TAX", dataSetName, "PREmployeeTax");
            AddAdditionalRequiredFields(meventValidatorAgent.AdditionalRequiredFields); //add columns to the Required columns list!
            validateAgent.AddAgent(meventValidatorAgent);

            RowManagementAgent myRowManagementAgent = new RowManagementAgent();
            myRowManagementAgent.SourceTableName = "PRM_MASTER_EMPLOYEE_TAX";
            myRowManagementAgent.ManageRowDeletion = RowManagementAgent.RowDeletionManagement.SplitDeleted;
            myRowManagementAgent.DataSet = dataSetName;
            myRowManagementAgent.TableName = "PREmployeeTax";

            validateAgent.AddAgent(myRowManagementAgent);

            // This agent is set up based on the premise that the table will have additional required values to increase the size of the key past the CRYSTAL limits for PK / NOT NULL columns.  
            UniqueIDValidationAgent myUniqueIDValidationAgent = new UniqueIDValidationAgent();
            myUniqueIDValidationAgent.SourceTableName = "PRM_MASTER_EMPLOYEE_TAX";
            myUniqueIDValidationAgent.DataSetName = dataSetName;
            myUniqueIDValidationAgent.DataTableName = "PREmployeeTax";
            // The uniqueness count runs as a PR_Entity_Commands command whose id is the one
            // registered on PREmployeeTax_GetCountCommand.
            myUniqueIDValidationAgent.Service = "PR_Entity_Commands";
            myUniqueIDValidationAgent.Command = PRServiceConstants.GetEmployeeTaxCount;
            // Each entry maps a row column to a count parameter: a row's ETEMPID, ETLEV and ETTXID
            // values supply @employeeID, @level and @taxID.
            myUniqueIDValidationAgent.ParameterMap.Add("ETEMPID", "@employeeID");
            myUniqueIDValidationAgent.ParameterMap.Add("ETLEV", "@level");
            myUniqueIDValidationAgent.ParameterMap.Add("ETTXID", "@taxID");
            myUniqueIDValidationAgent.ReturnParamName = "PREmployeeTaxCount";
            // Must list the same three columns as ParameterMap and AddAdditionalRequiredFields;
            // adding a key column means changing all three.
            myUniqueIDValidationAgent.AdditionalRequiredKeySegments.AddRange(new string[] { "ETEMPID", "ETLEV", "ETTXID" });
            validateAgent.AddAgent(myUniqueIDValidationAgent);

            FormattingAgent formattingAgent = new FormattingAgent();
            formattingAgent.SourceTableName = "PRM_MASTER_EMPLOYEE_TAX";
            formattingAgent.DataSetWorkingSetName = dataSetName;
            formattingAgent.DataTableWorkingSetName = "PREmployeeTax";
            validateAgent.AddAgent(formattingAgent);

            return validateAgent;
        }


        /// <summary>
        /// Used by the update command, it requires the same key columns as the event validator, so
        /// they are required at both stages.
        /// </summary>
        internal static IAgent PREmployeeTaxUpdateValidationAgent(string dataSetName)
        {
            MetaDataTableValidatorAgent metaUpdateValidatorAgent = new MetaDataTableValidatorAgent("PRM_MASTER_EMPLOYEE_TAX", dataSetName, "PREmployeeTax");
            AddAdditionalRequiredFields(metaUpdateValidatorAgent.AdditionalRequiredFields); //add columns to the Required columns list!

            return metaUpdateValidatorAgent;
        }

        private static void AddAdditionalRequiredFields(StringCollection requiredFields)
        {
            requiredFields.Add("ETEMPID");       // We need the EMP ID as a required field because we have an additional required segments for the unique ID agent
            // ETLEV and ETTXID are required for the same reason as ETEMPID: all three feed the
            // uniqueness count.
            requiredFields.Add("ETLEV");
            requiredFields.Add("ETTXID");
        }

        #endregion

    }
}

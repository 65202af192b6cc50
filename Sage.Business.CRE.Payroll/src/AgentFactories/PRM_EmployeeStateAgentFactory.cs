using Sage.AOF;
using Sage.Business.Shared;
using Sage.Business.Shared.ValidationAgents;
using Sage.Business.CRE.Payroll.Agents;
using System.Collections.Specialized;
using System.Data;
using System.ComponentModel;
using Sage.CRE.Payroll.Public;

namespace Sage.Business.CRE.Payroll.AgentFactories
{
    /// <summary>
    /// Agent Factory for PR State associated with employees
    /// </summary>
    public class PRM_EmployeeStateAgentFactory : PRBaseAgentFactory
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public PRM_EmployeeStateAgentFactory()
        {

        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Retrieve PR State records for all Employees
        /// </summary>
        /// <returns></returns>
        [AgentId(PRServiceConstants.GetAllEmployeeStates)]
        [Description("Retrieves a set of all employee States for all employees")]
        public IAgent PRAllEmployeeStates_GetCommand()
        {
            CompositeAgent compositeAgent = NewComposite(PRServiceConstants.GetAllEmployeeStates);

            // The get agent fills the table before the validator is attached, so the validation
            // events apply to loaded rows and to any rows added afterwards.
            compositeAgent.AddAgent(NewGetDataAgent("PREmployeeStates", "PREmployeeStates"));
            compositeAgent.AddAgent(PREmployeeStatesEventValidationAgent("PRData"));
            return compositeAgent;
        }

        /// <summary>
        /// Retrieves a set of all employee States for all employees with some additional information from the employee record.
        /// This requires the call to lock the All the returned records for updating.
        /// </summary>
        /// <returns>Composite Agent</returns>
        [AgentId(PRServiceConstants.GetAllEmployeeStatesWithAdditionalEmployeeData)]
        [Description("Retrieves a set of all employee States for all employees with some additional information from the employee record.  All records will be locked for updating.")]
        public IAgent PRAllEmployeeStatesWithAdditionalEmployeeData_GetCommand()
        {
            CompositeAgent compositeAgent = NewComposite(PRServiceConstants.GetAllEmployeeStatesWithAdditionalEmployeeData);
            // The _LOCK command locks every returned row. The caller must later run
            // UnlockPREmployeeStates, or the rows stay locked.
            compositeAgent.AddAgent(NewGetDataAgent("GetEmployeeStatesWithEmployeeInfo_LOCK", "PREmployeeStates"));
            compositeAgent.AddAgent(PREmployeeStatesEventValidationAgent("PRData"));
            return compositeAgent;
        }

        /// <summary>
        /// Generates and returns the commands to update the PREmployeeStates table from PRData
        /// </summary>
        [AgentId(PRServiceConstants.UpdateEmployeeStates)]
        public IAgent PREmployeeStates_UpdateCommand()
        {
            CompositeAgent compositeAgent = NewComposite("UpdateEmployeeStates");
            // Validation runs before the update agent, so a row that fails the required-field or
            // signed-numeric rules is never written.
            compositeAgent.AddAgent(PREmployeeStatesUpdateValidationAgent("PRData"));
            compositeAgent.AddAgent(NewUpdateDataAgent("PREmployeeStates", "PREmployeeStates"));
            return compositeAgent;
        }

        /// <summary>
        /// Generates and returns the command to retrieve a blank PREmployeeStates table into PRData
        /// </summary>
        [AgentId("GetEmptyEmployeeStatesTable")]
        [Description("Returns an empty table with appropriate validation events for Employee State records")]
        public IAgent PREmployeeStates_GetEmptyTable()
        {
            CompositeAgent compositeAgent = NewComposite("GetEmptyEmployeeStatesTable");
            // This gives the table shape with no validation. The validator is added after it, so
            // callers who need a bare structure can use the internal method alone.
            compositeAgent.AddAgent(GetEmptyPREmployeeStatesTable_NoValidation("PRData"));
            compositeAgent.AddAgent(PREmployeeStatesEventValidationAgent("PRData"));
            return compositeAgent;
        }

        /// <summary>
        /// This is shared with PRSetupAgentFactory, which builds the same empty table into its own
        /// dataset name, so the dataset is a parameter rather than fixed to PRData.
        /// </summary>
        internal static IAgent GetEmptyPREmployeeStatesTable_NoValidation(string dataSetName)
        {
            return NewGetDataAgent("CRE_PR_DbCommands", PRServiceConstants.PREmployeeStatesTableStructure, "PREmployeeStates", dataSetName);
        }

        /// <summary>
        /// Unlock any records locked to ensure a one - one update of the same data
        /// </summary>
        /// <returns></returns>
        [AgentId("UnlockPREmployeeStates")]
        public IAgent PREmployeeStates_Unlock()
        {
            return NewNonQueryCommandAgent("PREmployeeStates_UNLOCK");
        }
        /// <summary>
        /// Retrieves a count of employee states with the specified employee and state
        /// </summary>
        /// <returns></returns>
        [AgentId(PRServiceConstants.GetEmployeeStatesCount)]
        [Description("Retrieves a count of employee States with the specified employee and State.  Used to validate uniqueness.")]
        public IAgent PREmployeeStates_GetCountCommand()
        {
            // The scalar is returned under PREmployeeStatesCount. The unique-ID validator reads
            // that same name through ReturnParamName, so the two strings must stay equal.
            return NewGetScalarDataAgent("GetEmployeeStateCountForEmployeeAndState", "PREmployeeStatesCount");
        }
        #endregion

        #region Internal Functions

        /// <summary>
        /// Agents run in the order they are added: metadata events, deletion splitting, uniqueness
        /// check, formatting, and then the state management agent. The management agent is last, so
        /// it sees rows that are already validated and formatted.
        /// </summary>
        internal static IAgent PREmployeeStatesEventValidationAgent(string dataSetName)
        {
            CompositeAgent validateAgent = new CompositeAgent();
            validateAgent.InstanceName = "EmployeeStatesValidator";

            MetaDataTableEventValidatorAgent meventValidatorAgent = new MetaDataTableEventValidatorAgent("PRM_MASTER_EMPLOYEE_STATE", dataSetName, "PREmployeeStates");
            AddAdditionalRequiredFields(meventValidatorAgent.AdditionalRequiredFields); //add columns to the Required columns list!
            AddSignedNumericOverrides(meventValidatorAgent.SignedNumericOverrides);     //Lets have the signed number indicator handled by the BL for this table!
            validateAgent.AddAgent(meventValidatorAgent);

            RowManagementAgent myRowManagementAgent = new RowManagementAgent();
            myRowManagementAgent.SourceTableName = "PRM_MASTER_EMPLOYEE_STATE";
            // With SplitDeleted, deleted rows are handled apart from the live ones, so the
            // uniqueness check does not count a row that is being removed.
            myRowManagementAgent.ManageRowDeletion = RowManagementAgent.RowDeletionManagement.SplitDeleted;
            myRowManagementAgent.DataSet = dataSetName;
            myRowManagementAgent.TableName = "PREmployeeStates";

            validateAgent.AddAgent(myRowManagementAgent);

            // This agent is set up based on the premise that the table will have additional required values to increase the size of the key past the CRYSTAL limits for PK / NOT NULL columns.  
            UniqueIDValidationAgent myUniqueIDValidationAgent = new UniqueIDValidationAgent();
            myUniqueIDValidationAgent.SourceTableName = "PRM_MASTER_EMPLOYEE_STATE";
            myUniqueIDValidationAgent.DataSetName = dataSetName;
            myUniqueIDValidationAgent.DataTableName = "PREmployeeStates";
            myUniqueIDValidationAgent.Service = "PR_Entity_Commands";
            myUniqueIDValidationAgent.Command = PRServiceConstants.GetEmployeeStatesCount;
            // The keys are column names and the values are parameters of
            // GetEmployeeStateCountForEmployeeAndState. Renaming either side breaks the uniqueness
            // query.
            myUniqueIDValidationAgent.ParameterMap.Add("EMPID2", "@employeeID");
            myUniqueIDValidationAgent.ParameterMap.Add("E2WORK2", "@state");
            myUniqueIDValidationAgent.ReturnParamName = "PREmployeeStatesCount";
            // These segments take part in the key only if they have values. For this reason
            // AddAdditionalRequiredFields also marks them as required.
            myUniqueIDValidationAgent.AdditionalRequiredKeySegments.AddRange(new string[] { "EMPID2", "E2WORK2" });
            validateAgent.AddAgent(myUniqueIDValidationAgent);

            FormattingAgent formattingAgent = new FormattingAgent();
            formattingAgent.SourceTableName = "PRM_MASTER_EMPLOYEE_STATE";
            formattingAgent.DataSetWorkingSetName = dataSetName;
            formattingAgent.DataTableWorkingSetName = "PREmployeeStates";
            validateAgent.AddAgent(formattingAgent);

            PREmployeeStateManagementAgent employeeStateAgent = new PREmployeeStateManagementAgent();
            employeeStateAgent.DataSetName = dataSetName;
            validateAgent.AddAgent(employeeStateAgent);

            return validateAgent;
        }

        /// <summary>
        /// The save path uses the same required-field and signed-numeric rules as the event
        /// validator. The two helpers must be changed together, or saves will accept data the form
        /// rejects.
        /// </summary>
        internal static IAgent PREmployeeStatesUpdateValidationAgent(string dataSetName)
        {
            MetaDataTableValidatorAgent metaUpdateValidatorAgent = new MetaDataTableValidatorAgent("PRM_MASTER_EMPLOYEE_STATE", dataSetName, "PREmployeeStates");
            AddAdditionalRequiredFields(metaUpdateValidatorAgent.AdditionalRequiredFields);//add columns to the Required columns list!
            AddSignedNumericOverrides(metaUpdateValidatorAgent.SignedNumericOverrides);     //Lets have the signed number indicator handled by the BL for this table!

            return metaUpdateValidatorAgent;
        }

        /// <summary>
        /// false turns off the metadata signed-number handling for these columns, so their sign is
        /// left to business logic. Hashtable.Add throws if a key is added twice to the same table.
        /// </summary>
        private static void AddSignedNumericOverrides(System.Collections.Hashtable overrides)
        {
            overrides.Add("E2TXDED", false);
            overrides.Add("E2PERCR", false);
            overrides.Add("E2PRCR", false);
        }

        private static void AddAdditionalRequiredFields(StringCollection requiredFields)
        {
            requiredFields.Add("EMPID2");       // We need the EMP ID as a required field because we have an additional required segment for Column E2WORK2
            requiredFields.Add("E2WORK2");      // We need the State ID as a required field because we have an additional required segment for Column EMPID2
        }

        #endregion

    }
}

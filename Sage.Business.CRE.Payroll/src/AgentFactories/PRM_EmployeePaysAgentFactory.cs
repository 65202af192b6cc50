/*
 * Builds the agents for the employee pay table PREmployeePays: a read of all rows, an update, an
 * empty-table read and a count query by employee and pay id. Reads and empty-table requests share
 * one validator composite, and the update runs behind a metadata validator. Both validator
 * builders call the same helpers, so the EPLIMIT signed-numeric override and the EPEMPID and
 * EPPAYID required fields apply on both paths. The internal static builders take a dataset name;
 * within this class it is always PRData.
 */
using System.ComponentModel;
using System.Collections;
using System.Collections.Specialized;
using Sage.AOF;
using Sage.Data.AOF;
using Sage.Business.Shared;
using Sage.Business.CRE.Payroll.Agents;

namespace Sage.Business.CRE.Payroll.AgentFactories
{
	/// <summary>
	/// AgentFactory that contains PRM_Employee pay related agents
	/// based upon PRM_MASTER_EMPLOYEE_PAY file in v18 
	/// </summary>
	public class PRM_EmployeePaysAgentFactory : PRBaseAgentFactory
	{
		#region dataset names
		/// <summary>
		/// Dataset name used by every public command in this class.
		/// </summary>
		private const string EMPLOYEE_PAYS_DATA_SET_NAME = "PRData";
		#endregion

		/// <summary>
		/// Returns a composite agent used to retrieve a set of employee pays for all
		/// employees
		/// </summary>
		/// <returns>an IAgent</returns>
		[AgentId("GetAllEmployeePays")]
		[Description("Retrieves a set of all employee pays for all employees")]
		public IAgent PRAllEmployeePays_GetCommand()
		{
			CompositeAgent composite = NewComposite("GetAllEmployeePays");

			composite.AddAgent(NewGetDataAgent("PREmployeePays", "PREmployeePays"));
			composite.AddAgent(PREmployeePaysEventValidationAgent(EMPLOYEE_PAYS_DATA_SET_NAME));

			return composite;
		}

		/// <summary>
		/// Returns an agent used to update an employee pay record
		/// </summary>
		/// <returns>an IAgent</returns>
		[AgentId("UpdateEmployeePays")]
		public IAgent PREmployeePays_UpdateCommand()
		{
			CompositeAgent composite = NewComposite("UpdateEmployeePays");

			// The validator is added before the update data agent and shares its rules with the
			// event validator through the same helpers.
			composite.AddAgent(PREmployeePaysUpdateValidationAgent(EMPLOYEE_PAYS_DATA_SET_NAME));
			composite.AddAgent(NewUpdateDataAgent("PREmployeePays", "PREmployeePays"));

			return composite;
		}

		/// <summary>
		/// Gets an empty table with appropriate validation events by combining
		/// two agents.
		/// </summary>
		/// <returns>an IAgent</returns>
		[AgentId("GetEmptyEmployeePaysTable")]
		[Description("Returns an empty table with appropriate validation events for Employee Pay records")]
		public IAgent PREmployeePays_GetEmptyTable()
		{
			CompositeAgent composite = NewComposite("GetEmptyEmployeePaysTable");

			// Empty structure first, then the same validator composite as the full read, so new
			// rows carry the same events.
			composite.AddAgent(GetEmptyPREmployeePaysTable_NoValidation(EMPLOYEE_PAYS_DATA_SET_NAME));
            composite.AddAgent(PREmployeePaysEventValidationAgent(EMPLOYEE_PAYS_DATA_SET_NAME));

			return composite;
		}

		internal static IAgent GetEmptyPREmployeePaysTable_NoValidation(string dataSetName)
		{
			// Reads the PREmployeePaysTableStructure command into PREmployeePays with no
			// validation attached; the caller adds the validator.
			return NewGetDataAgent("CRE_PR_DbCommands", "PREmployeePaysTableStructure", "PREmployeePays", dataSetName);
		}

		/// <summary>
		/// Terminal agent used to retrieve count of Employee Pays with specified employee and Pay id.
		/// Used during formatting to determine whether Pay id is unique.
		/// </summary>
		/// <returns>an IAgent</returns>
		[AgentId("GetEmployeePaysCount")]
		[Description("Retrieves a count of employee pays with the specified employee and pay id.  Used to validate uniqueness.")]
		public IAgent PREmployeePays_GetCountCommand()
		{
            // The scalar name PREmployeePaysCount and the AgentId GetEmployeePaysCount are the
            // ReturnParamName and Command the unique-id agent below refers to.
            return NewGetScalarDataAgent("GetEmployeePayCountForEmployeeAndPayId", "PREmployeePaysCount");
		}

		/// <summary>
		/// Each call builds a new composite and new child agents; the dataSetName is applied to
		/// every child.
		/// </summary>
		internal static IAgent PREmployeePaysEventValidationAgent(string dataSetName)
		{
			CompositeAgent composite = new CompositeAgent();
			composite.InstanceName = "EmployeePaysValidator";

			MetaDataTableEventValidatorAgent metadataTableEventValidator = new MetaDataTableEventValidatorAgent("PRM_MASTER_EMPLOYEE_PAY", dataSetName, "PREmployeePays");
			AddSignedNumericOverrides(metadataTableEventValidator.SignedNumericOverrides);
			AddAdditionalRequiredFields(metadataTableEventValidator.AdditionalRequiredFields);
			composite.AddAgent(metadataTableEventValidator);

			RowManagementAgent rowManagementAgent = new RowManagementAgent();
			rowManagementAgent.SourceTableName = "PRM_MASTER_EMPLOYEE_PAY";
			rowManagementAgent.ManageRowDeletion = RowManagementAgent.RowDeletionManagement.All;
			rowManagementAgent.DataSet = dataSetName;
			rowManagementAgent.TableName = "PREmployeePays";
			composite.AddAgent(rowManagementAgent);

			UniqueIDValidationAgent uniqueIDValidationAgent = new UniqueIDValidationAgent();
			uniqueIDValidationAgent.SourceTableName = "PRM_MASTER_EMPLOYEE_PAY";
			uniqueIDValidationAgent.DataSetName = dataSetName;
			uniqueIDValidationAgent.DataTableName = "PREmployeePays";
            // Of the three unique-id agents in these pay, deduction and fringe factories, only
            // this one sets KeySegments explicitly, to the same EPEMPID and EPPAYID pair used in
            // the parameter map and additional required key segments.
            uniqueIDValidationAgent.KeySegments.AddRange(new string[] {"EPEMPID", "EPPAYID"});
			uniqueIDValidationAgent.Service = "PR_Entity_Commands";
			uniqueIDValidationAgent.Command = "GetEmployeePaysCount";
			// EPEMPID and EPPAYID feed the count command's @employeeID and @payID parameters, so
			// the count covers the employee and pay id pair.
			uniqueIDValidationAgent.ParameterMap.Add("EPEMPID", "@employeeID");
			uniqueIDValidationAgent.ParameterMap.Add("EPPAYID", "@payID");
			uniqueIDValidationAgent.ReturnParamName = "PREmployeePaysCount";
			uniqueIDValidationAgent.AdditionalRequiredKeySegments.AddRange(new string[] { "EPEMPID", "EPPAYID" });
			composite.AddAgent(uniqueIDValidationAgent);

			FormattingAgent formattingAgent = new FormattingAgent();
			formattingAgent.SourceTableName = "PRM_MASTER_EMPLOYEE_PAY";
			formattingAgent.DataSetWorkingSetName = dataSetName;
			formattingAgent.DataTableWorkingSetName = "PREmployeePays";
			composite.AddAgent(formattingAgent);

			// The pays management agent is added last, after formatting, and receives only the
			// dataset name.
			PREmployeePaysManagementAgent employeePaysAgent = new PREmployeePaysManagementAgent();
			employeePaysAgent.DataSetName = dataSetName;
			composite.AddAgent(employeePaysAgent);

			return composite;
		}

		internal static IAgent PREmployeePaysUpdateValidationAgent(string dataSetName)
		{
			MetaDataTableValidatorAgent metadataTableValidatorAgent = new MetaDataTableValidatorAgent("PRM_MASTER_EMPLOYEE_PAY", dataSetName, "PREmployeePays");
			AddSignedNumericOverrides(metadataTableValidatorAgent.SignedNumericOverrides);
			AddAdditionalRequiredFields(metadataTableValidatorAgent.AdditionalRequiredFields);
			return metadataTableValidatorAgent;
		}

		private static void AddSignedNumericOverrides(Hashtable overrides)
		{
			// Hashtable.Add throws ArgumentException if EPLIMIT is already a key, so each override
			// table should pass through this helper only once.
			overrides.Add("EPLIMIT", false);
		}

		private static void AddAdditionalRequiredFields(StringCollection requiredFields)
		{
			// The key pair required here matches the columns the unique-id agent uses for its
			// count query.
			requiredFields.Add("EPEMPID");
			requiredFields.Add("EPPAYID");
		}
	}
}

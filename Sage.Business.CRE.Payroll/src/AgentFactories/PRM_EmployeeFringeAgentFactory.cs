/*
 * Builds the agents for the employee fringe table PREmployeeFringes: a read of all rows, an
 * update, an empty-table read and a count query by employee and fringe id. Reads and empty-table
 * requests both end with one shared validator composite, and updates are preceded by a metadata
 * validator. The two validator builders call the same helpers, so the EFLIMIT signed-numeric
 * override and the EFEMPID and EFFRGID required fields hold on both paths. Unlike deductions,
 * fringes get no maximum-value overrides and nothing here depends on the current culture.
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
	/// AgentFactory that contains PRM_Employee Fringe agents
	/// based upon PRM_MASTER_EMPLOYEE fringe file in v18
	/// </summary>
	public class PRM_EmployeeFringeAgentFactory : PRBaseAgentFactory
	{
		#region dataset names
		/// <summary>
		/// Dataset name passed by every public command in this class to the internal builders.
		/// </summary>
		private const string EMPLOYEE_FRINGES_DATA_SET_NAME = "PRData";
		#endregion

		/// <summary>
		/// Returns a composite agent used to retrieve a set of employee Fringes for all employees
		/// </summary>
		/// <returns>an IAgent</returns>
		[AgentId("GetAllEmployeeFringes")]
		[Description("Retrieves a set of all employee Fringes for all employees")]
		public IAgent PRAllEmployeeFringes_GetCommand()
		{
			CompositeAgent composite = NewComposite("GetAllEmployeeFringes");

			composite.AddAgent(NewGetDataAgent("PREmployeeFringes", "PREmployeeFringes"));
			composite.AddAgent(PREmployeeFringesEventValidationAgent(EMPLOYEE_FRINGES_DATA_SET_NAME));

			return composite;
		}

		/// <summary>
		/// Returns an agent used to update an employee Fringe record
		/// </summary>
		/// <returns>an IAgent</returns>
		[AgentId("UpdateEmployeeFringes")]
		public IAgent PREmployeeFringes_UpdateCommand()
		{
			CompositeAgent composite = NewComposite("UpdateEmployeeFringes");

			// The validator goes into the composite ahead of the update data agent, and it uses
			// the same override and required-field helpers as the event validator.
			composite.AddAgent(PREmployeeFringesUpdateValidationAgent(EMPLOYEE_FRINGES_DATA_SET_NAME));
			composite.AddAgent(NewUpdateDataAgent("PREmployeeFringes", "PREmployeeFringes"));

			return composite;
		}

		/// <summary>
		/// Gets an empty table with appropriate validation events by combining
		/// two agents.
		/// </summary>
		/// <returns>an IAgent</returns>
		[AgentId("GetEmptyEmployeeFringesTable")]
		[Description("Returns an empty table with appropriate validation events for Employee Fringe records")]
		public IAgent PREmployeeFringes_GetEmptyTable()
		{
			CompositeAgent composite = NewComposite("GetEmptyEmployeeFringesTable");

			// The empty structure is read first and the shared validator composite is added after
			// it, matching the order used for the full read.
			composite.AddAgent(GetEmptyPREmployeeFringesTable_NoValidation(EMPLOYEE_FRINGES_DATA_SET_NAME));
            composite.AddAgent(PREmployeeFringesEventValidationAgent(EMPLOYEE_FRINGES_DATA_SET_NAME));

			return composite;
		}

		/// <summary>
		/// Fills PREmployeeFringes from the PREmployeeFringesTableStructure command with no
		/// validation; the public empty-table command adds the validator itself.
		/// </summary>
		internal static IAgent GetEmptyPREmployeeFringesTable_NoValidation(string dataSetName)
		{
			return NewGetDataAgent("CRE_PR_DbCommands", "PREmployeeFringesTableStructure", "PREmployeeFringes", dataSetName);
		}

		/// <summary>
		/// Terminal agent used to retrieve count of Employee Fringes with specified employee and Fringe id.
		/// Used during formatting to determine whether Fringe id is unique.
		/// </summary>
		/// <returns>an IAgent</returns>
		[AgentId("GetEmployeeFringesCount")]
		[Description("Retrieves a count of employee Fringes with the specified employee and Fringe id.  Used to validate uniqueness.")]
		public IAgent PREmployeeFringes_GetCountCommand()
		{
			// Exported as PREmployeeFringesCount, the ReturnParamName the unique-id agent reads;
			// that agent reaches this one through the AgentId GetEmployeeFringesCount.
			return NewGetScalarDataAgent("GetEmployeeFringeCountForEmployeeAndFringeId", "PREmployeeFringesCount");
		}

		/// <summary>
		/// Builds a new composite and new child agents each time it is called, so separate commands
		/// never share validator instances.
		/// </summary>
		internal static IAgent PREmployeeFringesEventValidationAgent(string dataSetName)
		{
			CompositeAgent composite = new CompositeAgent();
			composite.InstanceName = "EmployeeFringesValidator";

			MetaDataTableEventValidatorAgent metadataTableEventValidator = new MetaDataTableEventValidatorAgent("PRM_MASTER_EMPLOYEE_FRINGE", dataSetName, "PREmployeeFringes");
			AddSignedNumericOverrides(metadataTableEventValidator.SignedNumericOverrides);
			AddAdditionalRequiredFields(metadataTableEventValidator.AdditionalRequiredFields);
			composite.AddAgent(metadataTableEventValidator);

			RowManagementAgent rowManagementAgent = new RowManagementAgent();
			rowManagementAgent.SourceTableName = "PRM_MASTER_EMPLOYEE_FRINGE";
			rowManagementAgent.ManageRowDeletion = RowManagementAgent.RowDeletionManagement.All;
			rowManagementAgent.DataSet = dataSetName;
			rowManagementAgent.TableName = "PREmployeeFringes";
			composite.AddAgent(rowManagementAgent);

			UniqueIDValidationAgent uniqueIDValidationAgent = new UniqueIDValidationAgent();
			uniqueIDValidationAgent.SourceTableName = "PRM_MASTER_EMPLOYEE_FRINGE";
			uniqueIDValidationAgent.DataSetName = dataSetName;
			uniqueIDValidationAgent.DataTableName = "PREmployeeFringes";
			uniqueIDValidationAgent.Service = "PR_Entity_Commands";
			uniqueIDValidationAgent.Command = "GetEmployeeFringesCount";
			// EFEMPID and EFFRGID become the @employeeID and @fringeID parameters of the count
			// command, so the count is taken per employee and fringe id pair.
			uniqueIDValidationAgent.ParameterMap.Add("EFEMPID", "@employeeID");
			uniqueIDValidationAgent.ParameterMap.Add("EFFRGID", "@fringeID");
			uniqueIDValidationAgent.ReturnParamName = "PREmployeeFringesCount";
			uniqueIDValidationAgent.AdditionalRequiredKeySegments.AddRange(new string[] { "EFEMPID", "EFFRGID" });
			composite.AddAgent(uniqueIDValidationAgent);

			FormattingAgent formattingAgent = new FormattingAgent();
			formattingAgent.SourceTableName = "PRM_MASTER_EMPLOYEE_FRINGE";
			formattingAgent.DataSetWorkingSetName = dataSetName;
			formattingAgent.DataTableWorkingSetName = "PREmployeeFringes";
			composite.AddAgent(formattingAgent);

			// The fringe management agent comes last, after formatting, and is given only the
			// dataset name.
			PREmployeeFringeManagementAgent employeeFringeAgent = new PREmployeeFringeManagementAgent();
			employeeFringeAgent.DataSetName = dataSetName;
			composite.AddAgent(employeeFringeAgent);

			return composite;
		}

		/// <summary>
		/// Applies the same two helpers as the event validator, so the update check and the events
		/// enforce one rule set.
		/// </summary>
		internal static IAgent PREmployeeFringesUpdateValidationAgent(string dataSetName)
		{
			MetaDataTableValidatorAgent metadataTableValidatorAgent = new MetaDataTableValidatorAgent("PRM_MASTER_EMPLOYEE_FRINGE", dataSetName, "PREmployeeFringes");
			AddSignedNumericOverrides(metadataTableValidatorAgent.SignedNumericOverrides);
			AddAdditionalRequiredFields(metadataTableValidatorAgent.AdditionalRequiredFields);
			return metadataTableValidatorAgent;
		}

		private static void AddSignedNumericOverrides(Hashtable overrides)
		{
			// Hashtable.Add throws ArgumentException if EFLIMIT is already present, so each
			// override table should go through this helper only once.
			overrides.Add("EFLIMIT", false);
		}

		private static void AddAdditionalRequiredFields(StringCollection requiredFields)
		{
			// These are the same two columns mapped to command parameters and listed as additional
			// required key segments in the unique-id agent.
			requiredFields.Add("EFEMPID");
			requiredFields.Add("EFFRGID");
		}
	}
}

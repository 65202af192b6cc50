/*
 * Builds the agents for the employee deduction table PREmployeeDeductions: a read of all rows, an
 * update, an empty-table read and a count query by employee and deduction id. The read and the
 * empty-table request both end with the same validator composite, while the update is preceded by
 * a single metadata validator. Both validator builders call the same three helpers, so the EDLIMIT
 * signed-numeric override, the en-AU maximum on EDBNKI and the EDEMPID and EDDEDID required fields
 * apply on both the event path and the update path.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Specialized;
using Sage.AOF;
using Sage.Data.AOF;
using Sage.Business.Shared;
using Sage.Business.Shared.GovernmentFields;
using Sage.Business.CRE.Payroll.Agents;

namespace Sage.Business.CRE.Payroll.AgentFactories
{
	/// <summary>
	/// AgentFactory that contains PRM_Employee Deduction agents
	/// based upon PRM_MASTER_EMPLOYEE_DEDUCT file in v18
	/// </summary>
	public class PRM_EmployeeDeductionsAgentFactory : PRBaseAgentFactory
	{
		#region dataset names
		/// <summary>
		/// The dataset every public command here passes to the internal builders, which otherwise
		/// accept any dataset name.
		/// </summary>
		private const string EMPLOYEE_DEDUCTIONS_DATA_SET_NAME = "PRData";
		#endregion

		/// <summary>
		/// Returns a composite agent used to retrieve a set of employee Deductions for all employees
		/// </summary>
		/// <returns>an IAgent</returns>
		[AgentId("GetAllEmployeeDeductions")]
		[Description("Retrieves a set of all employee Deductions for all employees")]
		public IAgent PRAllEmployeeDeductions_GetCommand()
		{
			CompositeAgent composite = NewComposite("GetAllEmployeeDeductions");

			composite.AddAgent(NewGetDataAgent("PREmployeeDeductions", "PREmployeeDeductions"));
			composite.AddAgent(PREmployeeDeductionsEventValidationAgent(EMPLOYEE_DEDUCTIONS_DATA_SET_NAME));

			return composite;
		}

		/// <summary>
		/// Returns an agent used to update an employee Deduction record
		/// </summary>
		/// <returns>an IAgent</returns>
		[AgentId("UpdateEmployeeDeductions")]
		public IAgent PREmployeeDeductions_UpdateCommand()
		{
			CompositeAgent composite = NewComposite("UpdateEmployeeDeductions");

			// The validator is added before the update data agent, and it gets the same helper
			// rules as the event validator built for reads.
			composite.AddAgent(PREmployeeDeductionsUpdateValidationAgent(EMPLOYEE_DEDUCTIONS_DATA_SET_NAME));
			composite.AddAgent(NewUpdateDataAgent("PREmployeeDeductions", "PREmployeeDeductions"));

			return composite;
		}

		/// <summary>
		/// Gets an empty table with appropriate validation events by combining
		/// two agents.
		/// </summary>
		/// <returns>an IAgent</returns>
		[AgentId("GetEmptyEmployeeDeductionsTable")]
		[Description("Returns an empty table with appropriate validation events for Employee Deduction records")]
		public IAgent PREmployeeDeductions_GetEmptyTable()
		{
			CompositeAgent composite = NewComposite("GetEmptyEmployeeDeductionsTable");

			// The table structure comes first and then the same validator composite used for full
			// reads, so rows added to the empty table carry the same events.
			composite.AddAgent(GetEmptyPREmployeeDeductionsTable_NoValidation(EMPLOYEE_DEDUCTIONS_DATA_SET_NAME));
			composite.AddAgent(PREmployeeDeductionsEventValidationAgent(EMPLOYEE_DEDUCTIONS_DATA_SET_NAME));

			return composite;
		}

		/// <summary>
		/// Uses the same table name as the read agent but fills it from the
		/// PREmployeeDeductionsTableStructure command, with no validation attached; callers add the
		/// validator themselves.
		/// </summary>
		internal static IAgent GetEmptyPREmployeeDeductionsTable_NoValidation(string dataSetName)
		{
			return NewGetDataAgent("CRE_PR_DbCommands", "PREmployeeDeductionsTableStructure", "PREmployeeDeductions", dataSetName);
        }

		/// <summary>
		/// Terminal agent used to retrieve count of employee Deductions with specified employee and Deduction id.
		/// Used during formatting to determine whether Deduction id is unique.
		/// </summary>
		/// <returns>an IAgent</returns>
		[AgentId("GetEmployeeDeductionsCount")]
		[Description("Retrieves a count of employee Deductions with the specified employee and Deduction id.  Used to validate uniqueness.")]
		public IAgent PREmployeeDeductions_GetCountCommand()
		{
            // The scalar is exported as PREmployeeDeductionsCount, which the unique-id agent in
            // PREmployeeDeductionsEventValidationAgent reads, and that agent names this AgentId
            // GetEmployeeDeductionsCount as its command.
            return NewGetScalarDataAgent("GetEmployeeDeductionCountForEmployeeAndDeductionId", "PREmployeeDeductionsCount");
		}

		/// <summary>
		/// A new composite with new child agents is built on every call, and the culture check in
		/// AddMaximumValueOverrides runs now, not when the agent executes.
		/// </summary>
		internal static IAgent PREmployeeDeductionsEventValidationAgent(string dataSetName)
		{
			CompositeAgent composite = new CompositeAgent();
			composite.InstanceName = "EmployeeDeductionsValidator";

			MetaDataTableEventValidatorAgent metadataTableEventValidator = new MetaDataTableEventValidatorAgent("PRM_MASTER_EMPLOYEE_DEDUCT", dataSetName, "PREmployeeDeductions");
			AddSignedNumericOverrides(metadataTableEventValidator.SignedNumericOverrides);
			AddMaximumValueOverrides(metadataTableEventValidator.MaximumValueOverrides);
			AddAdditionalRequiredFields(metadataTableEventValidator.AdditionalRequiredFields);
			composite.AddAgent(metadataTableEventValidator);

			RowManagementAgent rowManagementAgent = new RowManagementAgent();
			rowManagementAgent.SourceTableName = "PRM_MASTER_EMPLOYEE_DEDUCT";
			rowManagementAgent.ManageRowDeletion = RowManagementAgent.RowDeletionManagement.All;
			rowManagementAgent.DataSet = dataSetName;
			rowManagementAgent.TableName = "PREmployeeDeductions";
			composite.AddAgent(rowManagementAgent);

			UniqueIDValidationAgent uniqueIDValidationAgent = new UniqueIDValidationAgent();
			uniqueIDValidationAgent.SourceTableName = "PRM_MASTER_EMPLOYEE_DEDUCT";
			uniqueIDValidationAgent.DataSetName = dataSetName;
			uniqueIDValidationAgent.DataTableName = "PREmployeeDeductions";
			uniqueIDValidationAgent.Service = "PR_Entity_Commands";
			uniqueIDValidationAgent.Command = "GetEmployeeDeductionsCount";
			// The two key columns map to the count command's @employeeID and @deductionID
			// parameters, so the count is taken for the employee and deduction id pair.
			uniqueIDValidationAgent.ParameterMap.Add("EDEMPID", "@employeeID");
			uniqueIDValidationAgent.ParameterMap.Add("EDDEDID", "@deductionID");
			uniqueIDValidationAgent.ReturnParamName = "PREmployeeDeductionsCount";
			uniqueIDValidationAgent.AdditionalRequiredKeySegments.AddRange(new string[] { "EDEMPID", "EDDEDID" });
			composite.AddAgent(uniqueIDValidationAgent);

			FormattingAgent formattingAgent = new FormattingAgent();
			formattingAgent.SourceTableName = "PRM_MASTER_EMPLOYEE_DEDUCT";
			formattingAgent.DataSetWorkingSetName = dataSetName;
			formattingAgent.DataTableWorkingSetName = "PREmployeeDeductions";
			composite.AddAgent(formattingAgent);

			// The deduction management agent is added last, after formatting, and is given only
			// the dataset name.
			PREmployeeDeductionsManagementAgent employeeDeductionsAgent = new PREmployeeDeductionsManagementAgent();
			employeeDeductionsAgent.DataSetName = dataSetName;
			composite.AddAgent(employeeDeductionsAgent);

			return composite;
		}

		internal static IAgent PREmployeeDeductionsUpdateValidationAgent(string dataSetName)
		{
			MetaDataTableValidatorAgent metadataTableValidatorAgent = new MetaDataTableValidatorAgent("PRM_MASTER_EMPLOYEE_DEDUCT", dataSetName, "PREmployeeDeductions");
			AddSignedNumericOverrides(metadataTableValidatorAgent.SignedNumericOverrides);
			AddMaximumValueOverrides(metadataTableValidatorAgent.MaximumValueOverrides);
			AddAdditionalRequiredFields(metadataTableValidatorAgent.AdditionalRequiredFields);
			return metadataTableValidatorAgent;
		}

		private static void AddSignedNumericOverrides(Hashtable overrides)
		{
            // Hashtable.Add throws ArgumentException if EDLIMIT is already a key, so each override
            // table should pass through this helper only once.
            overrides.Add("EDLIMIT", false);
		}

		private static void AddMaximumValueOverrides(Hashtable overrides)
		{
			// An exact culture name match: only en-AU gets the EDBNKI maximum of "999999", stored
			// as a string; every other culture adds nothing.
			if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.Equals("en-AU"))
            {
                overrides.Add("EDBNKI", "999999");
			}
		}

		private static void AddAdditionalRequiredFields(StringCollection requiredFields)
		{
			// The same two columns serve as the unique-id agent's parameter map and additional
			// required key segments.
			requiredFields.Add("EDEMPID");
			requiredFields.Add("EDDEDID");
		}
	}
}

/*
 * Builds the agents for payroll employee maintenance: reads of the PREmployee table in the PRData
 * dataset, its update, a count query by employee id and an unlock command. Each read pairs a data
 * agent with a validator composite that attaches metadata event validation, row management,
 * unique-id checking, formatting and, under en-CA, SIN validation. The unique-id agent names this
 * factory's own GetEmployeeCountForId command and reads its PREmployeeCount result. Required
 * fields and the SIN check depend on the current thread's culture when a factory method runs, not
 * when the returned agent later executes.
 */
using System;
using System.Collections.Specialized;
using Sage.AOF;
using Sage.Data.AOF;
using Sage.Business.Shared;
using Sage.Business.Shared.GovernmentFields;

namespace Sage.Business.CRE.Payroll.AgentFactories
{
	/// <summary>
	/// Agent Factory to hold agents related to PR Master file
	/// </summary>
	public class PRM_EmployeeAgentFactory : PRBaseAgentFactory
	{
		/// <summary>
		/// Retrieves a set of Employees for the Payroll employee maintenance screen
		/// </summary>
		/// <returns>an IAgent</returns>
		[AgentId("GetAllPREmployees")]
		public IAgent PRAllEmployees_GetCommand()
		{
			CompositeAgent composite = NewComposite("GetAllPREmployees");

			composite.AddAgent(NewGetDataAgent("PREmployees", "PREmployee"));
			// Passing null adds no custom required fields, so only the culture-based
			// DynamicRequiredFields apply to this screen.
			composite.AddAgent(PREmployeeEventValidationAgent(null));

			return composite;
		}

		/// <summary>
		/// Updates an existing Employee
		/// </summary>
		/// <returns>an IAgent</returns>
		[AgentId("UpdatePREmployee")]
		public IAgent PREmployee_UpdateCommand()
		{
			CompositeAgent composite = NewComposite("UpdatePREmployee");
			
			// The metadata validator is added ahead of the update data agent, so the check sits
			// before the write in the composite; it takes no DynamicRequiredFields, unlike the
			// event validator used by the reads.
			composite.AddAgent(PREmployeeUpdateValidationAgent());
			composite.AddAgent(NewUpdateDataAgent("PREmployees", "PREmployee"));

			return composite;
		}

		/// <summary>
		/// Returns a Unit of work that determines whether or not there exists an employee
		/// with the passed in employee id.
		/// </summary>
		/// <returns>an IAgent</returns>
		[AgentId("GetEmployeeCountForId")]
		public IAgent PREmployeeCountForId_GetCommand()
		{
			// The scalar is exported as PREmployeeCount, the same name the unique-id agent in
			// PREmployeeEventValidationAgent reads back as its ReturnParamName.
			return NewGetScalarDataAgent("GetEmployeeCountForId", "PREmployeeCount");
		}

		/// <summary>
		/// Unlocks the Employee file.
		/// </summary>
		/// <returns>an IAgent</returns>
		[AgentId("UnlockPREmployee")]
		public IAgent PREmployees_Unlock()
		{
			return NewNonQueryCommandAgent("PREmployees_UNLOCK");
		}

		/// <summary>
		/// Retrieves a set of employees for Setup Central
		/// </summary>
		/// <returns>an IAgent</returns>
		[AgentId("GetAllEmployeesForSetupCentral")]
		public IAgent PRAllEmployeesForSetupCentral_GetCommand()
		{
			CompositeAgent composite = NewComposite("GetAllEmployeesForSetupCentral");
			
			composite.AddAgent(NewGetDataAgent("PREmployees", "PREmployee"));
			// Only this Setup Central variant places the name management agent between the read
			// and the validator, and it also makes LASTNAME required. Example: under en-US the
			// validator requires EPGID, EWORK2, ESSN, EFSTAT and LASTNAME.
			composite.AddAgent(new PREmployeeNameManagementAgent());
			composite.AddAgent(PREmployeeEventValidationAgent(new string[] { "LASTNAME" }));
			
			return composite;
		}

		/// <summary>
		/// A new composite and new child agents are built on every call; customRequiredFields may
		/// be null.
		/// </summary>
		private IAgent PREmployeeEventValidationAgent(string[] customRequiredFields)
		{
			CompositeAgent composite = new CompositeAgent();
			composite.InstanceName = "EmployeeValidator";

			MetaDataTableEventValidatorAgent metadataTableEventValidator = new MetaDataTableEventValidatorAgent("PRM_MASTER_EMPLOYEE", "PRData", "PREmployee");
			metadataTableEventValidator.AdditionalRequiredFields.AddRange(DynamicRequiredFields);
            if (customRequiredFields != null) { metadataTableEventValidator.AdditionalRequiredFields.AddRange(customRequiredFields); }
			composite.AddAgent(metadataTableEventValidator);

			RowManagementAgent rowManagementAgent = new RowManagementAgent();
			rowManagementAgent.SourceTableName = "PRM_MASTER_EMPLOYEE";
			rowManagementAgent.ManageRowDeletion = RowManagementAgent.RowDeletionManagement.All;
			rowManagementAgent.DataSet = "PRData";
			rowManagementAgent.TableName = "PREmployee";
			composite.AddAgent(rowManagementAgent);

			UniqueIDValidationAgent uniqueIDValidationAgent = new UniqueIDValidationAgent();
			uniqueIDValidationAgent.SourceTableName = "PRM_MASTER_EMPLOYEE";
			uniqueIDValidationAgent.DataSetName = "PRData";
			uniqueIDValidationAgent.DataTableName = "PREmployee";
			uniqueIDValidationAgent.Service = "PR_Entity_Commands";
			uniqueIDValidationAgent.Command = "GetEmployeeCountForId";
			// Maps the EMPID column to the @EMPID parameter; Command and ReturnParamName must stay
			// in step with PREmployeeCountForId_GetCommand in this class.
			uniqueIDValidationAgent.ParameterMap.Add("EMPID", "@EMPID");
			uniqueIDValidationAgent.ReturnParamName = "PREmployeeCount";
			composite.AddAgent(uniqueIDValidationAgent);

			FormattingAgent formattingAgent = new FormattingAgent();
			formattingAgent.SourceTableName = "PRM_MASTER_EMPLOYEE";
			formattingAgent.DataSetWorkingSetName = "PRData";
			formattingAgent.DataTableWorkingSetName = "PREmployee";
			composite.AddAgent(formattingAgent);

            // An exact name match: en-CA gets the SIN validator on the ESIN column, while fr-CA or
            // the neutral "en" culture gets none.
            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.Equals("en-CA"))
            {
                SocialInsuranceNumberValidationAgent sinValidator = new SocialInsuranceNumberValidationAgent();
                sinValidator.DataSetName = "PRData";
                sinValidator.DataTableName = "PREmployee";
                sinValidator.SocialInsuranceNumberColumns.Add("ESIN");
                composite.AddAgent(sinValidator);
            }

			return composite;
		}

		private IAgent PREmployeeUpdateValidationAgent()
		{
			return new MetaDataTableValidatorAgent("PRM_MASTER_EMPLOYEE", "PRData", "PREmployee");
		}

		/// <summary>
		/// Rebuilt on every get and returned as a new array. It starts with EPGID and EWORK2; en-US
		/// adds ESSN and EFSTAT (four fields), en-AU adds EFSTAT only (three), and every other
		/// culture, en-CA included, keeps the two.
		/// </summary>
		private string[] DynamicRequiredFields
		{
			get
			{
				StringCollection requiredFields = new StringCollection();
                requiredFields.AddRange(new string[] {"EPGID", "EWORK2"});

                if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.Equals("en-US"))
                {
                    requiredFields.Add("ESSN");
                    requiredFields.Add("EFSTAT");
                }

                if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.Equals("en-AU"))
                {
                    requiredFields.Add("EFSTAT");
                }

				string[] requiredFieldArray = new string[requiredFields.Count];
				requiredFields.CopyTo(requiredFieldArray, 0);
				return requiredFieldArray;
			}
		}
	}
}

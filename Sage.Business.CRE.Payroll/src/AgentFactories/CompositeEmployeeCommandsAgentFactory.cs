using System.ComponentModel;
using Sage.AOF;
using Sage.Data.AOF;

namespace Sage.Business.CRE.Payroll.AgentFactories
{
	/// <summary>
	/// Provides a single endpoint for clients to retrieve/update employee-related information
	/// </summary>
	public class CompositeEmployeeCommandsAgentFactory : PRBaseAgentFactory
	{
		/// <summary>
		/// Returns a composite agent that when executed retrieves all employee data
		/// </summary>
		/// <returns>an IAgent</returns>
		[AgentId("GetAllEmployeeData")]
		[Description(@"Returns a data set containing all data for all payroll employees including their Pays, Deductions, Fringes, and States")]
		public IAgent PRAllEmployeeData_GetCommand()
		{
			// The order of these agents matters: the employee table is loaded before its pays,
			// deductions, fringes and states so the child tables join a dataset that already holds
			// the employees.
			CompositeAgent composite = NewComposite("GetAllEmployeeData");
			composite.AddAgent(GetAgent("GetAllEmployeesForSetupCentral"));
			composite.AddAgent(GetAgent("GetAllEmployeePays"));
			composite.AddAgent(GetAgent("GetAllEmployeeDeductions"));
			composite.AddAgent(GetAgent("GetAllEmployeeFringes"));
			composite.AddAgent(GetAgent("GetAllEmployeeStates"));
			return composite;
		}

		/// <summary>
		/// Returns a composite agent that when executed updates data from the dataset returned by the corresponding
		/// get command
		/// </summary>
		/// <returns>an IAgent</returns>
		[AgentId("UpdateAllEmployeeData")]
		[Description("Updates data from the dataset returned by the corresponding get command")]
		public IAgent PRAllEmployeeData_UpdateCommand()
		{
			// A transaction wrapper rather than a plain composite, so that the five updates below
			// either all commit or all roll back together under DEFAULT_TRANSACTION_NAME.
			CompositeTranWrapperAgent composite = new CompositeTranWrapperAgent();
			composite.InstanceName = "UpdateAllEmployeeData";
			composite.TransactionName = DEFAULT_TRANSACTION_NAME;

			// The employee row is saved first so the pay, deduction, fringe and state rows that
			// reference it are written after their parent.
			composite.AddAgent(GetAgent("UpdatePREmployee"));
			composite.AddAgent(GetAgent("UpdateEmployeePays"));
			composite.AddAgent(GetAgent("UpdateEmployeeDeductions"));
			composite.AddAgent(GetAgent("UpdateEmployeeFringes"));
			composite.AddAgent(GetAgent("UpdateEmployeeStates"));

			return composite;
		}
	}
}

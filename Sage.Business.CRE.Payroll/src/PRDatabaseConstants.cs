using System;


namespace Sage.Business.CRE.Payroll
{
	/// <summary>
	/// Database Constants required by the BusinessLayer
	/// </summary>
	public class PRDatabaseConstants
	{

		
		/// <summary>
		/// Command group of the payroll database commands
		/// </summary>
		internal const string PRCommandGroup = "CRE_PR_DbCommands";

		/// <summary>
		/// C++ consideration for file descriptions
		/// </summary>
		public const string PRS_FILE_ABBR = "PRS";
		/// <summary>
		/// These are the default file names paired with each abbreviation.
		/// </summary>
		public const string DEFAULT_PRS_FILE_NAME = "system";
		public const string PRM_FILE_ABBR = "PRM";
		public const string DEFAULT_PRM_FILE_NAME = "master";
		public const string PRT_FILE_ABBR = "PRT";
		public const string DEFAULT_CURRENT_PRT_FILE_NAME = "current";


		/// <summary>
		/// Tables names in payroll
		/// </summary>
		
		public const String PRM_MASTER_PAYROLL_CONTROLS = "PRM_MASTER_PAYROLL_CONTROLS";
		
		/// <summary>
		/// The employee name agent reads the ENAME size from PRM_MASTER_EMPLOYEE.
		/// </summary>
		public const String PRM_MASTER_EMPLOYEE = "PRM_MASTER_EMPLOYEE";
		public const String PRM_MASTER_EMPLOYEE_PAY = "PRM_MASTER_EMPLOYEE_PAY";
		public const String PRM_MASTER_EMPLOYEE_DEDUCT = "PRM_MASTER_EMPLOYEE_DEDUCT";
		public const String PRM_MASTER_EMPLOYEE_FRINGE = "PRM_MASTER_EMPLOYEE_FRINGE";
		public const String PRM_MASTER_EMPLOYEE_STATE = "PRM_MASTER_EMPLOYEE_STATE";
		public const String PRM_MASTER_EMPLOYEE_TAX = "PRM_MASTER_EMPLOYEE_TAX";


		
		/// <summary>
		/// These are system tables held in the PRS file.
		/// </summary>
		public const String PRS_SYSTEM_BL_DISTRIBUTION_CONTROLS = "PRS_SYSTEM_BL_DISTRIBUTION_CONTROLS";
		public const String PRS_SYSTEM_CM_SETTINGS = "PRS_SYSTEM_CM_SETTINGS";
		public const String PRS_SYSTEM_GL_ENTRY_SETTINGS = "PRS_SYSTEM_GL_ENTRY_SETTINGS";
		public const String PRS_SYSTEM_JC_ENTRY_SETTINGS = "PRS_SYSTEM_JC_ENTRY_SETTINGS";




		/// <summary>
		/// Initializes a new instance of PRDatabaseConstants class.
		/// </summary>
		public PRDatabaseConstants()
		{
		}

	}
}

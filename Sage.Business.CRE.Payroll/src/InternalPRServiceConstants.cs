/*
 * Holds the payroll service command names as string constants, in three groups: GL accounts,
 * accounting periods and intercompany accounts. Each group has a get and an update command against
 * PRS or PRM, a matching pair against config, and, for periods and intercompany accounts, a
 * read-only command.
 */
namespace Sage.Business.CRE.Payroll
{
	/// <summary>
	/// With no access modifier the class is internal, so only code in this assembly can reach these
	/// names.
	/// </summary>
	class InternalPRServiceConstants
	{
		
		public const string PRGLAccounts_FromPRS_GetCommand = "GetPRGLAccounts_FromPRS";
		public const string PRGLAccounts_FromConfig_GetCommand = "GetPRGLAccounts_FromConfig";
		public const string PRGLAccounts_InPRS_UpdateCommand = "UpdatePRGLAccounts_InPRS";
		public const string PRGLAccounts_InConfig_UpdateCommand = "UpdatePRGLAccounts_InConfig";


		public const string PRAccountingPeriods_FromPRM_GetCommand = "GetPRAccountingPeriods_FromPRM";
		public const string PRAccountingPeriods_FromConfig_GetCommand = "GetPRAccountingPeriods_FromConfig";
		public const string PRAccountingPeriods_InPRM_UpdateCommand = "UpdatePRAccountingPeriods_InPRM";
		public const string PRAccountingPeriods_InConfig_UpdateCommand = "UpdatePRAccountingPeriods_InConfig";
		public const string PRAccountingPeriods_ReadOnlyPeriodsCommand = "ReadOnlyPRAccountingPeriods";

		public const string PRIntercompanyAccounts_ReadOnlyIntercompanyCommand = "ReadOnlyPRIntercompanyAccounts";
		public const string PRIntercompanyAccounts_FromPRS_GetCommand = "GetPRIntercompanyAccounts_FromPRS";
		public const string PRIntercompanyAccounts_FromConfig_GetCommand = "GetPRIntercompanyAccounts_FromConfig";
		public const string PRIntercompanyAccounts_InPRS_UpdateCommand = "UpdatePRIntercompanyAccounts_InPRS";
		public const string PRIntercompanyAccounts_InConfig_UpdateCommand = "UpdatePRIntercompanyAccounts_InConfig";

		/// <summary>
		/// The private constructor prevents instances; the constants are read through the type
		/// name.
		/// </summary>
		private InternalPRServiceConstants()
		{
		}
	}
}

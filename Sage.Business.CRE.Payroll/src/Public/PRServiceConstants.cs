namespace Sage.CRE.Payroll.Public
{
    /// <summary>
    /// Names of the PR_Entity_Commands service commands (agent ids), of the data commands and of
    /// the result tables that callers share with the payroll agent factories. A command that is
    /// also asked for by its literal name has that literal as its value.
    /// </summary>
    public sealed class PRServiceConstants
    {
        #region Employee states and taxes

        public const string GetAllEmployeeStates = "GetAllEmployeeStates";
        public const string GetAllEmployeeStatesWithAdditionalEmployeeData = "GetAllEmployeeStatesWithAdditionalEmployeeData";
        public const string UpdateEmployeeStates = "UpdateEmployeeStates";
        public const string UnlockPREmployeeStates = "UnlockPREmployeeStates";
        public const string GetEmployeeStatesCount = "GetEmployeeStatesCount";

        /// <summary>Data command giving the columns of the employee state table and no rows.</summary>
        public const string PREmployeeStatesTableStructure = "PREmployeeStatesTableStructure";

        public const string GetAllEmployeeTax = "GetAllEmployeeTax";
        public const string GetAllEmployeeTax_Locked = "GetAllEmployeeTax_Locked";
        public const string UpdateEmployeeTax = "UpdateEmployeeTax";
        public const string UnlockPREmployeeTax = "UnlockPREmployeeTax";
        public const string GetEmployeeTaxCount = "GetEmployeeTaxCount";

        #endregion

        #region Setup wizard and time worked

        public const string PRGetEmployeeDetailsDataFromPRData = "PRGetEmployeeDetailsDataFromPRData";
        public const string PRGetEmployeeStatesAndTaxesForEnteringTimeWorked = "PRGetEmployeeStatesAndTaxesForEnteringTimeWorked";
        public const string PRUpdateEmployeeStatesAndTaxesForEnteringTimeWorked = "PRUpdateEmployeeStatesAndTaxesForEnteringTimeWorked";
        public const string PRUnlockEmployeeStatesAndTaxesForEnteringTimeWorked = "PRUnlockEmployeeStatesAndTaxesForEnteringTimeWorked";

        #endregion

        #region Payroll controls and accounting periods

        public const string GetPRControls = "GetPRControls";
        public const string UpdatePRControls = "UpdatePRControls";
        public const string GetPRAccountingPeriods = "GetPRAccountingPeriods";
        public const string GetPRAccountingPeriods_FromPRM = "GetPRAccountingPeriods_FromPRM";
        public const string GetPRAccountingPeriods_FromConfig = "GetPRAccountingPeriods_FromConfig";
        public const string UpdatePRAccountingPeriods = "UpdatePRAccountingPeriods";
        public const string UpdatePRAccountingPeriods_InPRM = "UpdatePRAccountingPeriods_InPRM";
        public const string UpdatePRAccountingPeriods_InConfig = "UpdatePRAccountingPeriods_InConfig";

        #endregion

        #region Lookups

        public const string GetPRCostCodeWorkersCompGroupList = "GetPRCostCodeWorkersCompGroupList";

        /// <summary>Result table of the cost-code workers' comp group list.</summary>
        public const string PRCostCodeWorkersCompGroupTableName = "PRCostCodeWorkersCompGroups";

        /// <summary>Result table of the local tax group list.</summary>
        public const string PRLocalTaxGroupTableName = "PRLocalTaxGroups";

        /// <summary>Result table of the state tax group list.</summary>
        public const string PRStateTaxGroupTableName = "PRStateTaxGroups";

        #endregion

        #region Constructors
        // prevents instantiation, only the constants are used.
        private PRServiceConstants()
        {
        }
        #endregion
    }
}

// The payroll agents import this namespace; none of its types is used in this assembly.
namespace Sage.CRE.Payroll.Public.Data { internal static class NamespaceMarker { } }

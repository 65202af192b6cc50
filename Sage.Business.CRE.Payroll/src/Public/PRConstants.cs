namespace Sage.CRE.Payroll.Public
{
    /// <summary>
    /// Payroll constants shared by the business layer and the payroll screens: the data file
    /// abbreviations and the codes held in the coded columns of the PRM and PRS files. Each enum
    /// value equals the code stored in the data (see the value lists made by CreatePRM/CreatePRS).
    /// </summary>
    public sealed class PRConstants
    {
        #region File abbreviations

        /// <summary>Abbreviation (extension) of the payroll setup file, system.prs.</summary>
        public const string PRS = "PRS";

        /// <summary>Abbreviation (extension) of the payroll master file, master.prm.</summary>
        public const string PRM = "PRM";

        /// <summary>Abbreviation (extension) of the payroll transaction file, current.prt.</summary>
        public const string PRT = "PRT";

        #endregion

        #region Coded values

        /// <summary>
        /// Calculation method of a pay, deduction or fringe (EPCALC/PCALC, EDCALC/MDCALC,
        /// EFCALC/FCALC). An employee record set to UseMaster takes the master record's method.
        /// </summary>
        public enum CalcMethod
        {
            UseMaster = 0,
            FIXED_AMOUNT = 1
        }

        /// <summary>
        /// Type of a master deduction (MDTYPE).
        /// </summary>
        public enum DeductionType
        {
            RegularDeductions = 1,
            Direct = 2,
            NetDirect = 3,
            FundingDeductions = 4
        }

        /// <summary>
        /// Type of a master pay (PTYPE), copied to the employee pay (EPPTYPE).
        /// </summary>
        public enum PayTypes
        {
            Regular = 1,
            Overtime = 2
        }

        /// <summary>
        /// Level of a tax (ETLEV, TXLEV).
        /// </summary>
        public enum TaxLevel
        {
            State = 2
        }

        #endregion

        #region Constructors
        // prevents instantiation, only the constants are used.
        private PRConstants()
        {
        }
        #endregion
    }
}

using System;

using System.Data;
using System.Data.SqlClient;
using System.Threading;

using Sage.AOF;
using Sage.Business.Shared;
using Sage.Business.CRE.CommFinInterfacesLibrary;

using Sage.CRE300.Accounting;

using Sage.Messaging;


namespace Sage.Business.CRE.Payroll
{
    /// <summary>
    /// This agent prefills the Month and Year for the PR posting variables.
    /// </summary>
    public class PrefillPRAccountingPeriodsAgent : Agent
    {
        private string _sDataSetName = "";
        private string _sDataTableName = "";

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the PrefillPRAccountingPeriodsAgent class.
        /// </summary>
        public PrefillPRAccountingPeriodsAgent()
            : base()
        {
        }

        #endregion


        #region Service Implementation

        /// <summary>
        /// Called by the Composite Agent when it is time to execute this Agent
        /// Prefills the default values for the PR Accounting Period form variables.
        /// Assumes the form's DataSet and Table exists to refer to.
        /// The table contains the variable's column.
        /// The form's DataSet and Table names can be set in the Agent.
        /// Defaults are the current month and the end date of the current payroll year
        /// Form column are CCURMTH for month and CURYR for year
        /// </summary>
        protected override void OnActivate()
        {
            // A null table means the names are unset or nothing matched, and the agent then does
            // nothing.
            DataTable tblPRPeriods = GetTable();
            if (tblPRPeriods != null)
            {
                // Both columns must exist, because defaults are set as a pair and a missing column
                // would throw on lookup.
                if (tblPRPeriods.Columns.Contains(CurrentMonthField) && tblPRPeriods.Columns.Contains(CurrentYearField))
                {
                    // Set column defaults
                    tblPRPeriods.Columns[CurrentMonthField].DefaultValue = DefaultCurrentMonth;
                    // Column defaults only affect rows added later; existing rows are patched
                    // below.
                    tblPRPeriods.Columns[CurrentYearField].DefaultValue = DefaultCurrentYear;

                    // If the Table has any Row(s), then see if this value is DBNull and set to the Default
                    if (tblPRPeriods.Rows.Count > 0)
                    {
                        // Test for DbNull Month
                        Type dbNullType = Type.GetType("System.DBNull");
                        // Only the first row is checked, since the form keeps its posting
                        // variables in a single row.
                        if (tblPRPeriods.Rows[0][CurrentMonthField].GetType() == dbNullType)
                        {
                            // It is DBNull,change to default value
                            tblPRPeriods.Rows[0][CurrentMonthField] = tblPRPeriods.Columns[CurrentMonthField].DefaultValue;
                            // EndEdit commits the pending edit so the default counts as an entered
                            // value rather than a proposed one.
                            tblPRPeriods.Rows[0].EndEdit();
                        }

                        // Test for DbNull Year
                        dbNullType = Type.GetType("System.DBNull");
                        // The year is checked on its own, so a saved month is kept while a missing
                        // year is still filled.
                        if (tblPRPeriods.Rows[0][CurrentYearField].GetType() == dbNullType)
                        {
                            // It is DBNull,change to default value
                            tblPRPeriods.Rows[0][CurrentYearField] = tblPRPeriods.Columns[CurrentYearField].DefaultValue;
                            tblPRPeriods.Rows[0].EndEdit();
                        }
                    }
                }
            }
        }

        #endregion
        #region Properties

        /// <summary>
        /// Data Set Name containing Table
        /// </summary>
        public string DataSetName
        {
            get { return _sDataSetName; }
            set { _sDataSetName = value; }
        }

        /// <summary>
        /// Table Name with variables
        /// </summary>
        public string DataTableName
        {
            get { return _sDataTableName; }
            set { _sDataTableName = value; }
        }
        #endregion
        #region private methods
        /// <summary>
        /// Gets Table from the working set
        /// </summary>
        /// <remarks>Returns null if DataTableName is invalid, if the Table no longer exists
        /// or the Table can't be found.</remarks>
        /// <returns>The Table to use or null if a Table couldn't be returned.</returns>
        private DataTable GetTable()
        {
            DataTable table = null;

            // Leave if invalid Data Table Name
            if (DataTableName == null || DataTableName.Length == 0)
            {
                return table;
            }

            // Get the Data Set if specified
            DataSet dataset = null;
            // The data set is optional; without it, the table is looked up directly in the working
            // set.
            if (DataSetName != null && DataSetName.Length > 0 && this.workingSet.Contains(DataSetName))
            {
                dataset = (DataSet)this.workingSet.GetValue(DataSetName);
            }

            // Use the Data Set if it exists to return the Table by name
            if (dataset != null && dataset.Tables.Contains(DataTableName))
            {
                table = dataset.Tables[DataTableName];
            }

            // Check the Working Set for the Data Table 
            if (table == null && this.workingSet.Contains(DataTableName))
            {
                table = (DataTable)this.workingSet.GetValue(DataTableName);
            }

            return table;
        }

        /// <summary>
        /// Name of the Accounting Period Current Month column
        /// </summary>
        /// <remarks>
        /// Column Names used: CCURMTH, CURYR
        /// </remarks>
        private static string CurrentMonthField
        {
            get { return "CCURMTH"; }
        }

        /// <summary>
        /// Name of the Accounting Period Current Year column
        /// </summary>
        /// <remarks>
        /// Column Names used: CCURMTH, CURYR
        /// </remarks>
        private static string CurrentYearField
        {
            get { return "CURYR"; }
        }
        /// <summary>
        /// Gets the default month if a saved setting does not already exist.
        /// </summary>
        /// <value>The current month of the system date.</value>
        private static ushort DefaultCurrentMonth
        {
            get
            {
                // Month is 1 to 12, so the conversion to ushort cannot overflow.
                return Convert.ToUInt16(DateTime.Now.Month);
            }
        }

        /// <summary>
        /// Gets the default <see cref="DateTime">date</see> if a saved setting does not already exist.
        /// </summary>
        /// <value>The last day of the current payroll year.</value>
        private static DateTime DefaultCurrentYear
        {
            get
            {
                // The culture name is compared exactly, so only "en-AU" gets the June year end and
                // every other culture gets December.
                string sCulture = Thread.CurrentThread.CurrentCulture.Name;
                int iLastMonth = sCulture.Equals("en-AU") ? 
                    6 : 
                    12;
                int year = DateTime.Now.Year;
                // Once the year-end month has passed, the payroll year ends next calendar year.
                // For example, in en-AU on 15 August 2023 the result is 30 June 2024.
                if (iLastMonth < DateTime.Now.Month)
                    ++year;

                // DaysInMonth gives the last day, 30 for June and 31 for December.
                return new DateTime(year, iLastMonth, DateTime.DaysInMonth(year, iLastMonth));
            }
        }
        #endregion
    }
}

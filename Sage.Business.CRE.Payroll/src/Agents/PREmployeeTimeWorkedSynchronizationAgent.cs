/*
 * Under the en-US culture only, watches PREmployeeStates in PRData to cap combined regular and
 * overtime hours and to copy quarterly state totals onto the matching PREmployeeTax row.
 * ColumnChanging rejects a regular or overtime hours value whose sum with the other column exceeds
 * MaxCombinedRegularAndOvertimeHours. After an existing row changes, RowChanged writes the summed
 * hours and E2QWKS into the employee's single state SUI tax row. Both handlers are attached only
 * when both tables are present, which is also when _taxTable is set.
 */
using System;
using System.Data;
using System.Threading;
using Sage.AOF;
using Sage.Business.AOF;
using Sage.Business.CRE.Payroll.Common;
using Sage.CRE.Payroll.Public;
using Sage.Data.AOF;
using Sage.CRE.Payroll.Public.Data;

namespace Sage.Business.CRE.Payroll.Agents
{
	/// <summary>
	/// Summary description for PREmployeeTimeWorkedSynchronizationAgent.
	/// </summary>

    public class PREmployeeTimeWorkedSynchronizationAgent : Agent
    {
        #region Constants

        /// <summary>
        /// Upper bound for E2QREGH plus E2QOTH on one state row; a sum equal to it is accepted.
        /// </summary>
        public const double MaxCombinedRegularAndOvertimeHours = 99999.99;
        #endregion

        #region Members

        private DataTable _statesTable;
        /// <summary>
        /// Assigned only in OnActivate alongside the handlers, so it is set whenever
        /// SynchronizeStateTotalsToTax can run.
        /// </summary>
        private DataTable _taxTable;
        #endregion

		#region Construction

		public PREmployeeTimeWorkedSynchronizationAgent() : base()
		{
		}

		#endregion

        #region Activate

        protected override void OnActivate()
        {
            if (Thread.CurrentThread.CurrentCulture.Name.Equals("en-US"))
            {
                if (this.workingSet.Contains("PRData"))
                {
                    DataSet prData = (DataSet)this.workingSet.GetValue("PRData");
                    if (prData.Tables.Contains("PREmployeeStates") && prData.Tables.Contains("PREmployeeTax"))
                    {
                        _statesTable = prData.Tables["PREmployeeStates"];
                        _statesTable.ColumnChanging += new DataColumnChangeEventHandler(EmployeeStatesTable_ColumnChanging);
                        _statesTable.RowChanged += new DataRowChangeEventHandler(EmployeeStatesTable_RowChanged);
                        _taxTable = prData.Tables["PREmployeeTax"];
                    }
                }
            }
        }

        #endregion

        #region Action Handlers

        private void EmployeeStatesTable_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            // Only edits of existing rows are synchronized; added rows are not.
            if (e.Action == DataRowAction.Change)
            {
                SynchronizeStateTotalsToTax(e.Row);
            }
        }

        private void EmployeeStatesTable_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            // Null and DBNull count as zero on both sides. For example, proposing 90000 regular
            // hours with 10000 overtime stored gives 100000, which is above 99999.99, so the edit
            // is posted as a Cancel message and thrown, leaving the old value in place.
            if (e.Column.ColumnName == "E2QREGH" || e.Column.ColumnName == "E2QOTH")
            {
                double hours =  0;
                if (e.ProposedValue != null && e.ProposedValue != System.DBNull.Value)
                {
                    hours += Convert.ToDouble(e.ProposedValue);
                }

                string relatedColumnName = (e.Column.ColumnName == "E2QREGH" ? "E2QOTH" : "E2QREGH");
                if (e.Row[relatedColumnName] != null && e.Row[relatedColumnName] != System.DBNull.Value)
                {
                    hours += Convert.ToDouble(e.Row[relatedColumnName]);
                }

                if (hours > MaxCombinedRegularAndOvertimeHours)
                {
                    RowColumnException rowColumnException = new RowColumnException(e.Row, e.Column.ColumnName, 
                        string.Format(StringTable.GetString("ExceedingMaximumRegularAndOvertimeHours"), 
                        MaxCombinedRegularAndOvertimeHours), DataRowAction.Nothing, RowColumnException.MessageType.Cancel);
                    this.workingSet.MessageBoard(WorkingSetScope.Process).SendMessage(
                        new Sage.Messaging.MessageTypeDescriptor("Validator").Xml, rowColumnException);
                    throw rowColumnException;
                }
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Needs both a state code and an employee ID. The tax row is found by employee, the
        /// numeric State tax level and the state's SUI tax ID, with single quotes doubled for the
        /// filter expression; nothing is written unless exactly one row matches.
        /// </summary>
        private void SynchronizeStateTotalsToTax(DataRow stateRow)
        {
            string state = stateRow["E2WORK2"].ToString();
            string employeeID = stateRow["EMPID2"].ToString();

            if ((state.Length > 0) && (employeeID.Length > 0))
            {
                // Use the state tax ID
                string taxID = CommonStrings.GetEmployerStateSUITaxID(state);

                // Table lookup
                string selectExpr = string.Format("ETEMPID='{0}' and ETLEV={1} and ETTXID='{2}'",
                    employeeID.Replace("'", "''"), Convert.ToInt16(PRConstants.TaxLevel.State), taxID.Replace("'", "''"));
                DataRow[] rows = _taxTable.Select(selectExpr);
                if (rows != null && rows.Length == 1)
                {
                    try
                    {
                        // BeginEdit groups both writes so the tax row's RowChanging and RowChanged
                        // fire once, at EndEdit, and the finally ends the edit even if a write
                        // throws. For example, 480 regular and 20 overtime hours store 500 in
                        // ETQSUIH.
                        rows[0].BeginEdit();
                        // A null hours column counts as zero hours, as in EmployeeStatesTable_ColumnChanging.
                        rows[0]["ETQSUIH"] = (stateRow.IsNull("E2QREGH") ? 0 : Convert.ToDouble(stateRow["E2QREGH"])) + (stateRow.IsNull("E2QOTH") ? 0 : Convert.ToDouble(stateRow["E2QOTH"]));
                        // Weeks are copied as stored, DBNull included.
                        rows[0]["ETQSUIW"] = stateRow["E2QWKS"];
                    }
                    finally
                    {
                        rows[0].EndEdit();
                    }
                }
            }
        }

        #endregion
    }
}

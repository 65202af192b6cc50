/*
 * Copies one employee's pay, deduction, fringe and state rows from the PRData dataset into
 * same-named tables of the PREmployeeDetailsData dataset when the agent activates. For each table
 * it first ensures an "_ORIGINAL" companion column for each key column present. It then copies
 * matching rows in two passes split by row state, recording each copied key value in its companion
 * column. The copy runs only when PRData, PREmployeeDetailsData and a non-empty @employeeID are
 * all in the working set.
 */
using System;
using System.Data;
using Sage.AOF;

namespace Sage.Business.CRE.Payroll.Agents
{
	/// <summary>
	/// Summary description for PRSetupEmployeeDetailsManagementAgent.
	/// </summary>

    public class PRSetupEmployeeDetailsManagementAgent : Agent
    {
        #region Constants

        /// <summary>
        /// Appended to a key column's name to form the column that keeps that key's value as
        /// copied, for example EPPAYID_ORIGINAL.
        /// </summary>
        public const String ORIGINAL_SUFFIX = "_ORIGINAL";
        #endregion

        public PRSetupEmployeeDetailsManagementAgent() : base()
        {
        }

        /// <summary>
        /// Each call names the table, its employee ID column and the key columns that receive
        /// "_ORIGINAL" companions; tables missing from either dataset are skipped by
        /// CopyEmployeeRecords.
        /// </summary>
        protected override void OnActivate()
        {
            if (this.workingSet.Contains("PRData") &&
                this.workingSet.Contains("PREmployeeDetailsData") &&
                this.workingSet.Contains("@employeeID"))
            {
                DataSet prData = (DataSet)this.workingSet.GetValue("PRData");
                DataSet prEmployeeDetailsData = (DataSet)this.workingSet.GetValue("PREmployeeDetailsData");
                string employeeID = this.workingSet.GetValue("@employeeID").ToString();
                
                if (prData != null && prEmployeeDetailsData != null && employeeID != null && employeeID != string.Empty)
                {
                    CopyEmployeeRecords(prData, prEmployeeDetailsData, "PREmployeePays", "EPEMPID", employeeID, new string[]{"EPEMPID", "EPPAYID"});
                    CopyEmployeeRecords(prData, prEmployeeDetailsData, "PREmployeeDeductions", "EDEMPID", employeeID, new string[]{"EDEMPID", "EDDEDID"});
                    CopyEmployeeRecords(prData, prEmployeeDetailsData, "PREmployeeFringes", "EFEMPID", employeeID, new string[]{"EFEMPID", "EFFRGID"});
                    CopyEmployeeRecords(prData, prEmployeeDetailsData, "PREmployeeStates", "EMPID2", employeeID, new string[]{"EMPID2", "E2WORK2"});
                }
            }
        }

        /// <summary>
        /// Rows are chosen by employee ID, with quotes doubled for the filter. AcceptChanges
        /// between the passes commits every row then in the destination table, including the first
        /// pass's rows and any rows already there; rows from the second pass are added after it and
        /// are not affected by it.
        /// </summary>
        private void CopyEmployeeRecords(DataSet sourceDS, DataSet destDS, string strTableName, string strEmployeeIdCol, string strEmployeeId, string[] keyColumns)
        {
            if (sourceDS != null && destDS != null && 
                sourceDS.Tables.Contains(strTableName) && destDS.Tables.Contains(strTableName))
            {
                DataTable sourceDT = sourceDS.Tables[strTableName];
                DataTable destDT = destDS.Tables[strTableName];
                
                AddOriginalValueKeyColumns(destDT, keyColumns);

                if (sourceDT != null && destDT != null)
                {
                    string selectExpression = string.Format("{0}='{1}'",
                        strEmployeeIdCol, strEmployeeId.Replace("'", "''"));
                    string sortExpression = string.Format("{0} ASC", strEmployeeIdCol);
                    
                    // Add unchanged and modified rows first because their row state matches the database. We don't want the
                    // inserted rows to have the modified or unchanged row state because then when Employee.Update gets called the
                    // inserted rows would not end up in the database.
                    AddRows(sourceDT, destDT, selectExpression, sortExpression, DataViewRowState.Unchanged | DataViewRowState.ModifiedCurrent, keyColumns);

                    // Now treat the current data in the new (inserted) rows as though it has been accepted so that the 
                    // new (inserted) rows now all have the unchanged row state.
                    destDT.AcceptChanges();

                    // Now add the new (inserted) rows. They will keep the unchanged row state after getting added.
                    AddRows(sourceDT, destDT, selectExpression, sortExpression, DataViewRowState.Added, keyColumns);
                }
            }
        }

        /// <summary>
        /// Select with a DataViewRowState filter returns the current version of each matching row.
        /// Columns are matched by name: source-only columns are ignored, and destination-only
        /// columns keep their defaults apart from the companions filled next. Values are set while
        /// the new row is detached, then the row is added.
        /// </summary>
        private void AddRows(DataTable sourceDT, DataTable destDT, string whereClause, string sort, DataViewRowState stateFilter, string[] keyColumns)
        {
            DataRow[] sourceRows = sourceDT.Select(whereClause, sort, stateFilter);
            foreach (DataRow sourceRow in sourceRows)
            {
                DataRow destRow = destDT.NewRow();
                destRow.BeginEdit();
                foreach(DataColumn sourceColumn in sourceDT.Columns)
                {
                    if (destDT.Columns.Contains(sourceColumn.ColumnName))
                    {
                        destRow[sourceColumn.ColumnName] = sourceRow[sourceColumn];
                    }
                }

                CopyKeyColumnValuesToOriginalValueColumns(destRow, keyColumns);

                destRow.EndEdit();
                destDT.Rows.Add(destRow);
            }
        }

        /// <summary>
        /// Runs after the column copy so each companion receives the copied key value; key columns
        /// without a companion are skipped.
        /// </summary>
        private void CopyKeyColumnValuesToOriginalValueColumns(DataRow row, string[] keyColumns)
        {
            foreach (string keyColumn in keyColumns)
            {
                string originalValueColumnName = keyColumn + ORIGINAL_SUFFIX;
                if (row.Table.Columns.Contains(keyColumn) && row.Table.Columns.Contains(originalValueColumnName))
                {
                    row[originalValueColumnName] = row[keyColumn];
                }
            }
        }

        /// <summary>
        /// Added columns use the default DataColumn type, string. They are added only for key
        /// columns that exist in the table and lack a companion, so repeated activations do not add
        /// duplicates.
        /// </summary>
        private void AddOriginalValueKeyColumns(DataTable dt, string[] keyColumns)
        {
            foreach (string keyColumn in keyColumns)
            {
                if (dt.Columns.Contains(keyColumn))
                {
                    string originalValueColumnName = keyColumn + ORIGINAL_SUFFIX;
                    if (!dt.Columns.Contains(originalValueColumnName))
                    {
                        dt.Columns.Add(originalValueColumnName);
                    }
                }
            }
        }
    }
}

/*
 * Validates edits to PREmployeeFringes rows through the table's column events, following the same
 * pattern as the deduction agent but without a prefill step. ColumnChanging flags a real change of
 * EFFRGID, refuses edits to other columns (EFEMPID excepted) until a fringe ID is set, and checks
 * a proposed EFAMT against the row's calculation method. ColumnChanged then rechecks the stored
 * amount once the new fringe ID is in place. A calculation method of UseMaster is resolved from
 * the fringe master record, fetched through a lazily created EntityService and cached by fringe
 * ID. Each rejection is posted to the message board and thrown.
 */
using System;
using System.Collections;
using System.Data;
using Sage.AOF;
using Sage.Business.AOF;
using Sage.Business.CRE.Payroll.Common;
using Sage.CRE.Payroll.Public;
using Sage.Data.AOF;
using Sage.CRE.Payroll.Public.Data;

namespace Sage.Business.CRE.Payroll.Agents
{
	/// <summary>
	/// Summary description for PREmployeeFringeManagementAgent.
	/// </summary>

    public class PREmployeeFringeManagementAgent : Agent
    {
        #region Members

        /// <summary>
        /// Built on first access of the EntityService property from the working set's default
        /// connection.
        /// </summary>
        private EntityService _es = null;
        private string _dataSetName = "PRData";
        /// <summary>
        /// Raised by ColumnChanging on a real EFFRGID change and consumed by ColumnChanged, so the
        /// amount recheck runs once per change.
        /// </summary>
        private bool _bFringeIDChanged = false;
        /// <summary>
        /// Fringe ID to master DataRow; only lookups that returned a single row are added, and
        /// nothing is removed.
        /// </summary>
        private Hashtable _fringeIDRowCache = new Hashtable();
        #endregion

        #region Construction

        public PREmployeeFringeManagementAgent() : base()
        {
        }

        #endregion

        #region Activation
        /// <summary>
        /// With no dataset named DataSetName or no PREmployeeFringes table, no handlers are
        /// attached.
        /// </summary>
        protected override void OnActivate()
        {
            // Datasets
            if (this.workingSet.Contains(DataSetName))
            {
                DataSet ds = (DataSet)this.workingSet.GetValue(DataSetName);
                if (ds.Tables.Contains("PREmployeeFringes"))
                {
                    DataTable dt = ds.Tables["PREmployeeFringes"];
                    dt.ColumnChanging += new DataColumnChangeEventHandler(Table_ColumnChanging);
                    dt.ColumnChanged += new DataColumnChangeEventHandler(Table_ColumnChanged);
                }
            }
        }

        /// <summary>The dataset on which this Agent should run.  Must be contained
        /// in the WorkingSet.</summary>
        public string DataSetName
        {
            get { return _dataSetName; }
            set { _dataSetName = value; }
        }

        #endregion

        #region Data Events

        private void Table_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Column.ColumnName == "EFFRGID" &&
                _bFringeIDChanged)
            {
                // Reset first so a throw from the recheck below does not leave the flag set for
                // the next change.
                _bFringeIDChanged = false;

                // The new fringe ID may resolve to a different calculation method than the one the
                // amount was entered under, so a non-null amount is validated again; the ID is
                // already stored if this throws.
                if (e.Row["EFAMT"] != System.DBNull.Value)
                {
                    string strError = ""; // since we want to have constant strings
                    // in Payroll resource, have to use these values for now.
                    if (!CommonValidation.ValidAmountForCalcMethod(Convert.ToDouble(e.Row["EFAMT"]),
                            GetCalcMethod(e.Row), out strError))
                    {
                        ReportError(e.Row, "EFAMT", strError);
                    }
                }
            }
        }

        private void Table_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Column.ColumnName == "EFFRGID")
            {
                // Assigning the same ID again does not set the flag.
                if (!e.ProposedValue.Equals(e.Row[e.Column]))
                {
                    _bFringeIDChanged = true;
                }
            }
            else if (e.Column.ColumnName != "EFEMPID")
            {
                // Edits to anything but the employee ID are refused while EFFRGID is empty; the
                // throw aborts the assignment, so the value is not stored.
                if (e.Row["EFFRGID"].ToString() == string.Empty)
                {
                    ReportError(e.Row, "EFFRGID", StringTable.GetString("SpecifyFringeFirst"));
                }
            }

            if (e.Column.ColumnName == "EFAMT")
            {
                // A null proposed amount skips validation, so the amount can be cleared.
                if (e.Row["EFFRGID"].ToString() != string.Empty &&
                    e.ProposedValue != System.DBNull.Value)
                {
                    string strError = ""; // since we want to have constant strings
                    // in Payroll resource, have to use these values for now.
                    if (!CommonValidation.ValidAmountForCalcMethod(Convert.ToDouble(e.ProposedValue),
                        GetCalcMethod(e.Row), out strError))
                    {
                        ReportError(e.Row, "EFAMT", strError);
                    }
                }
            }
        }

        #endregion

        #region Utility Methods

        private EntityService EntityService
        {
            get
            {
                if (_es == null)
                    _es = new EntityService(EntityService.GetDefaultConnection(this.workingSet));
                return _es;
            }
        }

        private DataRow GetFringeIDRow(string fringeID, DataRow editRow)
        {
            DataRow fringeRow = null;

            if (null != fringeID && string.Empty != fringeID)
            {
                if (_fringeIDRowCache.Contains(fringeID))
                {
                    fringeRow = (DataRow)_fringeIDRowCache[fringeID];
                }
                else
                {
                    Hashtable parms = new Hashtable();
                    parms.Add("@fringeID", fringeID);
                    Hashtable ht = EntityService.ExecuteAndReturn("PR_Entity_Commands:PRFringeID_GetCommand", parms,
                            new string[] { "PRData" });
                    if (ht.Contains("PRData"))
                    {
                        DataSet ds = (DataSet)ht["PRData"];
                        if (ds.Tables.Contains("PRFringeIDs"))
                        {
                            DataTable dt = ds.Tables["PRFringeIDs"];
                            if (dt.Rows.Count == 1)
                            {
                                fringeRow = dt.Rows[0];
                                _fringeIDRowCache.Add(fringeID, fringeRow);
                            }
                            else
                            {
                                ReportError(editRow, "EFFRGID", string.Format(StringTable.GetString("IdNotFound"), fringeID));
                            }
                        }
                    }
                }
            }
            return fringeRow;
        }

        /// <summary>
        /// EFCALC is converted to the enum's underlying type. UseMaster is replaced by the master's
        /// FCALC when a master row is found, and stays UseMaster when none is available.
        /// </summary>
        private PRConstants.CalcMethod GetCalcMethod(DataRow row)
        {
            PRConstants.CalcMethod calcMethod = (PRConstants.CalcMethod)Convert.ChangeType(row["EFCALC"],
                Enum.GetUnderlyingType(typeof(PRConstants.CalcMethod)));

            if (calcMethod == PRConstants.CalcMethod.UseMaster)
            {
                string fringeID = row["EFFRGID"].ToString();
                if (null != fringeID && string.Empty != fringeID)
                {
                    DataRow fringeRow = GetFringeIDRow(fringeID, row);
                    if (null != fringeRow)
                    {
                        calcMethod = (PRConstants.CalcMethod)Convert.ChangeType(fringeRow["FCALC"],
                            Enum.GetUnderlyingType(typeof(PRConstants.CalcMethod)));
                    }
                }
            }

            return calcMethod;
        }

        /// <summary>
        /// Posts a Cancel-type RowColumnException on the process-scope message board as a
        /// "Validator" message, then throws it, so code after a call never runs.
        /// </summary>
        private void ReportError(DataRow row, string columnID, string strError)
        {
            RowColumnException err = new RowColumnException(row, columnID, strError, DataRowAction.Nothing, RowColumnException.MessageType.Cancel);
            this.workingSet.MessageBoard(WorkingSetScope.Process).SendMessage(
                new Sage.Messaging.MessageTypeDescriptor("Validator").Xml, err);
            throw err;
        }

        #endregion
    }
}

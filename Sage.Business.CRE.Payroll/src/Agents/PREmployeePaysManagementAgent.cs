/*
 * Keeps PREmployeePays rows consistent with their pay master records by handling the table's
 * column events after activation. ColumnChanging flags a real change to a non-empty EPPAYID and
 * checks a proposed EPAMT against the row's calculation method. Once the new pay ID is stored,
 * ColumnChanged copies the master's pay type into EPPTYPE and revalidates any stored amount.
 * Master rows come from a lazily created EntityService and are cached by pay ID. Every rejection
 * is posted to the message board and thrown.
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
	/// Summary description for PREmployeePaysManagementAgent.
	/// </summary>

    public class PREmployeePaysManagementAgent : Agent
    {
        #region Members

        /// <summary>
        /// Created on first use by the EntityService property and reused afterwards.
        /// </summary>
        private EntityService _es = null;
        private string _dataSetName = "PRData";
        /// <summary>
        /// Set only for a non-null, non-empty pay ID that differs from the stored one; cleared by
        /// ColumnChanged once it acts on the change.
        /// </summary>
        private bool _bPayIDChanged = false;
        /// <summary>
        /// Pay ID to master DataRow, filled only by lookups that returned exactly one row and never
        /// emptied.
        /// </summary>
        private Hashtable _payIDRowsHash = new Hashtable();
        #endregion

        #region Construction

        public PREmployeePaysManagementAgent() : base()
        {
        }

        #endregion

        #region Activation
        /// <summary>
        /// Nothing is hooked when the working set lacks DataSetName or the dataset lacks
        /// PREmployeePays.
        /// </summary>
        protected override void OnActivate()
        {
            // Datasets
            if (this.workingSet.Contains(DataSetName))
            {
                DataSet ds = (DataSet)this.workingSet.GetValue(DataSetName);
                if (ds.Tables.Contains("PREmployeePays"))
                {
                    DataTable dt = ds.Tables["PREmployeePays"];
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

        private void Table_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Column.ColumnName == "EPPAYID")
            {
                // Clearing the pay ID to null or empty never sets the flag, so no prefill or
                // recheck runs for it; no rule here requires a pay ID before other columns are
                // edited.
                if (e.ProposedValue != System.DBNull.Value &&
                    e.ProposedValue.ToString().Length > 0 &&
                    !e.ProposedValue.Equals(e.Row[e.Column]))
                {
                    _bPayIDChanged = true;
                }
            }
            else if (e.Column.ColumnName == "EPAMT")
            {
                // Amounts on a row with no pay ID, or a null proposed amount, are accepted without
                // validation.
                if (e.Row["EPPAYID"].ToString() != string.Empty &&
                    e.ProposedValue != System.DBNull.Value)
                {
                    string strError = ""; // since we want to have constant strings
                    // in Payroll resource, have to use these values for now.
                    if (!CommonValidation.ValidAmountForCalcMethod(Convert.ToDouble(e.ProposedValue),
                        GetCalcMethod(e.Row), out strError))
                    {
                        ReportError(e.Row, "EPAMT", strError);
                    }
                }
            }
        }

        private void Table_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Column.ColumnName == "EPPAYID" &&
                _bPayIDChanged)
            {
                _bPayIDChanged = false;
                // Runs before the amount check; if that check resolves UseMaster, GetPayIDRow then
                // finds the master row already in the cache.
                PrefillFromPayId(e);

                // We need to do this after the pay id is set
                if (e.Row["EPAMT"] != System.DBNull.Value)
                {
                    string strError = ""; // since we want to have constant strings
                    // in Payroll resource, have to use these values for now.
                    if (!CommonValidation.ValidAmountForCalcMethod(Convert.ToDouble(e.Row["EPAMT"]),
                            GetCalcMethod(e.Row), out strError))
                    {
                        ReportError(e.Row, "EPAMT", strError);
                    }
                }
            }
        }

        /// <summary>
        /// Called from ColumnChanged for EPPAYID, so the column test picks the proposed value,
        /// which by then is the stored ID. Assigning EPPTYPE raises column events that neither
        /// handler acts on. A null master row leaves EPPTYPE unchanged.
        /// </summary>
        private void PrefillFromPayId(DataColumnChangeEventArgs e)
        {
            string strPayID = e.Row["EPPAYID"].ToString();
            if (e.Column.ColumnName.Equals("EPPAYID"))
            {
                strPayID = e.ProposedValue.ToString();
            }

            if (strPayID != string.Empty)
            {
                DataRow payIDRow = GetPayIDRow(strPayID, e.Row);
                if (null != payIDRow)
                {
                    e.Row["EPPTYPE"] = payIDRow["PTYPE"];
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

        private DataRow GetPayIDRow(string payID, DataRow editRow)
        {
            DataRow payRow = null;

            if (null != payID && string.Empty != payID)
            {
                if (_payIDRowsHash.Contains(payID))
                {                    
                    payRow = (DataRow)_payIDRowsHash[payID];
                }
                else
                {
                    Hashtable parms = new Hashtable();
                    parms.Add("@payID", payID);
                    Hashtable ht = EntityService.ExecuteAndReturn("PR_Entity_Commands:PRPay_GetCommand", parms,
                        new string[] { "PRData" });
                    if (ht.Contains("PRData"))
                    {
                        DataSet ds = (DataSet)ht["PRData"];
                        if (ds.Tables.Contains("PRPayIDs"))
                        {
                            DataTable dt = ds.Tables["PRPayIDs"];
                            if (dt.Rows.Count == 1)
                            {
                                payRow = dt.Rows[0];
                                _payIDRowsHash.Add(payID, payRow);                                
                            }
                            else
                            {
                                ReportError(editRow, "EPPAYID", string.Format(StringTable.GetString("IdNotFound"), payID));
                            }
                        }
                    }
                }
            }
            return payRow;
        }

        /// <summary>
        /// Converts EPCALC to the enum's underlying type. UseMaster is replaced by the master row's
        /// PCALC when the row has a pay ID and its master is found, and is returned unchanged
        /// otherwise.
        /// </summary>
        private PRConstants.CalcMethod GetCalcMethod(DataRow row)
        {
            PRConstants.CalcMethod calcMethod = (PRConstants.CalcMethod)Convert.ChangeType(row["EPCALC"],
                Enum.GetUnderlyingType(typeof(PRConstants.CalcMethod)));

            if (calcMethod == PRConstants.CalcMethod.UseMaster)
            {
                string payID = row["EPPAYID"].ToString();
                if (null != payID && string.Empty != payID)
                {
                    DataRow payRow = GetPayIDRow(payID, row);
                    if (null != payRow)
                    {
                        calcMethod = (PRConstants.CalcMethod)Convert.ChangeType(payRow["PCALC"],
                            Enum.GetUnderlyingType(typeof(PRConstants.CalcMethod)));
                    }
                }
            }

            return calcMethod;
        }

        /// <summary>
        /// Sends a Cancel-type RowColumnException to the process-scope message board as a
        /// "Validator" message and then throws it; when raised from ColumnChanging, the throw keeps
        /// the value from being stored.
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

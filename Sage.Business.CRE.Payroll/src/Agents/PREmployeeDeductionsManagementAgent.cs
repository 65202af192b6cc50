/*
 * Validates edits to employee deduction rows by hooking the column events of the
 * PREmployeeDeductions table in the working-set dataset when the agent activates. ColumnChanging
 * runs before a value is stored. It records a real change of EDDEDID in a flag and refuses edits
 * to other columns (EDEMPID excepted) while no deduction ID is set. It also checks a proposed
 * EDAMT against the row's calculation method, and checks a proposed EDBNKI as a bank routing
 * number under the en-US culture only. ColumnChanged then acts on the flag: it prefills the row
 * from the deduction master record and rechecks the stored amount. Master records come through a
 * lazily built EntityService and are cached by ID, and every rejection goes through ReportError,
 * which posts to the message board and throws.
 */
using System;
using System.Collections;
using System.Data;
using System.Threading;
using Sage.AOF;
using Sage.Business.AOF;
using Sage.Business.Shared.GovernmentFields;
using Sage.Business.CRE.Payroll.Common;
using Sage.CRE.Payroll.Public;
using Sage.Data.AOF;
using Sage.CRE.Payroll.Public.Data;

namespace Sage.Business.CRE.Payroll.Agents
{
    /// <summary>
    /// Summary description for PREmployeeDeductionsManagementAgent.
    /// </summary>

    public class PREmployeeDeductionsManagementAgent : Agent
    {
        #region Members

        /// <summary>
        /// Created on first use by the EntityService property and reused for every later master
        /// lookup.
        /// </summary>
        private EntityService _es = null;
        private string _dataSetName = "PRData";
        /// <summary>
        /// Set by ColumnChanging when EDDEDID receives a different value and cleared by
        /// ColumnChanged, so the prefill and amount recheck run once per real ID change and not
        /// when the same ID is assigned again.
        /// </summary>
        private bool _bDedIDChanged = false;
        /// <summary>
        /// Maps a deduction ID string to its master DataRow. Only lookups that returned exactly one
        /// row are stored, and entries are never removed, so a found ID is fetched from the
        /// database once per agent.
        /// </summary>
        private Hashtable _deductionIDRowCache = new Hashtable();
        #endregion

        #region Construction

        public PREmployeeDeductionsManagementAgent() : base()
        {
        }

        #endregion

        #region Activation
        /// <summary>
        /// If DataSetName is absent from the working set or the table is missing, no handlers are
        /// attached and the agent does nothing.
        /// </summary>
        protected override void OnActivate()
        {
            // Datasets
            if (this.workingSet.Contains(DataSetName))
            {
                DataSet ds = (DataSet)this.workingSet.GetValue(DataSetName);
                if (ds.Tables.Contains("PREmployeeDeductions"))
                {
                    DataTable dt = ds.Tables["PREmployeeDeductions"];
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
            if (e.Column.ColumnName == "EDDEDID" &&
                _bDedIDChanged)
            {
                // Cleared before any row writes so the flag cannot carry over to a later,
                // unrelated change.
                _bDedIDChanged = false;
                // Prefilling may assign EDAUTO, which raises ColumnChanging again for that column;
                // EDDEDID already holds the new ID by then, so the "specify deduction first" check
                // passes.
                PrefillDeduction(e.Row);

                // We need to do this after the deduction id is set
                if (e.Row["EDAMT"] != System.DBNull.Value)
                {
                    string strError = ""; // since we want to have constant strings
                    // in Payroll resource, have to use these values for now.
                    if (!CommonValidation.ValidAmountForCalcMethod(Convert.ToDouble(e.Row["EDAMT"]),
                            GetCalcMethod(e.Row), out strError))
                    {
                        ReportError(e.Row, "EDAMT", strError);
                    }
                }
            }
        }

        private void Table_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Column.ColumnName == "EDDEDID")
            {
                // Equals is called on the proposed value, so assigning the same ID again leaves
                // the flag unset.
                if (!e.ProposedValue.Equals(e.Row[e.Column]))
                {
                    _bDedIDChanged = true;
                }
            }
            else if (e.Column.ColumnName != "EDEMPID")
            {
                if (e.Row["EDDEDID"].ToString() == string.Empty)
                {
                    ReportError(e.Row, "EDDEDID", StringTable.GetString("SpecifyDeductionFirst"));
                }
            }

            if (e.Column.ColumnName == "EDAMT")
            {
                // An empty deduction ID has already been refused above for EDAMT, and a null
                // proposed amount skips validation, so the amount can be cleared.
                if (e.Row["EDDEDID"].ToString() != string.Empty &&
                    e.ProposedValue != System.DBNull.Value)
                {
                    string strError = ""; // since we want to have constant strings
                    // in Payroll resource, have to use these values for now.
                    if (!CommonValidation.ValidAmountForCalcMethod(Convert.ToDouble(e.ProposedValue),
                        GetCalcMethod(e.Row), out strError))
                    {
                        ReportError(e.Row, "EDAMT", strError);
                    }
                }
            }

            // Checked only when a non-empty value differs from the stored one and the thread
            // culture is en-US; the proposed value is converted to a 64-bit integer for the
            // routing-number check.
            if (e.Column.ColumnName == "EDBNKI" && e.ProposedValue.ToString().Length > 0 && !e.ProposedValue.Equals(e.Row[e.Column]) && Thread.CurrentThread.CurrentCulture.Name.Equals("en-US"))
            {
                //Set up the validation
                GovernmentFieldValidation routingNumberValidation = new GovernmentFieldValidation();              
                if (!routingNumberValidation.IsValidBankRoutingNumber(System.Convert.ToInt64(e.ProposedValue)))
                    ReportError(e.Row, e.Column.ColumnName, routingNumberValidation.ErrorInfo);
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

        private DataRow GetDeductionIDRow(string deductionID, DataRow editRow)
        {
            DataRow deductionRow = null;

            if (null != deductionID && string.Empty != deductionID)
            {
                if (_deductionIDRowCache.Contains(deductionID))
                {
                    deductionRow = (DataRow)_deductionIDRowCache[deductionID];
                }
                else
                {
                    Hashtable parms = new Hashtable();
                    parms.Add("@deductionID", deductionID);
                    Hashtable ht = EntityService.ExecuteAndReturn("PR_Entity_Commands:PRDeduction_GetCommand", parms,
                        new string[] { "PRData" } );
                    if (ht.Contains("PRData"))
                    {
                        DataSet ds = (DataSet)ht["PRData"];
                        if (ds.Tables.Contains("PRDeductionIDs"))
                        {
                            DataTable dt = ds.Tables["PRDeductionIDs"];
                            if (dt.Rows.Count == 1)
                            {
                                deductionRow = dt.Rows[0];
                                _deductionIDRowCache.Add(deductionID, deductionRow);
                            }
                            else
                            {
                                ReportError(editRow, "EDDEDID", string.Format(StringTable.GetString("IdNotFound"), deductionID));
                            }
                        }
                    }
                }
            }
            return deductionRow;
        }

        /// <summary>
        /// Reads EDCALC as the enum's underlying integer type. When it is UseMaster and the row has
        /// a deduction ID whose master row is found, the master's MDCALC is returned instead; if no
        /// master row comes back, UseMaster itself is returned.
        /// </summary>
        private PRConstants.CalcMethod GetCalcMethod(DataRow row)
        {
            PRConstants.CalcMethod calcMethod = (PRConstants.CalcMethod)Convert.ChangeType(row["EDCALC"],
                Enum.GetUnderlyingType(typeof(PRConstants.CalcMethod)));

            if (calcMethod == PRConstants.CalcMethod.UseMaster)
            {
                string deductionID = row["EDDEDID"].ToString();
                if (null != deductionID && string.Empty != deductionID)
                {
                    DataRow deductionRow = GetDeductionIDRow(deductionID, row);
                    if (null != deductionRow)
                    {
                        calcMethod = (PRConstants.CalcMethod)Convert.ChangeType(deductionRow["MDCALC"],
                            Enum.GetUnderlyingType(typeof(PRConstants.CalcMethod)));
                    }
                }
            }

            return calcMethod;
        }

        /// <summary>
        /// Defaults to RegularDeductions when the row has no deduction ID or no master row is
        /// found; otherwise the master's MDTYPE is cast to the enum.
        /// </summary>
        private PRConstants.DeductionType GetDeductionType(DataRow row)
        {
            PRConstants.DeductionType deductionType = PRConstants.DeductionType.RegularDeductions;

            string deductionID = row["EDDEDID"].ToString();
            if (null != deductionID && string.Empty != deductionID)
            {
                DataRow deductionRow = GetDeductionIDRow(deductionID, row);
                if (null != deductionRow)
                {
                    deductionType = (PRConstants.DeductionType)Convert.ChangeType(deductionRow["MDTYPE"],
                        Enum.GetUnderlyingType(typeof(PRConstants.DeductionType)));
                }
            }
            return deductionType;
        }

        /// <summary>
        /// Only funding deductions change the row, by forcing EDAUTO to true; the Equals test skips
        /// the assignment when it already holds true, avoiding another pair of column events for no
        /// change.
        /// </summary>
        private void PrefillDeduction(DataRow row)
        {
            PRConstants.DeductionType type = GetDeductionType(row);
            if (type == PRConstants.DeductionType.FundingDeductions)
            {
                if (!true.Equals(row["EDAUTO"]))
                {
                    row["EDAUTO"] = true;
                }
            }
        }

        /// <summary>
        /// Builds a Cancel-type RowColumnException for the row and column and sends it on the
        /// process-scope message board under the "Validator" message type. It then throws, so
        /// callers never continue past a call to this method.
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

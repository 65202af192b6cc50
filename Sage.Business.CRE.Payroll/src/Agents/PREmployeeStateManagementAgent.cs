/*
 * Enforces entry rules on PREmployeeStates rows once activated. No column other than the state and
 * the employee ID may be edited until E2WORK2 holds a state. An added or changed row for a state
 * that has tax statuses must carry a filing status in E2FSTAT unless E2USEFD is true. The row
 * check runs on RowChanging and counts tax statuses through a lazily created EntityService.
 * Failures are posted to the message board and thrown.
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
	/// Summary description for PREmployeeStateManagementAgent.
	/// </summary>

    public class PREmployeeStateManagementAgent : Agent
    {
        #region Members
        
        private EntityService _es = null;
        private string _dataSetName = "PRData";
        #endregion

        #region Construction

        public PREmployeeStateManagementAgent() : base()
        {
        }

        #endregion

        #region Activation
        protected override void OnActivate()
        {
            // Datasets
            if (this.workingSet.Contains(DataSetName))
            {
                DataSet ds = (DataSet)this.workingSet.GetValue(DataSetName);
                if (ds.Tables.Contains("PREmployeeStates"))
                {
                    DataTable dt = ds.Tables["PREmployeeStates"];
                    dt.ColumnChanging += new DataColumnChangeEventHandler(Table_ColumnChanging);
                    dt.RowChanging += new DataRowChangeEventHandler(Table_RowChanging);
                    // New rows start with false in E2USEFD, so rows added without setting it go
                    // through the filing-status check in RowChanging.
                    dt.Columns["E2USEFD"].DefaultValue = false; 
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
            // Edits to any column other than the state code and employee ID are refused while
            // E2WORK2 is empty; the thrown exception keeps the proposed value out of the row.
            if (e.Column.ColumnName != "E2WORK2" && e.Column.ColumnName != "EMPID2")
            {
                if (e.Row["E2WORK2"].ToString() == string.Empty)
                {
                    ReportError(e.Row, "E2WORK2", StringTable.GetString("SpecifyStateFirst"));
                }
            }
        }

        private void Table_RowChanging(object sender, DataRowChangeEventArgs e)
        {
            // The state tax status must be populated when it is empty because
		    // the state calculation depends on it. We can use the same logic as
		    // for user overrides.
            if (e.Action == DataRowAction.Add || e.Action == DataRowAction.Change)
            {
                // Rows without a state are left alone here; ColumnChanging already blocks most
                // edits to them.
                if (e.Row["E2WORK2"] != System.DBNull.Value && e.Row["E2WORK2"].ToString().Length > 0)
                {
                    // if this is one of the exceptions to not allow tax status to be empty
                    // then check if tax status is empty
                    if (!true.Equals(e.Row["E2USEFD"]))
                    {
                        // The state code is mapped to its tax-status ID and the database is asked
                        // how many tax statuses exist for it. Only a positive count makes E2FSTAT
                        // mandatory, and a blank or whitespace-only value is then rejected.
                        // Because this throws from RowChanging, the add or end-edit that raised it
                        // fails.
                        Hashtable parms = new Hashtable();
                        parms.Add("@TSID", CommonStrings.GetStateTaxStatusID(e.Row["E2WORK2"].ToString()));
                        Hashtable ht = EntityService.ExecuteAndReturn("PR_Entity_Commands:GetPRTaxStatusCount", parms,
                            new string[] { "PRTaxStatusCount" });
                        {
                            if (ht.Contains("PRTaxStatusCount") && Convert.ToInt32(ht["PRTaxStatusCount"]) > 0 &&
                                e.Row["E2FSTAT"].ToString().Trim().Length == 0)
                            {
                                ReportError(e.Row, "E2FSTAT", StringTable.GetString("RequiredField"));
                            }
                        }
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

        /// <summary>
        /// Wraps the message in a Cancel-type RowColumnException, posts it on the process-scope
        /// message board as a "Validator" message, then throws it.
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

using System;
using System.Data;
using System.Text.RegularExpressions;
using Sage.AOF;
using Sage.Business.CRE;
using Sage.Business.Shared;
using Sage.Data;
using Sage.Data.AOF;
using Sage.Data.CRE;
using Sage.Location.Shared;
using Sage.Messaging;

namespace Sage.Business.CRE.Payroll
{
    /// <summary>
    /// The behavior for this ReflectionAgent is to ensure the last name, first name and suffix fields on the PR
    /// tab are kept in sync with the Employee Name and know what the longest string for an employee name is so it
    /// can inform the user if necessary.
    /// </summary>
    public class PREmployeeNameManagementAgent : Sage.AOF.Agent
    {
        public const string FIRSTNAME_COLUMN = "FIRSTNAME";
        public const string LASTNAME_COLUMN = "LASTNAME";
        public const string SUFFIX_COLUMN = "SUFFIX";

        private int employeeNameLength = 0;

        /// <summary>
        /// Initializes a new instance of the PREmployeeNameManagementAgent class.
        /// </summary>
        public PREmployeeNameManagementAgent()
            : base()
        {
        }

        /// <summary>
        /// Called by the Composite Agent when it is time to execute this agent's behavior: private data grid column
        /// functionality.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This method is the main difference between this type of agent and a ReflectionAgent.
        /// It is called when the parent CompositeAgent is executed.  It should perform any actions
        /// that need to occur at process time such has hooking events or adding the new items to the workingset.
        /// </para>
        /// <para>
        /// OnActivate() is only called once (that the ReflectionAgent knows about).
        /// </para>
        /// </remarks>
        protected override void OnActivate()
        {
            // The "PRData" set and its "PREmployee" table are optional; the agent does nothing
            // when either is absent.
            DataSet prData = (DataSet)workingSet.GetValue("PRData");
            if (prData != null)
            {
                DataTable employeeTable = prData.Tables["PREmployee"];
                if (employeeTable != null)
                {
                    // The columns are added before they are filled, and AddCustomColumns throws if
                    // they already exist, so this must run once per table.
                    AddCustomColumns(employeeTable);
                    PopulateCustomColumnsFromExistingData(employeeTable);

                    // AcceptChanges makes the split name parts look unedited, so filling them is
                    // not treated as a user change.
                    employeeTable.AcceptChanges();

                    // Handlers are hooked after the columns are filled, so filling them does not
                    // rebuild ENAME or run the length check.
                    employeeTable.ColumnChanged += new DataColumnChangeEventHandler(employeeTable_ColumnChanged);
                    employeeTable.ColumnChanging += new DataColumnChangeEventHandler(employeeTable_ColumnChanging);
                }
            }
        }

        private static void AddCustomColumns(DataTable employeeTable)
        {
            employeeTable.Columns.Add(LASTNAME_COLUMN);
            employeeTable.Columns.Add(FIRSTNAME_COLUMN);
            employeeTable.Columns.Add(SUFFIX_COLUMN);
        }

        /// <summary>
        /// ENAME is stored as "Last; First; Suffix". The capturing group keeps each ";" in the
        /// split result, so the parts sit at even indexes.
        /// </summary>
        private static void PopulateCustomColumnsFromExistingData(DataTable employeeTable)
        {
            Regex separatorRegex = new Regex(@"(;)");
            foreach (DataRow employee in employeeTable.Rows)
            {
                if (employee["ENAME"] != DBNull.Value && employee["ENAME"].ToString() != string.Empty)
                {
                    // A limit of 3 yields at most last name, separator, first name, so index 4 is
                    // never reached and any suffix stays inside the first-name part.
                    string[] nameComponents = separatorRegex.Split(employee["ENAME"].ToString(), 3);
                    if (nameComponents.Length > 0)
                    {
                        employee[LASTNAME_COLUMN] = nameComponents[0].Trim();
                        if (nameComponents.Length > 2)
                            employee[FIRSTNAME_COLUMN] = nameComponents[2].Trim();
                        if (nameComponents.Length > 4)
                            employee[SUFFIX_COLUMN] = nameComponents[4].Trim();
                    }
                }
            }
        }

        /// <summary>
        /// ColumnChanged runs only after ColumnChanging accepted the value, so ENAME is rebuilt
        /// only from names that passed the length check.
        /// </summary>
        private void employeeTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            string changedColumn = e.Column.ColumnName;
            if (changedColumn == LASTNAME_COLUMN || changedColumn == FIRSTNAME_COLUMN || changedColumn == SUFFIX_COLUMN)
            {
                e.Row["ENAME"] = BuildEmployeeName(e);
            }
        }

        /// <summary>
        /// Throwing here rejects the proposed value before it is stored, and the Validator message
        /// lets the form show the reason.
        /// </summary>
        private void employeeTable_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            string changedColumn = e.Column.ColumnName;
            if (changedColumn == LASTNAME_COLUMN || changedColumn == FIRSTNAME_COLUMN || changedColumn == SUFFIX_COLUMN)
            {
                string proposedEmployeeName = BuildEmployeeName(e);
                if (proposedEmployeeName.Length > EmployeeNameLength)
                {
                    // message is construct from relevant field descriptions concatenated together.

                    RowColumnException exception = new RowColumnException(
                        e.Row,
                        e.Column.ColumnName,
                        StringTable.GetString("MaximumEmployeeNameLength"),
                        DataRowAction.Nothing);

                    this.workingSet.MessageBoard(WorkingSetScope.Local).SendMessage(
                        new MessageTypeDescriptor("Validator").Xml, exception);

                    throw exception;
                }
            }
        }

        /// <summary>
        /// Empty parts drop their separator. For example, last "Smith", first empty, suffix "Jr"
        /// gives "Smith; Jr", and only first "Ann" gives "Ann".
        /// </summary>
        private string BuildEmployeeName(DataColumnChangeEventArgs e)
        {
            string suffix = GetString(e, SUFFIX_COLUMN);
            string firstName = GetString(e, FIRSTNAME_COLUMN);
            string lastName = GetString(e, LASTNAME_COLUMN);

            string result = suffix;
            if (result.Length > 0)
                result = string.Format("; {0}", result);
            if (firstName.Length > 0)
                result = string.Format("{0}{1}", firstName, result);
            if (result.Length > 0)
                result = string.Format("; {0}", result);
            if (lastName.Length > 0)
                result = string.Format("{0}{1}", lastName, result);

            return result;
        }
        
        /// <summary>
        /// During a change event the row still holds the old value, so the proposed value is used
        /// for the column being changed.
        /// </summary>
        private string GetString(DataColumnChangeEventArgs e, string strColumnName)
        {
            string value = "";

            if (e.Column.ColumnName == strColumnName)
            {
                value = e.ProposedValue.ToString().Trim();                
            }
            else
            {
                value = e.Row[strColumnName].ToString().Trim();
            }

            return value;
        }

        /// <summary>
        /// Gets the maximum length of the Employee Name from the prm_master_employee table.
        /// </summary>
        /// <value>The maximum length of the Employee Name.</value>
        private int EmployeeNameLength
        {
            get
            {
                // Zero means not yet loaded, so the metadata lookup runs until a non-zero size is
                // found.
                if (employeeNameLength == 0)
                {
                    MetaDataLoader loader = new MetaDataLoader();
                    Sage.Data.MetaData.IMetaDataTable tableInfo = loader.GetMetaData(
                        "PRM_MASTER_EMPLOYEE",
                        MetaDataLoader.ConnectionType.userDictionary);
                    if(null != tableInfo)
                    {
                        Sage.Data.MetaData.IDataField columnInfo = tableInfo["ENAME"];
                        if(null != columnInfo)
                        {
                            employeeNameLength = columnInfo.ColumnSize;
                        }
                    }
                    else
                    {
                        // The fallback of 35 applies only when the table metadata is missing, not
                        // when the ENAME field is missing.
                        employeeNameLength = 35;
                    }
                }

                return employeeNameLength;
            }
        }
    }
}

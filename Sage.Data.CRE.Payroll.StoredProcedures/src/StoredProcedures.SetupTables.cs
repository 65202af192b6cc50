/*
 * Reads payroll setup tables through an IDataBridge, with each static method standing for one
 * query recorded in its StoredProcedureOriginalQuery attribute. Every method runs the same steps:
 * reject a null bridge, build a column list, a string-parameter table and two empty hashtables,
 * call ExecuteScan once, put the returned DataTable into a new DataSet, and report its row count
 * through recordsaffected. Methods with a String parameter store the caller's value in
 * stringParameters under a key spelled like the parameter and pass that key to ExecuteScan in
 * place of a table name. The others pass a fixed table name instead. No method touches a field, so
 * the calls share no state and need no particular order.
 */
using System;
using System.Data;
using System.Collections.Specialized;
using System.Collections;
using Sage.Data.CRE.Interfaces;

namespace Sage.Data.CRE.Payroll
{
    public partial class StoredProcedures
    {
        /// <summary>
        /// Returns every column of the company information table. The caller supplies the table
        /// name as __paramCTL_COMP_INFO, and the attributes write CTL_TS_COMPANY_INFORMATION in
        /// angle brackets after that parameter. The Call attribute's bracketed descriptor lists the
        /// parameter as a String named CTL_COMP_INFO.
        /// </summary>
        [StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetCompanyInformation [!String:CTL_COMP_INFO:Default:@CTL_COMP_INFO]")]
        [StoredProcedureAliasInformation(new String[] { "*" }, new String[] { "*" }, new String[] { "__paramCTL_COMP_INFO<CTL_TS_COMPANY_INFORMATION>" }, new String[] { "__paramCTL_COMP_INFO<CTL_TS_COMPANY_INFORMATION>" })]
        [StoredProcedureTableName("__paramCTL_COMP_INFO<CTL_TS_COMPANY_INFORMATION>")]
        [StoredProcedureColumns("*")]
        [StoredProcedureOriginalQuery("CREATE PROCEDURE spGetCompanyInformation(@CTL_COMP_INFO String) AS SELECT * FROM @CTL_COMP_INFO<CTL_TS_COMPANY_INFORMATION>")]
        public static System.Data.DataSet spGetCompanyInformation(String __paramCTL_COMP_INFO, IDataBridge dbconnection, out System.Int32 recordsaffected)
        {
            // A null bridge fails at once with StoredProcedureException, before any object is
            // built, so callers get this exception and not a NullReferenceException from the
            // ExecuteScan call below. Every method in this file opens with the same check.
            if (dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
            }
            // A fresh DataSet is built on each call, so Tables[0] below can only be the table
            // added from this scan.
            DataSet __spresult = new DataSet();
            // No column names are added because the query selects *. Procedures in this file that
            // list columns fill this collection, and those that select * leave it empty.
            StringCollection queryColumns = new System.Collections.Specialized.StringCollection();
            Hashtable stringParameters = new Hashtable();
            // The caller's value reaches ExecuteScan only through this entry, under the same key
            // that is passed as ExecuteScan's first argument. Hashtable accepts a null value, so a
            // null table name is stored as is and is not checked here.
            stringParameters.Add("__paramCTL_COMP_INFO", __paramCTL_COMP_INFO);
            // notEqualParameters and columnAliases stay empty in every method of this file. They
            // are passed only because ExecuteScan takes them as arguments.
            Hashtable notEqualParameters = new Hashtable();
            Hashtable columnAliases = new Hashtable();
            // rowCount starts at zero and is set only inside the block that follows the Add.
            int rowCount = 0;
            System.Data.DataTable __spdatatable = null;
            // The arguments, in order, are: the parameter key or table name, a filter string
            // (empty here, matching a query with no WHERE clause), string parameters, not-equal
            // parameters, columns, aliases, LockAction.None, and a trailing empty string.
            __spdatatable = dbconnection.ExecuteScan("__paramCTL_COMP_INFO", "", stringParameters, notEqualParameters, queryColumns, columnAliases, LockAction.None, "");
            // The table is added before the null test below, so the returned DataSet holds this
            // single table at index 0.
            __spresult.Tables.Add(__spdatatable);
            if (__spdatatable != null)
            {
                // An empty Sort leaves the default view without a sort order, so the rows keep the
                // order in which the table holds them.
                __spresult.Tables[0].DefaultView.Sort = "";
                // recordsaffected therefore counts rows read, not rows changed. A scan returning
                // 12 rows reports 12.
                rowCount = __spresult.Tables[0].Rows.Count;
            }
            // C# requires an out parameter to be assigned before the method returns. This is the
            // only place that happens, after the count is known.
            recordsaffected = rowCount;
            return __spresult;
        }

        /// <summary>
        /// Returns six named columns from JCM_MASTER_JOB for all jobs. The method has no
        /// parameters, so the table name is fixed in code and stringParameters stays empty. Its
        /// Call attribute ends with a space where parameterized procedures carry a bracketed
        /// descriptor.
        /// </summary>
        [StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetJobRecords ")]
        [StoredProcedureAliasInformation(new String[] { "JOB", "JDESC", "JCITY", "JSTATE", "JCERT", "JCRTPRJ" }, new String[] { "JOB", "JDESC", "JCITY", "JSTATE", "JCERT", "JCRTPRJ" }, new String[] { "JCM_MASTER_JOB" }, new String[] { "JCM_MASTER_JOB" })]
        [StoredProcedureColumns("JOB", "JDESC", "JCITY", "JSTATE", "JCERT", "JCRTPRJ")]
        [StoredProcedureOriginalQuery("CREATE PROCEDURE spGetJobRecords() AS SELECT JOB, JDESC, JCITY, JSTATE, JCERT, JCRTPRJ FROM JCM_MASTER_JOB")]
        [StoredProcedureTableName("JCM_MASTER_JOB")]
        public static System.Data.DataSet spGetJobRecords(IDataBridge dbconnection, out System.Int32 recordsaffected)
        {
            if (dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
            }
            DataSet __spresult = new DataSet();
            StringCollection queryColumns = new System.Collections.Specialized.StringCollection();
            // The six names are added in the same order as in StoredProcedureColumns and the alias
            // arrays. Changing the query means editing all three places together, because nothing
            // here derives one from another.
            queryColumns.Add ("JOB");
            queryColumns.Add ("JDESC");
            queryColumns.Add ("JCITY");
            queryColumns.Add ("JSTATE");
            queryColumns.Add ("JCERT");
            queryColumns.Add ("JCRTPRJ");
            Hashtable stringParameters = new Hashtable();
            Hashtable notEqualParameters = new Hashtable();
            Hashtable columnAliases = new Hashtable();
            int rowCount = 0;
            System.Data.DataTable __spdatatable = null;
            // The literal table name is passed directly because this procedure has no parameter.
            // Compare spGetCompanyInformation, which passes a parameter key here instead.
            __spdatatable = dbconnection.ExecuteScan("JCM_MASTER_JOB", "", stringParameters, notEqualParameters, queryColumns, columnAliases, LockAction.None, "");
            __spresult.Tables.Add(__spdatatable);
            if (__spdatatable != null)
            {
                __spresult.Tables[0].DefaultView.Sort = "";
                rowCount = __spresult.Tables[0].Rows.Count;
            }
            recordsaffected = rowCount;
            return __spresult;
        }

        /// <summary>
        /// Reads the same six columns from the same table as spGetJobRecords, limited to rows whose
        /// JCERT equals 1, as the WHERE clause recorded in the OriginalQuery attribute states.
        /// </summary>
        [StoredProcedureOriginalQuery("CREATE PROCEDURE spGetCertifiedJobRecords() AS SELECT JOB, JDESC, JCITY, JSTATE, JCERT, JCRTPRJ FROM JCM_MASTER_JOB WHERE JCERT = 1")]
        [StoredProcedureColumns("JOB", "JDESC", "JCITY", "JSTATE", "JCERT", "JCRTPRJ")]
        [StoredProcedureTableName("JCM_MASTER_JOB")]
        [StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetCertifiedJobRecords ")]
        [StoredProcedureAliasInformation(new String[] { "JOB", "JDESC", "JCITY", "JSTATE", "JCERT", "JCRTPRJ" }, new String[] { "JOB", "JDESC", "JCITY", "JSTATE", "JCERT", "JCRTPRJ" }, new String[] { "JCM_MASTER_JOB" }, new String[] { "JCM_MASTER_JOB" })]
        public static System.Data.DataSet spGetCertifiedJobRecords(IDataBridge dbconnection, out System.Int32 recordsaffected)
        {
            if (dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
            }
            DataSet __spresult = new DataSet();
            StringCollection queryColumns = new System.Collections.Specialized.StringCollection();
            // This column list is identical to spGetJobRecords. Only the filter argument of the
            // scan differs between the two methods.
            queryColumns.Add ("JOB");
            queryColumns.Add ("JDESC");
            queryColumns.Add ("JCITY");
            queryColumns.Add ("JSTATE");
            queryColumns.Add ("JCERT");
            queryColumns.Add ("JCRTPRJ");
            Hashtable stringParameters = new Hashtable();
            Hashtable notEqualParameters = new Hashtable();
            Hashtable columnAliases = new Hashtable();
            int rowCount = 0;
            System.Data.DataTable __spdatatable = null;
            // The WHERE condition travels as plain text in the second argument, with spaces on
            // both sides: " JCERT = 1 ". It has to be edited together with the query in the
            // attribute, since neither is built from the other.
            __spdatatable = dbconnection.ExecuteScan("JCM_MASTER_JOB", " JCERT = 1 ", stringParameters, notEqualParameters, queryColumns, columnAliases, LockAction.None, "");
            __spresult.Tables.Add(__spdatatable);
            if (__spdatatable != null)
            {
                __spresult.Tables[0].DefaultView.Sort = "";
                rowCount = __spresult.Tables[0].Rows.Count;
            }
            recordsaffected = rowCount;
            return __spresult;
        }

        /// <summary>
        /// Returns only CCID and CCDESC from a table named by the caller, which the attributes
        /// write as PRS_SYSTEM_CERTIFIED_CLASS in angle brackets. It combines both patterns in this
        /// file: named columns like spGetJobRecords and a table-name parameter like
        /// spGetCompanyInformation.
        /// </summary>
        [StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetCertifiedClassRecords [!String:PRS_CertClassTableName:Default:@PRS_CertClassTableName]")]
        [StoredProcedureAliasInformation(new String[] { "CCID", "CCDESC" }, new String[] { "CCID", "CCDESC" }, new String[] { "__paramPRS_CertClassTableName<PRS_SYSTEM_CERTIFIED_CLASS>" }, new String[] { "__paramPRS_CertClassTableName<PRS_SYSTEM_CERTIFIED_CLASS>" })]
        [StoredProcedureTableName("__paramPRS_CertClassTableName<PRS_SYSTEM_CERTIFIED_CLASS>")]
        [StoredProcedureColumns("CCID", "CCDESC")]
        [StoredProcedureOriginalQuery("CREATE PROCEDURE spGetCertifiedClassRecords(@PRS_CertClassTableName String) AS SELECT CCID, CCDESC FROM @PRS_CertClassTableName<PRS_SYSTEM_CERTIFIED_CLASS>")]
        public static System.Data.DataSet spGetCertifiedClassRecords(String __paramPRS_CertClassTableName, IDataBridge dbconnection, out System.Int32 recordsaffected)
        {
            if (dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
            }
            DataSet __spresult = new DataSet();
            StringCollection queryColumns = new System.Collections.Specialized.StringCollection();
            // Only two columns are listed, in attribute order. A non-empty collection here is what
            // separates a named-column query from the * procedures.
            queryColumns.Add ("CCID");
            queryColumns.Add ("CCDESC");
            Hashtable stringParameters = new Hashtable();
            // Hashtable.Add throws on a duplicate key, but each call builds a new table and adds a
            // single key, so a duplicate cannot occur here.
            stringParameters.Add("__paramPRS_CertClassTableName", __paramPRS_CertClassTableName);
            Hashtable notEqualParameters = new Hashtable();
            Hashtable columnAliases = new Hashtable();
            int rowCount = 0;
            System.Data.DataTable __spdatatable = null;
            // The first argument is the parameter key, not the caller's value. The value itself is
            // available to ExecuteScan only through stringParameters.
            __spdatatable = dbconnection.ExecuteScan("__paramPRS_CertClassTableName", "", stringParameters, notEqualParameters, queryColumns, columnAliases, LockAction.None, "");
            __spresult.Tables.Add(__spdatatable);
            if (__spdatatable != null)
            {
                __spresult.Tables[0].DefaultView.Sort = "";
                rowCount = __spresult.Tables[0].Rows.Count;
            }
            recordsaffected = rowCount;
            return __spresult;
        }

        /// <summary>
        /// Returns every column of the W-2 form setup table named by the caller, which the
        /// attributes write as PRS_SYSTEM_W_2_FORM. The body matches spGetCompanyInformation apart
        /// from the key and parameter name.
        /// </summary>
        [StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetSystemW2SetupTable [!String:PRS_W2SetupTableName:Default:@PRS_W2SetupTableName]")]
        [StoredProcedureAliasInformation(new String[] { "*" }, new String[] { "*" }, new String[] { "__paramPRS_W2SetupTableName<PRS_SYSTEM_W_2_FORM>" }, new String[] { "__paramPRS_W2SetupTableName<PRS_SYSTEM_W_2_FORM>" })]
        [StoredProcedureTableName("__paramPRS_W2SetupTableName<PRS_SYSTEM_W_2_FORM>")]
        [StoredProcedureColumns("*")]
        [StoredProcedureOriginalQuery("CREATE PROCEDURE spGetSystemW2SetupTable(@PRS_W2SetupTableName String) AS SELECT * FROM @PRS_W2SetupTableName<PRS_SYSTEM_W_2_FORM>")]
        public static System.Data.DataSet spGetSystemW2SetupTable(String __paramPRS_W2SetupTableName, IDataBridge dbconnection, out System.Int32 recordsaffected)
        {
            if (dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
            }
            DataSet __spresult = new DataSet();
            // This is left empty to match the * in StoredProcedureColumns.
            StringCollection queryColumns = new System.Collections.Specialized.StringCollection();
            Hashtable stringParameters = new Hashtable();
            stringParameters.Add("__paramPRS_W2SetupTableName", __paramPRS_W2SetupTableName);
            Hashtable notEqualParameters = new Hashtable();
            Hashtable columnAliases = new Hashtable();
            int rowCount = 0;
            System.Data.DataTable __spdatatable = null;
            // No filter string is passed, so the scan asks for every row of the named table.
            __spdatatable = dbconnection.ExecuteScan("__paramPRS_W2SetupTableName", "", stringParameters, notEqualParameters, queryColumns, columnAliases, LockAction.None, "");
            __spresult.Tables.Add(__spdatatable);
            if (__spdatatable != null)
            {
                __spresult.Tables[0].DefaultView.Sort = "";
                rowCount = __spresult.Tables[0].Rows.Count;
            }
            recordsaffected = rowCount;
            return __spresult;
        }

        /// <summary>
        /// Has the same shape as spGetSystemW2SetupTable but reads the T4 forms table, which the
        /// attributes write as PRS_SYSTEM_T4_FORMS. Only the parameter name and the key built from
        /// it differ.
        /// </summary>
        [StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetSystemT4SetupTable [!String:PRS_T4SetupTableName:Default:@PRS_T4SetupTableName]")]
        [StoredProcedureAliasInformation(new String[] { "*" }, new String[] { "*" }, new String[] { "__paramPRS_T4SetupTableName<PRS_SYSTEM_T4_FORMS>" }, new String[] { "__paramPRS_T4SetupTableName<PRS_SYSTEM_T4_FORMS>" })]
        [StoredProcedureTableName("__paramPRS_T4SetupTableName<PRS_SYSTEM_T4_FORMS>")]
        [StoredProcedureColumns("*")]
        [StoredProcedureOriginalQuery("CREATE PROCEDURE spGetSystemT4SetupTable(@PRS_T4SetupTableName String) AS SELECT * FROM @PRS_T4SetupTableName<PRS_SYSTEM_T4_FORMS>")]
        public static System.Data.DataSet spGetSystemT4SetupTable(String __paramPRS_T4SetupTableName, IDataBridge dbconnection, out System.Int32 recordsaffected)
        {
            if (dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
            }
            DataSet __spresult = new DataSet();
            StringCollection queryColumns = new System.Collections.Specialized.StringCollection();
            Hashtable stringParameters = new Hashtable();
            // A null or empty caller value is still stored under the key. This method does not
            // inspect the value before the scan.
            stringParameters.Add("__paramPRS_T4SetupTableName", __paramPRS_T4SetupTableName);
            Hashtable notEqualParameters = new Hashtable();
            Hashtable columnAliases = new Hashtable();
            int rowCount = 0;
            System.Data.DataTable __spdatatable = null;
            __spdatatable = dbconnection.ExecuteScan("__paramPRS_T4SetupTableName", "", stringParameters, notEqualParameters, queryColumns, columnAliases, LockAction.None, "");
            __spresult.Tables.Add(__spdatatable);
            if (__spdatatable != null)
            {
                __spresult.Tables[0].DefaultView.Sort = "";
                rowCount = __spresult.Tables[0].Rows.Count;
            }
            recordsaffected = rowCount;
            return __spresult;
        }

        /// <summary>
        /// Returns every row and column of PRX_TAX_TAX. Unlike spGetMasterTaxTable, it takes no
        /// table-name parameter, so the table it reads is fixed in code and the caller cannot
        /// change it.
        /// </summary>
        [StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetSystemTaxTable ")]
        [StoredProcedureAliasInformation(new String[] { "*" }, new String[] { "*" }, new String[] { "PRX_TAX_TAX" }, new String[] { "PRX_TAX_TAX" })]
        [StoredProcedureColumns("*")]
        [StoredProcedureOriginalQuery("CREATE PROCEDURE spGetSystemTaxTable() AS SELECT * FROM PRX_TAX_TAX")]
        [StoredProcedureTableName("PRX_TAX_TAX")]
        public static System.Data.DataSet spGetSystemTaxTable(IDataBridge dbconnection, out System.Int32 recordsaffected)
        {
            if (dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
            }
            DataSet __spresult = new DataSet();
            StringCollection queryColumns = new System.Collections.Specialized.StringCollection();
            // Both parameter tables stay empty: this procedure has no string parameter and no
            // not-equal condition.
            Hashtable stringParameters = new Hashtable();
            Hashtable notEqualParameters = new Hashtable();
            Hashtable columnAliases = new Hashtable();
            int rowCount = 0;
            System.Data.DataTable __spdatatable = null;
            // A literal table name with an empty filter and an empty column list corresponds to
            // the plain SELECT * in the recorded query.
            __spdatatable = dbconnection.ExecuteScan("PRX_TAX_TAX", "", stringParameters, notEqualParameters, queryColumns, columnAliases, LockAction.None, "");
            __spresult.Tables.Add(__spdatatable);
            if (__spdatatable != null)
            {
                __spresult.Tables[0].DefaultView.Sort = "";
                rowCount = __spresult.Tables[0].Rows.Count;
            }
            recordsaffected = rowCount;
            return __spresult;
        }

        /// <summary>
        /// Returns all columns of the company tax rate table named by the caller, which the
        /// attributes write as PRM_MASTER_COMPANY_TAX_RATE. The key added below and the first
        /// ExecuteScan argument must both spell __paramPRM_Company_Tax_Rate exactly.
        /// </summary>
        [StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetMasterTaxTable [!String:PRM_Company_Tax_Rate:Default:@PRM_Company_Tax_Rate]")]
        [StoredProcedureAliasInformation(new String[] { "*" }, new String[] { "*" }, new String[] { "__paramPRM_Company_Tax_Rate<PRM_MASTER_COMPANY_TAX_RATE>" }, new String[] { "__paramPRM_Company_Tax_Rate<PRM_MASTER_COMPANY_TAX_RATE>" })]
        [StoredProcedureTableName("__paramPRM_Company_Tax_Rate<PRM_MASTER_COMPANY_TAX_RATE>")]
        [StoredProcedureColumns("*")]
        [StoredProcedureOriginalQuery("CREATE PROCEDURE spGetMasterTaxTable(@PRM_Company_Tax_Rate String) AS SELECT * FROM @PRM_Company_Tax_Rate<PRM_MASTER_COMPANY_TAX_RATE>")]
        public static System.Data.DataSet spGetMasterTaxTable(String __paramPRM_Company_Tax_Rate, IDataBridge dbconnection, out System.Int32 recordsaffected)
        {
            if (dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
            }
            DataSet __spresult = new DataSet();
            StringCollection queryColumns = new System.Collections.Specialized.StringCollection();
            Hashtable stringParameters = new Hashtable();
            stringParameters.Add("__paramPRM_Company_Tax_Rate", __paramPRM_Company_Tax_Rate);
            Hashtable notEqualParameters = new Hashtable();
            Hashtable columnAliases = new Hashtable();
            int rowCount = 0;
            System.Data.DataTable __spdatatable = null;
            // This is an unfiltered scan of the caller-named table, with the key matching the
            // entry added to stringParameters above.
            __spdatatable = dbconnection.ExecuteScan("__paramPRM_Company_Tax_Rate", "", stringParameters, notEqualParameters, queryColumns, columnAliases, LockAction.None, "");
            __spresult.Tables.Add(__spdatatable);
            if (__spdatatable != null)
            {
                __spresult.Tables[0].DefaultView.Sort = "";
                rowCount = __spresult.Tables[0].Rows.Count;
            }
            recordsaffected = rowCount;
            return __spresult;
        }

        /// <summary>
        /// Returns every column of the deduction setup table, which the attributes write as
        /// PRS_SYSTEM_DEDUCTION, from the table name the caller passes.
        /// </summary>
        [StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetSystemDeductionTable [!String:PRS_DeductionTableName:Default:@PRS_DeductionTableName]")]
        [StoredProcedureAliasInformation(new String[] { "*" }, new String[] { "*" }, new String[] { "__paramPRS_DeductionTableName<PRS_SYSTEM_DEDUCTION>" }, new String[] { "__paramPRS_DeductionTableName<PRS_SYSTEM_DEDUCTION>" })]
        [StoredProcedureTableName("__paramPRS_DeductionTableName<PRS_SYSTEM_DEDUCTION>")]
        [StoredProcedureColumns("*")]
        [StoredProcedureOriginalQuery("CREATE PROCEDURE spGetSystemDeductionTable(@PRS_DeductionTableName String) AS SELECT * FROM @PRS_DeductionTableName<PRS_SYSTEM_DEDUCTION>")]
        public static System.Data.DataSet spGetSystemDeductionTable(String __paramPRS_DeductionTableName, IDataBridge dbconnection, out System.Int32 recordsaffected)
        {
            if (dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
            }
            DataSet __spresult = new DataSet();
            StringCollection queryColumns = new System.Collections.Specialized.StringCollection();
            Hashtable stringParameters = new Hashtable();
            stringParameters.Add("__paramPRS_DeductionTableName", __paramPRS_DeductionTableName);
            Hashtable notEqualParameters = new Hashtable();
            Hashtable columnAliases = new Hashtable();
            int rowCount = 0;
            System.Data.DataTable __spdatatable = null;
            // The scan is unfiltered, so every deduction row comes back and recordsaffected equals
            // their number.
            __spdatatable = dbconnection.ExecuteScan("__paramPRS_DeductionTableName", "", stringParameters, notEqualParameters, queryColumns, columnAliases, LockAction.None, "");
            __spresult.Tables.Add(__spdatatable);
            if (__spdatatable != null)
            {
                __spresult.Tables[0].DefaultView.Sort = "";
                rowCount = __spresult.Tables[0].Rows.Count;
            }
            recordsaffected = rowCount;
            return __spresult;
        }

        /// <summary>
        /// Returns every column of the fringe setup table, which the attributes write as
        /// PRS_SYSTEM_FRINGE. It differs from spGetSystemDeductionTable only in the parameter name
        /// and that table.
        /// </summary>
        [StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetSystemFringeTable [!String:PRS_FringeTableName:Default:@PRS_FringeTableName]")]
        [StoredProcedureAliasInformation(new String[] { "*" }, new String[] { "*" }, new String[] { "__paramPRS_FringeTableName<PRS_SYSTEM_FRINGE>" }, new String[] { "__paramPRS_FringeTableName<PRS_SYSTEM_FRINGE>" })]
        [StoredProcedureTableName("__paramPRS_FringeTableName<PRS_SYSTEM_FRINGE>")]
        [StoredProcedureColumns("*")]
        [StoredProcedureOriginalQuery("CREATE PROCEDURE spGetSystemFringeTable(@PRS_FringeTableName String) AS SELECT * FROM @PRS_FringeTableName<PRS_SYSTEM_FRINGE>")]
        public static System.Data.DataSet spGetSystemFringeTable(String __paramPRS_FringeTableName, IDataBridge dbconnection, out System.Int32 recordsaffected)
        {
            if (dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
            }
            DataSet __spresult = new DataSet();
            StringCollection queryColumns = new System.Collections.Specialized.StringCollection();
            Hashtable stringParameters = new Hashtable();
            // This key must match the ExecuteScan argument below. If the two spellings differed,
            // the key given to the scan would have no entry in stringParameters.
            stringParameters.Add("__paramPRS_FringeTableName", __paramPRS_FringeTableName);
            Hashtable notEqualParameters = new Hashtable();
            Hashtable columnAliases = new Hashtable();
            int rowCount = 0;
            System.Data.DataTable __spdatatable = null;
            __spdatatable = dbconnection.ExecuteScan("__paramPRS_FringeTableName", "", stringParameters, notEqualParameters, queryColumns, columnAliases, LockAction.None, "");
            __spresult.Tables.Add(__spdatatable);
            if (__spdatatable != null)
            {
                __spresult.Tables[0].DefaultView.Sort = "";
                rowCount = __spresult.Tables[0].Rows.Count;
            }
            recordsaffected = rowCount;
            return __spresult;
        }

        /// <summary>
        /// Returns every column of the union item setup table, which the attributes write as
        /// PRS_SYSTEM_UNION_ITEM, from the table name supplied by the caller.
        /// </summary>
        [StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetSystemUnionItemTable [!String:PRS_UnionItemTableName:Default:@PRS_UnionItemTableName]")]
        [StoredProcedureAliasInformation(new String[] { "*" }, new String[] { "*" }, new String[] { "__paramPRS_UnionItemTableName<PRS_SYSTEM_UNION_ITEM>" }, new String[] { "__paramPRS_UnionItemTableName<PRS_SYSTEM_UNION_ITEM>" })]
        [StoredProcedureTableName("__paramPRS_UnionItemTableName<PRS_SYSTEM_UNION_ITEM>")]
        [StoredProcedureColumns("*")]
        [StoredProcedureOriginalQuery("CREATE PROCEDURE spGetSystemUnionItemTable(@PRS_UnionItemTableName String) AS SELECT * FROM @PRS_UnionItemTableName<PRS_SYSTEM_UNION_ITEM>")]
        public static System.Data.DataSet spGetSystemUnionItemTable(String __paramPRS_UnionItemTableName, IDataBridge dbconnection, out System.Int32 recordsaffected)
        {
            if (dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
            }
            DataSet __spresult = new DataSet();
            StringCollection queryColumns = new System.Collections.Specialized.StringCollection();
            Hashtable stringParameters = new Hashtable();
            stringParameters.Add("__paramPRS_UnionItemTableName", __paramPRS_UnionItemTableName);
            Hashtable notEqualParameters = new Hashtable();
            Hashtable columnAliases = new Hashtable();
            int rowCount = 0;
            System.Data.DataTable __spdatatable = null;
            // An empty filter and an empty column list give every row and column of the named
            // table.
            __spdatatable = dbconnection.ExecuteScan("__paramPRS_UnionItemTableName", "", stringParameters, notEqualParameters, queryColumns, columnAliases, LockAction.None, "");
            __spresult.Tables.Add(__spdatatable);
            if (__spdatatable != null)
            {
                __spresult.Tables[0].DefaultView.Sort = "";
                rowCount = __spresult.Tables[0].Rows.Count;
            }
            recordsaffected = rowCount;
            return __spresult;
        }

        /// <summary>
        /// Returns every pay row from the pay table named by the caller, which the attributes write
        /// as PRS_SYSTEM_PAY. spGetSystemPayTable reads the same default table but keeps only rows
        /// where PTYPE = 3; this method applies no filter.
        /// </summary>
        [StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetAllSystemPays [!String:PRS_SystemPayTableName:Default:@PRS_SystemPayTableName]")]
        [StoredProcedureAliasInformation(new String[] { "*" }, new String[] { "*" }, new String[] { "__paramPRS_SystemPayTableName<PRS_SYSTEM_PAY>" }, new String[] { "__paramPRS_SystemPayTableName<PRS_SYSTEM_PAY>" })]
        [StoredProcedureTableName("__paramPRS_SystemPayTableName<PRS_SYSTEM_PAY>")]
        [StoredProcedureColumns("*")]
        [StoredProcedureOriginalQuery("CREATE PROCEDURE spGetAllSystemPays(@PRS_SystemPayTableName String) AS SELECT * FROM @PRS_SystemPayTableName<PRS_SYSTEM_PAY>")]
        public static System.Data.DataSet spGetAllSystemPays(String __paramPRS_SystemPayTableName, IDataBridge dbconnection, out System.Int32 recordsaffected)
        {
            if (dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
            }
            DataSet __spresult = new DataSet();
            StringCollection queryColumns = new System.Collections.Specialized.StringCollection();
            Hashtable stringParameters = new Hashtable();
            stringParameters.Add("__paramPRS_SystemPayTableName", __paramPRS_SystemPayTableName);
            Hashtable notEqualParameters = new Hashtable();
            Hashtable columnAliases = new Hashtable();
            int rowCount = 0;
            System.Data.DataTable __spdatatable = null;
            // The empty filter is the only difference from the scan in spGetSystemPayTable. Both
            // methods request all columns.
            __spdatatable = dbconnection.ExecuteScan("__paramPRS_SystemPayTableName", "", stringParameters, notEqualParameters, queryColumns, columnAliases, LockAction.None, "");
            __spresult.Tables.Add(__spdatatable);
            if (__spdatatable != null)
            {
                __spresult.Tables[0].DefaultView.Sort = "";
                rowCount = __spresult.Tables[0].Rows.Count;
            }
            recordsaffected = rowCount;
            return __spresult;
        }

        /// <summary>
        /// This is the filtered counterpart of spGetAllSystemPays over the same default table. It
        /// takes its own parameter, PRS_PayTableName, rather than PRS_SystemPayTableName, so the
        /// two methods can be pointed at different tables.
        /// </summary>
        [StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetSystemPayTable [!String:PRS_PayTableName:Default:@PRS_PayTableName]")]
        [StoredProcedureAliasInformation(new String[] { "*" }, new String[] { "*" }, new String[] { "__paramPRS_PayTableName<PRS_SYSTEM_PAY>" }, new String[] { "__paramPRS_PayTableName<PRS_SYSTEM_PAY>" })]
        [StoredProcedureOriginalQuery("CREATE PROCEDURE spGetSystemPayTable(@PRS_PayTableName String) AS SELECT * FROM @PRS_PayTableName<PRS_SYSTEM_PAY> WHERE PTYPE = 3")]
        [StoredProcedureTableName("__paramPRS_PayTableName<PRS_SYSTEM_PAY>")]
        [StoredProcedureColumns("*")]
        public static System.Data.DataSet spGetSystemPayTable(String __paramPRS_PayTableName, IDataBridge dbconnection, out System.Int32 recordsaffected)
        {
            if (dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
            }
            DataSet __spresult = new DataSet();
            StringCollection queryColumns = new System.Collections.Specialized.StringCollection();
            Hashtable stringParameters = new Hashtable();
            stringParameters.Add("__paramPRS_PayTableName", __paramPRS_PayTableName);
            Hashtable notEqualParameters = new Hashtable();
            Hashtable columnAliases = new Hashtable();
            int rowCount = 0;
            System.Data.DataTable __spdatatable = null;
            // " PTYPE = 3 " repeats the WHERE clause from the OriginalQuery attribute. For a table
            // holding 10 pay rows, 4 of them with PTYPE 3, recordsaffected would come back as 4.
            __spdatatable = dbconnection.ExecuteScan("__paramPRS_PayTableName", " PTYPE = 3 ", stringParameters, notEqualParameters, queryColumns, columnAliases, LockAction.None, "");
            __spresult.Tables.Add(__spdatatable);
            if (__spdatatable != null)
            {
                __spresult.Tables[0].DefaultView.Sort = "";
                rowCount = __spresult.Tables[0].Rows.Count;
            }
            recordsaffected = rowCount;
            return __spresult;
        }

        /// <summary>
        /// Returns every column of the pay group setup table, which the attributes write as
        /// PRS_SYSTEM_PAY_GROUP, from the table name the caller passes.
        /// </summary>
        [StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetPayGroupTable [!String:PRS_PayGroupTableName:Default:@PRS_PayGroupTableName]")]
        [StoredProcedureAliasInformation(new String[] { "*" }, new String[] { "*" }, new String[] { "__paramPRS_PayGroupTableName<PRS_SYSTEM_PAY_GROUP>" }, new String[] { "__paramPRS_PayGroupTableName<PRS_SYSTEM_PAY_GROUP>" })]
        [StoredProcedureTableName("__paramPRS_PayGroupTableName<PRS_SYSTEM_PAY_GROUP>")]
        [StoredProcedureColumns("*")]
        [StoredProcedureOriginalQuery("CREATE PROCEDURE spGetPayGroupTable(@PRS_PayGroupTableName String) AS SELECT * FROM @PRS_PayGroupTableName<PRS_SYSTEM_PAY_GROUP>")]
        public static System.Data.DataSet spGetPayGroupTable(String __paramPRS_PayGroupTableName, IDataBridge dbconnection, out System.Int32 recordsaffected)
        {
            if (dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
            }
            DataSet __spresult = new DataSet();
            StringCollection queryColumns = new System.Collections.Specialized.StringCollection();
            Hashtable stringParameters = new Hashtable();
            stringParameters.Add("__paramPRS_PayGroupTableName", __paramPRS_PayGroupTableName);
            Hashtable notEqualParameters = new Hashtable();
            Hashtable columnAliases = new Hashtable();
            int rowCount = 0;
            System.Data.DataTable __spdatatable = null;
            // The scan is unfiltered and returns all columns, the same pattern as the other
            // single-parameter * procedures above.
            __spdatatable = dbconnection.ExecuteScan("__paramPRS_PayGroupTableName", "", stringParameters, notEqualParameters, queryColumns, columnAliases, LockAction.None, "");
            __spresult.Tables.Add(__spdatatable);
            if (__spdatatable != null)
            {
                __spresult.Tables[0].DefaultView.Sort = "";
                rowCount = __spresult.Tables[0].Rows.Count;
            }
            recordsaffected = rowCount;
            return __spresult;
        }

        /// <summary>
        /// Returns every column of the ROE settings table, which the attributes write as
        /// PRS_SYSTEM_ROE_SETTINGS, from the table name the caller passes.
        /// </summary>
        [StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetROESettingsTable [!String:PRS_ROESettingsTableName:Default:@PRS_ROESettingsTableName]")]
        [StoredProcedureAliasInformation(new String[] { "*" }, new String[] { "*" }, new String[] { "__paramPRS_ROESettingsTableName<PRS_SYSTEM_ROE_SETTINGS>" }, new String[] { "__paramPRS_ROESettingsTableName<PRS_SYSTEM_ROE_SETTINGS>" })]
        [StoredProcedureTableName("__paramPRS_ROESettingsTableName<PRS_SYSTEM_ROE_SETTINGS>")]
        [StoredProcedureColumns("*")]
        [StoredProcedureOriginalQuery("CREATE PROCEDURE spGetROESettingsTable(@PRS_ROESettingsTableName String) AS SELECT * FROM @PRS_ROESettingsTableName<PRS_SYSTEM_ROE_SETTINGS>")]
        public static System.Data.DataSet spGetROESettingsTable(String __paramPRS_ROESettingsTableName, IDataBridge dbconnection, out System.Int32 recordsaffected)
        {
            if (dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
            }
            DataSet __spresult = new DataSet();
            StringCollection queryColumns = new System.Collections.Specialized.StringCollection();
            Hashtable stringParameters = new Hashtable();
            // The key spells the parameter name with its __param prefix, the same string passed as
            // the first argument of the scan below.
            stringParameters.Add("__paramPRS_ROESettingsTableName", __paramPRS_ROESettingsTableName);
            Hashtable notEqualParameters = new Hashtable();
            Hashtable columnAliases = new Hashtable();
            int rowCount = 0;
            System.Data.DataTable __spdatatable = null;
            // No filter and no column list are given, so every ROE settings row is requested.
            __spdatatable = dbconnection.ExecuteScan("__paramPRS_ROESettingsTableName", "", stringParameters, notEqualParameters, queryColumns, columnAliases, LockAction.None, "");
            __spresult.Tables.Add(__spdatatable);
            if (__spdatatable != null)
            {
                __spresult.Tables[0].DefaultView.Sort = "";
                rowCount = __spresult.Tables[0].Rows.Count;
            }
            recordsaffected = rowCount;
            // The DataSet goes back to the caller holding the single table added above. Nothing in
            // this method disposes it, so it stays with the caller.
            return __spresult;
        }
    }
}

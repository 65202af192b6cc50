/*
 * Runs nine read-only table scans through an IDataBridge, each returning a DataSet that holds the
 * single DataTable from ExecuteScan. Each method first rejects a null bridge. It then lists the
 * columns to fetch and stores each argument in a hashtable under a "__param" key. The methods with
 * filters also build a text clause that refers to those same keys. The attributes on each method
 * record its declared CREATE PROCEDURE text, its call string, its column list and its table key,
 * and the body mirrors them. The methods share no state, since each builds its own collections, so
 * they can be called in any order.
 */
using System;
using System.Data;
using Sage.Data.CRE;
using Sage.Data.CRE.BridgeConnection;
using Sage.Data.CRE.BridgeConnection.Attributes;
using Sage.Data.CRE.BridgeConnection.Enum;
using Sage.Data.CRE.Native.BridgeExtension;
using Sage.Data.CRE.Native.BridgeInterface;
using Sage.Data.CRE.Native.BridgeInterface.Exception;
using Sage.Data.CRE.Native.BridgeInterface.Type;
using Sage.Data.CRE.Payroll;

namespace Sage.Data.CRE.Payroll
{
    public partial class StoredProcedures
    {
        /// <summary>
        /// The four attributes describe one parameterised, unfiltered SELECT of eight columns. The
        /// parameter names in the call string gain a "__param" prefix to become the C# parameter
        /// and hashtable key. The bracketed name after the key in StoredProcedureTableName sits
        /// beside that key. The column arrays here, the SELECT list and the Add calls in the body
        /// all hold the same eight names in the same order, so keep them in step when a column
        /// changes.
        /// </summary>
        [StoredProcedureAliasInformation(new string[] {"AXGRPID","AXGDESC","AXSTATE","AXTYPE","AXEMPID","AXW2DES","AXSUBJ","AXACTIV"}, new string[] { "AXGRPID", "AXGDESC", "AXSTATE", "AXTYPE", "AXEMPID", "AXW2DES", "AXSUBJ", "AXACTIV" }, new string[] { "__paramPRS_AatrixGroupTableName<PRS_SYSTEM_AATRIX_GROUP>" }, new string[] { "__paramPRS_AatrixGroupTableName<PRS_SYSTEM_AATRIX_GROUP>" })]
        [StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetAatrixGroupTable [!String:PRS_AatrixGroupTableName:Default:@PRS_AatrixGroupTableName]")]
        [StoredProcedureTableName("__paramPRS_AatrixGroupTableName<PRS_SYSTEM_AATRIX_GROUP>")]
        [StoredProcedureOriginalQuery("CREATE PROCEDURE spGetAatrixGroupTable(@PRS_AatrixGroupTableName String) AS SELECT AXGRPID, AXGDESC, AXSTATE, AXTYPE, AXEMPID, AXW2DES, AXSUBJ, AXACTIV FROM @PRS_AatrixGroupTableName<PRS_SYSTEM_AATRIX_GROUP>")]
        [StoredProcedureColumns(new string[] {"AXGRPID","AXGDESC","AXSTATE","AXTYPE","AXEMPID","AXW2DES","AXSUBJ","AXACTIV"})]
        public static System.Data.DataSet spGetAatrixGroupTable(string __paramPRS_AatrixGroupTableName, IDataBridge dbconnection, out int recordsaffected)
        {
            // The null check comes before any allocation, so a missing bridge surfaces as
            // StoredProcedureException with "Bad Connection" instead of a NullReferenceException
            // later at ExecuteScan.
            if (dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
            }
            // The DataSet only wraps the table the scan returns; the scanned table is put in it as
            // its only table.
            DataSet DataSetResult = new DataSet();
            // Only the columns named here are requested from the scan, in the same order as the
            // declared SELECT list.
            System.Collections.Specialized.StringCollection queryColumns = new System.Collections.Specialized.StringCollection();
            queryColumns.Add("AXGRPID");
            queryColumns.Add("AXGDESC");
            queryColumns.Add("AXSTATE");
            queryColumns.Add("AXTYPE");
            queryColumns.Add("AXEMPID");
            queryColumns.Add("AXW2DES");
            queryColumns.Add("AXSUBJ");
            queryColumns.Add("AXACTIV");
            // This key must be the exact string passed as ExecuteScan's first argument below,
            // because that argument names the key while the table name the caller gave is the
            // value stored under it.
            System.Collections.Hashtable equalsParamReplacements = new System.Collections.Hashtable();
            equalsParamReplacements.Add("__paramPRS_AatrixGroupTableName", __paramPRS_AatrixGroupTableName);
            // This table and columnAliases stay empty because the query has no not-equal filter
            // and renames no column, but ExecuteScan still takes both as arguments.
            System.Collections.Hashtable notEqualParamReplacements = new System.Collections.Hashtable();
            System.Collections.Hashtable columnAliases = new System.Collections.Hashtable();
            // As an out parameter, recordsaffected must be set before any return, so it starts at
            // 0 and stays 0 when the scan yields no table.
            recordsaffected = 0;
            DataTable result = null;
            
            // The empty second argument means no filter clause, which matches the declared query
            // having no WHERE. LOCK_NONE means the scan asks for no record locks.
            result = dbconnection.ExecuteScan("__paramPRS_AatrixGroupTableName", "", equalsParamReplacements, notEqualParamReplacements, queryColumns, columnAliases, LockAction.LOCK_NONE, "");
            DataSetResult.Tables.Add(result);
            if (null != result)
            {
                // Clearing the sort leaves the view in the row order the scan returned.
                // The scan's last argument is empty, so the bridge is asked for no ordering either.
                DataSetResult.Tables[0].DefaultView.Sort = "";
                // The row count of the returned table becomes recordsaffected; a scan that returns
                // 12 rows reports 12.
                recordsaffected = DataSetResult.Tables[0].Rows.Count;
            }
            return DataSetResult;
        }

        /// <summary>
        /// This method follows the same pattern as the eight-column scan above, with three columns
        /// and its own table key. Its declared query also has no WHERE, so the scan again gets an
        /// empty clause.
        /// </summary>
        [StoredProcedureAliasInformation(new string[] {"AIGRPID","AIPRID","AILEVEL"}, new string[] { "AIGRPID", "AIPRID", "AILEVEL" }, new string[] { "__paramPRS_AatrixGroupItemTableName<PRS_SYSTEM_AATRIX_GROUP_ITEM>" }, new string[] { "__paramPRS_AatrixGroupItemTableName<PRS_SYSTEM_AATRIX_GROUP_ITEM>" })]
        [StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetAatrixGroupItemTable [!String:PRS_AatrixGroupItemTableName:Default:@PRS_AatrixGroupItemTableName]")]
        [StoredProcedureTableName("__paramPRS_AatrixGroupItemTableName<PRS_SYSTEM_AATRIX_GROUP_ITEM>")]
        [StoredProcedureOriginalQuery("CREATE PROCEDURE spGetAatrixGroupItemTable(@PRS_AatrixGroupItemTableName String) AS SELECT AIGRPID, AIPRID, AILEVEL FROM @PRS_AatrixGroupItemTableName<PRS_SYSTEM_AATRIX_GROUP_ITEM>")]
		[StoredProcedureColumns(new string[] {"AIGRPID","AIPRID","AILEVEL"})]
        public static System.Data.DataSet spGetAatrixGroupItemTable(string __paramPRS_AatrixGroupItemTableName, IDataBridge dbconnection, out int recordsaffected)
        {
            // A null bridge is turned into StoredProcedureException before the column list is
            // built.
            if (dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
            }
            DataSet DataSetResult = new DataSet();
            System.Collections.Specialized.StringCollection queryColumns = new System.Collections.Specialized.StringCollection();
            queryColumns.Add("AIGRPID");
            queryColumns.Add("AIPRID");
            queryColumns.Add("AILEVEL");
            System.Collections.Hashtable equalsParamReplacements = new System.Collections.Hashtable();
            equalsParamReplacements.Add("__paramPRS_AatrixGroupItemTableName", __paramPRS_AatrixGroupItemTableName);
            System.Collections.Hashtable notEqualParamReplacements = new System.Collections.Hashtable();
            System.Collections.Hashtable columnAliases = new System.Collections.Hashtable();
            // recordsaffected is preset to 0 so it has a value even if the scan returns no table.
            recordsaffected = 0;
            DataTable result = null;
            
            // The scan is unfiltered and takes no locks, reading the three listed columns from the
            // table that the caller's name maps to.
            result = dbconnection.ExecuteScan("__paramPRS_AatrixGroupItemTableName", "", equalsParamReplacements, notEqualParamReplacements, queryColumns, columnAliases, LockAction.LOCK_NONE, "");
            DataSetResult.Tables.Add(result);
            if (null != result)
            {
                DataSetResult.Tables[0].DefaultView.Sort = "";
                // recordsaffected is the number of rows in the returned table.
                recordsaffected = DataSetResult.Tables[0].Rows.Count;
            }
            return DataSetResult;
        }

        /// <summary>
        /// This is another unfiltered three-column scan, keyed by the state employer ids table
        /// name. The body has the same shape as the two methods above.
        /// </summary>
        [StoredProcedureAliasInformation(new string[] {"TGST","TGSEID1","TGSEID2"}, new string[] { "TGST", "TGSEID1", "TGSEID2" }, new string[] { "__paramPRM_StateEmployerIdsName<PRM_MASTER_STATE_EMPLOYER_ID>" }, new string[] { "__paramPRM_StateEmployerIdsName<PRM_MASTER_STATE_EMPLOYER_ID>" })]
        [StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetStateEmployerIds [!String:PRM_StateEmployerIdsName:Default:@PRM_StateEmployerIdsName]")]
        [StoredProcedureTableName("__paramPRM_StateEmployerIdsName<PRM_MASTER_STATE_EMPLOYER_ID>")]
        [StoredProcedureOriginalQuery("CREATE PROCEDURE spGetStateEmployerIds(@PRM_StateEmployerIdsName String) AS SELECT TGST, TGSEID1, TGSEID2 FROM @PRM_StateEmployerIdsName<PRM_MASTER_STATE_EMPLOYER_ID>")]
		[StoredProcedureColumns(new string[] {"TGST","TGSEID1","TGSEID2"})]
        public static System.Data.DataSet spGetStateEmployerIds(string __paramPRM_StateEmployerIdsName, IDataBridge dbconnection, out int recordsaffected)
        {
            // The bridge is checked first because every later step needs it.
            if (dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
            }
            DataSet DataSetResult = new DataSet();
            System.Collections.Specialized.StringCollection queryColumns = new System.Collections.Specialized.StringCollection();
            queryColumns.Add("TGST");
            queryColumns.Add("TGSEID1");
            queryColumns.Add("TGSEID2");
            System.Collections.Hashtable equalsParamReplacements = new System.Collections.Hashtable();
            equalsParamReplacements.Add("__paramPRM_StateEmployerIdsName", __paramPRM_StateEmployerIdsName);
            System.Collections.Hashtable notEqualParamReplacements = new System.Collections.Hashtable();
            System.Collections.Hashtable columnAliases = new System.Collections.Hashtable();
            recordsaffected = 0;
            DataTable result = null;
            
            // The empty clause and empty ordering argument fetch every row of the table in the
            // order the bridge returns them, without locking.
            result = dbconnection.ExecuteScan("__paramPRM_StateEmployerIdsName", "", equalsParamReplacements, notEqualParamReplacements, queryColumns, columnAliases, LockAction.LOCK_NONE, "");
            DataSetResult.Tables.Add(result);
            if (null != result)
            {
                DataSetResult.Tables[0].DefaultView.Sort = "";
                // The count comes from the table itself, so an empty table gives 0 here.
                recordsaffected = DataSetResult.Tables[0].Rows.Count;
            }
            return DataSetResult;
        }

        /// <summary>
        /// This method is an unfiltered scan of 57 columns. The alias arrays,
        /// StoredProcedureColumns, the declared SELECT list and the Add calls in the body all hold
        /// the same 57 names in one order, so a column edit must touch all four.
        /// </summary>
        [StoredProcedureAliasInformation(new string[] {"EMPID","ENAME","EOCCUP","ECNTRY","EADDR1","EADDR2","ECITY","ESTATE","EZIP","EFSTATE","EFZIP","EEMAIL","EPHONE","ESSN","ESIN","EPGID","EGEND","EBORN","ERACE","EELECW2","ERES2","EWORK2","EWCCD","EFSTAT","EPEX","EPAY","EJOB","EEQ","EUNION","ELOCAL","ECLASS","EDEPT","ECCLASS","ESHIFT","EMISC1","EMISC2","EPEN","ETPSICK","EHIRE","EHIREQL","EREHIRE","ETERM","ETRMRES","ELROEDT","ESOCCDE","EPYGRSS","EYGROSS","EPYDED","EYDED","EPYNET","EYNET","EPYREGH","EYREGH","EPYOTH","EYOTH","EACAXMP","EPOLORG"}, new string[] { "EMPID", "ENAME", "EOCCUP", "ECNTRY", "EADDR1", "EADDR2", "ECITY", "ESTATE", "EZIP", "EFSTATE", "EFZIP", "EEMAIL", "EPHONE", "ESSN", "ESIN", "EPGID", "EGEND", "EBORN", "ERACE", "EELECW2", "ERES2", "EWORK2", "EWCCD", "EFSTAT", "EPEX", "EPAY", "EJOB", "EEQ", "EUNION", "ELOCAL", "ECLASS", "EDEPT", "ECCLASS", "ESHIFT", "EMISC1", "EMISC2", "EPEN", "ETPSICK", "EHIRE", "EHIREQL", "EREHIRE", "ETERM", "ETRMRES", "ELROEDT", "ESOCCDE", "EPYGRSS", "EYGROSS", "EPYDED", "EYDED", "EPYNET", "EYNET", "EPYREGH", "EYREGH", "EPYOTH", "EYOTH", "EACAXMP", "EPOLORG" }, new string[] { "__paramPRM_EmployeeTableName<PRM_MASTER_EMPLOYEE>" }, new string[] { "__paramPRM_EmployeeTableName<PRM_MASTER_EMPLOYEE>" })]
        [StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetEmployeeTable [!String:PRM_EmployeeTableName:Default:@PRM_EmployeeTableName]")]
        [StoredProcedureTableName("__paramPRM_EmployeeTableName<PRM_MASTER_EMPLOYEE>")]
        [StoredProcedureOriginalQuery("CREATE PROCEDURE spGetEmployeeTable(@PRM_EmployeeTableName String) AS SELECT EMPID, ENAME, EOCCUP, ECNTRY, EADDR1, EADDR2, ECITY, ESTATE, EZIP, EFSTATE, EFZIP, EEMAIL, EPHONE, ESSN, ESIN, EPGID, EGEND, EBORN, ERACE, EELECW2, ERES2, EWORK2, EWCCD, EFSTAT, EPEX, EPAY, EJOB, EEQ, EUNION, ELOCAL, ECLASS, EDEPT, ECCLASS, ESHIFT, EMISC1, EMISC2, EPEN, ETPSICK, EHIRE, EHIREQL, EREHIRE, ETERM, ETRMRES, ELROEDT, ESOCCDE, EPYGRSS, EYGROSS, EPYDED, EYDED, EPYNET, EYNET, EPYREGH, EYREGH, EPYOTH, EYOTH, EACAXMP, EPOLORG FROM @PRM_EmployeeTableName<PRM_MASTER_EMPLOYEE>")]
		[StoredProcedureColumns(new string[] {"EMPID","ENAME","EOCCUP","ECNTRY","EADDR1","EADDR2","ECITY","ESTATE","EZIP","EFSTATE","EFZIP","EEMAIL","EPHONE","ESSN","ESIN","EPGID","EGEND","EBORN","ERACE","EELECW2","ERES2","EWORK2","EWCCD","EFSTAT","EPEX","EPAY","EJOB","EEQ","EUNION","ELOCAL","ECLASS","EDEPT","ECCLASS","ESHIFT","EMISC1","EMISC2","EPEN","ETPSICK","EHIRE","EHIREQL","EREHIRE","ETERM","ETRMRES","ELROEDT","ESOCCDE","EPYGRSS","EYGROSS","EPYDED","EYDED","EPYNET","EYNET","EPYREGH","EYREGH","EPYOTH","EYOTH","EACAXMP","EPOLORG"})]
        public static System.Data.DataSet spGetEmployeeTable(string __paramPRM_EmployeeTableName, IDataBridge dbconnection, out int recordsaffected)
        {
            // Rejecting a null bridge here keeps the long column setup below from running for
            // nothing.
            if (dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
            }
            DataSet DataSetResult = new DataSet();
            // Each Add matches one entry of the SELECT list in the declared query, in the same
            // order; there are 57 in all, from EMPID to EPOLORG.
            System.Collections.Specialized.StringCollection queryColumns = new System.Collections.Specialized.StringCollection();
            queryColumns.Add("EMPID");
            queryColumns.Add("ENAME");
            queryColumns.Add("EOCCUP");
            queryColumns.Add("ECNTRY");
            queryColumns.Add("EADDR1");
            queryColumns.Add("EADDR2");
            queryColumns.Add("ECITY");
            queryColumns.Add("ESTATE");
            queryColumns.Add("EZIP");
            queryColumns.Add("EFSTATE");
            queryColumns.Add("EFZIP");
            queryColumns.Add("EEMAIL");
            queryColumns.Add("EPHONE");
            queryColumns.Add("ESSN");
            queryColumns.Add("ESIN");
            queryColumns.Add("EPGID");
            queryColumns.Add("EGEND");
            queryColumns.Add("EBORN");
            queryColumns.Add("ERACE");
            queryColumns.Add("EELECW2");
            queryColumns.Add("ERES2");
            queryColumns.Add("EWORK2");
            queryColumns.Add("EWCCD");
            queryColumns.Add("EFSTAT");
            queryColumns.Add("EPEX");
            queryColumns.Add("EPAY");
            queryColumns.Add("EJOB");
            queryColumns.Add("EEQ");
            queryColumns.Add("EUNION");
            queryColumns.Add("ELOCAL");
            queryColumns.Add("ECLASS");
            queryColumns.Add("EDEPT");
            queryColumns.Add("ECCLASS");
            queryColumns.Add("ESHIFT");
            queryColumns.Add("EMISC1");
            queryColumns.Add("EMISC2");
            queryColumns.Add("EPEN");
            queryColumns.Add("ETPSICK");
            queryColumns.Add("EHIRE");
            queryColumns.Add("EHIREQL");
            queryColumns.Add("EREHIRE");
            queryColumns.Add("ETERM");
            queryColumns.Add("ETRMRES");
            queryColumns.Add("ELROEDT");
            queryColumns.Add("ESOCCDE");
            queryColumns.Add("EPYGRSS");
            queryColumns.Add("EYGROSS");
            queryColumns.Add("EPYDED");
            queryColumns.Add("EYDED");
            queryColumns.Add("EPYNET");
            queryColumns.Add("EYNET");
            queryColumns.Add("EPYREGH");
            queryColumns.Add("EYREGH");
            queryColumns.Add("EPYOTH");
            queryColumns.Add("EYOTH");
            queryColumns.Add("EACAXMP");
            queryColumns.Add("EPOLORG");
            System.Collections.Hashtable equalsParamReplacements = new System.Collections.Hashtable();
            equalsParamReplacements.Add("__paramPRM_EmployeeTableName", __paramPRM_EmployeeTableName);
            System.Collections.Hashtable notEqualParamReplacements = new System.Collections.Hashtable();
            System.Collections.Hashtable columnAliases = new System.Collections.Hashtable();
            recordsaffected = 0;
            DataTable result = null;
            
            // No filter clause is passed, so the scan covers every row; LOCK_NONE reads without
            // locking.
            result = dbconnection.ExecuteScan("__paramPRM_EmployeeTableName", "", equalsParamReplacements, notEqualParamReplacements, queryColumns, columnAliases, LockAction.LOCK_NONE, "");
            DataSetResult.Tables.Add(result);
            if (null != result)
            {
                DataSetResult.Tables[0].DefaultView.Sort = "";
                // recordsaffected equals the number of rows scanned, one per row of the returned
                // table.
                recordsaffected = DataSetResult.Tables[0].Rows.Count;
            }
            return DataSetResult;
        }

        /// <summary>
        /// Only EMPID is selected, but the scan is filtered on EHIRE and EREHIRE. The three
        /// call-string parameters become three "__param" keys, and two of them appear as tokens
        /// inside the clause built below.
        /// </summary>
        [StoredProcedureAliasInformation(new string[] {"EMPID"}, new string[] { "EMPID" }, new string[] { "__paramPRM_EmployeeTableName<PRM_MASTER_EMPLOYEE>" }, new string[] { "__paramPRM_EmployeeTableName<PRM_MASTER_EMPLOYEE>" })]
        [StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetEmployeeNewHires [!String:PRM_EmployeeTableName:Default:@PRM_EmployeeTableName], [!String:startDate:Default:@startDate], [!String:endDate:Default:@endDate]")]
        [StoredProcedureTableName("__paramPRM_EmployeeTableName<PRM_MASTER_EMPLOYEE>")]
        [StoredProcedureOriginalQuery("CREATE PROCEDURE spGetEmployeeNewHires(@PRM_EmployeeTableName String, @startDate String, @endDate String) AS SELECT EMPID FROM @PRM_EmployeeTableName<PRM_MASTER_EMPLOYEE> WHERE EHIRE >= @startDate AND EHIRE <= @endDate OR EREHIRE >= @startDate AND EREHIRE <= @endDate")]
		[StoredProcedureColumns(new string[] {"EMPID"})]
        public static System.Data.DataSet spGetEmployeeNewHires(string __paramPRM_EmployeeTableName, string __paramstartDate, string __paramendDate, IDataBridge dbconnection, out int recordsaffected)
        {
            // The null-bridge check runs before the filter clause is built.
            if (dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
            }
            DataSet DataSetResult = new DataSet();
            System.Collections.Specialized.StringCollection queryColumns = new System.Collections.Specialized.StringCollection();
            // EMPID is the only column fetched; EHIRE and EREHIRE appear only in the filter, not
            // in the result.
            queryColumns.Add("EMPID");
            System.Collections.Hashtable equalsParamReplacements = new System.Collections.Hashtable();
            equalsParamReplacements.Add("__paramPRM_EmployeeTableName", __paramPRM_EmployeeTableName);
            equalsParamReplacements.Add("__paramstartDate", __paramstartDate);
            equalsParamReplacements.Add("__paramendDate", __paramendDate);
            System.Collections.Hashtable notEqualParamReplacements = new System.Collections.Hashtable();
            System.Collections.Hashtable columnAliases = new System.Collections.Hashtable();
            // recordsaffected starts at 0, so a scan that returns no table reports 0.
            recordsaffected = 0;
            DataTable result = null;
            
                        // Joined, the clause reads " EHIRE >= __paramstartDate   AND   EHIRE <=
                        // __paramendDate   OR   EREHIRE >= __paramstartDate   AND   EREHIRE <=
                        // __paramendDate ". It has no parentheses, as in the declared query, so
                        // with SQL's rule that AND binds before OR a row matches when either EHIRE
                        // or EREHIRE falls inside the inclusive range. A row with EHIRE before the
                        // start but EREHIRE inside the range is still returned.
                        string queryClause = " " + "EHIRE" + " >= " + "__paramstartDate" + " " + "  " + "AND" + "  " + " " + "EHIRE" + " <= " + "__paramendDate" + " " + "  " + "OR" + "  " + " " + "EREHIRE" + " >= " + "__paramstartDate" + " " + "  " + "AND" + "  " + " " + "EREHIRE" + " <= " + "__paramendDate" + " " ;
            // Unlike the unfiltered scans, this call passes queryClause, whose placeholder tokens
            // name keys stored in equalsParamReplacements.
            result = dbconnection.ExecuteScan("__paramPRM_EmployeeTableName", queryClause, equalsParamReplacements, notEqualParamReplacements, queryColumns, columnAliases, LockAction.LOCK_NONE, "");
            DataSetResult.Tables.Add(result);
            if (null != result)
            {
                DataSetResult.Tables[0].DefaultView.Sort = "";
                // recordsaffected counts the employees that passed the filter, not every row in
                // the table.
                recordsaffected = DataSetResult.Tables[0].Rows.Count;
            }
            return DataSetResult;
        }

        /// <summary>
        /// This method does the same date-range selection as spGetEmployeeNewHires, limited to rows
        /// whose EWORK2 equals the reporting state. The declared query puts the two date ranges in
        /// parentheses, and the clause below keeps them.
        /// </summary>
        [StoredProcedureAliasInformation(new string[] {"EMPID"}, new string[] { "EMPID" }, new string[] { "__paramPRM_EmployeeTableName<PRM_MASTER_EMPLOYEE>" }, new string[] { "__paramPRM_EmployeeTableName<PRM_MASTER_EMPLOYEE>" })]
        [StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetEmployeeNewHiresForState [!String:PRM_EmployeeTableName:Default:@PRM_EmployeeTableName], [!String:reportingState:Default:@reportingState], [!String:startDate:Default:@startDate], [!String:endDate:Default:@endDate]")]
        [StoredProcedureTableName("__paramPRM_EmployeeTableName<PRM_MASTER_EMPLOYEE>")]
        [StoredProcedureOriginalQuery("CREATE PROCEDURE spGetEmployeeNewHiresForState(@PRM_EmployeeTableName String, @reportingState String, @startDate String, @endDate String) AS SELECT EMPID FROM @PRM_EmployeeTableName<PRM_MASTER_EMPLOYEE> WHERE EWORK2 = @reportingState AND (EHIRE >= @startDate AND EHIRE <= @endDate OR EREHIRE >= @startDate AND EREHIRE <= @endDate)")]
		[StoredProcedureColumns(new string[] {"EMPID"})]
        public static System.Data.DataSet spGetEmployeeNewHiresForState(string __paramPRM_EmployeeTableName, string __paramreportingState, string __paramstartDate, string __paramendDate, IDataBridge dbconnection, out int recordsaffected)
        {
            // Without a bridge the method throws before building its four-key table.
            if (dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
            }
            DataSet DataSetResult = new DataSet();
            System.Collections.Specialized.StringCollection queryColumns = new System.Collections.Specialized.StringCollection();
            queryColumns.Add("EMPID");
            System.Collections.Hashtable equalsParamReplacements = new System.Collections.Hashtable();
            equalsParamReplacements.Add("__paramPRM_EmployeeTableName", __paramPRM_EmployeeTableName);
            // The reporting state gets its own key, which must match the __paramreportingState
            // token in queryClause.
            equalsParamReplacements.Add("__paramreportingState", __paramreportingState);
            // The same start and end keys are used for both the EHIRE and the EREHIRE ranges in
            // the clause.
            equalsParamReplacements.Add("__paramstartDate", __paramstartDate);
            equalsParamReplacements.Add("__paramendDate", __paramendDate);
            System.Collections.Hashtable notEqualParamReplacements = new System.Collections.Hashtable();
            System.Collections.Hashtable columnAliases = new System.Collections.Hashtable();
            recordsaffected = 0;
            DataTable result = null;
            
                        // The " (" opens right after the AND, and ") " closes after the last
                        // bound, giving " EWORK2 = __paramreportingState   AND   (EHIRE >= ... OR
                        // ... EREHIRE <= __paramendDate) ". The EWORK2 test therefore applies to
                        // both ranges. Without the parentheses, SQL's AND-before-OR rule would
                        // return a row rehired in range even when its EWORK2 is a different state.
                        string queryClause = " " + "EWORK2" + " = " + "__paramreportingState" + " " + "  " + "AND" + "  " + " (" + "EHIRE" + " >= " + "__paramstartDate" + " " + "  " + "AND" + "  " + " " + "EHIRE" + " <= " + "__paramendDate" + " " + "  " + "OR" + "  " + " " + "EREHIRE" + " >= " + "__paramstartDate" + " " + "  " + "AND" + "  " + " " + "EREHIRE" + " <= " + "__paramendDate" + ") " ;
            // The filtered scan returns only EMPID values, reading from the table that the
            // caller's name maps to, without locks.
            result = dbconnection.ExecuteScan("__paramPRM_EmployeeTableName", queryClause, equalsParamReplacements, notEqualParamReplacements, queryColumns, columnAliases, LockAction.LOCK_NONE, "");
            DataSetResult.Tables.Add(result);
            if (null != result)
            {
                DataSetResult.Tables[0].DefaultView.Sort = "";
                // recordsaffected counts the employees in that state whose hire or rehire value
                // fell in range.
                recordsaffected = DataSetResult.Tables[0].Rows.Count;
            }
            return DataSetResult;
        }

        /// <summary>
        /// Here the attribute column lists are "*" instead of named columns, and the declared query
        /// filters on ACPRYR alone.
        /// </summary>
        [StoredProcedureAliasInformation(new string[] {"*"}, new string[] { "*" }, new string[] { "__paramPRM_ACAAllocHoursTableName<PRM_MASTER_EMPLOYEE_ACA_ALLOC_HOURS>" }, new string[] { "__paramPRM_ACAAllocHoursTableName<PRM_MASTER_EMPLOYEE_ACA_ALLOC_HOURS>" })]
        [StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetEmployeeACAAllocHours [!String:PRM_ACAAllocHoursTableName:Default:@PRM_ACAAllocHoursTableName], [!String:payrollYear:Default:@payrollYear]")]
        [StoredProcedureTableName("__paramPRM_ACAAllocHoursTableName<PRM_MASTER_EMPLOYEE_ACA_ALLOC_HOURS>")]
        [StoredProcedureOriginalQuery("CREATE PROCEDURE spGetEmployeeACAAllocHours(@PRM_ACAAllocHoursTableName String, @payrollYear String) AS SELECT * FROM @PRM_ACAAllocHoursTableName<PRM_MASTER_EMPLOYEE_ACA_ALLOC_HOURS> WHERE ACPRYR = @payrollYear")]
		[StoredProcedureColumns(new string[] {"*"})]
        public static System.Data.DataSet spGetEmployeeACAAllocHours(string __paramPRM_ACAAllocHoursTableName, string __parampayrollYear, IDataBridge dbconnection, out int recordsaffected)
        {
            // The bridge is validated before the payroll-year key is stored.
            if (dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
            }
            DataSet DataSetResult = new DataSet();
            // No columns are added here, so the empty list matches the "*" in the declared SELECT
            // rather than naming fields one by one.
            System.Collections.Specialized.StringCollection queryColumns = new System.Collections.Specialized.StringCollection();
            System.Collections.Hashtable equalsParamReplacements = new System.Collections.Hashtable();
            equalsParamReplacements.Add("__paramPRM_ACAAllocHoursTableName", __paramPRM_ACAAllocHoursTableName);
            equalsParamReplacements.Add("__parampayrollYear", __parampayrollYear);
            System.Collections.Hashtable notEqualParamReplacements = new System.Collections.Hashtable();
            System.Collections.Hashtable columnAliases = new System.Collections.Hashtable();
            // recordsaffected starts at 0, so a scan that returns no table reports 0.
            recordsaffected = 0;
            DataTable result = null;
            
                        // The joined clause is " ACPRYR = __parampayrollYear ", a single equality
                        // test with no AND or OR.
                        string queryClause = " " + "ACPRYR" + " = " + "__parampayrollYear" + " " ;
            // The scan passes the empty column list with the year clause, and LOCK_NONE means no
            // locks are taken.
            result = dbconnection.ExecuteScan("__paramPRM_ACAAllocHoursTableName", queryClause, equalsParamReplacements, notEqualParamReplacements, queryColumns, columnAliases, LockAction.LOCK_NONE, "");
            DataSetResult.Tables.Add(result);
            if (null != result)
            {
                DataSetResult.Tables[0].DefaultView.Sort = "";
                // recordsaffected becomes the number of rows for the requested payroll year.
                recordsaffected = DataSetResult.Tables[0].Rows.Count;
            }
            return DataSetResult;
        }

        /// <summary>
        /// This method is built like the method above, but over the dependents table, filtering on
        /// DPPRYR instead of ACPRYR.
        /// </summary>
        [StoredProcedureAliasInformation(new string[] {"*"}, new string[] { "*" }, new string[] { "__paramPRM_ACADependentsTableName<PRM_MASTER_EMPLOYEE_ACA_DEPENDENT>" }, new string[] { "__paramPRM_ACADependentsTableName<PRM_MASTER_EMPLOYEE_ACA_DEPENDENT>" })]
        [StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetEmployeeACADependents [!String:PRM_ACADependentsTableName:Default:@PRM_ACADependentsTableName], [!String:payrollYear:Default:@payrollYear]")]
        [StoredProcedureTableName("__paramPRM_ACADependentsTableName<PRM_MASTER_EMPLOYEE_ACA_DEPENDENT>")]
        [StoredProcedureOriginalQuery("CREATE PROCEDURE spGetEmployeeACADependents(@PRM_ACADependentsTableName String, @payrollYear String) AS SELECT * FROM @PRM_ACADependentsTableName<PRM_MASTER_EMPLOYEE_ACA_DEPENDENT> WHERE DPPRYR = @payrollYear")]
		[StoredProcedureColumns(new string[] {"*"})]
        public static System.Data.DataSet spGetEmployeeACADependents(string __paramPRM_ACADependentsTableName, string __parampayrollYear, IDataBridge dbconnection, out int recordsaffected)
        {
            // A null bridge throws before any collection is built.
            if (dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
            }
            DataSet DataSetResult = new DataSet();
            // The column list stays empty to match the "*" in the declared query and attributes.
            System.Collections.Specialized.StringCollection queryColumns = new System.Collections.Specialized.StringCollection();
            System.Collections.Hashtable equalsParamReplacements = new System.Collections.Hashtable();
            equalsParamReplacements.Add("__paramPRM_ACADependentsTableName", __paramPRM_ACADependentsTableName);
            equalsParamReplacements.Add("__parampayrollYear", __parampayrollYear);
            System.Collections.Hashtable notEqualParamReplacements = new System.Collections.Hashtable();
            System.Collections.Hashtable columnAliases = new System.Collections.Hashtable();
            recordsaffected = 0;
            DataTable result = null;
            
                        // The joined clause is " DPPRYR = __parampayrollYear ", so only rows whose
                        // DPPRYR equals the given year are returned.
                        string queryClause = " " + "DPPRYR" + " = " + "__parampayrollYear" + " " ;
            result = dbconnection.ExecuteScan("__paramPRM_ACADependentsTableName", queryClause, equalsParamReplacements, notEqualParamReplacements, queryColumns, columnAliases, LockAction.LOCK_NONE, "");
            DataSetResult.Tables.Add(result);
            if (null != result)
            {
                DataSetResult.Tables[0].DefaultView.Sort = "";
                // recordsaffected counts the dependent rows for that year.
                recordsaffected = DataSetResult.Tables[0].Rows.Count;
            }
            return DataSetResult;
        }

        /// <summary>
        /// This method selects seven columns and applies four conditions, and it is the only one in
        /// this file with a non-string parameter. The call string binds Level as Int16, and the C#
        /// signature takes it as short to match.
        /// </summary>
        [StoredProcedureAliasInformation(new string[] {"CTEMPID","CTPEDT","CTCSEQ","CTTXID","CTLEV","CTSUBJ","CTRESST"}, new string[] { "CTEMPID", "CTPEDT", "CTCSEQ", "CTTXID", "CTLEV", "CTSUBJ", "CTRESST" }, new string[] { "__paramPRT_CUR_CheckTaxTableName<PRT_CURRENT_CHECK_TAX>" }, new string[] { "__paramPRT_CUR_CheckTaxTableName<PRT_CURRENT_CHECK_TAX>" })]
        [StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetFilteredCurrentCheckTaxTable [!String:PRT_CUR_CheckTaxTableName:Default:@PRT_CUR_CheckTaxTableName], [!String:EmpId:Default:@EmpId], [!Int16:Level:Default:@Level], [!String:State:Default:@State], [!String:ExcludeTax:Default:@ExcludeTax]")]
        [StoredProcedureTableName("__paramPRT_CUR_CheckTaxTableName<PRT_CURRENT_CHECK_TAX>")]
        [StoredProcedureOriginalQuery("CREATE PROCEDURE spGetFilteredCurrentCheckTaxTable(@PRT_CUR_CheckTaxTableName String, @EmpId String, @Level System.Int16, @State String, @ExcludeTax String) AS SELECT CTEMPID, CTPEDT, CTCSEQ, CTTXID, CTLEV, CTSUBJ, CTRESST FROM @PRT_CUR_CheckTaxTableName<PRT_CURRENT_CHECK_TAX> WHERE CTEMPID = @EmpId AND CTLEV = @Level AND CTRESST = @State AND CTTXID <> @ExcludeTax")]
		[StoredProcedureColumns(new string[] {"CTEMPID","CTPEDT","CTCSEQ","CTTXID","CTLEV","CTSUBJ","CTRESST"})]
        public static System.Data.DataSet spGetFilteredCurrentCheckTaxTable(string __paramPRT_CUR_CheckTaxTableName, string __paramEmpId, short __paramLevel, string __paramState, string __paramExcludeTax, IDataBridge dbconnection, out int recordsaffected)
        {
            // The connection is checked before the five keys are stored.
            if (dbconnection == null)
            {
                throw new StoredProcedureException("Bad Connection");
            }
            DataSet DataSetResult = new DataSet();
            System.Collections.Specialized.StringCollection queryColumns = new System.Collections.Specialized.StringCollection();
            // These seven names follow the declared SELECT list in order, from CTEMPID to CTRESST.
            queryColumns.Add("CTEMPID");
            queryColumns.Add("CTPEDT");
            queryColumns.Add("CTCSEQ");
            queryColumns.Add("CTTXID");
            queryColumns.Add("CTLEV");
            queryColumns.Add("CTSUBJ");
            queryColumns.Add("CTRESST");
            System.Collections.Hashtable equalsParamReplacements = new System.Collections.Hashtable();
            equalsParamReplacements.Add("__paramPRT_CUR_CheckTaxTableName", __paramPRT_CUR_CheckTaxTableName);
            equalsParamReplacements.Add("__paramEmpId", __paramEmpId);
            // The short is stored boxed as a short, not converted to text, so its key keeps the
            // numeric type declared for @Level.
            equalsParamReplacements.Add("__paramLevel", __paramLevel);
            equalsParamReplacements.Add("__paramState", __paramState);
            // The value for the <> test goes into equalsParamReplacements like every other
            // argument. notEqualParamReplacements stays empty in every method in this file.
            equalsParamReplacements.Add("__paramExcludeTax", __paramExcludeTax);
            System.Collections.Hashtable notEqualParamReplacements = new System.Collections.Hashtable();
            System.Collections.Hashtable columnAliases = new System.Collections.Hashtable();
            recordsaffected = 0;
            DataTable result = null;
            
                        // Joined, the clause is " CTEMPID = __paramEmpId   AND   CTLEV =
                        // __paramLevel   AND   CTRESST = __paramState   AND   CTTXID <>
                        // __paramExcludeTax ". All four tests are joined by AND, so a row is kept
                        // only if it matches the employee, level and state and has a CTTXID
                        // different from the excluded value.
                        string queryClause = " " + "CTEMPID" + " = " + "__paramEmpId" + " " + "  " + "AND" + "  " + " " + "CTLEV" + " = " + "__paramLevel" + " " + "  " + "AND" + "  " + " " + "CTRESST" + " = " + "__paramState" + " " + "  " + "AND" + "  " + " " + "CTTXID" + " <> " + "__paramExcludeTax" + " " ;
            // The scan uses the check-tax table key with the four-part clause and no locks.
            result = dbconnection.ExecuteScan("__paramPRT_CUR_CheckTaxTableName", queryClause, equalsParamReplacements, notEqualParamReplacements, queryColumns, columnAliases, LockAction.LOCK_NONE, "");
            DataSetResult.Tables.Add(result);
            if (null != result)
            {
                DataSetResult.Tables[0].DefaultView.Sort = "";
                // recordsaffected counts the check-tax rows left after all four conditions are
                // applied.
                recordsaffected = DataSetResult.Tables[0].Rows.Count;
            }
            // The caller gets the DataSet with the filtered table as its only table, at index 0.
            return DataSetResult;
        }

    }
}

/*
 * Wraps a set of payroll queries as static methods that read or update tables through an
 * IDataBridge and return the rows as ADO.NET objects. Every read method follows the same path: it
 * rejects a null bridge, builds a StringCollection of column names and Hashtables of parameters,
 * and calls ExecuteScan with LockAction.None. It then wraps the returned DataTable as the first
 * table of a new DataSet, clears the default view's sort and reports the row count through
 * recordsaffected; spGetDistinctEmployeeTaxIds also de-duplicates before counting. Nine of the
 * eleven reads take the table name from the caller instead of naming a fixed table. The one write,
 * spLastPRBatch_UPDATE, sends a single column value through ExecuteNonQuery and returns a
 * DataTable only when the bridge gave it columns. The methods share no fields, and each call
 * builds its own collections.
 */
using System;

namespace Sage.Data.CRE.Payroll
{
	public partial class StoredProcedures
	{
		/// <summary>
		/// Each method here runs the stored query named in its attributes by scanning through the
		/// IDataBridge. The scan gets its column list only from colnames. Keep the attribute
		/// column lists, the select list in the query text and colnames in step.
		/// </summary>
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetTaxByTaxID [!String:taxID:Default:@taxID]")]
		[StoredProcedureAliasInformation(new string[]{
		"TXID",
		"TXDESC",
		"TXLEV",
		"TXTYPE",
		"TXLTYPE",
		"TXTBL",
		"TXEMPLR",
		"TXCOMP",
		"TXDGL",
		"TXDJC",
		"TXDEQ",
		"TXDBL",
		"TXCRACT",
		"TXDRACT",
		"TXPHASE",
		"TXCAT",
		"TXCOST",
		"TXSUPP",
		"TXSUPF",
		"TXPDESC",
		"TXPCT",
		"TXLIM",
		"TXFID",
		"TXEFF",
		"TXCALC"},new string[]{
		"TXID",
		"TXDESC",
		"TXLEV",
		"TXTYPE",
		"TXLTYPE",
		"TXTBL",
		"TXEMPLR",
		"TXCOMP",
		"TXDGL",
		"TXDJC",
		"TXDEQ",
		"TXDBL",
		"TXCRACT",
		"TXDRACT",
		"TXPHASE",
		"TXCAT",
		"TXCOST",
		"TXSUPP",
		"TXSUPF",
		"TXPDESC",
		"TXPCT",
		"TXLIM",
		"TXFID",
		"TXEFF",
		"TXCALC"},new string[]{
		"PRX_TAX_TAX"
		},new string[]{
		"PRX_TAX_TAX"})]
		[StoredProcedureColumns(new string[]{
		"TXID",
		"TXDESC",
		"TXLEV",
		"TXTYPE",
		"TXLTYPE",
		"TXTBL",
		"TXEMPLR",
		"TXCOMP",
		"TXDGL",
		"TXDJC",
		"TXDEQ",
		"TXDBL",
		"TXCRACT",
		"TXDRACT",
		"TXPHASE",
		"TXCAT",
		"TXCOST",
		"TXSUPP",
		"TXSUPF",
		"TXPDESC",
		"TXPCT",
		"TXLIM",
		"TXFID",
		"TXEFF",
		"TXCALC"}
		)]
		[StoredProcedureOriginalQuery("CREATE PROCEDURE spGetTaxByTaxID (@taxID System.String) AS SELECT TXID, TXDESC, TXLEV, TXTYPE, TXLTYPE, TXTBL, TXEMPLR, TXCOMP, TXDGL, TXDJC, TXDEQ, TXDBL, TXCRACT, TXDRACT, TXPHASE, TXCAT, TXCOST, TXSUPP, TXSUPF, TXPDESC, TXPCT, TXLIM, TXFID, TXEFF, TXCALC FROM PRX_TAX_TAX WHERE TXID=@taxID")]
		[StoredProcedureTableName("PRX_TAX_TAX")]        
		public static System.Data.DataSet spGetTaxByTaxID (string __paramtaxID, IDataBridge dbconnection, out int recordsaffected)
		{
			// A null bridge is rejected before any collection is built, so no scan is attempted;
			// the caller gets only the StoredProcedureException, with no row count.
			if(dbconnection==null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
			// The DataSet is the object handed back to callers, even though the scan itself yields
			// one DataTable.
			System.Data.DataSet ds=new System.Data.DataSet();			
			// Twenty-five names, in the same order as the select list of the query text; a name
			// dropped here would be missing from the result even while the attributes still list
			// it.
			System.Collections.Specialized.StringCollection colnames=new System.Collections.Specialized.StringCollection();
			colnames.Add("TXID");
			colnames.Add("TXDESC");
			colnames.Add("TXLEV");
			colnames.Add("TXTYPE");
			colnames.Add("TXLTYPE");
			colnames.Add("TXTBL");
			colnames.Add("TXEMPLR");
			colnames.Add("TXCOMP");
			colnames.Add("TXDGL");
			colnames.Add("TXDJC");
			colnames.Add("TXDEQ");
			colnames.Add("TXDBL");
			colnames.Add("TXCRACT");
			colnames.Add("TXDRACT");
			colnames.Add("TXPHASE");
			colnames.Add("TXCAT");
			colnames.Add("TXCOST");
			colnames.Add("TXSUPP");
			colnames.Add("TXSUPF");
			colnames.Add("TXPDESC");
			colnames.Add("TXPCT");
			colnames.Add("TXLIM");
			colnames.Add("TXFID");
			colnames.Add("TXEFF");
			colnames.Add("TXCALC");
			System.Collections.Hashtable parameters=new System.Collections.Hashtable();
            // The key is the same token that appears in the filter string given to ExecuteScan, so
            // the filter refers to the caller's tax ID by this name and the two must be renamed
            // together. Hashtable accepts null values, so a null taxID is stored as null and
            // passed on to the bridge.
            parameters.Add("__paramtaxID",__paramtaxID);
			System.Collections.Hashtable notEqualParameters=new System.Collections.Hashtable();
			// Both Hashtables go to the scan empty. The alias attribute maps each column to the
			// same name, so no renaming needs to be supplied.
			System.Collections.Hashtable columnAliases=new System.Collections.Hashtable();
			// C# requires an out parameter to be assigned before a normal return, and setting it
			// here, before the scan, meets that on every path; the count below replaces it.
			recordsaffected=0;
			System.Data.DataTable retTable=null;
			// The filter compares TXID with the parameter __paramtaxID, mirroring WHERE
			// TXID=@taxID in the query text. Example: taxID "FED" with one matching row in
			// PRX_TAX_TAX yields a one-row table and recordsaffected 1. LockAction.None requests
			// no lock on the rows read.
			retTable=dbconnection.ExecuteScan("PRX_TAX_TAX"," TXID = __paramtaxID ",parameters,notEqualParameters,colnames,columnAliases,Sage.LiveCode.CodeSpace.LockAction.None,"");
			ds.Tables.Add(retTable);
			if(retTable!=null)
			{
				// An empty Sort string removes any sort from the default view, so views built on
				// it list rows in the order the scan put them in the table.
				ds.Tables[0].DefaultView.Sort="";
				// Tables[0] is retTable, because the dataset was created empty just above.
				recordsaffected=ds.Tables[0].Rows.Count;
			}
			// Callers read the rows from Tables[0] of this DataSet; recordsaffected is the only
			// count returned.
			return ds;
		}

		/// <summary>
		/// Reads LASTBAT from the payroll controls table. It takes no parameters and applies no
		/// filter, so every row of that table comes back; spLastPRBatch_UPDATE writes the same
		/// column.
		/// </summary>
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spLastPRBatch ")]
		[StoredProcedureAliasInformation(new string[]{"LASTBAT"},new string[]{"LASTBAT"},new string[]{"PRM_MASTER_PAYROLL_CONTROLS"},new string[]{"PRM_MASTER_PAYROLL_CONTROLS"})]
		[StoredProcedureColumns(new string[]{
		"LASTBAT"}
		)]
		[StoredProcedureOriginalQuery("CREATE PROCEDURE spLastPRBatch() AS SELECT LASTBAT FROM PRM_MASTER_PAYROLL_CONTROLS")]
		[StoredProcedureTableName("PRM_MASTER_PAYROLL_CONTROLS")]        
		public static System.Data.DataSet spLastPRBatch (IDataBridge dbconnection, out int recordsaffected)
		{
			if(dbconnection==null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
			System.Data.DataSet ds=new System.Data.DataSet();
			System.Collections.Specialized.StringCollection colnames=new System.Collections.Specialized.StringCollection();
			colnames.Add("LASTBAT");
			// Left empty because the query text takes no arguments.
			System.Collections.Hashtable parameters=new System.Collections.Hashtable();
			System.Collections.Hashtable notEqualParameters=new System.Collections.Hashtable();
			System.Collections.Hashtable columnAliases=new System.Collections.Hashtable();
			recordsaffected=0;
			System.Data.DataTable retTable=null;
			// The empty filter string matches the query text, which has no WHERE clause. Example:
			// a controls table with one row gives recordsaffected 1, and the value is at
			// Tables[0].Rows[0]["LASTBAT"].
			retTable=dbconnection.ExecuteScan("PRM_MASTER_PAYROLL_CONTROLS","",parameters,notEqualParameters,colnames,columnAliases,Sage.LiveCode.CodeSpace.LockAction.None,"");
			ds.Tables.Add(retTable);
			if(retTable!=null)
			{
				ds.Tables[0].DefaultView.Sort="";
				recordsaffected=ds.Tables[0].Rows.Count;
			}
			// Same return shape as the other reads, so callers can handle every method here with
			// one pattern.
			return ds;
		}

		/// <summary>
		/// Sets LASTBAT to the caller's string. The query text has no WHERE clause, so it sets the
		/// column on every row of the table. Unlike the reads, this method returns a DataTable, not
		/// a DataSet, and carries no StoredProcedureColumns attribute; its alias column lists are
		/// empty.
		/// </summary>
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spLastPRBatch_UPDATE [!String:LASTBAT:Default:@LASTBAT]")]
		[StoredProcedureOriginalQuery("CREATE PROCEDURE spLastPRBatch_UPDATE(@LASTBAT String) AS UPDATE PRM_MASTER_PAYROLL_CONTROLS SET    LASTBAT=@LASTBAT")]
		[StoredProcedureTableName("PRM_MASTER_PAYROLL_CONTROLS")]
        [StoredProcedureAliasInformation(new string[]{}, new string[]{}, new string[]{"PRM_MASTER_PAYROLL_CONTROLS"}, new string[]{"PRM_MASTER_PAYROLL_CONTROLS"})]
		public static System.Data.DataTable spLastPRBatch_UPDATE (string __paramLASTBAT, IDataBridge dbconnection, out int recordsaffected)
		{
			// Same null check as the reads; it throws before any value is sent to the bridge.
			if(dbconnection==null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
			// Assigned first so the variable holds a value before the call. ExecuteNonQuery then
			// overwrites it through its own out argument with whatever count the bridge reports.
			recordsaffected=0;
			System.Collections.Hashtable columnValues=new System.Collections.Hashtable();
			// columnValues maps the column LASTBAT to its new value. parameters maps the parameter
			// name to the same value. Both carry the caller's string unchanged.
			columnValues.Add("LASTBAT",__paramLASTBAT);
			System.Collections.Hashtable parameters=new System.Collections.Hashtable();
			parameters.Add("__paramLASTBAT",__paramLASTBAT);
			// A fresh table with no columns is handed to the bridge to fill. The Columns check
			// below is how the method tells whether anything was placed in it.
			System.Data.DataTable retTable=new System.Data.DataTable();
			// QueryType.UPDATE together with columnValues sets which column changes and to what.
			// The empty filter string matches the missing WHERE clause, and the table name is the
			// fixed PRM_MASTER_PAYROLL_CONTROLS, not a caller-supplied one.
			dbconnection.ExecuteNonQuery("PRM_MASTER_PAYROLL_CONTROLS","",parameters,columnValues,Sage.LiveCode.CodeSpace.QueryType.UPDATE,retTable,out recordsaffected);
			// A table with no columns counts as no result: the method returns null, not an empty
			// DataTable.
			if(retTable.Columns.Count!=0)
			{
				return retTable;
			}
			// Callers must check for null before reading rows, and should use recordsaffected
			// instead of the returned table to learn how many rows changed.
			return null;
		}        
		/// <summary>
		/// Reads twenty-five per-employee state columns from a table whose name the caller passes
		/// in. The table attribute, the parameter key and the scan's table argument all start with
		/// the same string, __paramEmpStateTableName.
		/// </summary>
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeStateInfo [!String:EmpStateTableName:Default:@EmpStateTableName]")]
		[StoredProcedureOriginalQuery("CREATE PROCEDURE spEmployeeStateInfo(@EmpStateTableName String) AS SELECT EMPID2, E2WORK2, E2PEX, E2TAXCD, E2TXCDA, E2TXCD3, E2TXDED, E2PYGRS, E2YGRS, E2PYRGH, E2YREGH, E2PYOTH, E2YOTH, E2PYDAY, E2YDAYS, E2PYWKS, E2YWKS, E2CPTAX, E2CYTAX, E2CPSUB, E2CYSUB, E2EPTAX, E2EYTAX, E2EPSUB, E2EYSUB FROM @EmpStateTableName<PRM_MASTER_EMPLOYEE_STATE>")]
		[StoredProcedureAliasInformation(new string[]{
		"EMPID2",
		"E2WORK2",
		"E2PEX",
		"E2TAXCD",
		"E2TXCDA",
		"E2TXCD3",
		"E2TXDED",
		"E2PYGRS",
		"E2YGRS",
		"E2PYRGH",
		"E2YREGH",
		"E2PYOTH",
		"E2YOTH",
		"E2PYDAY",
		"E2YDAYS",
		"E2PYWKS",
		"E2YWKS",
		"E2CPTAX",
		"E2CYTAX",
		"E2CPSUB",
		"E2CYSUB",
		"E2EPTAX",
		"E2EYTAX",
		"E2EPSUB",
		"E2EYSUB"},new string[]{
		"EMPID2",
		"E2WORK2",
		"E2PEX",
		"E2TAXCD",
		"E2TXCDA",
		"E2TXCD3",
		"E2TXDED",
		"E2PYGRS",
		"E2YGRS",
		"E2PYRGH",
		"E2YREGH",
		"E2PYOTH",
		"E2YOTH",
		"E2PYDAY",
		"E2YDAYS",
		"E2PYWKS",
		"E2YWKS",
		"E2CPTAX",
		"E2CYTAX",
		"E2CPSUB",
		"E2CYSUB",
		"E2EPTAX",
		"E2EYTAX",
		"E2EPSUB",
		"E2EYSUB"},new string[]{
		"__paramEmpStateTableName<PRM_MASTER_EMPLOYEE_STATE>"},new string[]{
		"__paramEmpStateTableName<PRM_MASTER_EMPLOYEE_STATE>"})]
		[StoredProcedureColumns(new string[]{
		"EMPID2",
		"E2WORK2",
		"E2PEX",
		"E2TAXCD",
		"E2TXCDA",
		"E2TXCD3",
		"E2TXDED",
		"E2PYGRS",
		"E2YGRS",
		"E2PYRGH",
		"E2YREGH",
		"E2PYOTH",
		"E2YOTH",
		"E2PYDAY",
		"E2YDAYS",
		"E2PYWKS",
		"E2YWKS",
		"E2CPTAX",
		"E2CYTAX",
		"E2CPSUB",
		"E2CYSUB",
		"E2EPTAX",
		"E2EYTAX",
		"E2EPSUB",
		"E2EYSUB"}
		)]
		[StoredProcedureTableName("__paramEmpStateTableName<PRM_MASTER_EMPLOYEE_STATE>")]        
		public static System.Data.DataSet spEmployeeStateInfo (string __paramEmpStateTableName, IDataBridge dbconnection, out int recordsaffected)
		{
			if(dbconnection==null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
			System.Data.DataSet ds=new System.Data.DataSet();
			// Listed in the same order as the select list, from EMPID2 through E2EYSUB.
			System.Collections.Specialized.StringCollection colnames=new System.Collections.Specialized.StringCollection();
			colnames.Add("EMPID2");
			colnames.Add("E2WORK2");
			colnames.Add("E2PEX");
			colnames.Add("E2TAXCD");
			colnames.Add("E2TXCDA");
			colnames.Add("E2TXCD3");
			colnames.Add("E2TXDED");
			colnames.Add("E2PYGRS");
			colnames.Add("E2YGRS");
			colnames.Add("E2PYRGH");
			colnames.Add("E2YREGH");
			colnames.Add("E2PYOTH");
			colnames.Add("E2YOTH");
			colnames.Add("E2PYDAY");
			colnames.Add("E2YDAYS");
			colnames.Add("E2PYWKS");
			colnames.Add("E2YWKS");
			colnames.Add("E2CPTAX");
			colnames.Add("E2CYTAX");
			colnames.Add("E2CPSUB");
			colnames.Add("E2CYSUB");
			colnames.Add("E2EPTAX");
			colnames.Add("E2EYTAX");
			colnames.Add("E2EPSUB");
			colnames.Add("E2EYSUB");
			System.Collections.Hashtable parameters=new System.Collections.Hashtable();
			// The value stored here is a table name, not a filter value. Its key is the exact
			// string passed as ExecuteScan's table argument below, so key and argument must stay
			// identical.
			parameters.Add("__paramEmpStateTableName",__paramEmpStateTableName);
			System.Collections.Hashtable notEqualParameters=new System.Collections.Hashtable();
			System.Collections.Hashtable columnAliases=new System.Collections.Hashtable();
			recordsaffected=0;
			System.Data.DataTable retTable=null;
			// No filter is given, so the scan reads the whole named table. Example: a state table
			// of 40 rows yields recordsaffected 40.
			retTable=dbconnection.ExecuteScan("__paramEmpStateTableName","",parameters,notEqualParameters,colnames,columnAliases,Sage.LiveCode.CodeSpace.LockAction.None,"");
			ds.Tables.Add(retTable);
			if(retTable!=null)
			{
				ds.Tables[0].DefaultView.Sort="";
				// Counts rows in the table placed in the DataSet, so this is the number of rows
				// scanned, not a count of distinct employees.
				recordsaffected=ds.Tables[0].Rows.Count;
			}
			return ds;
		}

        /// <summary>
        /// Follows the pattern of spEmployeeStateInfo over nine employee tax columns from a
        /// caller-named table. spGetDistinctEmployeeTaxIds reads the same kind of table under the
        /// same parameter key.
        /// </summary>
        [StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeTaxInfo [!String:EmpTaxTableName:Default:@EmpTaxTableName]")]
		[StoredProcedureOriginalQuery("CREATE PROCEDURE spEmployeeTaxInfo(@EmpTaxTableName String) AS SELECT ETEMPID, ETLEV, ETTXID, ETPYTAX, ETYTAX, ETPYTXB, ETYTXBL, ETPYSUB, ETYSUBJ FROM @EmpTaxTableName<PRM_MASTER_EMPLOYEE_TAX>")]
		[StoredProcedureAliasInformation(new string[]{
		"ETEMPID",
		"ETLEV",
		"ETTXID",
		"ETPYTAX",
		"ETYTAX",
		"ETPYTXB",
		"ETYTXBL",
		"ETPYSUB",
		"ETYSUBJ"},new string[]{
		"ETEMPID",
		"ETLEV",
		"ETTXID",
		"ETPYTAX",
		"ETYTAX",
		"ETPYTXB",
		"ETYTXBL",
		"ETPYSUB",
		"ETYSUBJ"},new string[]{
		"__paramEmpTaxTableName<PRM_MASTER_EMPLOYEE_TAX>"},new string[]{
		"__paramEmpTaxTableName<PRM_MASTER_EMPLOYEE_TAX>"})]
		[StoredProcedureColumns(new string[]{
		"ETEMPID",
		"ETLEV",
		"ETTXID",
		"ETPYTAX",
		"ETYTAX",
		"ETPYTXB",
		"ETYTXBL",
		"ETPYSUB",
		"ETYSUBJ"}
		)]
		[StoredProcedureTableName("__paramEmpTaxTableName<PRM_MASTER_EMPLOYEE_TAX>")]        
		public static System.Data.DataSet spEmployeeTaxInfo (string __paramEmpTaxTableName, IDataBridge dbconnection, out int recordsaffected)
		{
			if(dbconnection==null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
			System.Data.DataSet ds=new System.Data.DataSet();
			System.Collections.Specialized.StringCollection colnames=new System.Collections.Specialized.StringCollection();
			colnames.Add("ETEMPID");
			colnames.Add("ETLEV");
			colnames.Add("ETTXID");
			colnames.Add("ETPYTAX");
			colnames.Add("ETYTAX");
			colnames.Add("ETPYTXB");
			colnames.Add("ETYTXBL");
			colnames.Add("ETPYSUB");
			colnames.Add("ETYSUBJ");
			System.Collections.Hashtable parameters=new System.Collections.Hashtable();
			// The key __paramEmpTaxTableName is also used by spGetDistinctEmployeeTaxIds. Each
			// call builds its own Hashtable, so the two never share a value.
			parameters.Add("__paramEmpTaxTableName",__paramEmpTaxTableName);
			System.Collections.Hashtable notEqualParameters=new System.Collections.Hashtable();
			System.Collections.Hashtable columnAliases=new System.Collections.Hashtable();
			recordsaffected=0;
			System.Data.DataTable retTable=null;
			// An unfiltered scan of the caller's tax table, so an employee with several tax IDs
			// appears once per ETTXID row.
			retTable=dbconnection.ExecuteScan("__paramEmpTaxTableName","",parameters,notEqualParameters,colnames,columnAliases,Sage.LiveCode.CodeSpace.LockAction.None,"");
			ds.Tables.Add(retTable);
			if(retTable!=null)
			{
				ds.Tables[0].DefaultView.Sort="";
				recordsaffected=ds.Tables[0].Rows.Count;
			}
			return ds;
		}

                
		/// <summary>
		/// Reads four columns, EPEMPID, EPPAYID, EPPYPAY and EPYPAY, from a caller-named pay table,
		/// with no filter.
		/// </summary>
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeePayInfo [!String:EmpPayTableName:Default:@EmpPayTableName]")]
		[StoredProcedureAliasInformation(new string[]{
		"EPEMPID",
		"EPPAYID",
		"EPPYPAY",
		"EPYPAY"},new string[]{
		"EPEMPID",
		"EPPAYID",
		"EPPYPAY",
		"EPYPAY"},new string[]{
		"__paramEmpPayTableName<PRM_MASTER_EMPLOYEE_PAY>"},new string[]{
		"__paramEmpPayTableName<PRM_MASTER_EMPLOYEE_PAY>"})]
		[StoredProcedureColumns(new string[]{
		"EPEMPID",
		"EPPAYID",
		"EPPYPAY",
		"EPYPAY"}
		)]
		[StoredProcedureOriginalQuery("CREATE PROCEDURE spEmployeePayInfo(@EmpPayTableName String) AS SELECT EPEMPID, EPPAYID, EPPYPAY, EPYPAY FROM  @EmpPayTableName<PRM_MASTER_EMPLOYEE_PAY>")]
		[StoredProcedureTableName("__paramEmpPayTableName<PRM_MASTER_EMPLOYEE_PAY>")]        
		public static System.Data.DataSet spEmployeePayInfo (string __paramEmpPayTableName, IDataBridge dbconnection, out int recordsaffected)
		{
			if(dbconnection==null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
			System.Data.DataSet ds=new System.Data.DataSet();
			System.Collections.Specialized.StringCollection colnames=new System.Collections.Specialized.StringCollection();
			colnames.Add("EPEMPID");
			colnames.Add("EPPAYID");
			colnames.Add("EPPYPAY");
			colnames.Add("EPYPAY");
			System.Collections.Hashtable parameters=new System.Collections.Hashtable();
			// Carries the caller's pay table name under the key that ExecuteScan's table argument
			// repeats below.
			parameters.Add("__paramEmpPayTableName",__paramEmpPayTableName);
			System.Collections.Hashtable notEqualParameters=new System.Collections.Hashtable();
			System.Collections.Hashtable columnAliases=new System.Collections.Hashtable();
			recordsaffected=0;
			System.Data.DataTable retTable=null;
			// Unfiltered, so recordsaffected equals the number of rows in the named table.
			retTable=dbconnection.ExecuteScan("__paramEmpPayTableName","",parameters,notEqualParameters,colnames,columnAliases,Sage.LiveCode.CodeSpace.LockAction.None,"");
			ds.Tables.Add(retTable);
			if(retTable!=null)
			{
				ds.Tables[0].DefaultView.Sort="";
				recordsaffected=ds.Tables[0].Rows.Count;
			}
			return ds;
		}
		/// <summary>
		/// Reads five fringe columns from a caller-named table. The attributes come in a different
		/// order from the other methods, but they carry the same kinds of values.
		/// </summary>
		[StoredProcedureTableName("__paramEmpFringeTableName<PRM_MASTER_EMPLOYEE_FRINGE>")]
		[StoredProcedureColumns(new string[]{
		"EFEMPID",
		"EFFRGID",
		"EFAMT",
		"EFPYFRG",
		"EFYFRG"}
		)]
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeFringeInfo [!String:EmpFringeTableName:Default:@EmpFringeTableName]")]
		[StoredProcedureAliasInformation(new string[]{
		"EFEMPID",
		"EFFRGID",
		"EFAMT",
		"EFPYFRG",
		"EFYFRG"},new string[]{
		"EFEMPID",
		"EFFRGID",
		"EFAMT",
		"EFPYFRG",
		"EFYFRG"},new string[]{
		"__paramEmpFringeTableName<PRM_MASTER_EMPLOYEE_FRINGE>"},new string[]{
		"__paramEmpFringeTableName<PRM_MASTER_EMPLOYEE_FRINGE>"})]
		[StoredProcedureOriginalQuery("CREATE PROCEDURE spEmployeeFringeInfo(@EmpFringeTableName String) AS SELECT EFEMPID, EFFRGID, EFAMT, EFPYFRG, EFYFRG FROM @EmpFringeTableName<PRM_MASTER_EMPLOYEE_FRINGE>")]		
		public static System.Data.DataSet spEmployeeFringeInfo (string __paramEmpFringeTableName, IDataBridge dbconnection, out int recordsaffected)
		{
			if(dbconnection==null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
			System.Data.DataSet ds=new System.Data.DataSet();
			System.Collections.Specialized.StringCollection colnames=new System.Collections.Specialized.StringCollection();
			colnames.Add("EFEMPID");
			colnames.Add("EFFRGID");
			colnames.Add("EFAMT");
			colnames.Add("EFPYFRG");
			colnames.Add("EFYFRG");
			System.Collections.Hashtable parameters=new System.Collections.Hashtable();
			// The key follows the attribute's parameter name EmpFringeTableName with the __param
			// prefix, as every table-name key in this class does.
			parameters.Add("__paramEmpFringeTableName",__paramEmpFringeTableName);
			System.Collections.Hashtable notEqualParameters=new System.Collections.Hashtable();
			System.Collections.Hashtable columnAliases=new System.Collections.Hashtable();
			recordsaffected=0;
			System.Data.DataTable retTable=null;
			// The table argument is the parameter key, not a literal table name.
			retTable=dbconnection.ExecuteScan("__paramEmpFringeTableName","",parameters,notEqualParameters,colnames,columnAliases,Sage.LiveCode.CodeSpace.LockAction.None,"");
			ds.Tables.Add(retTable);
			if(retTable!=null)
			{
				ds.Tables[0].DefaultView.Sort="";
				recordsaffected=ds.Tables[0].Rows.Count;
			}
			return ds;
		}

        /// <summary>
        /// Reads four deduction columns from a caller-named table, in the same way as
        /// spEmployeePayInfo.
        /// </summary>
        [StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeeDeductInfo [!String:EmpDeductTableName:Default:@EmpDeductTableName]")]
		[StoredProcedureOriginalQuery("CREATE PROCEDURE spEmployeeDeductInfo(@EmpDeductTableName String) AS SELECT EDEMPID, EDDEDID, EDPYDED, EDYDED FROM @EmpDeductTableName<PRM_MASTER_EMPLOYEE_DEDUCT>")]
		[StoredProcedureColumns(new string[]{
		"EDEMPID",
		"EDDEDID",
		"EDPYDED",
		"EDYDED"}
		)]
		[StoredProcedureAliasInformation(new string[]{
		"EDEMPID",
		"EDDEDID",
		"EDPYDED",
		"EDYDED"},new string[]{
		"EDEMPID",
		"EDDEDID",
		"EDPYDED",
		"EDYDED"},new string[]{
		"__paramEmpDeductTableName<PRM_MASTER_EMPLOYEE_DEDUCT>"},new string[]{
		"__paramEmpDeductTableName<PRM_MASTER_EMPLOYEE_DEDUCT>"})]
		[StoredProcedureTableName("__paramEmpDeductTableName<PRM_MASTER_EMPLOYEE_DEDUCT>")]        
		public static System.Data.DataSet spEmployeeDeductInfo (string __paramEmpDeductTableName, IDataBridge dbconnection, out int recordsaffected)
		{
			if(dbconnection==null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
			System.Data.DataSet ds=new System.Data.DataSet();
			System.Collections.Specialized.StringCollection colnames=new System.Collections.Specialized.StringCollection();
			colnames.Add("EDEMPID");
			colnames.Add("EDDEDID");
			colnames.Add("EDPYDED");
			colnames.Add("EDYDED");
			System.Collections.Hashtable parameters=new System.Collections.Hashtable();
			// Table-name parameter; the same string is passed as the scan's first argument below.
			parameters.Add("__paramEmpDeductTableName",__paramEmpDeductTableName);
			System.Collections.Hashtable notEqualParameters=new System.Collections.Hashtable();
			System.Collections.Hashtable columnAliases=new System.Collections.Hashtable();
			recordsaffected=0;
			System.Data.DataTable retTable=null;
			// No filter and no lock, so all rows of the named deduction table are returned.
			retTable=dbconnection.ExecuteScan("__paramEmpDeductTableName","",parameters,notEqualParameters,colnames,columnAliases,Sage.LiveCode.CodeSpace.LockAction.None,"");
			ds.Tables.Add(retTable);
			if(retTable!=null)
			{
				ds.Tables[0].DefaultView.Sort="";
				recordsaffected=ds.Tables[0].Rows.Count;
			}
			return ds;
		}
		/// <summary>
		/// Returns the distinct ETTXID values from a caller-named employee tax table. It is the
		/// only method here that reworks the scan result before returning it.
		/// </summary>
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetDistinctEmployeeTaxIds [!String:EmpTaxTableName:Default:@EmpTaxTableName]")]
		[StoredProcedureOriginalQuery("CREATE PROCEDURE spGetDistinctEmployeeTaxIds(@EmpTaxTableName String) AS SELECT DISTINCT ETTXID FROM @EmpTaxTableName<PRM_MASTER_EMPLOYEE_TAX>")]
		[StoredProcedureColumns(new string[]{
		"ETTXID"}
		)]
		[StoredProcedureTableName("__paramEmpTaxTableName<PRM_MASTER_EMPLOYEE_TAX>")]        
		[StoredProcedureAliasInformation(new string[]{
		"ETTXID"},new string[]{
		"ETTXID"},new string[]{
		"__paramEmpTaxTableName<PRM_MASTER_EMPLOYEE_TAX>"},new string[]{
		"__paramEmpTaxTableName<PRM_MASTER_EMPLOYEE_TAX>"})]
		public static System.Data.DataSet spGetDistinctEmployeeTaxIds (string __paramEmpTaxTableName, IDataBridge dbconnection, out int recordsaffected)
		{
			if(dbconnection==null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
			System.Data.DataSet ds=new System.Data.DataSet();
			System.Collections.Specialized.StringCollection colnames=new System.Collections.Specialized.StringCollection();
			// The only column requested, so the de-duplication below is judged on ETTXID alone.
			colnames.Add("ETTXID");
			System.Collections.Hashtable parameters=new System.Collections.Hashtable();
			parameters.Add("__paramEmpTaxTableName",__paramEmpTaxTableName);
			System.Collections.Hashtable notEqualParameters=new System.Collections.Hashtable();
			System.Collections.Hashtable columnAliases=new System.Collections.Hashtable();
			recordsaffected=0;
			System.Data.DataTable retTable=null;
			// The scan call carries no distinct request, and de-duplication is left to
			// ApplyDistinct inside the block below.
			retTable=dbconnection.ExecuteScan("__paramEmpTaxTableName","",parameters,notEqualParameters,colnames,columnAliases,Sage.LiveCode.CodeSpace.LockAction.None,"");
			ds.Tables.Add(retTable);
			if(retTable!=null)
			{
				// ApplyDistinct replaces ds, so the sort reset and the row count below work
				// on the de-duplicated table. Counting before this line would include duplicates:
				// ETTXID rows FED, FED, ST1 give 2 here rather than 3.
				ds=Sage.LiveCode.CodeSpace.Distinct.ApplyDistinct(ds);
				ds.Tables[0].DefaultView.Sort="";
				recordsaffected=ds.Tables[0].Rows.Count;
			}
			return ds;
		}
		
		/// <summary>
		/// Reads TGFEID1 from a caller-named table. The call-syntax parameter is PRM_FedEmployerId,
		/// so the key takes the __param prefix and becomes __paramPRM_FedEmployerId.
		/// </summary>
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetFederalEIN [!String:PRM_FedEmployerId:Default:@PRM_FedEmployerId]")]
		[StoredProcedureOriginalQuery("CREATE PROCEDURE spGetFederalEIN(@PRM_FedEmployerId String) AS SELECT TGFEID1 FROM @PRM_FedEmployerId<PRM_MASTER_FEDERAL_EMPLOYER_ID>")]
		[StoredProcedureColumns(new string[]{
		"TGFEID1"}
		)]
		[StoredProcedureTableName("__paramPRM_FedEmployerId<PRM_MASTER_FEDERAL_EMPLOYER_ID>")]        
		[StoredProcedureAliasInformation(new string[]{
		"TGFEID1"},new string[]{
		"TGFEID1"},new string[]{
		"__paramPRM_FedEmployerId<PRM_MASTER_FEDERAL_EMPLOYER_ID>"},new string[]{
		"__paramPRM_FedEmployerId<PRM_MASTER_FEDERAL_EMPLOYER_ID>"})]
		public static System.Data.DataSet spGetFederalEIN (string __paramPRM_FedEmployerId, IDataBridge dbconnection, out int recordsaffected)
		{
			if(dbconnection==null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
			System.Data.DataSet ds=new System.Data.DataSet();
			System.Collections.Specialized.StringCollection colnames=new System.Collections.Specialized.StringCollection();
			colnames.Add("TGFEID1");
			System.Collections.Hashtable parameters=new System.Collections.Hashtable();
			// The argument is a table name; the same string appears in ExecuteScan's table
			// argument below.
			parameters.Add("__paramPRM_FedEmployerId",__paramPRM_FedEmployerId);
			System.Collections.Hashtable notEqualParameters=new System.Collections.Hashtable();
			System.Collections.Hashtable columnAliases=new System.Collections.Hashtable();
			recordsaffected=0;
			System.Data.DataTable retTable=null;
			// Unfiltered, so if the named table holds several rows, each TGFEID1 value is returned
			// and recordsaffected counts them all.
			retTable=dbconnection.ExecuteScan("__paramPRM_FedEmployerId","",parameters,notEqualParameters,colnames,columnAliases,Sage.LiveCode.CodeSpace.LockAction.None,"");
			ds.Tables.Add(retTable);
			if(retTable!=null)
			{
				ds.Tables[0].DefaultView.Sort="";
				recordsaffected=ds.Tables[0].Rows.Count;
			}
			return ds;
		}

		/// <summary>
		/// Reads CURYR from a caller-named payroll controls table. spGetACADefaults uses the same
		/// parameter key and table attribute but asks for other columns.
		/// </summary>
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetCurrentYear [!String:PRM_PayrollControls:Default:@PRM_PayrollControls]")]
		[StoredProcedureAliasInformation(new string[]{
		"CURYR"},new string[]{
		"CURYR"},new string[]{
		"__paramPRM_PayrollControls<PRM_MASTER_PAYROLL_CONTROLS>"},new string[]{
		"__paramPRM_PayrollControls<PRM_MASTER_PAYROLL_CONTROLS>"})]
		[StoredProcedureColumns(new string[]{
		"CURYR"}
		)]
		[StoredProcedureOriginalQuery("CREATE PROCEDURE spGetCurrentYear(@PRM_PayrollControls String) AS SELECT CURYR FROM @PRM_PayrollControls<PRM_MASTER_PAYROLL_CONTROLS>")]
		[StoredProcedureTableName("__paramPRM_PayrollControls<PRM_MASTER_PAYROLL_CONTROLS>")]        
		public static System.Data.DataSet spGetCurrentYear (string __paramPRM_PayrollControls, IDataBridge dbconnection, out int recordsaffected)
		{
			if(dbconnection==null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
			System.Data.DataSet ds=new System.Data.DataSet();
			System.Collections.Specialized.StringCollection colnames=new System.Collections.Specialized.StringCollection();
			colnames.Add("CURYR");
			System.Collections.Hashtable parameters=new System.Collections.Hashtable();
			// Same key string as spGetACADefaults; each method fills its own Hashtable, so the
			// values never mix.
			parameters.Add("__paramPRM_PayrollControls",__paramPRM_PayrollControls);
			System.Collections.Hashtable notEqualParameters=new System.Collections.Hashtable();
			System.Collections.Hashtable columnAliases=new System.Collections.Hashtable();
			recordsaffected=0;
			System.Data.DataTable retTable=null;
			// No filter, so a controls table holding one row gives recordsaffected 1 and CURYR at
			// Tables[0].Rows[0].
			retTable=dbconnection.ExecuteScan("__paramPRM_PayrollControls","",parameters,notEqualParameters,colnames,columnAliases,Sage.LiveCode.CodeSpace.LockAction.None,"");
			ds.Tables.Add(retTable);
			if(retTable!=null)
			{
				ds.Tables[0].DefaultView.Sort="";
				recordsaffected=ds.Tables[0].Rows.Count;
			}
			return ds;
		}

		/// <summary>
		/// Reads four columns, DDEFCOD, DDEFCST, DSAFHBR and DPOLORG, from the caller-named payroll
		/// controls table, with the same parameter key as spGetCurrentYear.
		/// </summary>
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetACADefaults [!String:PRM_PayrollControls:Default:@PRM_PayrollControls]")]
		[StoredProcedureOriginalQuery("CREATE PROCEDURE spGetACADefaults(@PRM_PayrollControls String) AS SELECT DDEFCOD, DDEFCST, DSAFHBR, DPOLORG FROM @PRM_PayrollControls<PRM_MASTER_PAYROLL_CONTROLS>")]
		[StoredProcedureColumns(new string[]{
		"DDEFCOD",
		"DDEFCST",
		"DSAFHBR",
		"DPOLORG"}
		)]
		[StoredProcedureTableName("__paramPRM_PayrollControls<PRM_MASTER_PAYROLL_CONTROLS>")]        
		[StoredProcedureAliasInformation(new string[]{
		"DDEFCOD",
		"DDEFCST",
		"DSAFHBR",
		"DPOLORG"},new string[]{
		"DDEFCOD",
		"DDEFCST",
		"DSAFHBR",
		"DPOLORG"},new string[]{
		"__paramPRM_PayrollControls<PRM_MASTER_PAYROLL_CONTROLS>"},new string[]{
		"__paramPRM_PayrollControls<PRM_MASTER_PAYROLL_CONTROLS>"})]
		public static System.Data.DataSet spGetACADefaults (string __paramPRM_PayrollControls, IDataBridge dbconnection, out int recordsaffected)
		{
			if(dbconnection==null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
			System.Data.DataSet ds=new System.Data.DataSet();
			System.Collections.Specialized.StringCollection colnames=new System.Collections.Specialized.StringCollection();
			// In the same order as the select list in the query text.
			colnames.Add("DDEFCOD");
			colnames.Add("DDEFCST");
			colnames.Add("DSAFHBR");
			colnames.Add("DPOLORG");
			System.Collections.Hashtable parameters=new System.Collections.Hashtable();
			parameters.Add("__paramPRM_PayrollControls",__paramPRM_PayrollControls);
			System.Collections.Hashtable notEqualParameters=new System.Collections.Hashtable();
			System.Collections.Hashtable columnAliases=new System.Collections.Hashtable();
			recordsaffected=0;
			System.Data.DataTable retTable=null;
			// Unfiltered scan of the named controls table. Example: a single control row yields
			// recordsaffected 1 with all four values in that row.
			retTable=dbconnection.ExecuteScan("__paramPRM_PayrollControls","",parameters,notEqualParameters,colnames,columnAliases,Sage.LiveCode.CodeSpace.LockAction.None,"");
			ds.Tables.Add(retTable);
			if(retTable!=null)
			{
				ds.Tables[0].DefaultView.Sort="";
				recordsaffected=ds.Tables[0].Rows.Count;
			}
			// As with every read here, callers get the DataSet and read the row count from
			// recordsaffected.
			return ds;
		}
	}
}

using System;

namespace Sage.Data.CRE.Payroll
{
	public partial class StoredProcedures
	{
		/// <summary>
		/// Each method here runs the stored query named in its attributes by scanning through the
		/// IDataBridge. The scan gets its column list only from collection1. Keep the attribute
		/// column lists, the select list in the query text and collection1 in step.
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
			// A null bridge throws before any output is assigned, so callers get the exception and
			// never a partial result.
			if(dbconnection==null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
			System.Data.DataSet dataset1=new System.Data.DataSet();			
			// These strings are the columns the scan reads, in the same order as the select list
			// in StoredProcedureOriginalQuery.
			System.Collections.Specialized.StringCollection collection1=new System.Collections.Specialized.StringCollection();
			collection1.Add("TXID");
			collection1.Add("TXDESC");
			collection1.Add("TXLEV");
			collection1.Add("TXTYPE");
			collection1.Add("TXLTYPE");
			collection1.Add("TXTBL");
			collection1.Add("TXEMPLR");
			collection1.Add("TXCOMP");
			collection1.Add("TXDGL");
			collection1.Add("TXDJC");
			collection1.Add("TXDEQ");
			collection1.Add("TXDBL");
			collection1.Add("TXCRACT");
			collection1.Add("TXDRACT");
			collection1.Add("TXPHASE");
			collection1.Add("TXCAT");
			collection1.Add("TXCOST");
			collection1.Add("TXSUPP");
			collection1.Add("TXSUPF");
			collection1.Add("TXPDESC");
			collection1.Add("TXPCT");
			collection1.Add("TXLIM");
			collection1.Add("TXFID");
			collection1.Add("TXEFF");
			collection1.Add("TXCALC");
			System.Collections.Hashtable hashtable1=new System.Collections.Hashtable();
            // The key "__paramtaxID" is the name that the filter text " TXID = __paramtaxID "
            // refers to. Renaming either side breaks the link between the filter and the caller's
            // tax ID.
            hashtable1.Add("__paramtaxID",__paramtaxID);
			System.Collections.Hashtable hashtable2=new System.Collections.Hashtable();
			System.Collections.Hashtable hashtable3=new System.Collections.Hashtable();
			// recordsaffected is reset here and then set from the row count. It reports rows read,
			// not rows changed.
			recordsaffected=0;
			System.Data.DataTable table1=null;
			// Only rows whose TXID equals the argument are returned, and the scan asks for
			// LockAction.None. A tax ID with no match gives a count of 0.
			table1=dbconnection.ExecuteScan("PRX_TAX_TAX"," TXID = __paramtaxID ",hashtable1,hashtable2,collection1,hashtable3,Sage.LiveCode.CodeSpace.LockAction.None,"");
			dataset1.Tables.Add(table1);
			if(table1!=null)
			{
				// Clearing the view's sort keeps DefaultView in the order the scan returned the
				// rows.
				dataset1.Tables[0].DefaultView.Sort="";
				// Tables[0] is table1, because the dataset was created empty just above.
				recordsaffected=dataset1.Tables[0].Rows.Count;
			}
			return dataset1;
		}

		/// <summary>
		/// Reads the last payroll batch number. spLastPRBatch_UPDATE writes it.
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
			System.Data.DataSet dataset1=new System.Data.DataSet();
			System.Collections.Specialized.StringCollection collection1=new System.Collections.Specialized.StringCollection();
			collection1.Add("LASTBAT");
			System.Collections.Hashtable hashtable1=new System.Collections.Hashtable();
			System.Collections.Hashtable hashtable2=new System.Collections.Hashtable();
			System.Collections.Hashtable hashtable3=new System.Collections.Hashtable();
			recordsaffected=0;
			System.Data.DataTable table1=null;
			// There is no filter, so every row of PRM_MASTER_PAYROLL_CONTROLS is read. Callers get
			// one LASTBAT for each controls row.
			table1=dbconnection.ExecuteScan("PRM_MASTER_PAYROLL_CONTROLS","",hashtable1,hashtable2,collection1,hashtable3,Sage.LiveCode.CodeSpace.LockAction.None,"");
			dataset1.Tables.Add(table1);
			if(table1!=null)
			{
				dataset1.Tables[0].DefaultView.Sort="";
				recordsaffected=dataset1.Tables[0].Rows.Count;
			}
			return dataset1;
		}

		/// <summary>
		/// Writes the value that spLastPRBatch reads. It returns a DataTable or null, not a
		/// DataSet.
		/// </summary>
		[StoredProcedureCall("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spLastPRBatch_UPDATE [!String:LASTBAT:Default:@LASTBAT]")]
		[StoredProcedureOriginalQuery("CREATE PROCEDURE spLastPRBatch_UPDATE(@LASTBAT String) AS UPDATE PRM_MASTER_PAYROLL_CONTROLS SET    LASTBAT=@LASTBAT")]
		[StoredProcedureTableName("PRM_MASTER_PAYROLL_CONTROLS")]
        [StoredProcedureAliasInformation(new string[]{}, new string[]{}, new string[]{"PRM_MASTER_PAYROLL_CONTROLS"}, new string[]{"PRM_MASTER_PAYROLL_CONTROLS"})]
		public static System.Data.DataTable spLastPRBatch_UPDATE (string __paramLASTBAT, IDataBridge dbconnection, out int recordsaffected)
		{
			if(dbconnection==null)
			{
				throw new StoredProcedureException("Bad Connection");
			}
			recordsaffected=0;
			System.Collections.Hashtable hashtable1=new System.Collections.Hashtable();
			// hashtable1 maps the column LASTBAT to its new value. hashtable2 maps the parameter
			// name to the same value. Both carry the caller's string unchanged.
			hashtable1.Add("LASTBAT",__paramLASTBAT);
			System.Collections.Hashtable hashtable2=new System.Collections.Hashtable();
			hashtable2.Add("__paramLASTBAT",__paramLASTBAT);
			System.Data.DataTable table1=new System.Data.DataTable();
			// The empty condition puts no WHERE on the UPDATE, so every row of
			// PRM_MASTER_PAYROLL_CONTROLS gets the new LASTBAT. This matches the unfiltered read
			// in spLastPRBatch. Here recordsaffected is set by this call, not by a row count.
			dbconnection.ExecuteNonQuery("PRM_MASTER_PAYROLL_CONTROLS","",hashtable2,hashtable1,Sage.LiveCode.CodeSpace.QueryType.UPDATE,table1,out recordsaffected);
			// A table with no columns means nothing came back, and the caller gets null instead of
			// an empty DataTable.
			if(table1.Columns.Count!=0)
			{
				return table1;
			}
			return null;
		}        
		/// <summary>
		/// The table to read is picked at call time, because the argument is a table name.
		/// PRM_MASTER_EMPLOYEE_STATE is the name the attributes give next to that parameter, in
		/// angle brackets.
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
			System.Data.DataSet dataset1=new System.Data.DataSet();
			System.Collections.Specialized.StringCollection collection1=new System.Collections.Specialized.StringCollection();
			collection1.Add("EMPID2");
			collection1.Add("E2WORK2");
			collection1.Add("E2PEX");
			collection1.Add("E2TAXCD");
			collection1.Add("E2TXCDA");
			collection1.Add("E2TXCD3");
			collection1.Add("E2TXDED");
			collection1.Add("E2PYGRS");
			collection1.Add("E2YGRS");
			collection1.Add("E2PYRGH");
			collection1.Add("E2YREGH");
			collection1.Add("E2PYOTH");
			collection1.Add("E2YOTH");
			collection1.Add("E2PYDAY");
			collection1.Add("E2YDAYS");
			collection1.Add("E2PYWKS");
			collection1.Add("E2YWKS");
			collection1.Add("E2CPTAX");
			collection1.Add("E2CYTAX");
			collection1.Add("E2CPSUB");
			collection1.Add("E2CYSUB");
			collection1.Add("E2EPTAX");
			collection1.Add("E2EYTAX");
			collection1.Add("E2EPSUB");
			collection1.Add("E2EYSUB");
			System.Collections.Hashtable hashtable1=new System.Collections.Hashtable();
			// ExecuteScan below gets the key "__paramEmpStateTableName" as its table argument, not
			// the table name. This entry is what ties that key to the caller's string, so the two
			// literals must stay identical.
			hashtable1.Add("__paramEmpStateTableName",__paramEmpStateTableName);
			System.Collections.Hashtable hashtable2=new System.Collections.Hashtable();
			System.Collections.Hashtable hashtable3=new System.Collections.Hashtable();
			recordsaffected=0;
			System.Data.DataTable table1=null;
			// There is no filter, so every row of the chosen table is returned, covering all
			// employees. Narrowing to one employee is left to the caller.
			table1=dbconnection.ExecuteScan("__paramEmpStateTableName","",hashtable1,hashtable2,collection1,hashtable3,Sage.LiveCode.CodeSpace.LockAction.None,"");
			dataset1.Tables.Add(table1);
			if(table1!=null)
			{
				dataset1.Tables[0].DefaultView.Sort="";
				recordsaffected=dataset1.Tables[0].Rows.Count;
			}
			return dataset1;
		}

        /// <summary>
        /// Same pattern as spEmployeeStateInfo: the argument names the employee tax table to read.
        /// spGetDistinctEmployeeTaxIds uses the same parameter and key.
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
			System.Data.DataSet dataset1=new System.Data.DataSet();
			System.Collections.Specialized.StringCollection collection1=new System.Collections.Specialized.StringCollection();
			collection1.Add("ETEMPID");
			collection1.Add("ETLEV");
			collection1.Add("ETTXID");
			collection1.Add("ETPYTAX");
			collection1.Add("ETYTAX");
			collection1.Add("ETPYTXB");
			collection1.Add("ETYTXBL");
			collection1.Add("ETPYSUB");
			collection1.Add("ETYSUBJ");
			System.Collections.Hashtable hashtable1=new System.Collections.Hashtable();
			// Must match the table argument "__paramEmpTaxTableName" passed to ExecuteScan below.
			hashtable1.Add("__paramEmpTaxTableName",__paramEmpTaxTableName);
			System.Collections.Hashtable hashtable2=new System.Collections.Hashtable();
			System.Collections.Hashtable hashtable3=new System.Collections.Hashtable();
			recordsaffected=0;
			System.Data.DataTable table1=null;
			// Unfiltered read, so every employee's rows for every tax level and tax ID come back.
			table1=dbconnection.ExecuteScan("__paramEmpTaxTableName","",hashtable1,hashtable2,collection1,hashtable3,Sage.LiveCode.CodeSpace.LockAction.None,"");
			dataset1.Tables.Add(table1);
			if(table1!=null)
			{
				dataset1.Tables[0].DefaultView.Sort="";
				recordsaffected=dataset1.Tables[0].Rows.Count;
			}
			return dataset1;
		}

                
		/// <summary>
		/// The argument names the employee pay table. Rows are read for all employees and pay IDs.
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
			System.Data.DataSet dataset1=new System.Data.DataSet();
			System.Collections.Specialized.StringCollection collection1=new System.Collections.Specialized.StringCollection();
			collection1.Add("EPEMPID");
			collection1.Add("EPPAYID");
			collection1.Add("EPPYPAY");
			collection1.Add("EPYPAY");
			System.Collections.Hashtable hashtable1=new System.Collections.Hashtable();
			// Must match the table argument "__paramEmpPayTableName" passed to ExecuteScan below.
			hashtable1.Add("__paramEmpPayTableName",__paramEmpPayTableName);
			System.Collections.Hashtable hashtable2=new System.Collections.Hashtable();
			System.Collections.Hashtable hashtable3=new System.Collections.Hashtable();
			recordsaffected=0;
			System.Data.DataTable table1=null;
			table1=dbconnection.ExecuteScan("__paramEmpPayTableName","",hashtable1,hashtable2,collection1,hashtable3,Sage.LiveCode.CodeSpace.LockAction.None,"");
			dataset1.Tables.Add(table1);
			if(table1!=null)
			{
				dataset1.Tables[0].DefaultView.Sort="";
				recordsaffected=dataset1.Tables[0].Rows.Count;
			}
			return dataset1;
		}
		/// <summary>
		/// The argument names the employee fringe table. Rows are read for all employees and fringe
		/// IDs.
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
			System.Data.DataSet dataset1=new System.Data.DataSet();
			System.Collections.Specialized.StringCollection collection1=new System.Collections.Specialized.StringCollection();
			collection1.Add("EFEMPID");
			collection1.Add("EFFRGID");
			collection1.Add("EFAMT");
			collection1.Add("EFPYFRG");
			collection1.Add("EFYFRG");
			System.Collections.Hashtable hashtable1=new System.Collections.Hashtable();
			// Must match the table argument "__paramEmpFringeTableName" passed to ExecuteScan
			// below.
			hashtable1.Add("__paramEmpFringeTableName",__paramEmpFringeTableName);
			System.Collections.Hashtable hashtable2=new System.Collections.Hashtable();
			System.Collections.Hashtable hashtable3=new System.Collections.Hashtable();
			recordsaffected=0;
			System.Data.DataTable table1=null;
			table1=dbconnection.ExecuteScan("__paramEmpFringeTableName","",hashtable1,hashtable2,collection1,hashtable3,Sage.LiveCode.CodeSpace.LockAction.None,"");
			dataset1.Tables.Add(table1);
			if(table1!=null)
			{
				dataset1.Tables[0].DefaultView.Sort="";
				recordsaffected=dataset1.Tables[0].Rows.Count;
			}
			return dataset1;
		}

        /// <summary>
        /// The argument names the employee deduction table. Rows are read for all employees and
        /// deduction IDs.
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
			System.Data.DataSet dataset1=new System.Data.DataSet();
			System.Collections.Specialized.StringCollection collection1=new System.Collections.Specialized.StringCollection();
			collection1.Add("EDEMPID");
			collection1.Add("EDDEDID");
			collection1.Add("EDPYDED");
			collection1.Add("EDYDED");
			System.Collections.Hashtable hashtable1=new System.Collections.Hashtable();
			// Must match the table argument "__paramEmpDeductTableName" passed to ExecuteScan
			// below.
			hashtable1.Add("__paramEmpDeductTableName",__paramEmpDeductTableName);
			System.Collections.Hashtable hashtable2=new System.Collections.Hashtable();
			System.Collections.Hashtable hashtable3=new System.Collections.Hashtable();
			recordsaffected=0;
			System.Data.DataTable table1=null;
			table1=dbconnection.ExecuteScan("__paramEmpDeductTableName","",hashtable1,hashtable2,collection1,hashtable3,Sage.LiveCode.CodeSpace.LockAction.None,"");
			dataset1.Tables.Add(table1);
			if(table1!=null)
			{
				dataset1.Tables[0].DefaultView.Sort="";
				recordsaffected=dataset1.Tables[0].Rows.Count;
			}
			return dataset1;
		}
		/// <summary>
		/// The DISTINCT in the query text is not done by the scan. It is applied to the result
		/// after the rows are read.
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
			System.Data.DataSet dataset1=new System.Data.DataSet();
			System.Collections.Specialized.StringCollection collection1=new System.Collections.Specialized.StringCollection();
			collection1.Add("ETTXID");
			System.Collections.Hashtable hashtable1=new System.Collections.Hashtable();
			hashtable1.Add("__paramEmpTaxTableName",__paramEmpTaxTableName);
			System.Collections.Hashtable hashtable2=new System.Collections.Hashtable();
			System.Collections.Hashtable hashtable3=new System.Collections.Hashtable();
			recordsaffected=0;
			System.Data.DataTable table1=null;
			// This scan reads ETTXID from every row, duplicates included.
			table1=dbconnection.ExecuteScan("__paramEmpTaxTableName","",hashtable1,hashtable2,collection1,hashtable3,Sage.LiveCode.CodeSpace.LockAction.None,"");
			dataset1.Tables.Add(table1);
			if(table1!=null)
			{
				// ApplyDistinct replaces dataset1, so the sort reset and the row count below work
				// on the de-duplicated table. Counting before this line would include duplicates:
				// ETTXID rows FED, FED, ST1 give 2 here rather than 3.
				dataset1=Sage.LiveCode.CodeSpace.Distinct.ApplyDistinct(dataset1);
				dataset1.Tables[0].DefaultView.Sort="";
				recordsaffected=dataset1.Tables[0].Rows.Count;
			}
			return dataset1;
		}
		
		/// <summary>
		/// Despite its name, the argument is the name of the table that TGFEID1 is read from, as in
		/// the employee queries. It is not an employer ID value.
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
			System.Data.DataSet dataset1=new System.Data.DataSet();
			System.Collections.Specialized.StringCollection collection1=new System.Collections.Specialized.StringCollection();
			collection1.Add("TGFEID1");
			System.Collections.Hashtable hashtable1=new System.Collections.Hashtable();
			// Must match the table argument "__paramPRM_FedEmployerId" passed to ExecuteScan
			// below.
			hashtable1.Add("__paramPRM_FedEmployerId",__paramPRM_FedEmployerId);
			System.Collections.Hashtable hashtable2=new System.Collections.Hashtable();
			System.Collections.Hashtable hashtable3=new System.Collections.Hashtable();
			recordsaffected=0;
			System.Data.DataTable table1=null;
			// There is no filter, so callers get one TGFEID1 for each row of the chosen table.
			table1=dbconnection.ExecuteScan("__paramPRM_FedEmployerId","",hashtable1,hashtable2,collection1,hashtable3,Sage.LiveCode.CodeSpace.LockAction.None,"");
			dataset1.Tables.Add(table1);
			if(table1!=null)
			{
				dataset1.Tables[0].DefaultView.Sort="";
				recordsaffected=dataset1.Tables[0].Rows.Count;
			}
			return dataset1;
		}

		/// <summary>
		/// The argument names the payroll controls table to read. spGetACADefaults uses the same
		/// parameter and key.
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
			System.Data.DataSet dataset1=new System.Data.DataSet();
			System.Collections.Specialized.StringCollection collection1=new System.Collections.Specialized.StringCollection();
			collection1.Add("CURYR");
			System.Collections.Hashtable hashtable1=new System.Collections.Hashtable();
			// Must match the table argument "__paramPRM_PayrollControls" passed to ExecuteScan
			// below.
			hashtable1.Add("__paramPRM_PayrollControls",__paramPRM_PayrollControls);
			System.Collections.Hashtable hashtable2=new System.Collections.Hashtable();
			System.Collections.Hashtable hashtable3=new System.Collections.Hashtable();
			recordsaffected=0;
			System.Data.DataTable table1=null;
			// Unfiltered, so there is one CURYR for each controls row, just as spLastPRBatch
			// returns one LASTBAT for each row.
			table1=dbconnection.ExecuteScan("__paramPRM_PayrollControls","",hashtable1,hashtable2,collection1,hashtable3,Sage.LiveCode.CodeSpace.LockAction.None,"");
			dataset1.Tables.Add(table1);
			if(table1!=null)
			{
				dataset1.Tables[0].DefaultView.Sort="";
				recordsaffected=dataset1.Tables[0].Rows.Count;
			}
			return dataset1;
		}

		/// <summary>
		/// Reads the four health-coverage reporting defaults from the payroll controls table named
		/// by the argument.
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
			System.Data.DataSet dataset1=new System.Data.DataSet();
			System.Collections.Specialized.StringCollection collection1=new System.Collections.Specialized.StringCollection();
			collection1.Add("DDEFCOD");
			collection1.Add("DDEFCST");
			collection1.Add("DSAFHBR");
			collection1.Add("DPOLORG");
			System.Collections.Hashtable hashtable1=new System.Collections.Hashtable();
			// Same key as in spGetCurrentYear. It must match the table argument passed to
			// ExecuteScan below.
			hashtable1.Add("__paramPRM_PayrollControls",__paramPRM_PayrollControls);
			System.Collections.Hashtable hashtable2=new System.Collections.Hashtable();
			System.Collections.Hashtable hashtable3=new System.Collections.Hashtable();
			recordsaffected=0;
			System.Data.DataTable table1=null;
			// Unfiltered, so there is one set of defaults for each controls row.
			table1=dbconnection.ExecuteScan("__paramPRM_PayrollControls","",hashtable1,hashtable2,collection1,hashtable3,Sage.LiveCode.CodeSpace.LockAction.None,"");
			dataset1.Tables.Add(table1);
			if(table1!=null)
			{
				dataset1.Tables[0].DefaultView.Sort="";
				recordsaffected=dataset1.Tables[0].Rows.Count;
			}
			return dataset1;
		}
	}
}

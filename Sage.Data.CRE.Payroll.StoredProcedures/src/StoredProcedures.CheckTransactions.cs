/*
 * Serves payroll check, tax, deduction, fringe, pay, distribution, time and tax-code tables
 * through static stored-procedure methods, each of which runs exactly one filtered scan through an
 * IDataBridge and wraps the resulting DataTable in a new DataSet. Every method follows the same
 * path: reject a null bridge, build a column-name list, put the caller's values into a Hashtable
 * keyed by "__param" names, call ExecuteScan with a filter string and a sort column, add the table
 * to the DataSet, then set the default view's sort and report the row count through
 * recordsaffected. The attributes on each method record its column list, call string, original
 * query, aliases and table name, and the filter and sort arguments in the body repeat that query's
 * WHERE and ORDER BY clauses. No state is shared between methods, since each call allocates its
 * own collections, so the methods can be called in any order.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Specialized;
using Sage.Data.CRE.Interfaces;
using Sage.Data.CRE.Diagnostics;

namespace Sage.Data.CRE.Payroll
{
	public partial class StoredProcedures
	{
		/// <param name="dbconnection">IDataBridge pointer</param>
		/// <param name="recordsaffected">Number of rows affected by the stored procedure.</param>
		/// <returns>
		/// Created DataSet/
		/// </returns>
		[StoredProcedureColumnsAttribute(new string[] {"CKEMPID",
						"CKDATE",
						"CKPEDT",
						"CKCSEQ",
						"CKSTAT",
						"CKEIHRS",
						"CKPERS",
						"CKREGH",
						"CKOTH",
						"CKGROSS",
						"CKNET",
						"CKDED",
						"CKDAYS",
						"CKWEEKS"})]
		[StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetCurrentCheckTable [!String:PRT_CUR_CheckTableName:Default:@PRT_CUR_CheckTableName], [!String:startDate:Default:@startDate], [!String:endDate:Default:@endDate]")]
		[StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spGetCurrentCheckTable(@PRT_CUR_CheckTableName String, @startDate String, @endDate String) AS SELECT CKEMPID, CKDATE, CKPEDT, CKCSEQ, CKSTAT, CKEIHRS, CKPERS, CKREGH, CKOTH, CKGROSS, CKNET, CKDED, CKDAYS, CKWEEKS FROM @PRT_CUR_CheckTableName<PRT_CURRENT_CHECK> WHERE CKDATE >=  @startDate and CKDATE <= @endDate ORDER BY CKDATE")]
		[StoredProcedureAliasInformationAttribute(new String[] {"CKEMPID",
														"CKDATE",
														"CKPEDT",
														"CKCSEQ",
														"CKSTAT",
														"CKEIHRS",
														"CKPERS",
														"CKREGH",
														"CKOTH",
														"CKGROSS",
														"CKNET",
														"CKDED",
														"CKDAYS",
														"CKWEEKS"}, 
													new String[] {"CKEMPID",
														"CKDATE",
														"CKPEDT",
														"CKCSEQ",
														"CKSTAT",
														"CKEIHRS",
														"CKPERS",
														"CKREGH",
														"CKOTH",
														"CKGROSS",
														"CKNET",
														"CKDED",
														"CKDAYS",
														"CKWEEKS"}, 
													new string[] {"__paramPRT_CUR_CheckTableName<PRT_CURRENT_CHECK>"},
													new string[] {"__paramPRT_CUR_CheckTableName<PRT_CURRENT_CHECK>"})]
		[StoredProcedureTableNameAttribute("__paramPRT_CUR_CheckTableName<PRT_CURRENT_CHECK>")]
		public static DataSet spGetCurrentCheckTable(string __paramPRT_CUR_CheckTableName,
			string __paramstartDate,
			string __paramendDate,
			IDataBridge dbconnection, out int recordsaffected)
		{
			// A null bridge is rejected before anything is allocated, so the caller gets a
			// StoredProcedureException rather than a half-built DataSet. Every method in this
			// class opens with the same check and the same message.
			if (dbconnection == null)
				throw new StoredProcedureException("Bad Connection");

			// Allocate the DataSet that'll be returned
			DataSet ds = new DataSet();

			// Build the column name collection
			StringCollection colnames = new StringCollection();
			// These fourteen names match, in order, the StoredProcedureColumns attribute, both
			// arrays of the alias attribute and the SELECT list of the original query. Adding or
			// dropping a column means changing all of those places together.
			colnames.Add("CKEMPID");
			colnames.Add("CKDATE");
			colnames.Add("CKPEDT");
			colnames.Add("CKCSEQ");
			colnames.Add("CKSTAT");
			colnames.Add("CKEIHRS");
			colnames.Add("CKPERS");
			colnames.Add("CKREGH");
			colnames.Add("CKOTH");
			colnames.Add("CKGROSS");
			colnames.Add("CKNET");
			colnames.Add("CKDED");
			colnames.Add("CKDAYS");
			colnames.Add("CKWEEKS");

			// Each key carries the "__param" prefix and matches the method parameter it holds.
			// Hashtable.Add throws on a repeated key, so each key may be added only once. The
			// table-name entry carries the caller's real table name, and the two date entries feed
			// the filter text.
			System.Collections.Hashtable parameters = new System.Collections.Hashtable();
			parameters.Add("__paramPRT_CUR_CheckTableName",
				__paramPRT_CUR_CheckTableName);
			parameters.Add("__paramstartDate",
				__paramstartDate);
			parameters.Add("__paramendDate",
				__paramendDate);

			// Both tables are left empty: no not-equal conditions are sent, and no column is
			// renamed. This agrees with the alias attribute, which maps every column to the same
			// name.
			System.Collections.Hashtable notEqualParameters = new System.Collections.Hashtable();
			System.Collections.Hashtable columnAliases = new System.Collections.Hashtable();

			// An out parameter must be assigned before the method returns. Setting it to zero
			// first gives it a value even when the guarded block below does not run.
			recordsaffected = 0; // Initialize the recordsaffected to zero
			DataTable retTable = null; // Allocate the table that will be returned
			// The first argument and the names inside the filter text are keys of parameters, not
			// literal values. The real table name, start date and end date travel in the
			// hashtable, so these strings must match the keys added above exactly, or the
			// placeholder has nothing to pair with.
			retTable = dbconnection.ExecuteScan("__paramPRT_CUR_CheckTableName", " CKDATE >= __paramstartDate" +
				"   AND   CKDATE <= __paramendDate ", parameters, notEqualParameters, colnames, columnAliases, LockAction.NOLOCK, "CKDATE");
			// The scan result becomes the DataSet's only table, which is why the lines below can
			// reach it as ds.Tables[0].
			ds.Tables.Add(retTable);

			// The view sort and the row count are applied only inside this guard, that is, only
			// when the scan produced a table.
			if(retTable != null)
			{
			
				// Setting DefaultView.Sort orders only the view, not the Rows collection. Code
				// that enumerates DefaultView sees rows ascending by CKDATE, the same column
				// passed as the sort argument to ExecuteScan and named in the ORDER BY of the
				// original query.
				ds.Tables[0].DefaultView.Sort = "CKDATE";
				// recordsaffected counts the rows read into the result, not rows changed. Both
				// bounds in the filter are inclusive (>= and <=), so a check whose CKDATE equals
				// endDate is counted. For example, three checks inside the range yield three rows
				// and a value of 3.
				recordsaffected = ds.Tables[0].Rows.Count;
			}
			// A DataSet is returned even when the range matched nothing. Callers should look at
			// recordsaffected or the row count to learn whether any rows came back.
			return ds;
		}


		/// <param name="dbconnection">IDataBridge pointer</param>
		/// <param name="recordsaffected">Number of rows affected by the stored procedure.</param>
		/// <returns>
		/// Created DataSet/
		/// </returns>
		[StoredProcedureColumnsAttribute(new string[] {"*"})]
		[StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetCurrentCheckTableDOL [!String:PRT_CUR_CheckTableName:Default:@PRT_CUR_CheckTableName], [!String:endDate:Default:@endDate]")]
		[StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spGetCurrentCheckTableDOL(@PRT_CUR_CheckTableName String, @endDate String) AS SELECT * FROM @PRT_CUR_CheckTableName<PRT_CURRENT_CHECK> WHERE CKPEDT = @endDate ORDER BY CKDATE")]
		[StoredProcedureAliasInformationAttribute(new String[] {"*"}, 
													new String[] {"*"}, 
													new string[] {"__paramPRT_CUR_CheckTableName<PRT_CURRENT_CHECK>"},
													new string[] {"__paramPRT_CUR_CheckTableName<PRT_CURRENT_CHECK>"})]
		[StoredProcedureTableNameAttribute("__paramPRT_CUR_CheckTableName<PRT_CURRENT_CHECK>")]
		public static DataSet spGetCurrentCheckTableDOL(string __paramPRT_CUR_CheckTableName,
			string __paramendDate,
			IDataBridge dbconnection, out int recordsaffected)
		{
			// This is the same connection guard as in spGetCurrentCheckTable. The exception is
			// thrown before the out parameter is assigned, and that is allowed because the method
			// exits by throwing.
			if (dbconnection == null)
				throw new StoredProcedureException("Bad Connection");

			// Allocate the DataSet that'll be returned
			DataSet ds = new DataSet();

			// Build the column name collection
			StringCollection colnames = new StringCollection();

			// The column collection above is left empty, which matches the "*" entry in this
			// method's column and alias attributes. The methods that list named columns fill it
			// instead. Only two keys are needed here, because this query has no start date.
			System.Collections.Hashtable parameters = new System.Collections.Hashtable();
			parameters.Add("__paramPRT_CUR_CheckTableName",
				__paramPRT_CUR_CheckTableName);
			parameters.Add("__paramendDate",
				__paramendDate);

			// The not-equal and alias tables are empty here too, so the equality in the filter is
			// the only condition sent with the scan.
			System.Collections.Hashtable notEqualParameters = new System.Collections.Hashtable();
			System.Collections.Hashtable columnAliases = new System.Collections.Hashtable();

			recordsaffected = 0; // Initialize the recordsaffected to zero
			DataTable retTable = null; // Allocate the table that will be returned
			// The filter is a single equality on CKPEDT, not a CKDATE range, so only rows whose
			// CKPEDT equals endDate exactly are returned. The sort argument is still CKDATE,
			// matching ORDER BY CKDATE in the original query. Both "__param" names in the filter
			// must match the keys added above.
			retTable = dbconnection.ExecuteScan("__paramPRT_CUR_CheckTableName", " CKPEDT = __paramendDate ", parameters, notEqualParameters, colnames, columnAliases, LockAction.NOLOCK, "CKDATE");
			// As in every method here, the scan result is the single table of the new DataSet.
			ds.Tables.Add(retTable);

			if(retTable != null)
			{
			
				// The view sort matches the CKDATE sort argument above, so the view and the scan
				// request agree on order.
				ds.Tables[0].DefaultView.Sort = "CKDATE";
				// The count covers every check row for that one CKPEDT value; if no row carries
				// that value, it stays at zero.
				recordsaffected = ds.Tables[0].Rows.Count;
			}
			return ds;
		}


	
		/// <param name="dbconnection">IDataBridge pointer</param>
		/// <param name="recordsaffected">Number of rows affected by the stored procedure.</param>
		/// <returns>
		/// Created DataSet/
		/// </returns>
		[StoredProcedureColumnsAttribute(new string[] {"CTEMPID",
						"CTPEDT",
						"CTCSEQ",
						"CTTXID",
						"CTTXBL",
						"CTLEV",
						"CTAMT",
						"CTSUBJ",
						"CTSUIH",
						"CTSUIW",
						"CTRESST"})]
		[StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetCurrentCheckTaxTable [!String:PRT_CUR_CheckTaxTableName:Default:@PRT_CUR_CheckTaxTableName]")]
		[StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spGetCurrentCheckTaxTable(@PRT_CUR_CheckTaxTableName String) AS SELECT CTEMPID, CTPEDT, CTCSEQ, CTTXID, CTTXBL, CTLEV, CTAMT, CTSUBJ, CTSUIH, CTSUIW, CTRESST FROM @PRT_CUR_CheckTaxTableName<PRT_CURRENT_CHECK_TAX>")]
		[StoredProcedureAliasInformationAttribute(new String[] {"CTEMPID",
														"CTPEDT",
														"CTCSEQ",
														"CTTXID",
														"CTTXBL",
														"CTLEV",
														"CTAMT",
														"CTSUBJ",
														"CTSUIH",
														"CTSUIW",
														"CTRESST"}, 
													new String[] {"CTEMPID",
														"CTPEDT",
														"CTCSEQ",
														"CTTXID",
														"CTTXBL",
														"CTLEV",
														"CTAMT",
														"CTSUBJ",
														"CTSUIH",
														"CTSUIW",
														"CTRESST"}, 
													new string[] {"__paramPRT_CUR_CheckTaxTableName<PRT_CURRENT_CHECK_TAX>"},
													new string[] {"__paramPRT_CUR_CheckTaxTableName<PRT_CURRENT_CHECK_TAX>"})]
		[StoredProcedureTableNameAttribute("__paramPRT_CUR_CheckTaxTableName<PRT_CURRENT_CHECK_TAX>")]
		public static DataSet spGetCurrentCheckTaxTable(string __paramPRT_CUR_CheckTaxTableName,
			IDataBridge dbconnection, out int recordsaffected)
		{
			// A null bridge stops the call here, before any collection is built.
			if (dbconnection == null)
				throw new StoredProcedureException("Bad Connection");

			// Allocate the DataSet that'll be returned
			DataSet ds = new DataSet();

			// Build the column name collection
			StringCollection colnames = new StringCollection();
			// These eleven names mirror, in order, the column attribute, the alias attribute and
			// the SELECT list of the original query, so a change to one must be made in all of
			// them.
			colnames.Add("CTEMPID");
			colnames.Add("CTPEDT");
			colnames.Add("CTCSEQ");
			colnames.Add("CTTXID");
			colnames.Add("CTTXBL");
			colnames.Add("CTLEV");
			colnames.Add("CTAMT");
			colnames.Add("CTSUBJ");
			colnames.Add("CTSUIH");
			colnames.Add("CTSUIW");
			colnames.Add("CTRESST");

			// Only the table-name key is added, because the query has no WHERE clause that would
			// need another parameter.
			System.Collections.Hashtable parameters = new System.Collections.Hashtable();
			parameters.Add("__paramPRT_CUR_CheckTaxTableName",
				__paramPRT_CUR_CheckTaxTableName);

			System.Collections.Hashtable notEqualParameters = new System.Collections.Hashtable();
			System.Collections.Hashtable columnAliases = new System.Collections.Hashtable();

			// Zeroing the out parameter first gives it a defined value before the scan.
			recordsaffected = 0; // Initialize the recordsaffected to zero
			DataTable retTable = null; // Allocate the table that will be returned
			// The empty filter and the empty sort column mirror the original query, which has
			// neither a WHERE nor an ORDER BY. No condition or ordering is requested, and the
			// first argument is again the parameters key, not a literal table name.
			retTable = dbconnection.ExecuteScan("__paramPRT_CUR_CheckTaxTableName", "", parameters, notEqualParameters, colnames, columnAliases, LockAction.NOLOCK, "");
			ds.Tables.Add(retTable);

			if(retTable != null)
			{
			
				// Assigning an empty string clears any sort on the view, so DefaultView follows
				// the order of Rows. This matches the empty sort argument passed to the scan.
				ds.Tables[0].DefaultView.Sort = "";
				// With no filter, the count is the number of rows the scan read from the named
				// table.
				recordsaffected = ds.Tables[0].Rows.Count;
			}
			return ds;
		}


	
		/// <param name="dbconnection">IDataBridge pointer</param>
		/// <param name="recordsaffected">Number of rows affected by the stored procedure.</param>
		/// <returns>
		/// Created DataSet/
		/// </returns>
		[StoredProcedureColumnsAttribute(new string[] {"CDEMPID",
						"CDDEDID",
						"CDPEDT",
						"CDAMT"})]
		[StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetCurrentCheckDeductTable [!String:PRT_CUR_CheckDeductTableName:Default:@PRT_CUR_CheckDeductTableName]")]
		[StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spGetCurrentCheckDeductTable(@PRT_CUR_CheckDeductTableName String) AS SELECT CDEMPID, CDDEDID, CDPEDT, CDAMT FROM @PRT_CUR_CheckDeductTableName<PRT_CURRENT_CHECK_DEDUCT>")]
		[StoredProcedureAliasInformationAttribute(new String[] {"CDEMPID",
														"CDDEDID",
														"CDPEDT",
														"CDAMT"}, 
													new String[] {"CDEMPID",
														"CDDEDID",
														"CDPEDT",
														"CDAMT"}, 
													new string[] {"__paramPRT_CUR_CheckDeductTableName<PRT_CURRENT_CHECK_DEDUCT>"},
													new string[] {"__paramPRT_CUR_CheckDeductTableName<PRT_CURRENT_CHECK_DEDUCT>"})]
		[StoredProcedureTableNameAttribute("__paramPRT_CUR_CheckDeductTableName<PRT_CURRENT_CHECK_DEDUCT>")]
		public static DataSet spGetCurrentCheckDeductTable(string __paramPRT_CUR_CheckDeductTableName,
			IDataBridge dbconnection, out int recordsaffected)
		{
			if (dbconnection == null)
				throw new StoredProcedureException("Bad Connection");

			// Allocate the DataSet that'll be returned
			DataSet ds = new DataSet();

			// Build the column name collection
			StringCollection colnames = new StringCollection();
			// These four names match the column and alias attributes and the original SELECT list
			// one for one.
			colnames.Add("CDEMPID");
			colnames.Add("CDDEDID");
			colnames.Add("CDPEDT");
			colnames.Add("CDAMT");

			// The caller's table name is the only parameter. Its key must equal the first
			// ExecuteScan argument below.
			System.Collections.Hashtable parameters = new System.Collections.Hashtable();
			parameters.Add("__paramPRT_CUR_CheckDeductTableName",
				__paramPRT_CUR_CheckDeductTableName);

			System.Collections.Hashtable notEqualParameters = new System.Collections.Hashtable();
			System.Collections.Hashtable columnAliases = new System.Collections.Hashtable();

			recordsaffected = 0; // Initialize the recordsaffected to zero
			DataTable retTable = null; // Allocate the table that will be returned
			// The empty filter and empty sort follow the original query, which selects the four
			// columns without a WHERE or ORDER BY.
			retTable = dbconnection.ExecuteScan("__paramPRT_CUR_CheckDeductTableName", "", parameters, notEqualParameters, colnames, columnAliases, LockAction.NOLOCK, "");
			ds.Tables.Add(retTable);

			if(retTable != null)
			{
			
				// An empty sort string leaves the view unsorted, consistent with the empty sort
				// argument above.
				ds.Tables[0].DefaultView.Sort = "";
				// The count equals the number of deduction rows returned.
				recordsaffected = ds.Tables[0].Rows.Count;
			}
			return ds;
		}


	
		/// <param name="dbconnection">IDataBridge pointer</param>
		/// <param name="recordsaffected">Number of rows affected by the stored procedure.</param>
		/// <returns>
		/// Created DataSet/
		/// </returns>
		[StoredProcedureColumnsAttribute(new string[] {"CFEMPID",
						"CFPEDT",
						"CFCSEQ",
						"CFFRGID",
						"CFAMT",
						"CFBASIS"})]
		[StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetCurrentCheckFringeTable [!String:PRT_CUR_CheckFringeTableName:Default:@PRT_CUR_CheckFringeTableName]")]
		[StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spGetCurrentCheckFringeTable(@PRT_CUR_CheckFringeTableName String) AS SELECT CFEMPID, CFPEDT, CFCSEQ, CFFRGID, CFAMT, CFBASIS FROM @PRT_CUR_CheckFringeTableName<PRT_CURRENT_CHECK_FRINGE>")]
		[StoredProcedureAliasInformationAttribute(new String[] {"CFEMPID",
														"CFPEDT",
														"CFCSEQ",
														"CFFRGID",
														"CFAMT",
														"CFBASIS"}, 
													new String[] {"CFEMPID",
														"CFPEDT",
														"CFCSEQ",
														"CFFRGID",
														"CFAMT",
														"CFBASIS"}, 
													new string[] {"__paramPRT_CUR_CheckFringeTableName<PRT_CURRENT_CHECK_FRINGE>"},
													new string[] {"__paramPRT_CUR_CheckFringeTableName<PRT_CURRENT_CHECK_FRINGE>"})]
		[StoredProcedureTableNameAttribute("__paramPRT_CUR_CheckFringeTableName<PRT_CURRENT_CHECK_FRINGE>")]
		public static DataSet spGetCurrentCheckFringeTable(string __paramPRT_CUR_CheckFringeTableName,
			IDataBridge dbconnection, out int recordsaffected)
		{
			if (dbconnection == null)
				throw new StoredProcedureException("Bad Connection");

			// Allocate the DataSet that'll be returned
			DataSet ds = new DataSet();

			// Build the column name collection
			StringCollection colnames = new StringCollection();
			// These six names follow the same order as the attributes and the original query, and
			// the four places must stay in step.
			colnames.Add("CFEMPID");
			colnames.Add("CFPEDT");
			colnames.Add("CFCSEQ");
			colnames.Add("CFFRGID");
			colnames.Add("CFAMT");
			colnames.Add("CFBASIS");

			// There is one key, holding the caller's table name, because the query takes no other
			// input.
			System.Collections.Hashtable parameters = new System.Collections.Hashtable();
			parameters.Add("__paramPRT_CUR_CheckFringeTableName",
				__paramPRT_CUR_CheckFringeTableName);

			System.Collections.Hashtable notEqualParameters = new System.Collections.Hashtable();
			System.Collections.Hashtable columnAliases = new System.Collections.Hashtable();

			recordsaffected = 0; // Initialize the recordsaffected to zero
			DataTable retTable = null; // Allocate the table that will be returned
			// The scan passes no filter and no sort, mirroring the original query, which has
			// neither.
			retTable = dbconnection.ExecuteScan("__paramPRT_CUR_CheckFringeTableName", "", parameters, notEqualParameters, colnames, columnAliases, LockAction.NOLOCK, "");
			ds.Tables.Add(retTable);

			if(retTable != null)
			{
			
				ds.Tables[0].DefaultView.Sort = "";
				// The reported count is simply the number of rows in the returned table.
				recordsaffected = ds.Tables[0].Rows.Count;
			}
			return ds;
		}


	
		/// <param name="dbconnection">IDataBridge pointer</param>
		/// <param name="recordsaffected">Number of rows affected by the stored procedure.</param>
		/// <returns>
		/// Created DataSet/
		/// </returns>
		[StoredProcedureColumnsAttribute(new string[] {"*"})]
		[StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetCurrentCheckPayTable [!String:PRT_CUR_CheckPayTableName:Default:@PRT_CUR_CheckPayTableName]")]
		[StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spGetCurrentCheckPayTable(@PRT_CUR_CheckPayTableName String) AS SELECT * FROM @PRT_CUR_CheckPayTableName<PRT_CURRENT_CHECK_PAY>")]
		[StoredProcedureAliasInformationAttribute(new String[] {"*"}, 
													new String[] {"*"}, 
													new string[] {"__paramPRT_CUR_CheckPayTableName<PRT_CURRENT_CHECK_PAY>"},
													new string[] {"__paramPRT_CUR_CheckPayTableName<PRT_CURRENT_CHECK_PAY>"})]
		[StoredProcedureTableNameAttribute("__paramPRT_CUR_CheckPayTableName<PRT_CURRENT_CHECK_PAY>")]
		public static DataSet spGetCurrentCheckPayTable(string __paramPRT_CUR_CheckPayTableName,
			IDataBridge dbconnection, out int recordsaffected)
		{
			if (dbconnection == null)
				throw new StoredProcedureException("Bad Connection");

			// Allocate the DataSet that'll be returned
			DataSet ds = new DataSet();

			// Build the column name collection
			StringCollection colnames = new StringCollection();

			// The column collection stays empty, matching the "*" in the attributes. The table
			// name is the only parameter.
			System.Collections.Hashtable parameters = new System.Collections.Hashtable();
			parameters.Add("__paramPRT_CUR_CheckPayTableName",
				__paramPRT_CUR_CheckPayTableName);

			System.Collections.Hashtable notEqualParameters = new System.Collections.Hashtable();
			System.Collections.Hashtable columnAliases = new System.Collections.Hashtable();

			recordsaffected = 0; // Initialize the recordsaffected to zero
			DataTable retTable = null; // Allocate the table that will be returned
			// The scan passes no filter and no sort column, because the original query is a plain
			// SELECT * with no WHERE or ORDER BY.
			retTable = dbconnection.ExecuteScan("__paramPRT_CUR_CheckPayTableName", "", parameters, notEqualParameters, colnames, columnAliases, LockAction.NOLOCK, "");
			ds.Tables.Add(retTable);

			if(retTable != null)
			{
			
				ds.Tables[0].DefaultView.Sort = "";
				// The count is the number of rows in the returned table.
				recordsaffected = ds.Tables[0].Rows.Count;
			}
			return ds;
		}


	
		/// <param name="dbconnection">IDataBridge pointer</param>
		/// <param name="recordsaffected">Number of rows affected by the stored procedure.</param>
		/// <returns>
		/// Created DataSet/
		/// </returns>
		[StoredProcedureColumnsAttribute(new string[] {"*"})]
		[StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetCurrentDailyDistTableDOL [!String:PRT_CUR_DailyDistTableName:Default:@PRT_CUR_DailyDistTableName], [!String:endDate:Default:@endDate]")]
		[StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spGetCurrentDailyDistTableDOL(@PRT_CUR_DailyDistTableName String, @endDate String) AS SELECT * FROM @PRT_CUR_DailyDistTableName<PRT_CURRENT_DAILY_DIST> WHERE DDPEDT = @endDate")]
		[StoredProcedureAliasInformationAttribute(new String[] {"*"}, 
													new String[] {"*"}, 
													new string[] {"__paramPRT_CUR_DailyDistTableName<PRT_CURRENT_DAILY_DIST>"},
													new string[] {"__paramPRT_CUR_DailyDistTableName<PRT_CURRENT_DAILY_DIST>"})]
		[StoredProcedureTableNameAttribute("__paramPRT_CUR_DailyDistTableName<PRT_CURRENT_DAILY_DIST>")]
		public static DataSet spGetCurrentDailyDistTableDOL(string __paramPRT_CUR_DailyDistTableName,
			string __paramendDate,
			IDataBridge dbconnection, out int recordsaffected)
		{
			if (dbconnection == null)
				throw new StoredProcedureException("Bad Connection");

			// Allocate the DataSet that'll be returned
			DataSet ds = new DataSet();

			// Build the column name collection
			StringCollection colnames = new StringCollection();

			// The column collection is left empty to match the "*" attributes. The table name and
			// the end date are the two keys used by the call below.
			System.Collections.Hashtable parameters = new System.Collections.Hashtable();
			parameters.Add("__paramPRT_CUR_DailyDistTableName",
				__paramPRT_CUR_DailyDistTableName);
			parameters.Add("__paramendDate",
				__paramendDate);

			System.Collections.Hashtable notEqualParameters = new System.Collections.Hashtable();
			System.Collections.Hashtable columnAliases = new System.Collections.Hashtable();

			recordsaffected = 0; // Initialize the recordsaffected to zero
			DataTable retTable = null; // Allocate the table that will be returned
			// Rows are kept only when DDPEDT equals endDate exactly, as in the original query.
			// Because that query has no ORDER BY, the sort argument is empty, unlike
			// spGetCurrentCheckTableDOL, which sorts by CKDATE.
			retTable = dbconnection.ExecuteScan("__paramPRT_CUR_DailyDistTableName", " DDPEDT = __paramendDate ", parameters, notEqualParameters, colnames, columnAliases, LockAction.NOLOCK, "");
			ds.Tables.Add(retTable);

			if(retTable != null)
			{
			
				// The empty sort here corresponds to the missing ORDER BY in the original query.
				ds.Tables[0].DefaultView.Sort = "";
				// The count covers only the rows that share the given DDPEDT value.
				recordsaffected = ds.Tables[0].Rows.Count;
			}
			return ds;
		}


	
		/// <param name="dbconnection">IDataBridge pointer</param>
		/// <param name="recordsaffected">Number of rows affected by the stored procedure.</param>
		/// <returns>
		/// Created DataSet/
		/// </returns>
		[StoredProcedureColumnsAttribute(new string[] {"*"})]
		[StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetCurrentTimeTableDOL [!String:PRT_CUR_TimeTableName:Default:@PRT_CUR_TimeTableName]")]
		[StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spGetCurrentTimeTableDOL(@PRT_CUR_TimeTableName String) AS SELECT * FROM @PRT_CUR_TimeTableName<PRT_CURRENT_TIME>")]
		[StoredProcedureAliasInformationAttribute(new String[] {"*"}, 
													new String[] {"*"}, 
													new string[] {"__paramPRT_CUR_TimeTableName<PRT_CURRENT_TIME>"},
													new string[] {"__paramPRT_CUR_TimeTableName<PRT_CURRENT_TIME>"})]
		[StoredProcedureTableNameAttribute("__paramPRT_CUR_TimeTableName<PRT_CURRENT_TIME>")]
		public static DataSet spGetCurrentTimeTableDOL(string __paramPRT_CUR_TimeTableName,
			IDataBridge dbconnection, out int recordsaffected)
		{
			if (dbconnection == null)
				throw new StoredProcedureException("Bad Connection");

			// Allocate the DataSet that'll be returned
			DataSet ds = new DataSet();

			// Build the column name collection
			StringCollection colnames = new StringCollection();

			// Unlike the other two methods whose names end in DOL, this one takes no end date, so
			// the table name is its only parameter key.
			System.Collections.Hashtable parameters = new System.Collections.Hashtable();
			parameters.Add("__paramPRT_CUR_TimeTableName",
				__paramPRT_CUR_TimeTableName);

			System.Collections.Hashtable notEqualParameters = new System.Collections.Hashtable();
			System.Collections.Hashtable columnAliases = new System.Collections.Hashtable();

			recordsaffected = 0; // Initialize the recordsaffected to zero
			DataTable retTable = null; // Allocate the table that will be returned
			// The empty filter matches the original query, which has no WHERE clause, so this
			// method applies no date condition.
			retTable = dbconnection.ExecuteScan("__paramPRT_CUR_TimeTableName", "", parameters, notEqualParameters, colnames, columnAliases, LockAction.NOLOCK, "");
			ds.Tables.Add(retTable);

			if(retTable != null)
			{
			
				ds.Tables[0].DefaultView.Sort = "";
				// The count is the number of rows in the returned table.
				recordsaffected = ds.Tables[0].Rows.Count;
			}
			return ds;
		}


	
		/// <param name="dbconnection">IDataBridge pointer</param>
		/// <param name="recordsaffected">Number of rows affected by the stored procedure.</param>
		/// <returns>
		/// Created DataSet/
		/// </returns>
		[StoredProcedureColumnsAttribute(new string[] {"*"})]
		[StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetHistoryCheckTable [!String:PRT_HIST_CheckTableName:Default:@PRT_HIST_CheckTableName]")]
		[StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spGetHistoryCheckTable(@PRT_HIST_CheckTableName String) AS SELECT * FROM @PRT_HIST_CheckTableName<PRT_HISTORY_CHECK>")]
		[StoredProcedureAliasInformationAttribute(new String[] {"*"}, 
													new String[] {"*"}, 
													new string[] {"__paramPRT_HIST_CheckTableName<PRT_HISTORY_CHECK>"},
													new string[] {"__paramPRT_HIST_CheckTableName<PRT_HISTORY_CHECK>"})]
		[StoredProcedureTableNameAttribute("__paramPRT_HIST_CheckTableName<PRT_HISTORY_CHECK>")]
		public static DataSet spGetHistoryCheckTable(string __paramPRT_HIST_CheckTableName,
			IDataBridge dbconnection, out int recordsaffected)
		{
			if (dbconnection == null)
				throw new StoredProcedureException("Bad Connection");

			// Allocate the DataSet that'll be returned
			DataSet ds = new DataSet();

			// Build the column name collection
			StringCollection colnames = new StringCollection();

			// The column collection is empty, matching the "*" attributes. The caller's table name
			// is stored under the key that the scan call names below.
			System.Collections.Hashtable parameters = new System.Collections.Hashtable();
			parameters.Add("__paramPRT_HIST_CheckTableName",
				__paramPRT_HIST_CheckTableName);

			System.Collections.Hashtable notEqualParameters = new System.Collections.Hashtable();
			System.Collections.Hashtable columnAliases = new System.Collections.Hashtable();

			recordsaffected = 0; // Initialize the recordsaffected to zero
			DataTable retTable = null; // Allocate the table that will be returned
			// The scan passes no filter and no sort, mirroring the plain SELECT * in the original
			// query.
			retTable = dbconnection.ExecuteScan("__paramPRT_HIST_CheckTableName", "", parameters, notEqualParameters, colnames, columnAliases, LockAction.NOLOCK, "");
			ds.Tables.Add(retTable);

			if(retTable != null)
			{
			
				ds.Tables[0].DefaultView.Sort = "";
				// The count is the number of rows the scan returned.
				recordsaffected = ds.Tables[0].Rows.Count;
			}
			return ds;
		}


	
		/// <param name="dbconnection">IDataBridge pointer</param>
		/// <param name="recordsaffected">Number of rows affected by the stored procedure.</param>
		/// <returns>
		/// Created DataSet/
		/// </returns>
		[StoredProcedureColumnsAttribute(new string[] {"*"})]
		[StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetHistoryCheckTaxTable [!String:PRT_HIST_CheckTaxTableName:Default:@PRT_HIST_CheckTaxTableName]")]
		[StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spGetHistoryCheckTaxTable(@PRT_HIST_CheckTaxTableName String) AS SELECT * FROM @PRT_HIST_CheckTaxTableName<PRT_HISTORY_CHECK_TAX>")]
		[StoredProcedureAliasInformationAttribute(new String[] {"*"}, 
													new String[] {"*"}, 
													new string[] {"__paramPRT_HIST_CheckTaxTableName<PRT_HISTORY_CHECK_TAX>"},
													new string[] {"__paramPRT_HIST_CheckTaxTableName<PRT_HISTORY_CHECK_TAX>"})]
		[StoredProcedureTableNameAttribute("__paramPRT_HIST_CheckTaxTableName<PRT_HISTORY_CHECK_TAX>")]
		public static DataSet spGetHistoryCheckTaxTable(string __paramPRT_HIST_CheckTaxTableName,
			IDataBridge dbconnection, out int recordsaffected)
		{
			if (dbconnection == null)
				throw new StoredProcedureException("Bad Connection");

			// Allocate the DataSet that'll be returned
			DataSet ds = new DataSet();

			// Build the column name collection
			StringCollection colnames = new StringCollection();

			// This is the same single-key pattern as the other "*" methods, so the key must match
			// the first scan argument below.
			System.Collections.Hashtable parameters = new System.Collections.Hashtable();
			parameters.Add("__paramPRT_HIST_CheckTaxTableName",
				__paramPRT_HIST_CheckTaxTableName);

			System.Collections.Hashtable notEqualParameters = new System.Collections.Hashtable();
			System.Collections.Hashtable columnAliases = new System.Collections.Hashtable();

			recordsaffected = 0; // Initialize the recordsaffected to zero
			DataTable retTable = null; // Allocate the table that will be returned
			// An empty filter and an empty sort column correspond to the original query, which has
			// no WHERE or ORDER BY.
			retTable = dbconnection.ExecuteScan("__paramPRT_HIST_CheckTaxTableName", "", parameters, notEqualParameters, colnames, columnAliases, LockAction.NOLOCK, "");
			ds.Tables.Add(retTable);

			if(retTable != null)
			{
			
				ds.Tables[0].DefaultView.Sort = "";
				// The count is the number of tax rows in the returned table.
				recordsaffected = ds.Tables[0].Rows.Count;
			}
			return ds;
		}


	
		/// <param name="dbconnection">IDataBridge pointer</param>
		/// <param name="recordsaffected">Number of rows affected by the stored procedure.</param>
		/// <returns>
		/// Created DataSet/
		/// </returns>
		[StoredProcedureColumnsAttribute(new string[] {"*"})]
		[StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetHistoryCheckPayTable [!String:PRT_HIST_CheckPayTableName:Default:@PRT_HIST_CheckPayTableName]")]
		[StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spGetHistoryCheckPayTable(@PRT_HIST_CheckPayTableName String) AS SELECT * FROM @PRT_HIST_CheckPayTableName<PRT_HISTORY_CHECK_PAY>")]
		[StoredProcedureAliasInformationAttribute(new String[] {"*"}, 
													new String[] {"*"}, 
													new string[] {"__paramPRT_HIST_CheckPayTableName<PRT_HISTORY_CHECK_PAY>"},
													new string[] {"__paramPRT_HIST_CheckPayTableName<PRT_HISTORY_CHECK_PAY>"})]
		[StoredProcedureTableNameAttribute("__paramPRT_HIST_CheckPayTableName<PRT_HISTORY_CHECK_PAY>")]
		public static DataSet spGetHistoryCheckPayTable(string __paramPRT_HIST_CheckPayTableName,
			IDataBridge dbconnection, out int recordsaffected)
		{
			if (dbconnection == null)
				throw new StoredProcedureException("Bad Connection");

			// Allocate the DataSet that'll be returned
			DataSet ds = new DataSet();

			// Build the column name collection
			StringCollection colnames = new StringCollection();

			// Only the table-name key is added, and the column collection is left empty to match
			// the "*" attributes.
			System.Collections.Hashtable parameters = new System.Collections.Hashtable();
			parameters.Add("__paramPRT_HIST_CheckPayTableName",
				__paramPRT_HIST_CheckPayTableName);

			System.Collections.Hashtable notEqualParameters = new System.Collections.Hashtable();
			System.Collections.Hashtable columnAliases = new System.Collections.Hashtable();

			recordsaffected = 0; // Initialize the recordsaffected to zero
			DataTable retTable = null; // Allocate the table that will be returned
			// No filter and no sort are sent, as in the original query.
			retTable = dbconnection.ExecuteScan("__paramPRT_HIST_CheckPayTableName", "", parameters, notEqualParameters, colnames, columnAliases, LockAction.NOLOCK, "");
			ds.Tables.Add(retTable);

			if(retTable != null)
			{
			
				ds.Tables[0].DefaultView.Sort = "";
				// The count is the number of rows in the returned table.
				recordsaffected = ds.Tables[0].Rows.Count;
			}
			return ds;
		}


	
		/// <param name="dbconnection">IDataBridge pointer</param>
		/// <param name="recordsaffected">Number of rows affected by the stored procedure.</param>
		/// <returns>
		/// Created DataSet/
		/// </returns>
		[StoredProcedureColumnsAttribute(new string[] {"TXID",
						"TXDESC",
						"TXLEV"})]
		[StoredProcedureCallAttribute("call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spGetStateAndLocalTaxes ")]
		[StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spGetStateAndLocalTaxes() AS SELECT TXID, TXDESC, TXLEV FROM PRX_TAX_TAX WHERE TXLEV = 2 OR TXLEV = 3")]
		[StoredProcedureAliasInformationAttribute(new String[] {"TXID",
														"TXDESC",
														"TXLEV"}, 
													new String[] {"TXID",
														"TXDESC",
														"TXLEV"}, 
													new string[] {"PRX_TAX_TAX"},
													new string[] {"PRX_TAX_TAX"})]
		[StoredProcedureTableNameAttribute("PRX_TAX_TAX")]
		public static DataSet spGetStateAndLocalTaxes(
			IDataBridge dbconnection, out int recordsaffected)
		{
			// This method has no table-name parameter, but it still refuses a null bridge before
			// building anything.
			if (dbconnection == null)
				throw new StoredProcedureException("Bad Connection");

			// Allocate the DataSet that'll be returned
			DataSet ds = new DataSet();

			// Build the column name collection
			StringCollection colnames = new StringCollection();
			// These three names match the column attribute, the alias attribute and the SELECT
			// list of the original query, in that order.
			colnames.Add("TXID");
			colnames.Add("TXDESC");
			colnames.Add("TXLEV");

			// The parameters table stays empty because the method takes no caller values. The
			// first scan argument below is the fixed table name that appears in the table-name
			// attribute, not a "__param" key.
			System.Collections.Hashtable parameters = new System.Collections.Hashtable();

			System.Collections.Hashtable notEqualParameters = new System.Collections.Hashtable();
			System.Collections.Hashtable columnAliases = new System.Collections.Hashtable();

			recordsaffected = 0; // Initialize the recordsaffected to zero
			DataTable retTable = null; // Allocate the table that will be returned
			// The filter spells out the two TXLEV values from the original query's OR condition,
			// written as literals instead of parameter names. Rows with any other TXLEV value are
			// excluded.
			retTable = dbconnection.ExecuteScan("PRX_TAX_TAX", " TXLEV = 2  " +
				" OR   TXLEV = 3 ", parameters, notEqualParameters, colnames, columnAliases, LockAction.NOLOCK, "");
			ds.Tables.Add(retTable);

			if(retTable != null)
			{
			
				// The empty sort matches the original query, which has no ORDER BY.
				ds.Tables[0].DefaultView.Sort = "";
				// The count is the number of rows whose TXLEV is one of the two listed values.
				recordsaffected = ds.Tables[0].Rows.Count;
			}
			// As in every method above, the DataSet is returned whether or not any rows matched.
			return ds;
		}


	}
}

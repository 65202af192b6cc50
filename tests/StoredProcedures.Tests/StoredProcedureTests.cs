/*
 * Runs the payroll stored procedures on a fresh sample company folder for each test, through a
 * DataBridge over an open CompanyDatabase, and checks the results against the sample data. The
 * constructor creates the folder and opens the database, and Dispose closes the database before
 * deleting the folder. Each procedure returns a DataSet and reports a row count through an out
 * parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Sage.Data.CRE;
using Sage.Data.CRE.Payroll;
using Xunit;

namespace StoredProcedures.Tests
{
	/// <summary>The stored procedures (003) on a sample company folder, through the stand-in bridge.</summary>
	public class StoredProcedureTests : IDisposable
	{
		readonly string folder = Path.Combine(Path.GetTempPath(), "prsp-" + Guid.NewGuid().ToString("N"));
		readonly CompanyDatabase database;
		readonly DataBridge bridge;

		public StoredProcedureTests()
		{
			SampleCompany.Create(folder);
			database = CompanyDatabase.Open(folder);
			bridge = new DataBridge(database);
		}

		public void Dispose()
		{
			database.Dispose();
			Directory.Delete(folder, true);
		}

		/// <summary>
		/// Returns the column's values from the first table as strings, in row order.
		/// </summary>
		static string[] Column(DataSet set, string column) => set.Tables[0].Rows.Cast<DataRow>().Select(r => r[column].ToString()).ToArray();

		[Fact]
		public void CommandRunsProcedureAsTheDataEngineCallsIt()
		{
			// Loads the command group by name and runs one command with named parameters. The
			// column count checks that the whole tax row comes back.
			DataTable tax = CommandGroup.Load("CRE_PR_DbCommands").ExecuteQuery("GetTaxByTaxID", database, new Dictionary<string, object> { { "@taxID", "ILSIT" } });
			Assert.Equal("Illinois income tax", tax.Rows.Cast<DataRow>().Single()["TXDESC"]);
			Assert.Equal(25, tax.Columns.Count);
		}

		[Fact]
		public void NewHiresForStateTakesTheStateOnHiresAndRehires()
		{
			// 1002 was rehired in 2024 in WI: a new hire for WI, not for IL.
			DataSet hires = Sage.Data.CRE.Payroll.StoredProcedures.spGetEmployeeNewHiresForState("PRM_MASTER_EMPLOYEE", "IL", "2024-01-01", "2024-12-31", bridge, out int count);
			Assert.Equal(new[] { "1001" }, Column(hires, "EMPID"));
			hires = Sage.Data.CRE.Payroll.StoredProcedures.spGetEmployeeNewHiresForState("PRM_MASTER_EMPLOYEE", "WI", "2024-01-01", "2024-12-31", bridge, out count);
			Assert.Equal(new[] { "1002" }, Column(hires, "EMPID"));
			// No one was hired in 2025, so the count is 0.
			DataSet none = Sage.Data.CRE.Payroll.StoredProcedures.spGetEmployeeNewHires("PRM_MASTER_EMPLOYEE", "2025-01-01", "2025-12-31", bridge, out count);
			Assert.Equal(0, count);
		}

		[Fact]
		public void NotEqualExcludesOneTax()
		{
			// The last argument names the one tax to leave out, so of employee 1001's IL taxes on
			// check 2 only ILSIT remains.
			DataSet taxes = Sage.Data.CRE.Payroll.StoredProcedures.spGetFilteredCurrentCheckTaxTable("PRT_CURRENT_CHECK_TAX", "1001", (short)2, "IL", "ILSUI", bridge, out int count);
			Assert.Equal(new[] { "ILSIT" }, Column(taxes, "CTTXID"));
		}

		[Fact]
		public void UpdateReportsRowsChanged()
		{
			// The out value is the number of rows updated, here the single batch row, and the
			// read-back shows the new value.
			Sage.Data.CRE.Payroll.StoredProcedures.spLastPRBatch_UPDATE("000042", bridge, out int changed);
			Assert.Equal(1, changed);
			Assert.Equal(new[] { "000042" }, Column(Sage.Data.CRE.Payroll.StoredProcedures.spLastPRBatch(bridge, out _), "LASTBAT"));
		}

		[Fact]
		public void JoinedLockingReadIsRefusedToAnotherConnectionUntilReleased()
		{
			// The locking read holds its rows for this connection. A second connection gets a
			// DataException until Unlock releases them, then reads the same three rows.
			DataSet states = Sage.Data.CRE.Payroll.StoredProcedures.spGetEmployeeStatesWithEmployeeInfo_LOCK(bridge, out int count);
			Assert.Equal(3, count);
			Assert.Equal(new[] { "Adams; John", "Baker; Mary; Jr.", "Baker; Mary; Jr." }, Column(states, "ENAME").OrderBy(n => n));
			Assert.Equal(74, states.Tables[0].Columns.Count);
			using (var other = CompanyDatabase.Open(folder))
			{
				Assert.Throws<DataException>(() => Sage.Data.CRE.Payroll.StoredProcedures.spGetEmployeeStatesWithEmployeeInfo_LOCK(new DataBridge(other), out _));
				database.Unlock();
				Sage.Data.CRE.Payroll.StoredProcedures.spGetEmployeeStatesWithEmployeeInfo_LOCK(new DataBridge(other), out count);
				Assert.Equal(3, count);
			}
		}

		[Fact]
		public void DistinctAndSortedReads()
		{
			Sage.Data.CRE.Payroll.StoredProcedures.spGetDistinctEmployeeTaxIds("PRM_MASTER_EMPLOYEE_TAX", bridge, out int distinct);
			Assert.Equal(5, distinct);
			DataSet checks = Sage.Data.CRE.Payroll.StoredProcedures.spGetCurrentCheckTable("PRT_CURRENT_CHECK", "2026-03-01", "2026-03-31", bridge, out int count);
			Assert.Equal(4, count);
			// The checks for March come back already in date order.
			Assert.Equal(Column(checks, "CKDATE").OrderBy(d => DateTime.Parse(d)), Column(checks, "CKDATE"));
		}
	}
}

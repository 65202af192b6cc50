/*
 * Drives employee records through the PR_Entity_Commands service that the base class registers,
 * using Get and Run to fetch tables and commands. The tests check both saved results and the rules
 * that fire while a DataRow is being edited. A refused edit surfaces as a RowColumnException,
 * whose message Refusal returns, so each rule test looks for a fragment of that message. The state
 * tests run under en-US. The lock test opens a second connection to the same folder to show one
 * connection's lock blocking the other.
 */
using System;
using System.Data;
using System.Linq;
using Sage.AOF;
using Sage.Data.AOF;
using Xunit;

namespace BusinessLayer.Tests
{
	/// <summary>Employee records (job 4) through PR_Entity_Commands, and the rules of the payroll's own agents they rest on.</summary>
	public class EmployeeRecordsTests : CompanyFolderTests
	{
		/// <summary>
		/// Single throws when no row or more than one row matches, so each lookup also checks that
		/// the sample holds exactly one such row.
		/// </summary>
		static DataRow Row(DataTable table, string column, string value) => table.Rows.Cast<DataRow>().Single(r => (string)r[column] == value);

		[Fact]
		public void DeductionsAreLoadedCheckedSavedAndCounted()
		{
			DataTable deductions = Get("GetAllEmployeeDeductions", "PREmployeeDeductions");
			DataRow union = Row(deductions, "EDDEDID", "UNION");    // fixed amount
			// A fraction of a cent is refused as soon as it is assigned, before any save, while
			// the 401K row just below takes five decimals.
			Assert.Contains("whole number of cents", Refusal(() => union["EDAMT"] = 12.345m));
			Row(deductions, "EDDEDID", "401K")["EDAMT"] = 5.12345m;   // uses the master's method, a percent
			union["EDAMT"] = 12.5m;
			// The whole DataSet is handed back so the update sees the changed rows; the reload and
			// the count then confirm what was stored.
			Run(connection, "UpdateEmployeeDeductions", "PRData", deductions.DataSet);
			Assert.Equal(12.5m, Row(Get("GetAllEmployeeDeductions", "PREmployeeDeductions"), "EDDEDID", "UNION")["EDAMT"]);
			Assert.Equal(1, Convert.ToInt32(Run(connection, "GetEmployeeDeductionsCount", "@employeeID", "1002", "@deductionID", "UNION")["PREmployeeDeductionsCount"]));
		}

		#region Rules of the management agents

		[Fact]
		public void DeductionIdComesFirstFundingIsAutomaticAndUnknownIdsAreRefused()
		{
			DataRow row = Get("GetEmptyEmployeeDeductionsTable", "PREmployeeDeductions").NewRow();
			// A new row refuses an amount until its deduction ID has been set.
			Assert.Contains("deduction ID", Refusal(() => row["EDAMT"] = 1m));
			row["EDEMPID"] = "1003";
			row["EDDEDID"] = "HSA";
			// Setting the deduction ID fills EDAUTO with true without the test touching it.
			Assert.Equal(true, row["EDAUTO"]);
			// The refusal message names the unknown ID.
			Assert.Contains("NOPE", Refusal(() => row["EDDEDID"] = "NOPE"));
		}

		[Fact]
		public void PayTypeIsCopiedFromThePayMaster()
		{
			DataRow row = Get("GetEmptyEmployeePaysTable", "PREmployeePays").NewRow();
			row["EPEMPID"] = "1003";
			row["EPPAYID"] = "OT";
			// EPPTYPE is filled from the pay master as soon as EPPAYID is set; OT has pay type 2
			// in the sample.
			Assert.Equal(2, Convert.ToInt32(row["EPPTYPE"]));
		}

		[Fact]
		public void StateComesFirstAndItsTaxStatusIsRequiredUnlessSameAsFederal()
		{
			InCulture("en-US", () =>
			{
				DataTable states = Get("GetAllEmployeeStates", "PREmployeeStates");
				DataRow row = states.NewRow();
				// Filing status is refused while the state column is still empty.
				Assert.Contains("state", Refusal(() => row["E2FSTAT"] = "S"));
				row["E2WORK2"] = "IL";
				row["EMPID2"] = "1003";
				// The required-status rule runs when the row is added to the table, not on each
				// assignment; setting E2USEFD then lets the same add succeed.
				Assert.Contains("required", Refusal(() => states.Rows.Add(row)));
				row["E2USEFD"] = true;
				states.Rows.Add(row);
			});
		}

		[Fact]
		public void AStateEnteredTwiceIsRefusedUnlessTheFirstIsBeingRemoved()
		{
			InCulture("en-US", () =>
			{
				DataTable states = Get("GetAllEmployeeStates", "PREmployeeStates");
				DataRow again = states.NewRow();
				again["E2WORK2"] = "IL";
				// The duplicate check fires on the last key column assigned: with IL already set,
				// naming employee 1002 collides with that employee's existing IL row.
				Assert.Contains("already", Refusal(() => again["EMPID2"] = "1002"));
				// After the existing row is deleted the same assignment passes, so deleted rows
				// are left out of the duplicate check.
				states.Rows.Cast<DataRow>().Single(r => (string)r["EMPID2"] == "1002" && (string)r["E2WORK2"] == "IL").Delete();
				again["EMPID2"] = "1002";
			});
		}

		[Fact]
		public void EmployeeNameIsSplitRebuiltAndKeptWithinItsSize()
		{
			DataRow employee = Row(Get("GetAllEmployeesForSetupCentral", "PREmployee"), "EMPID", "1003");
			// A 41-character last name is refused at assignment.
			Assert.Contains("longer", Refusal(() => employee["LASTNAME"] = new string('x', 41)));
			employee["LASTNAME"] = "Clark";
			employee["FIRSTNAME"] = "Peter";
			// ENAME is rebuilt from the parts as last name, semicolon, space, first name.
			Assert.Equal("Clark; Peter", employee["ENAME"]);
		}

		[Fact]
		public void RowsLockedByOneConnectionAreRefusedToAnotherUntilUnlocked()
		{
			using (var other = new ConnectionInfo(folder))
			{
				// The _Locked fetch on the other connection holds the employee tax rows, so the
				// same fetch here fails with DataException until UnlockPREmployeeTax runs on that
				// other connection.
				Run(other, "GetAllEmployeeTax_Locked");
				Assert.IsType<DataException>(Record.Exception(() => Run(connection, "GetAllEmployeeTax_Locked")));
				Run(other, "UnlockPREmployeeTax");
				// Once unlocked, all six employee tax rows of the sample come back.
				Assert.Equal(6, ((DataSet)Run(connection, "GetAllEmployeeTax_Locked")["PRData"]).Tables["PREmployeeTax"].Rows.Count);
			}
		}

		#endregion
	}
}

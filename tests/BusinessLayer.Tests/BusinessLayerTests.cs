/*
 * Runs payroll commands against a sample company folder, reading data with Get or Run, changing
 * rows in memory and saving with an update command. Each test then reads the data back, so its
 * checks show what was actually stored. Tests use the shared folder and connection fields. A few
 * tests open a second ConnectionInfo on the same folder to see whether the rows are locked.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Sage.AOF;
using Sage.Data.AOF;
using Xunit;

namespace BusinessLayer.Tests
{
	/// <summary>Payroll commands (001) through PR_Entity_Commands on a sample company folder, as the host's screens call them.</summary>
	public class BusinessLayerTests : CompanyFolderTests
	{
		[Fact]
		public void UpdateAllEmployeeDataRollsBackEveryTableWhenOneFails()
		{
			DataSet data = Get("GetAllEmployeeData", "PREmployee").DataSet;
			data.Tables["PREmployee"].Rows[0]["ENAME"] = "Changed; Name";
			DataRow state = data.Tables["PREmployeeStates"].NewRow();
			state["EMPID2"] = "1003";
			data.Tables["PREmployeeStates"].Rows.Add(state);    // no work state: refused when the states are saved
			// The state row without a work state makes the save throw. Reading PREmployee again
			// shows the name change was dropped too, so every table rolls back together.
			Assert.IsType<RowColumnException>(Record.Exception(() => Run("UpdateAllEmployeeData", "PRData", data)));
			Assert.Equal("Adams; John", Get("GetAllEmployeeData", "PREmployee").Rows[0]["ENAME"]);
		}

		[Fact]
		public void TimeWorkedKeepsTheSUIHoursInStepCapsTheHoursAndSavesWithALogEntry()
		{
			InCulture("en-US", () =>
			{
				DataSet data = (DataSet)Run("PRGetEmployeeStatesAndTaxesForEnteringTimeWorked", "TimeWorkedConnection", connection)["PRData"];
				DataRow state = data.Tables["PREmployeeStates"].Rows.Cast<DataRow>().Single(r => (string)r["EMPID2"] == "1001");
				// 99990 regular hours plus the 10 overtime hours go over the cap, so the
				// assignment is refused at once rather than at save time.
				Assert.Contains("cannot exceed", Refusal(() => state["E2QREGH"] = 99990m));    // with its 10 overtime hours
				state["E2QREGH"] = DBNull.Value;    // no regular hours: the SUI hours are the overtime alone
				// The ILSUI_E tax row follows the state row before any save: with the regular
				// hours cleared it holds only the 10 overtime hours.
				Assert.Equal(10d, Convert.ToDouble(data.Tables["PREmployeeTax"].Rows.Cast<DataRow>().Single(r => (string)r["ETEMPID"] == "1001" && (string)r["ETTXID"] == "ILSUI_E")["ETQSUIH"]));
				state["E2QREGH"] = 500m;
				// While this connection holds the rows it fetched, a second connection to the
				// folder is refused.
				using (var other = new ConnectionInfo(folder))
					Assert.StartsWith("Record in use", Record.Exception(() => Run(other, "PRGetEmployeeStatesAndTaxesForEnteringTimeWorked", "TimeWorkedConnection", other)).Message);
				Run("PRUpdateEmployeeStatesAndTaxesForEnteringTimeWorked", "TimeWorkedConnection", connection, "PRData", data);
				// 510 is the 500 regular hours plus the 10 overtime hours, now saved.
				Assert.Equal(510m, Get("GetAllEmployeeTax", "PREmployeeTax").Rows.Cast<DataRow>().Single(r => (string)r["ETTXID"] == "ILSUI_E")["ETQSUIH"]);
				Assert.Contains("1001 IL: E2QREGH", File.ReadAllText(Path.Combine(folder, "ActivityLog.txt")));
				// This get now succeeds, which shows the update released the rows the first get
				// locked.
				using (var other = new ConnectionInfo(folder))
					Run(other, "PRGetEmployeeStatesAndTaxesForEnteringTimeWorked", "TimeWorkedConnection", other);
			});
		}

		[Fact]
		public void AccountingPeriodsComeFromPRMAndAreReadOnlyOnceTheCurrentPRTExists()
		{
			DataTable periods = Get("GetPRAccountingPeriods", "PRAccountingPeriods");
			Assert.Equal(3, Convert.ToInt32(periods.Rows[0]["CCURMTH"]));
			// These values come from PRM, and the columns are read-only because current.prt
			// exists.
			Assert.Equal(new DateTime(2026, 12, 31), periods.Rows[0]["CURYR"]);
			Assert.True(periods.Columns["CCURMTH"].ReadOnly && periods.Columns["CURYR"].ReadOnly);
		}

		[Fact]
		public void WhilePRSIsMissingAccountingPeriodsAreDefaultedAndKeptInTheConfigurationStore()
		{
			// Without system.prs and current.prt, the accounting periods default to today's month.
			File.Delete(Path.Combine(folder, "system.prs"));
			File.Delete(Path.Combine(folder, "current.prt"));
			DataTable periods = Get("GetPRAccountingPeriods", "PRAccountingPeriods");
			Assert.Equal(DateTime.Today.Month, Convert.ToInt32(periods.Rows[0]["CCURMTH"]));
			periods.Rows[0]["CCURMTH"] = 7;
			Run("UpdatePRAccountingPeriods", "PRData", periods.DataSet);
			Assert.Equal(7, Convert.ToInt32(Get("GetPRAccountingPeriods", "PRAccountingPeriods").Rows[0]["CCURMTH"]));
			// The saved month 7 is returned for the periods, but the controls still report 3, so
			// the change is kept apart from PRControls.
			Assert.Equal(3, Convert.ToInt32(Get("GetPRControls", "PRControls").Rows[0]["CCURMTH"]));
		}

		[Fact]
		public void GLAccountsAreSavedPrefilledFromGLDefaultsAndCountedWhenMissing()
		{
			DataTable accounts = Get("GetPRGLAccounts", "PRGLAccounts");
			accounts.Rows[0]["HEARN"] = "";
			Run("UpdatePRGLAccounts", "PRData", accounts.DataSet);
			// Clearing HEARN leaves exactly one required field missing.
			Assert.Equal(1, Convert.ToInt32(Run("MissingRequiredFields")["MissingRequiredFieldsCount"]));
			var gl = new DataTable();
			gl.Columns.Add("Name");
			gl.Columns.Add("Account");
			gl.Rows.Add("PREarningsExpense", "6050-00");
			accounts = Get("GetPRGLAccounts", "PRGLAccounts");
			// The GL table pairs a setting name with an account. The check below shows that
			// PREarningsExpense fills HEARN.
			Run("PrefillPRGLAccountsFromConfiguration", "PRData", accounts.DataSet, "GLAccounts", gl);
			Assert.Equal("6050-00", accounts.Rows[0]["HEARN"]);
		}

		[Fact]
		public void LookupsListAndFindMasterRecords()
		{
			// The pay IDs come back sorted by ID.
			Assert.Equal(new[] { "BONUS", "OT", "REG" }, ((DataTable)Run("PRPayID_GetListCommand")["PRPayIDs"]).Rows.Cast<DataRow>().Select(r => r["PPAYID"]));
			Assert.Equal(2, Convert.ToInt32(Get("PRPay_GetCommand", "PRPayIDs", "@payID", "OT").Rows.Cast<DataRow>().Single()["PTYPE"]));
			Assert.Equal(2, Convert.ToInt32(Run("GetPRTaxStatusCount", "@TSID", "ILSWH")["PRTaxStatusCount"]));
		}

		[Fact]
		public void FilesAreCreatedAndInstalledApplicationsReported()
		{
			// A sibling folder takes the new files, and the finally block deletes it even when an
			// assertion fails.
			string empty = folder + "-new";
			Directory.CreateDirectory(empty);
			try
			{
				using (var newCompany = new ConnectionInfo(empty))
				{
					Run(newCompany, "CreatePRM");
					Run(newCompany, "CreatePRS");
					Assert.Equal(0, ((DataSet)Run(newCompany, "GetPRGLEntrySettings")["PRData"]).Tables["PRGLEntrySettings"].Rows.Count);
				}
				Assert.True(File.Exists(Path.Combine(empty, "master.prm")) && File.Exists(Path.Combine(empty, "system.prs")));
			}
			finally
			{
				Directory.Delete(empty, true);
			}
			// For the sample folder, JC counts as installed and BL does not.
			Assert.Equal(true, Run("ApplyPRSOverridesIfJCInstalled")["ApplicationInstalled"]);
			Assert.Equal(false, Run("ApplyPRSOverridesIfBLInstalled")["ApplicationInstalled"]);
		}
	}
}

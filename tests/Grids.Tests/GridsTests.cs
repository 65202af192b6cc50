/*
 * Hosts the employee-detail grid controls on a real Windows Forms form over a fresh sample
 * company, and loads their tables through the PR_Entity_Commands service as the screens do. Each
 * grid is driven through the DataGridView it wraps. The constructor fixes the culture at en-US,
 * points the one company session at the new folder and requeries the shared combo providers, so
 * each test lists this folder's IDs. Dispose closes the form and the connection before deleting
 * the folder. The helpers turn a column's mapping name into the grid's column index and imitate a
 * user typing, clicking and opening drop-downs. Sql edits the sample data directly before a grid
 * is loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Sage.AOF;
using Sage.Business.CRE.Payroll;
using Sage.Data.AOF;
using Sage.Data.CRE;
using Sage.Windows.Forms.AOF;
using Sage.Windows.Forms.CRE.Payroll;
using Sage.Windows.Forms.CRE.Payroll.Employees;
using Syncfusion.Windows.Forms.Grid;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Grids.Tests
{
	/// <summary>The 004 grids on a sample company, loaded by the payroll commands as their hosts load them (en-US).</summary>
	public class GridsTests : IDisposable
	{
		/// <summary>
		/// A unique folder per test instance keeps runs from sharing files.
		/// </summary>
		readonly string folder = Path.Combine(Path.GetTempPath(), "prgrid-" + Guid.NewGuid().ToString("N"));
		readonly ConnectionInfo connection;
		readonly Form form = new Form();

		public GridsTests()
		{
			// The culture is fixed before any data or control is created; the deductions test
			// expects en-US to leave out the Title of Account column.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			SampleCompany.Create(folder);
			CRESessionFactory.GetCRESession().CompanyDataFolder = folder;
			ServiceRegistry.Register("PR_Entity_Commands", new PRAgentFactory());
			connection = new ConnectionInfo(folder);
			// These providers are reached through static members, so each is requeried here to
			// load from the folder just set on the session.
			foreach (var provider in new[] { DataProviders.PRDeductionIDComboDropGridDataProvider, DataProviders.PRFringeIDComboDropGridDataProvider,
				DataProviders.PRPayIDComboDropGridDataProvider, DataProviders.PRStateTaxGroupComboDropGridDataProvider })
				provider.Requery();
		}

		public void Dispose()
		{
			form.Dispose();
			connection.Dispose();
			Directory.Delete(folder, true);
		}

		/// <summary>
		/// Only the outputs named in names are returned; a command run for its effect passes none.
		/// </summary>
		Hashtable Run(string command, Hashtable inputs, params string[] names) =>
			new EntityService(connection).ExecuteAndReturn("PR_Entity_Commands:" + command, inputs, names);

		void Sql(string sql)
		{
			// The database is opened for this one statement and disposed right after it.
			using (CompanyDatabase database = CompanyDatabase.Open(folder))
				database.Execute(sql);
		}

		/// <summary>An employee's detail tables, as the setup wizard gets them for its details dialog.</summary>
		DataSet Details(string employeeId)
		{
			// The details command works from the full employee data, so that set is fetched first
			// and passed in under PRData.
			var data = Run("GetAllEmployeeData", new Hashtable(), "PRData")["PRData"];
			return (DataSet)Run("PRGetEmployeeDetailsDataFromPRData", new Hashtable { { "PRData", data }, { "@employeeID", employeeId } }, "PREmployeeDetailsData")["PREmployeeDetailsData"];
		}

		GridDataBoundGrid Show(Control control)
		{
			// The control is put on a shown form, and DoEvents lets its pending window messages
			// run before its inner grid is read.
			form.Controls.Add(control);
			form.Show();
			Application.DoEvents();
			return (GridDataBoundGrid)control.Controls[0];
		}

		/// <summary>
		/// The grid's first child is the DataGridView that the editing helpers drive.
		/// </summary>
		static DataGridView View(GridDataBoundGrid grid) => (DataGridView)grid.Controls[0];

		/// <summary>
		/// The column is found by mapping name and then located by its header text; GetColumnIndex
		/// gives -1 when no header matches and otherwise counts from 1, with Model row 0 as the
		/// header row.
		/// </summary>
		static int Col(GridDataBoundGrid grid, string mappingName) =>
			GridUtility.GetColumnIndex(grid, grid.GridBoundColumns.Cast<GridBoundColumn>().Single(c => c.MappingName == mappingName).HeaderText);

		static bool Enabled(GridDataBoundGrid grid, int row, string mappingName)
		{
			GridStyleInfo style = grid.Model[row, Col(grid, mappingName)];
			// A cell counts as editable only when its style is enabled and also not read-only.
			return style.Enabled && !style.ReadOnly;
		}

		/// <summary>Starts editing a cell as a user does; false when the grid does not let it be edited.</summary>
		static bool Begin(GridDataBoundGrid grid, int row, string mappingName)
		{
			DataGridView view = View(grid);
			// Model rows and columns count from 1 and DataGridView ones from 0, so both are
			// shifted down by one.
			view.CurrentCell = view[Col(grid, mappingName) - 1, row - 1];
			// BeginEdit returns false when the grid will not start editing, which is how locked
			// cells are detected.
			return view.BeginEdit(true);
		}

		/// <summary>Types text into a cell and commits it; false when the grid refuses it.</summary>
		static bool Type(GridDataBoundGrid grid, int row, string mappingName, string text)
		{
			if (!Begin(grid, row, mappingName))
				return false;
			// Setting the text alone does not mark the cell dirty; NotifyCurrentCellDirty makes
			// EndEdit commit the value, and EndEdit returns false when validation refuses it.
			View(grid).EditingControl.Text = text;
			View(grid).NotifyCurrentCellDirty(true);
			return View(grid).EndEdit();
		}

		/// <summary>Clicks a check box cell as a user does; whether the click changed the box.</summary>
		static bool Click(GridDataBoundGrid grid, int row, string mappingName)
		{
			DataGridView view = View(grid);
			view.CurrentCell = view[Col(grid, mappingName) - 1, row - 1];
			// OnCellContentClick is protected, so it is called through reflection to take the same
			// path a mouse click on the box takes.
			typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { new DataGridViewCellEventArgs(view.CurrentCell.ColumnIndex, row - 1) });
			// A locked box leaves EditingCellValueChanged false after the click.
			return ((IDataGridViewEditingCell)view.CurrentCell).EditingCellValueChanged;
		}

		static string[] Choices(GridDataBoundGrid grid, int row, string mappingName)
		{
			// The combo editor is opened only to read its items, then the edit is cancelled and
			// ended so the cell keeps its value and the grid leaves edit mode.
			Assert.True(Begin(grid, row, mappingName));
			string[] items = ((ComboBox)View(grid).EditingControl).Items.Cast<object>().Select(i => i.ToString()).ToArray();
			View(grid).CancelEdit();
			View(grid).EndEdit();
			return items;
		}

		[Fact]
		public void TimeWorkedGrid_ShowsEveryEmployeeStateWithoutNewRowsAndTheTypedHoursAreSaved()
		{
			// This command takes its connection as an input under TimeWorkedConnection.
			DataSet data = (DataSet)Run("PRGetEmployeeStatesAndTaxesForEnteringTimeWorked", new Hashtable { { "TimeWorkedConnection", connection } }, "PRData")["PRData"];
			var control = new EmployeeTimeWorkedGrid();
			control.Initialize(data.Tables["PREmployeeStates"], new SettingsCoordinator());
			GridDataBoundGrid grid = Show(control);

			// Three rows and no append row: only the existing employee states are shown.
			Assert.Equal(3, grid.Model.RowCount);
			// Each row joins ID, name, state and regular hours; the second employee has two
			// states, WI listed before IL.
			Assert.Equal(new[] { "1001 Adams; John IL 480", "1002 Baker; Mary; Jr. WI 400", "1002 Baker; Mary; Jr. IL 200" },
				Enumerable.Range(1, 3).Select(r => string.Join(" ", new[] { "EMPID2", "ENAME", "E2WORK2", "E2QREGH" }.Select(c => grid.Model[r, Col(grid, c)].Text))));
			Assert.Equal("Employee ID", grid.Model[0, Col(grid, "EMPID2")].Text);
			// The employee ID column cannot be edited.
			Assert.False(Begin(grid, 1, "EMPID2"));
			Assert.True(Type(grid, 1, "E2QREGH", "500"));
			Assert.True(Type(grid, 2, "E2QDAYS", "51"));

			// The same DataSet the grid edited is handed to the update command.
			Run("PRUpdateEmployeeStatesAndTaxesForEnteringTimeWorked", new Hashtable { { "TimeWorkedConnection", connection }, { "PRData", data } });
			// Ordering by employee and then by state descending puts the first employee's only row
			// first and the second employee's WI row next: 500 typed hours with 60 unchanged days,
			// then 400 hours with 51 typed days.
			using (CompanyDatabase database = CompanyDatabase.Open(folder))
				Assert.Equal("500.00 60 400.00 51", string.Join(" ", database.Query("SELECT E2QREGH, E2QDAYS FROM PRM_MASTER_EMPLOYEE_STATE ORDER BY EMPID2, E2WORK2 DESC")
					.Rows.Cast<DataRow>().Take(2).SelectMany(r => new[] { ((decimal)r[0]).ToString("F2"), r[1].ToString() })));
		}

		[Fact]
		public void PaysGrid_LocksAutoCalcFrequencyAndLimitByPayTypeAndListsThePays()
		{
			// This details copy is loaded while REG is marked salaried and is kept for the second
			// grid; the flag is reset before the hourly grid's copy is loaded.
			Sql("UPDATE PRS_SYSTEM_PAY SET PSAL = 1 WHERE PAYID = 'REG'");
			DataSet salaried = Details("1002");
			Sql("UPDATE PRS_SYSTEM_PAY SET PSAL = 0 WHERE PAYID = 'REG'");
			DataProviders.PRPayIDComboDropGridDataProvider.Requery();
			var control = new EmployeePaysGrid();
			control.Initialize("1002", Details("1002").Tables["PREmployeePays"], new SettingsCoordinator());
			GridDataBoundGrid grid = Show(control);

			// Row 1 is OT (pay type 2), row 2 hourly REG with auto calc off, row 3 the append row.
			Assert.Equal(3, grid.Model.RowCount);
			// OT row: auto calc, limit and period are all locked.
			Assert.Equal(new[] { false, false, false }, new[] { "EPAUTO", "EPLIMIT", "EPPER" }.Select(c => Enabled(grid, 1, c)));
			Assert.Equal(new[] { false, false, false, true }, new[] { "EPAUTO", "EPFREQ", "EPLIMIT", "EPAMT" }.Select(c => Enabled(grid, 2, c)));
			// The locked auto-calc box ignores the click.
			Assert.False(Click(grid, 2, "EPAUTO"));
			// The append row's amount cannot be edited.
			Assert.False(Enabled(grid, 3, "EPAMT"));
			// The pay combo shows each pay as ID, dash, description.
			Assert.Equal(new[] { "BONUS - Bonus", "OT - Overtime", "REG - Regular" }, Choices(grid, 3, "EPPAYID"));

			// The provider is requeried and REG marked salaried again before the second grid is
			// built on the copy loaded while REG was salaried.
			DataProviders.PRPayIDComboDropGridDataProvider.Requery();
			Sql("UPDATE PRS_SYSTEM_PAY SET PSAL = 1 WHERE PAYID = 'REG'");
			var salariedControl = new EmployeePaysGrid();
			// Auto calc is switched on in the copy before the grid binds to it; frequency and
			// limit then open along with the box.
			salaried.Tables["PREmployeePays"].Rows[1]["EPAUTO"] = true;
			salariedControl.Initialize("1002", salaried.Tables["PREmployeePays"], new SettingsCoordinator());
			GridDataBoundGrid salariedGrid = Show(salariedControl);
			Assert.Equal(new[] { true, true, true }, new[] { "EPAUTO", "EPFREQ", "EPLIMIT" }.Select(c => Enabled(salariedGrid, 2, c)));
			Assert.True(Click(salariedGrid, 2, "EPAUTO"));
		}

		[Fact]
		public void DeductionsGrid_LocksAmountAndBankColumnsByDeductionTypeAndFrequencyByAutoCalc()
		{
			// A net direct deposit deduction with type 3 is added so that a row can use it.
			Sql("INSERT INTO PRS_SYSTEM_DEDUCTION (MDDEDID, MDDESC, MDTYPE) VALUES ('NDD', 'Net direct deposit', 3)");
			DataTable deductions = Details("1002").Tables["PREmployeeDeductions"];
			// Each added row starts from NewRow's defaults, with only the employee, the deduction
			// ID and EDAUTO (false) replaced.
			foreach (string id in new[] { "DD", "NDD" })
				deductions.Rows.Add(deductions.NewRow().ItemArray.Select((v, i) => deductions.Columns[i].ColumnName == "EDEMPID" ? "1002"
					: deductions.Columns[i].ColumnName == "EDDEDID" ? id : deductions.Columns[i].ColumnName == "EDAUTO" ? (object)false : v).ToArray());
			var control = new EmployeeDeductionsGrid();
			control.Initialize("1002", deductions, new SettingsCoordinator());
			GridDataBoundGrid grid = Show(control);

			// Rows: UNION (regular, auto calc on), DD (direct, auto off), NDD (net direct, auto off); en-US has no title column.
			Assert.Equal(-1, GridUtility.GetColumnIndex(grid, "Title of Account"));
			// Regular deduction: amount and frequency are open, the bank account is locked.
			Assert.Equal(new[] { true, false, true }, new[] { "EDAMT", "EDBNKA", "EDFREQ" }.Select(c => Enabled(grid, 1, c)));
			// Direct deposit: amount and bank account are open, frequency is locked while auto
			// calc is off.
			Assert.Equal(new[] { true, true, false }, new[] { "EDAMT", "EDBNKA", "EDFREQ" }.Select(c => Enabled(grid, 2, c)));
			// Net direct deposit locks amount and limit and leaves only the bank account open.
			Assert.Equal(new[] { false, false, true, false }, new[] { "EDAMT", "EDLIMIT", "EDBNKA", "EDFREQ" }.Select(c => Enabled(grid, 3, c)));
			// The frequency choices, in the order the combo lists them.
			Assert.Equal(new[] { "Weekly", "Biweekly", "Semimonthly", "Monthly", "Semiannually", "Annually", "Every check", "On demand" }, Choices(grid, 1, "EDFREQ"));
		}

		[Fact]
		public void FringesGrid_LocksFrequencyWithoutAutoCalcAndTheAppendRowsValues()
		{
			DataTable fringes = Details("1002").Tables["PREmployeeFringes"];
			var control = new EmployeeFringesGrid();
			control.Initialize("1002", fringes, new SettingsCoordinator());
			GridDataBoundGrid grid = Show(control);

			Assert.True(Enabled(grid, 1, "EFFREQ"));
			// Editing the bound table directly changes the cell's lock without the control being
			// initialized again.
			fringes.Rows[0]["EFAUTO"] = false;
			Assert.False(Enabled(grid, 1, "EFFREQ"));
			// Row 2 is the append row, where only the fringe ID can be entered.
			Assert.Equal(new[] { true, false, false }, new[] { "EFFRGID", "EFAMT", "EFAUTO" }.Select(c => Enabled(grid, 2, c)));
		}

		[Fact]
		public void StateTaxesGrid_ListsTheRowStatesStatusesRefusesAStateTwiceAndLocksStatusSameAsFederal()
		{
			// The added status appears in the WI row's list and not in the IL row's, so each row
			// lists its own state's statuses.
			Sql("INSERT INTO PRX_TAX_STATUS (TSID, TSSTAT, TSDESC) VALUES ('WISWH', 'H', 'Head of household')");
			DataTable states = Details("1002").Tables["PREmployeeStates"];
			// The grid also takes the employee's master row, read from the full employee data.
			DataRow employee = ((DataSet)Run("GetAllEmployeeData", new Hashtable(), "PRData")["PRData"]).Tables["PREmployee"].Select("EMPID = '1002'")[0];
			var control = new EmployeeStateTaxesGrid();
			control.Initialize("1002", employee, states, new SettingsCoordinator());
			GridDataBoundGrid grid = Show(control);

			// Rows: IL, WI, then the append row, where only the state can be entered.
			Assert.Equal(new[] { "M - Married", "S - Single" }, Choices(grid, 1, "E2FSTAT"));
			Assert.Equal(new[] { "H - Head of household", "M - Married", "S - Single" }, Choices(grid, 2, "E2FSTAT"));
			// On the append row only the state can be entered.
			Assert.Equal(new[] { true, false }, new[] { "E2WORK2", "E2PEX" }.Select(c => Enabled(grid, 3, c)));

			Assert.True(Begin(grid, 2, "E2WORK2"));
			var combo = (ComboBox)View(grid).EditingControl;
			// The combo gets focus before the choice is made, as with a user picking from the
			// list.
			combo.Focus();
			combo.SelectedItem = combo.Items.Cast<GridChoice>().Single(c => c.Text == "IL");
			// EndEdit is refused because this employee already has IL, the bound value stays WI
			// and the message is put on the cell's ErrorText.
			Assert.False(View(grid).EndEdit());
			Assert.Equal("WI", states.Rows[1]["E2WORK2"]);
			Assert.Equal("This ID is already in use.", View(grid)[Col(grid, "E2WORK2") - 1, 1].ErrorText);
			// Cancelling drops the refused choice so the grid can leave edit mode.
			View(grid).CancelEdit();

			// With same-as-federal on, filing status and exemptions lock while the tax code stays
			// open.
			states.Rows[0]["E2USEFD"] = true;
			Assert.Equal(new[] { false, false, true }, new[] { "E2FSTAT", "E2PEX", "E2TAXCD" }.Select(c => Enabled(grid, 1, c)));
		}
	}
}

/*
 * Drives the payroll setup wizard in a real Windows Forms window against a temporary company
 * folder, then reads the database to check what was saved. Each test instance gets its own folder.
 * The constructor points the session at that folder and registers the agent factory, and Dispose
 * closes the window and the connection before deleting the folder. NewWizard passes the connection
 * in through a shared working set, and Show hosts the wizard and returns its first page, which
 * tests then drive by finding controls and clicking buttons. A modal dialog blocks the test
 * thread, so WhenShown acts on it from a timer on the same message loop, and NextMessage uses that
 * to read and close a message box while the call that opened it is still running.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Sage.AOF;
using Sage.Business.CRE.Payroll;
using Sage.Business.CRE.SetupCentral;
using Sage.Data.AOF;
using Sage.Data.CRE;
using Sage.Windows.Forms.CRE.Payroll.SetupWizard;
using Sage.Windows.Forms.CRE.Payroll.SetupWizard.EmployeeDetailsWizard;
using Sage.Windows.Forms.CRE.Payroll.SetupWizard.WizardPages;
using Sage.Windows.Forms.CRE.SetupCentral;
using Syncfusion.Windows.Forms.Grid;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SetupWizard.Tests
{
	/// <summary>The payroll setup wizard (005) as the Setup Central checklist opens it on a company folder, with its grids (004).</summary>
	public class SetupWizardTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets a fresh folder name. The
		/// folder itself is not created here: tests create it, or leave it missing on purpose.
		/// </summary>
		readonly string folder = Path.Combine(Path.GetTempPath(), "prsw-" + Guid.NewGuid().ToString("N"));
		readonly ConnectionInfo connection;
		Form window;

		public SetupWizardTests()
		{
			CRESessionFactory.GetCRESession().CompanyDataFolder = folder;
			ServiceRegistry.Register("PR_Entity_Commands", new PRAgentFactory());
			// The connection is built before the folder need exist; the refusal test depends on
			// the folder being absent.
			connection = new ConnectionInfo(folder);
		}

		public void Dispose()
		{
			window?.Dispose();
			connection.Dispose();
			// The folder can be missing if a test fails before creating it, so it is deleted only
			// when present.
			if (Directory.Exists(folder))
				Directory.Delete(folder, true);
		}

		/// <summary>
		/// The wizard reads its connection from the working set under this key. WizardID is what
		/// the Finish and Close events report back, which the first test checks as "PRSetup".
		/// </summary>
		PRSetupWizard NewWizard()
		{
			var shared = new WorkingSet();
			shared.AddValue("AccountingConnection", connection);
			return new PRSetupWizard { WorkingSet = shared, WizardID = "PRSetup" };
		}

		/// <summary>Shows the wizard's host control in a window, as the checklist does, and gives its Employees page.</summary>
		EmployeeSetupWindow Show(PRSetupWizard wizard)
		{
			// The form is kept in a field so Dispose can free it even when an assertion fails.
			window = new Form { Width = 1000, Height = 700 };
			wizard.HostControl.Dock = DockStyle.Fill;
			window.Controls.Add(wizard.HostControl);
			window.Show();
			// Processes the messages queued by Show before the current element is read. The cast
			// throws if the wizard's current element is not the Employees page.
			Application.DoEvents();
			return (EmployeeSetupWindow)((WizardHostControl)wizard.HostControl).Wizard.CurrentElement;
		}

		/// <summary>
		/// With no name, every descendant is searched in the order All yields them; with a name,
		/// Controls.Find searches the whole subtree by Name. First throws when nothing of type T
		/// matches.
		/// </summary>
		static T Find<T>(Control parent, string name = null) where T : Control =>
			(name == null ? All(parent) : parent.Controls.Find(name, true).Cast<Control>()).OfType<T>().First();

		/// <summary>
		/// Pre-order walk: each child comes before its own descendants, so the outermost match wins
		/// in Find and Click.
		/// </summary>
		static System.Collections.Generic.IEnumerable<Control> All(Control parent) =>
			parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

		/// <summary>
		/// Button text must match exactly, including the ampersand of the access key, as in
		/// "&amp;Finish".
		/// </summary>
		static void Click(Control parent, string text) => All(parent).OfType<Button>().First(b => b.Text == text).PerformClick();

		/// <summary>Runs the action on the first modal window of type T to open (from a timer of this thread's message loop).</summary>
		static void WhenShown<T>(Action<T> action) where T : Form
		{
			// A Windows Forms timer ticks on this thread's message loop, and a modal dialog keeps
			// pumping that loop, so Tick runs while ShowDialog is still blocking the caller. It
			// polls every 200 ms.
			var timer = new System.Windows.Forms.Timer { Interval = 200 };
			timer.Tick += (s, e) =>
			{
				// With T as Form, any visible form matches. NextMessage therefore relies on no
				// other window being open, as in the test that uses it.
				T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
				if (form == null)
					return;
				// The timer is disposed before the action runs, so the action runs once even if it
				// opens another modal window that pumps messages.
				timer.Dispose();
				action(form);
			};
			timer.Start();
		}

		/// <summary>The text of the next message box, which is closed.</summary>
		static string NextMessage(Func<bool> show, out bool result)
		{
			string text = null;
			WhenShown<Form>(box =>
			{
				// Reads the box's private string fields by reflection and takes the longest as the
				// message; a null field counts as length 0.
				text = box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => f.FieldType == typeof(string))
					.Select(f => (string)f.GetValue(box)).OrderByDescending(t => t?.Length ?? 0).First();
				box.Close();
			});
			// The timer is already running when show opens the box. show returns only after the
			// tick closes it, so text is set by the time it is returned.
			result = show();
			return text;
		}

		/// <summary>
		/// Expected messages come from the wizard's configuration text under the errors path, so
		/// the assertions follow the configured wording.
		/// </summary>
		string Text(string key) => new TextService(new ConfigurationService().GetConfigFilePath("PRSetup")).GetText("//TextResources/ErrorsAndWarnings/Errors/" + key);

		/// <summary>
		/// Reads persisted data through a second database opened on the folder and closed after
		/// each query, so it sees only what was saved.
		/// </summary>
		DataTable Stored(string sql)
		{
			using (var database = CompanyDatabase.Open(folder))
				return database.Query(sql);
		}

		static IList Rows(Control parent) => (IList)Find<GridDataBoundGrid>(parent).DataSource;

		/// <summary>Types text into a cell, leaving its edit open.</summary>
		static void Type(DataGridView view, int row, string column, string text)
		{
			view.CurrentCell = view.Rows[row].Cells[column];
			view.BeginEdit(true);
			view.EditingControl.Text = text;
		}

		[Fact]
		public void Job1_OpensOnAnEmptyFolderCreatingPRMAndPRSAndReportsFinishAndClose()
		{
			Directory.CreateDirectory(folder);
			PRSetupWizard wizard = NewWizard();
			string finished = null, closed = null;
			wizard.Finish += (s, e) => finished = e.WizardID;
			wizard.Close += (s, e) => closed = e.WizardID;

			// On a folder with no payroll data, CheckPreconditions creates both files and opens
			// the wizard.
			Assert.True(wizard.CheckPreconditions());
			Assert.True(File.Exists(Path.Combine(folder, "master.prm")) && File.Exists(Path.Combine(folder, "system.prs")));
			EmployeeSetupWindow page = Show(wizard);
			Assert.Empty(Rows(page));
			Click(window, "Finish &Later");
			Click(window, "&Finish");
			Assert.Equal("PRSetup", closed);
			Assert.Equal("PRSetup", finished);
		}

		[Fact]
		public void Job1_RefusesNamedFilesFilesNotCreatedAndMissingRequiredFields()
		{
			PRSetupWizard wizard = NewWizard();
			// The folder does not exist yet, so file creation fails and the wizard refuses to
			// open.
			Assert.Equal(Text("FileCreationFailed"), NextMessage(wizard.CheckPreconditions, out bool opened));
			Assert.False(opened);

			SampleCompany.Create(folder);
			// A second .prm file in the folder is enough to trigger the named-files refusal.
			File.Copy(Path.Combine(folder, "master.prm"), Path.Combine(folder, "other.prm"));
			Assert.Equal(Text("NamedFilesEnabled"), NextMessage(wizard.CheckPreconditions, out opened));
			Assert.False(opened);

			File.Delete(Path.Combine(folder, "other.prm"));
			using (var database = CompanyDatabase.Open(folder))
				database.Execute("UPDATE PRS_SYSTEM_GL_ENTRY_SETTINGS SET HEARN = ''");
			Assert.Equal(Text("MissingRequiredFields"), NextMessage(wizard.CheckPreconditions, out opened));
			Assert.False(opened);
		}

		[Fact]
		public void Job2_EmployeesPageLoadsChecksEditsDeletesWithDetailsAndSavesOnLeaving()
		{
			SampleCompany.Create(folder);
			PRSetupWizard wizard = NewWizard();
			EmployeeSetupWindow page = Show(wizard);
			GridDataBoundGrid grid = Find<GridDataBoundGrid>(page);
			DataGridView view = Find<DataGridView>(grid);
			Assert.Equal(new[] { "1001", "1002", "1003", "2001" }, Rows(page).Cast<DataRowView>().Select(r => r["EMPID"].ToString()));

			// Required and unique entries are refused while editing: the value stays, the cell shows why.
			foreach (var edit in new[] { new { Column = "LASTNAME", Text = "" }, new { Column = "EMPID", Text = "1003" } })
			{
				view.CurrentCell = view.Rows[0].Cells[edit.Column];
				view.BeginEdit(true);
				view.EditingControl.Text = edit.Text;
				view.EndEdit();
				Assert.NotEqual("", view.Rows[0].Cells[edit.Column].ErrorText);
				typeof(DataGridView).GetMethod("ProcessDataGridViewKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { new KeyEventArgs(Keys.Escape) });
				Assert.Equal("", view.Rows[0].Cells[edit.Column].ErrorText);
			}
			Assert.Equal("Adams", ((DataRowView)Rows(page)[0])["LASTNAME"]);

			var adams = (DataRowView)Rows(page)[0];
			adams["FIRSTNAME"] = "Jack";
			adams.EndEdit();
			view.CurrentCell = view.Rows[1].Cells[0];
			// Row 1 is employee 1002; deleting it through the context menu removes it from the
			// bound list.
			view.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == "Delete row").PerformClick();
			Assert.Equal(new[] { "1001", "1003", "2001" }, Rows(page).Cast<DataRowView>().Select(r => r["EMPID"].ToString()));
			// Saving happens on leaving the page. The name is stored as "Last; First", and the
			// deleted employee's pay and state rows go with it.
			wizard.OnContentWindowClose();

			Assert.Equal("Adams; Jack", Stored("SELECT ENAME FROM PRM_MASTER_EMPLOYEE WHERE EMPID = '1001'").Rows[0][0]);
			Assert.Equal("0 0 0", string.Join(" ", Stored("SELECT (SELECT COUNT(*) FROM PRM_MASTER_EMPLOYEE WHERE EMPID = '1002'), (SELECT COUNT(*) FROM PRM_MASTER_EMPLOYEE_PAY WHERE EPEMPID = '1002'), (SELECT COUNT(*) FROM PRM_MASTER_EMPLOYEE_STATE WHERE EMPID2 = '1002')").Rows[0].ItemArray));
		}

		[Fact]
		public void Job2_EmployeesPageKeepsTheUserOnANewRowLeftWithARequiredEntryBlank()
		{
			SampleCompany.Create(folder);
			DataGridView view = Find<DataGridView>(Find<GridDataBoundGrid>(Show(NewWizard())));
			// NewRowIndex is the blank row for new entries. Visiting LASTNAME and then typing an
			// EMPID leaves the last name blank.
			int added = view.NewRowIndex;
			view.CurrentCell = view.Rows[added].Cells["LASTNAME"];
			view.CurrentCell = view.Rows[added].Cells["EMPID"];
			view.BeginEdit(true);
			view.EditingControl.Text = "3001";
			// Moving to another row is refused: the current cell stays on the new row, and the
			// missing entry shows its error.
			view.CurrentCell = view.Rows[0].Cells["EMPID"];
			Assert.Equal(added, view.CurrentCell.RowIndex);
			Assert.Equal("This is a required entry.", view.Rows[added].Cells["LASTNAME"].ErrorText);

			// A blank Social Security Number gets the same message.
			Type(view, added, "LASTNAME", "Zed");
			view.CurrentCell = view.Rows[0].Cells["EMPID"];
			Assert.Equal(added, view.CurrentCell.RowIndex);
			Assert.Equal("This is a required entry.", view.Rows[added].Cells["ESSN"].ErrorText);
		}

		[Fact]
		public void Job2_FinishAndAcceptKeepTheEditOfTheCurrentRow()
		{
			SampleCompany.Create(folder);
			PRSetupWizard wizard = NewWizard();
			EmployeeSetupWindow page = Show(wizard);
			// Set up before the click, because the details dialog is modal and the click returns
			// only after Accept. The dialog edits the pay row of the current employee, 1001.
			WhenShown<EmployeeDetailsWizardDialog>(dialog =>
			{
				Type(Find<DataGridView>(Find<Control>(dialog, "_employeePaysGrid")), 0, "EPAMT", "27");
				Click(dialog, "&Accept");
			});
			Click(page, "Employee &Details");
			// Moving to row 0 commits the open edit on row 3 (2001). The edit on row 0 is still
			// open when Finish is clicked, and Finish must keep it too.
			Type(Find<DataGridView>(page), 3, "LASTNAME", "NguyenTran");
			Type(Find<DataGridView>(page), 0, "LASTNAME", "Smith");
			Click(window, "&Finish");

			Assert.Equal("NguyenTran; Linh", Stored("SELECT ENAME FROM PRM_MASTER_EMPLOYEE WHERE EMPID = '2001'").Rows[0][0]);
			Assert.Equal("Smith; John", Stored("SELECT ENAME FROM PRM_MASTER_EMPLOYEE WHERE EMPID = '1001'").Rows[0][0]);
			Assert.Equal(27m, Convert.ToDecimal(Stored("SELECT EPAMT FROM PRM_MASTER_EMPLOYEE_PAY WHERE EPEMPID = '1001'").Rows[0][0]));
		}

		[Fact]
		public void Job2_ClosingChecksTheCurrentRowAndCancelSavesNothing()
		{
			SampleCompany.Create(folder);
			PRSetupWizard wizard = NewWizard();
			DataGridView view = Find<DataGridView>(Show(wizard));
			Type(view, 0, "LASTNAME", "Smith");
			Type(view, view.NewRowIndex, "EMPID", "3001");
			// The current row is a new row with only an id, so the page refuses to close.
			Assert.False(wizard.CanClose());

			Click(window, "Cancel");
			// Cancel drops the pending edits, so closing is allowed and the save on leaving writes
			// neither the name change nor employee 3001.
			Assert.True(wizard.CanClose());
			wizard.OnContentWindowClose();
			Assert.Equal("Adams; John", Stored("SELECT ENAME FROM PRM_MASTER_EMPLOYEE WHERE EMPID = '1001'").Rows[0][0]);
			Assert.Equal(0, Stored("SELECT * FROM PRM_MASTER_EMPLOYEE WHERE EMPID = '3001'").Rows.Count);
		}

		[Theory]
		[InlineData("en-US", "ESSN,EEICST,EPEN", "ESIN,EGID")]
		[InlineData("en-CA", "ESIN,EWCST", "ESSN,EFSTAT,EPEX,EGID")]
		[InlineData("en-AU", "EGID,EFSTAT", "ESSN,ESIN,EWCST,EWCCD")]
		public void EmployeesPageShowsTheColumnsOfTheCulture(string culture, string shown, string removed)
		{
			SampleCompany.Create(folder);
			CultureInfo before = Thread.CurrentThread.CurrentCulture;
			// The culture is changed for this thread and restored in finally, so later tests run
			// with the original culture.
			Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
			try
			{
				string[] columns = Find<GridDataBoundGrid>(Show(NewWizard())).GridBoundColumns.Cast<GridBoundColumn>().Select(c => c.MappingName).ToArray();
				Assert.All(shown.Split(','), c => Assert.Contains(c, columns));
				Assert.All(removed.Split(','), c => Assert.DoesNotContain(c, columns));
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = before;
			}
		}

		[Fact]
		public void Job3_DetailsDialogAcceptMergesAddedChangedAndDeletedRowsIntoThePage()
		{
			SampleCompany.Create(folder);
			PRSetupWizard wizard = NewWizard();
			EmployeeSetupWindow page = Show(wizard);
			WhenShown<EmployeeDetailsWizardDialog>(dialog =>
			{
				// Changes REG to 27 and adds OT at 40. Two Next clicks reach the fringes page,
				// where the first fringe is deleted, and Accept merges all three kinds of change
				// into the page.
				IList pays = Rows(Find<Control>(dialog, "_employeePaysGrid"));
				var regular = (DataRowView)pays[0];
				regular["EPAMT"] = 27m;
				regular.EndEdit();
				var added = (DataRowView)((System.ComponentModel.IBindingList)pays).AddNew();
				added["EPPAYID"] = "OT";
				added["EPAMT"] = 40m;
				added.EndEdit();
				Click(dialog, "&Next >");
				Click(dialog, "&Next >");
				((DataRowView)Rows(Find<Control>(dialog, "_employeeFringesGrid"))[0]).Delete();
				Click(dialog, "&Accept");
			});
			Click(page, "Employee &Details");
			wizard.OnContentWindowClose();

			DataTable pay = Stored("SELECT EPPAYID, EPAMT FROM PRM_MASTER_EMPLOYEE_PAY WHERE EPEMPID = '1001' ORDER BY EPPAYID");
			// "0.##" in the invariant culture turns 40.00 into "40", so each row reads as "OT 40"
			// or "REG 27".
			Assert.Equal(new[] { "OT 40", "REG 27" }, pay.Rows.Cast<DataRow>().Select(r => r[0] + " " + Convert.ToDecimal(r[1]).ToString("0.##", CultureInfo.InvariantCulture)));
			Assert.Equal(0, Stored("SELECT * FROM PRM_MASTER_EMPLOYEE_FRINGE WHERE EFEMPID = '1001'").Rows.Count);
		}
	}
}

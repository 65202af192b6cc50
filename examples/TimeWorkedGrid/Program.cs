// Example start of the time-worked grid (job 14), as a host screen uses it: opens the company given on the
// command line (made from the sample scripts when missing), builds the shared working set with its
// connection, registers PR_Entity_Commands, loads every employee's states with their hours, days and
// weeks (PRGetEmployeeStatesAndTaxesForEnteringTimeWorked, which locks them) and shows them in the
// EmployeeTimeWorkedGrid. Save, or closing the window with changes, saves through
// PRUpdateEmployeeStatesAndTaxesForEnteringTimeWorked; closing without changes unlocks the rows.
// Usage: TimeWorkedGrid <company folder> [culture, en-US when not given]
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Sage.AOF;
using Sage.Business.CRE.Payroll;
using Sage.Business.CRE.SetupCentral;
using Sage.Data.AOF;
using Sage.Data.CRE;
using Sage.Windows.Forms.CRE.Payroll.Employees;

static class Program
{
	[STAThread]
	static int Main(string[] args)
	{
		if (args.Length < 1)
		{
			Console.Error.WriteLine("Usage: TimeWorkedGrid <company folder> [culture]");
			return 2;
		}
		Thread.CurrentThread.CurrentCulture = new CultureInfo(args.Length > 1 ? args[1] : "en-US");
		string folder = Path.GetFullPath(args[0]);
		if (!Directory.Exists(folder))
			SampleCompany.Create(folder);
		CRESessionFactory.GetCRESession().CompanyDataFolder = folder;
		ServiceRegistry.Register("PR_Entity_Commands", new PRAgentFactory());

		using (var connection = new ConnectionInfo(folder))
		{
			var workingSet = new WorkingSet();
			workingSet.AddValue("AccountingConnection", connection);
			workingSet.AddValue("TimeWorkedConnection", connection);
			var proxy = new ServiceProxy(EntityService.GetDefaultConnection(workingSet), "Time worked");
			Hashtable loaded = proxy.ExecuteAndReturn("PR_Entity_Commands:PRGetEmployeeStatesAndTaxesForEnteringTimeWorked",
				new Hashtable { { "TimeWorkedConnection", connection } }, new[] { "PRData" });
			if (!(loaded?["PRData"] is DataSet data))
				return 1;
			workingSet.SetValue("PRData", data);

			Application.EnableVisualStyles();
			var settings = new SettingsCoordinator { BucketName = "TimeWorkedGrid" };
			var grid = new EmployeeTimeWorkedGrid { Dock = DockStyle.Fill };
			grid.Initialize(data.Tables["PREmployeeStates"], settings);
			var save = new Button { Text = "Save", Dock = DockStyle.Bottom };
			var form = new Form { Text = "Time worked - " + folder, Width = 820, Height = 360 };
			form.Controls.Add(grid);
			form.Controls.Add(save);
			bool saved = false;
			Func<bool> saveChanges = () =>
			{
				form.Validate();
				var update = proxy.ExecuteAndReturn("PR_Entity_Commands:PRUpdateEmployeeStatesAndTaxesForEnteringTimeWorked",
					new Hashtable { { "TimeWorkedConnection", connection }, { "PRData", data } }, new[] { "PRData" });
				if (update == null)
					return false;
				data.AcceptChanges();
				Console.WriteLine("Saved the time worked of " + data.Tables["PREmployeeStates"].Rows.Count + " employee states.");
				return saved = true;
			};
			save.Click += (s, e) =>
			{
				if (saveChanges())
					form.Close();
			};
			form.FormClosing += (s, e) =>
			{
				form.Validate();
				if (!saved && data.HasChanges() && !saveChanges())
					e.Cancel = MessageBox.Show(form, "The time worked could not be saved. Close anyway?", form.Text, MessageBoxButtons.YesNo) != DialogResult.Yes;
			};
			form.FormClosed += (s, e) =>
			{
				settings.SaveSettings();
				if (!saved)
					proxy.Execute("PR_Entity_Commands:PRUnlockEmployeeStatesAndTaxesForEnteringTimeWorked",
						new Hashtable { { "TimeWorkedConnection", connection } });
			};
			Application.Run(form);
		}
		return 0;
	}
}

// Example start: the Setup Central checklist's part in opening the payroll setup wizard. Builds the
// shared working set with an AccountingConnection for the company folder given, registers
// PR_Entity_Commands, creates PRSetupWizard, runs CheckPreconditions() (which makes the PRM and PRS
// files an empty folder lacks) and shows HostControl in a form until the wizard raises Close or
// Finish. A missing folder is made from the sample scripts. The culture (en-US when not given) is set
// before the wizard is made, as its columns and lists follow it.
// Usage: ChecklistHost <company folder> [culture]
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Sage.AOF;
using Sage.Business.CRE.Payroll;
using Sage.Data.AOF;
using Sage.Data.CRE;
using Sage.Windows.Forms.CRE.Payroll.SetupWizard;

static class Program
{
	[STAThread]
	static int Main(string[] args)
	{
		if (args.Length < 1)
		{
			Console.Error.WriteLine("Usage: ChecklistHost <company folder> [culture]");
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
			var sharedWorkingSet = new WorkingSet();
			sharedWorkingSet.AddValue("AccountingConnection", connection);
			var wizard = new PRSetupWizard { WorkingSet = sharedWorkingSet, WizardID = "PRSetup" };
			if (!wizard.CheckPreconditions())
				return 1;
			using (var window = new Form { Text = "Setup Central - Payroll Setup", ClientSize = new Size(960, 640), StartPosition = FormStartPosition.CenterScreen })
			{
				Control host = wizard.HostControl;
				host.Dock = DockStyle.Fill;
				window.Controls.Add(host);
				wizard.Close += (sender, e) => window.Close();
				wizard.Finish += (sender, e) => window.Close();
				window.FormClosing += (sender, e) => e.Cancel = !wizard.CanClose();
				window.FormClosed += (sender, e) => wizard.OnContentWindowClose();
				Application.Run(window);
			}
		}
		return 0;
	}
}

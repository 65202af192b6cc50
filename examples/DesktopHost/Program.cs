// Example start: does the desktop host's part for the payroll's WPF launchers. It opens the
// company given on the command line as the host's session, opens the company's data files to
// get their file numbers, and calls the launcher method named on the command line with them.
// A missing folder is made from the sample scripts. Runs only where WPF exists (Windows).
// Usage: DesktopHost <company folder> STPCompany|TaxRate|EmployeeSetup|EEO
//        DesktopHost <company folder> SingleTouchPayroll <xml file> <error file> <ABN> <branch> <yyyy-MM-dd> <submission ID> <employee IDs>
using System;
using System.Globalization;
using System.IO;
using System.Windows;
using Sage.CRE300.AccountingUI;
using Sage.CRE300.PR.Setup;
using Sage.CRE300.PR.Tasks;
using Sage.CRE300.PRSetup.Tasks.SingleTouchPayroll;
using Sage.Data.CRE;

static class Program
{
	/// <summary>Ends the host's message loop when a modeless setup window closes.</summary>
	class HostNotifier : IEndTaskNotifier
	{
		public void EndTask() => Application.Current.Shutdown();
	}

	[STAThread]
	static int Main(string[] args)
	{
		if (args.Length < 2)
		{
			Console.Error.WriteLine("Usage: DesktopHost <company folder> STPCompany|TaxRate|EmployeeSetup|EEO|SingleTouchPayroll [options]");
			return 2;
		}
		if (!Directory.Exists(args[0]))
			SampleCompany.Create(args[0]);
		CRESessionFactory.GetCRESession().CompanyDataFolder = Path.GetFullPath(args[0]);
		var opener = new FileOpenerUtility();
		int prm = opener.OpenDataFileWithPath(args[0], "MASTER.PRM");
		int prs = opener.OpenDataFileWithPath(args[0], "SYSTEM.PRS");
		int prx = opener.OpenDataFileWithPath(args[0], "TAX.PRX");
		int prt = opener.OpenDataFileWithPath(args[0], "CURRENT.PRT");

		var app = new Application { ShutdownMode = ShutdownMode.OnExplicitShutdown };
		int result = 0;
		app.Startup += (s, e) =>
		{
			switch (args[1])
			{
				case "STPCompany": new PRSetupLauncher().STPCompany(new HostNotifier(), prs); return;
				case "EmployeeSetup": new PRSetupLauncher().EmployeeSetup(prm, new HostNotifier()); return;
				case "TaxRate": new PRSetupLauncher().TaxRate(null, prx, prs); break;
				case "EEO": result = new PRTasksLauncher().EEO(prm, prs, prt); break;
				case "SingleTouchPayroll":
					DateTime payDate = DateTime.ParseExact(args[6], "yyyy-MM-dd", CultureInfo.InvariantCulture);
					var options = new STPOptions(args[2], args[3], args[4], ushort.Parse(args[5]), (ushort)payDate.Year, (ushort)payDate.Month, (ushort)payDate.Day,
						args[7], false, false, false, true, args[8]);
					result = new PRTasksLauncher().SingleTouchPayroll(prm, prs, prt, options);
					break;
				default: Console.Error.WriteLine("No launcher method " + args[1]); result = 2; break;
			}
			app.Shutdown();
		};
		app.Run();
		Console.WriteLine("Result: " + result);
		return result;
	}
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using Microsoft.Win32;
using Sage.CRE300.AcctgInfrastructure.Repositories;
using Sage.CRE300.DatabaseConnection.Pervasive;
using Sage.CRE300.PRSetup.Tasks.EEO;
using Sage.CRE300.PRSetup.Tasks.EEO.DataAccess;
using Sage.CRE300.PRSetup.Tasks.EEO.Logging;
using Sage.CRE300.PRSetup.Tasks.EEO.Model;
using Sage.CRE300.PRSetup.Tasks.EEO.ViewModels;
using Sage.Data.CRE;
using Xunit;

namespace PRSetup.Tests
{
	/// <summary>The EEO-1 component 2 report (job 19) through its view models, on a sample company folder.</summary>
	public class EeoReportTests : IDisposable
	{
		const string Header = "\"USERID\",\"STATUSCODE\",\"UNITNUMBER\",\"UNITNAME\",\"UNITADDRESS\",\"UNITADDRESS2\",\"CITY\",\"STATE\",\"ZIPCODE\",\"COUNTYNAME\",\"FEIN\",\"NAICSCODE\",\"QUESTIONB2C\",\"QUESTIOND2\",\"JOBCATEGORY\",\"RACEETHNICITYGENDER\",\"ANNUALSALARY\",\"TOTALEMPLOYEES\",\"TOTALHOURS\"";
		/// <summary>
		/// Each instance works in its own temporary company folder, so no two tests share data
		/// files.
		/// </summary>
		readonly string folder = Path.Combine(Path.GetTempPath(), "eeo-" + Guid.NewGuid().ToString("N"));
		readonly SetupScreenTests.Answers answers = new SetupScreenTests.Answers();
		string Csv => Path.Combine(folder, "eeo.csv");

		/// <summary>The host's installation: the registry names the application data folder whose Accounting\Misc holds the code tables (copied beside the tests).</summary>
		static EeoReportTests()
		{
			// Set before the registry write below, so that write lands in the folder beside the
			// tests.
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "registry"));
			// The base directory ends in a separator. It is stored without one.
			Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\Fabrikam\General", "Application Data Directory", AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'));
		}

		public EeoReportTests()
		{
			SampleCompany.Create(folder);
			// The session is static, so every test points it at its own folder before anything
			// reads company data.
			CRESessionFactory.GetCRESession().CompanyDataFolder = folder;
		}

		public void Dispose() => Directory.Delete(folder, true);

		/// <summary>PRTasksLauncher.EEO up to the employee list, with the setup dialog filled in for unit 001 and March 2026 (name and address from the company's information).</summary>
		EmployeeListViewModel OpenEmployeeList()
		{
			var connect = new PervasiveConnect { dataFolder = folder };
			connect.SetFileNum("MASTER.PRM", FileOpenerUtility.Open(folder, "MASTER.PRM", out _), 0);
			int prt = FileOpenerUtility.Open(folder, "CURRENT.PRT", out _);
			// These lists are static and outlive a test. Clearing them keeps another test's
			// employees and checks out of this one.
			CheckData.ClearChecks();
			CheckData.ClearCheckTaxes();
			EmployeeData.ClearEmployees();
			EmployeeData.EmployeeRepo = new PRMEmployeeRepository(connect);
			CheckData.CheckRepo = new PRTCheckRepository();
			// Both check repositories open sessions on the same CURRENT.PRT handle.
			CheckData.CheckRepo.OpenSession(folder, prt);
			CheckData.CheckTaxesRepo = new PRTCheckTaxRepository();
			CheckData.CheckTaxesRepo.OpenSession(folder, prt);
			EmployerData.EmployerRepo = new PRMFederalEmployerIdRepository(connect);
			EeoTaskHelper.EeoSetDataFolderPath(connect);
			EeoTaskHelper.EeoSetupLog();

			var setup = new EeoReportSetupViewModel(EmployeeData.EmployeeRepo, CheckData.CheckRepo, EeoTaskHelper.GetFein());
			setup.GetCompanyInfo();
			setup.PeriodBegin = new DateTime(2026, 3, 1);
			setup.PeriodEnd = new DateTime(2026, 3, 31);
			setup.StatusCode = 1;
			setup.UnitNumber = "001";
			setup.UnitAddress2 = "Suite 4, Floor 2";
			setup.CountyName = "Sangamon";
			Assert.True(setup.IsValidEntry());
			// The setup dialog's worker loads the employees and their wages of the year before it closes.
			Assert.NotEmpty(EmployeeData.EmployeeList);
			// Annual pay is taken for the year of the period end, 2026 here.
			EmployeeData.GetEmployeeAnnualPay(EeoOptions.Current.SelectedPayPeriodEnd.Year);
			return new EmployeeListViewModel(setup.CreateEEO(), answers);
		}

		[Fact]
		public void ReportOfTheSnapshotIsWrittenAsCsvAndLogged()
		{
			EmployeeListViewModel list = OpenEmployeeList();
			Assert.Equal(new[] { "1001", "1002", "2001" }, list.Employees.Select(e => e.Employee).OrderBy(e => e));
			list.OutputPath = Csv;
			list.GenerateReportCommand.Execute(null);
			// The log session and the static options are ended before the log file is read, so the
			// next test starts without them.
			LogFactory.StopSession();
			EeoOptions.Current = null;

			Assert.True(list.ExportSuccessful);
			// The comma of the second address line comes out as a space: "Suite 4, Floor 2"
			// becomes "Suite 4  Floor 2".
			string unit = "\"" + Environment.UserName + "\",1,\"001\",\"Sample Builders Inc.\",\"1 Main St\",\"Suite 4  Floor 2\",\"Springfield\",\"IL\",62701,\"Sangamon\",\"361234567\",0,2,2,";
			// There is one line per job category, race/gender and band. 2001 has no hours or
			// salary, so it gets no line and is only logged.
			Assert.Equal(new[] { Header, unit + "7,\"hfemale\",1,1,40", unit + "7,\"wmale\",1,1,82" }, File.ReadAllLines(Csv));
			string log = File.ReadAllText(Path.Combine(folder, "EEO", "EEOC Log.log"));
			Assert.Contains("Employee 2001 is missing hours and salary", log);
			Assert.Empty(answers.Shown);
		}

		[Fact]
		public void WagesFallInBandsByWholeDollarsExcludedEmployeesDropAndStatus6GetsPlaceholders()
		{
			EmployeeListViewModel list = OpenEmployeeList();
			// Bands go by whole dollars. 19239.99 stays in band 1 and 19240 starts band 2, so
			// cents never lift a wage into the next band.
			EmployeeData.EmployeeList.Single(e => e.Employee == "1001").Salary = 19239.99;
			EmployeeData.EmployeeList.Single(e => e.Employee == "1002").Salary = 19240;
			Tuple<IEnumerable<EmployeeCombined>, int> employees = EmployeeData.GetEmployeesWithHoursAndWages(2026, 1);
			Assert.Equal(new[] { 1, 2 }, employees.Item1.OrderBy(e => e.Employee).Select(e => e.CompensationBand));
			Assert.Equal(0, employees.Item2);

			// Status code 6 gives a single summary of fixed values in place of the employees' own
			// figures.
			EeoEmployeeSummary placeholder = EmployeeData.GetEeoSummaries(EmployeeData.GetEmployeesWithHoursAndWages(2026, 6).Item1, 6).Single();
			Assert.Equal((99, "Z", 99, 2L, -3), (placeholder.JobCategory, placeholder.RaceEthnicityGender, placeholder.AnnualSalary, placeholder.TotalEmployees, placeholder.TotalHours));

			// Passing 1002 to the list's inclusion change makes it drop out of the wages query
			// from then on.
			list.ModifyInclusioByList(list.Employees.Where(e => e.Employee == "1002").ToList());
			Assert.Equal(new[] { "1001" }, EmployeeData.GetEmployeesWithHoursAndWages(2026, 1).Item1.Select(e => e.Employee));
			LogFactory.StopSession();
		}

		[Fact]
		public void ASecondRunIntoTheSameFileAmendsItAnsweredNoAndHasTheCountsOfOneRunAnsweredYes()
		{
			EmployeeListViewModel list = OpenEmployeeList();
			list.OutputPath = Csv;
			list.GenerateReportCommand.Execute(null);
			string[] once = File.ReadAllLines(Csv);
			// The second run is answered No, the default when nothing is queued, and adds to the
			// file: 2 employees and 82 + 82 = 164 hours.
			list.GenerateReportCommand.Execute(null);
			Assert.EndsWith(",7,\"wmale\",1,2,164", File.ReadAllLines(Csv).Last());
			// Answered Yes, the file is written anew and matches the first run.
			answers.Queue.Enqueue(MessageBoxResult.Yes);
			list.GenerateReportCommand.Execute(null);
			LogFactory.StopSession();

			Assert.Equal(once, File.ReadAllLines(Csv));
			Assert.Equal(2, answers.Shown.Count(m => m.Contains("A report with the same file name exists")));
		}

		[Fact]
		public void TheUserIsToldOfDataErrorsWithTheLogAndOfNoEmployeeToReport()
		{
			EmployeeListViewModel list = OpenEmployeeList();
			// Read before the run, because the message names this path.
			string logPath = EeoOptions.Current.LogPath;
			// Ethnic code 9 is refused; the log names it as an invalid PRXCC code, and the run
			// reports errors.
			EmployeeData.EmployeeList.Single(e => e.Employee == "1001").Ethnic = 9;
			list.OutputPath = Csv;
			list.GenerateReportCommand.Execute(null);
			Assert.Equal("Data loaded with errors.  Detailed report is saved at " + logPath + ".", answers.Shown.Single());
			// Deleted so the next check shows whether the empty run writes a file.
			File.Delete(Csv);

			list.DeselectAllEmployees();
			list.GenerateReportCommand.Execute(null);
			LogFactory.StopSession();

			Assert.False(list.ExportSuccessful);
			Assert.False(File.Exists(Csv));
			Assert.Equal("Warning: No data to report on.", answers.Shown.Last());
			Assert.Contains("Employee 1001: Error: Invalid PRXCC code=9 gender=1", File.ReadAllText(Path.Combine(folder, "EEO", "EEOC Log.log")));

			// Asked to open the log of event-source logging, which writes no file: nothing opens.
			EeoOptions.Current = new EeoOptions { LoggingMethod = LogMethods.EventSource };
			LogFactory.OpenLog();
			// The options are static and are cleared for the next test.
			EeoOptions.Current = null;
		}
	}
}

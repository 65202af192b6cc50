/*
 * Runs the single touch payroll progress view model end to end on a sample company and checks the
 * pay event XML it writes. Run opens the master, system and current transaction files and binds
 * the master and system handles to a connection. It then builds the repository container, giving
 * the transaction repositories sessions on the transaction file handle, and sets up the formula
 * evaluator. Finally it starts the run and waits until the view is closed. ProgressView stands in
 * for the window: it records each warning and answers with GoOn, which decides whether the run
 * stops or goes on past a bad employee.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Interop.PRBusinessLayer;
using Sage.CRE300.AccountingCore.Entities;
using Sage.CRE300.AcctgInfrastructure.Repositories;
using Sage.CRE300.DatabaseConnection.Pervasive;
using Sage.CRE300.PRSetup.Tasks.SingleTouchPayroll;
using Sage.CRE300.PRSetup.Tasks.SingleTouchPayroll.Model;
using Sage.Data.CRE;
using Sage.Payroll.PRWriter.STPAdditionalOtherAllowances;
using Xunit;

namespace PRSetup.Tests
{
	/// <summary>The single touch payroll task (job 18) through its progress view model, on a sample company folder.</summary>
	public class SingleTouchPayrollTests : IDisposable
	{
		readonly string folder = Path.Combine(Path.GetTempPath(), "stp-" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// The output path is the first STPOptions argument; tests read it after a run or check
		/// that it was never written.
		/// </summary>
		string Xml => Path.Combine(folder, "payevent.xml");

		public SingleTouchPayrollTests()
		{
			SampleCompany.Create(folder);
		}

		public void Dispose() => Directory.Delete(folder, true);

		/// <summary>The progress window's part: answers warnings and is closed when the run ends.</summary>
		class ProgressView : ISTPProgressWindowView
		{
			/// <summary>
			/// CloseWindow sets this and Run waits on it, so a run counts as finished once the view
			/// is closed, whether it completed, was cancelled or failed.
			/// </summary>
			public readonly ManualResetEventSlim Closed = new ManualResetEventSlim();
			public readonly List<string> Shown = new List<string>();
			/// <summary>
			/// Setting this to false makes a warning cancel the run, as the unknown-employee test
			/// shows.
			/// </summary>
			public bool GoOn = true;

			public void CloseWindow() => Closed.Set();

			public bool ShowWarning(string message)
			{
				Shown.Add(message);
				return GoOn;
			}
		}

		/// <summary>Runs the pay event of 2026-03-13 for the employees as PRTasksLauncher.SingleTouchPayroll joins it.</summary>
		STPProgressViewModel Run(string employeeIds, ProgressView view)
		{
			// The arguments include the output and error file paths, the payer ABN with branch 1,
			// the pay date as year, month and day, the submission ID, four flags and the
			// comma-separated employee IDs.
			var options = new STPOptions(Xml, Path.Combine(folder, "errors.txt"), "51 824 753 556", 1, 2026, 3, 13, "SUB-2026-03-13", false, false, false, true, employeeIds);
			// The returned handles are shared by the connection, the transaction repositories and
			// the formula evaluator below.
			int prm = FileOpenerUtility.Open(folder, "MASTER.PRM", out _), prs = FileOpenerUtility.Open(folder, "SYSTEM.PRS", out _), prt = FileOpenerUtility.Open(folder, "CURRENT.PRT", out _);
			var connect = new PervasiveConnect { dataFolder = folder };
			connect.SetFileNum("MASTER.PRM", prm, 0);
			connect.SetFileNum("SYSTEM.PRS", prs, 0);
			var container = new RepositoryContainer
			{
				Employee = new PRMEmployeeRepository(connect),
				Settings = new PRSSTPSettingsRepository(connect),
				SpecialPaysSettings = new PRSSTPSpecialPaysSettingsRepository(connect),
				CheckPay = new PRTCheckPayRepository(),
				Company = new PRSSTPCompanyRepository(connect),
				CheckTax = new PRTCheckTaxRepository(),
				Check = new PRTCheckRepository(),
				CheckDeduct = new PRTCheckDeductRepository(),
				CheckFringe = new PRTCheckFringeRepository(),
				OtherAllowances = new STPMergedAllowanceRepository(new PRSSTPOtherAllowancesRepository(connect), new STPAdditionalOtherAllowances(), folder)
			};
			container.CheckPay.OpenSession(folder, prt);
			container.CheckTax.OpenSession(folder, prt);
			container.Check.OpenSession(folder, prt);
			container.CheckDeduct.OpenSession(folder, prt);
			container.CheckFringe.OpenSession(folder, prt);
			IPRFormulaEvaluator payFormula = new PRFormulaEvaluator();
			// The evaluator gets the tax, system, master and transaction file handles in that
			// order.
			payFormula.SetFiles(connect.GetFileNum("TAX.PRX"), prs, prm, prt);

			// View is set before the run starts so that warnings and the close reach this test's
			// ProgressView.
			var viewModel = new STPProgressViewModel(container, new STPEmployeeService(container, payFormula, options.PayDate), options) { View = view };
			viewModel.Run();
			// The test waits up to 30 seconds for CloseWindow and fails if the view is never
			// closed.
			Assert.True(view.Closed.Wait(TimeSpan.FromSeconds(30)));
			return viewModel;
		}

		[Fact]
		public void PayEventFileHoldsThePayRunAndEachEmployeesYearToDate()
		{
			STPProgressViewModel run = Run("2001", new ProgressView());

			Assert.Null(run.Error);
			Assert.Equal(0, run.Warnings);
			// The year-to-date gross and tax are each twice this pay run's own amounts: 3800
			// against 1900, and 760 against 380.
			string xml = File.ReadAllText(Xml);
			foreach (string element in new[]
			{
				"<InteractionRecordCt>1</InteractionRecordCt>", "<InteractionTransactionId>SUB-2026-03-13</InteractionTransactionId>",
				"<PayAsYouGoWithholdingTaxWithheldA>380.00</PayAsYouGoWithholdingTaxWithheldA>", "<TotalGrossPaymentsWithholdingA>1900.00</TotalGrossPaymentsWithholdingA>",
				"<EmploymentPayrollNumberId>2001</EmploymentPayrollNumberId>", "<FamilyNameT>Nguyen</FamilyNameT>", "<StartD>2026-03-02</StartD>", "<EndD>2026-03-08</EndD>",
				"<GrossA>3800.00</GrossA>", "<TaxWithheldA>760.00</TaxWithheldA>", "<OtherAllowanceTypeDe>Tool allowance</OtherAllowanceTypeDe>",
				"<IndividualNonBusinessEmploymentAllowancesA>25.00</IndividualNonBusinessEmploymentAllowancesA>",
				"<EmployerContributionsSuperannuationGuaranteeA>456.00</EmployerContributionsSuperannuationGuaranteeA>",
			})
				Assert.Contains(element, xml);
		}

		[Fact]
		public void SubmissionIdAndAddressesKeepToTheAtoCharacterSet()
		{
			// A submission ID with a character outside the set ends the launcher with Error_InvalidSubmissionID.
			Assert.Equal('\0', STPValidation.GetFirstInvalidChar("SUB-2026/03 (1): 'A', \"B\"; [x]=y? @$%&*!"));
			Assert.Equal('#', STPValidation.GetFirstInvalidChar("PAY#7"));
			// Disallowed characters are dropped and the ends trimmed: the leading space, the
			// accented e and the hash go, leaving "Caf 2".
			Assert.Equal("Caf 2", STPValidation.RemoveInvalidChars(" Café #2"));
		}

		[Fact]
		public void UnknownEmployeeWarnsThenStopsOrGoesOnAndNoEmployeeIsAnError()
		{
			var stop = new ProgressView { GoOn = false };
			STPProgressViewModel stopped = Run("9999, 2001", stop);
			// Declining the warning cancels the whole run, so no file is written even for the
			// valid employee.
			Assert.True(stopped.IsCanceled);
			Assert.Contains("9999", stop.Shown.Single());
			Assert.False(File.Exists(Xml));

			// With GoOn true the unknown ID is counted as one warning and the valid employee still
			// gets its record.
			STPProgressViewModel goneOn = Run("9999, 2001", new ProgressView());
			Assert.False(goneOn.IsCanceled);
			Assert.Equal(1, goneOn.Warnings);
			Assert.Contains("<InteractionRecordCt>1</InteractionRecordCt>", File.ReadAllText(Xml));

			// A blank employee list is reported through Error as an InvalidDataException, not as a
			// warning.
			Assert.IsType<InvalidDataException>(Run(" ", new ProgressView()).Error);
		}

		[Fact]
		public void RecordThatFailsItsChecksIsWarnedAndLeftOutWhenTheUserGoesOn()
		{
			var view = new ProgressView();
			STPProgressViewModel run = Run("2001, 1001", view);    // 1001 has no tax file number
			Assert.Null(run.Error);
			Assert.False(run.IsCanceled);
			Assert.Equal(1, run.Warnings);    // the launcher's Success_WithWarnings
			Assert.Contains("Tax File Number Id required", view.Shown.Single());
			string xml = File.ReadAllText(Xml);
			// Only the employee that passed its checks is written.
			Assert.Contains("<InteractionRecordCt>1</InteractionRecordCt>", xml);
			Assert.Contains("<EmploymentPayrollNumberId>2001</EmploymentPayrollNumberId>", xml);
			Assert.DoesNotContain("<EmploymentPayrollNumberId>1001</EmploymentPayrollNumberId>", xml);
		}

		[Fact]
		public void YearToDateStartsOnFirstJulyAndSpecialPaysAreLumpSums()
		{
			// These checks and pays are written straight into the transaction file before the run.
			int prt = FileOpenerUtility.Open(folder, "CURRENT.PRT", out _);
			var checks = new PRTCheckRepository();
			checks.OpenSession(folder, prt);
			// This earlier check falls before the year-to-date start, so its 1900 is left out and
			// the gross still reads 3800, as in the plain run.
			checks.Add(new PRTCheck { Employee = "2001", Check_Date = new DateTime(2025, 6, 27), Period_End_Date = new DateTime(2025, 6, 22), Check_Sequence = 1, Employee_Taxes = 380 });
			var pays = new PRTCheckPayRepository();
			pays.OpenSession(folder, prt);
			pays.Add(new PRTCheckPay { Employee = "2001", Period_End_Date = new DateTime(2025, 6, 22), Check_Sequence = 1, Pay_ID = "REG", Amount = 1900 });
			pays.Add(new PRTCheckPay { Employee = "2001", Period_End_Date = new DateTime(2026, 3, 8), Check_Sequence = 1, Pay_ID = "BONUS", Amount = 500 });
			var connect = new PervasiveConnect { dataFolder = folder };
			// Mapping BONUS to LumpSumA-T makes its 500 in the current period appear as LumpSumAA,
			// with T in LumpSumAC.
			new PRSSTPSpecialPaysSettingsRepository(connect).Add(new PRSSTPSpecialPaysSettings { Pay_ID = "BONUS", Special_Pay_Type = "LumpSumA-T" });

			Run("2001", new ProgressView());
			string xml = File.ReadAllText(Xml);
			Assert.Contains("<GrossA>3800.00</GrossA>", xml);
			Assert.Contains("<LumpSumAC>T</LumpSumAC>", xml);
			Assert.Contains("<LumpSumAA>500.00</LumpSumAA>", xml);
		}
	}
}

/*
 * Checks payroll helpers against the sample company folder that the base class creates. The
 * tax-files status agent is activated through a working set that holds the shared connection. The
 * Canadian EFT settings are loaded from the company files. ROE code translation is configured from
 * the system and master files. Business-number validation is checked with and without surrounding
 * spaces. The status test creates and deletes files under a folder beside the test binaries, so
 * its finally block removes that folder even when an assertion fails.
 */
using System;
using System.IO;
using Sage.AOF;
using Sage.Business.CRE.ElectronicFundsTransfer;
using Sage.Business.CRE.Payroll;
using Sage.Business.CRE.Payroll.CanadaROE;
using Sage.Business.CRE.Payroll.Common;
using Xunit;

namespace BusinessLayer.Tests
{
	/// <summary>Tax files status (job 10), Canadian EFT settings (job 11) and the Canada ROE and validation helpers (job 12).</summary>
	public class CanadaAndTaxFilesTests : CompanyFolderTests
	{
		[Fact]
		public void TaxFilesStatusReportsTheTaxRatesFileAndBothDownloads()
		{
			// This folder sits beside the test assembly rather than in the temporary company
			// folder, so the base class's Dispose does not remove it and the finally block must.
			string downloads = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Accounting.Miscellaneous");
			try
			{
				var workingSet = new WorkingSet();
				workingSet.SetValue("AccountingConnection", connection);
				// ConnectionKey must match the name under which the connection was stored in the
				// working set just above.
				var status = new PRTaxFilesStatusAgent { ConnectionKey = "AccountingConnection" };
				status.Activate(workingSet);
				Assert.True(status.PRXExists);
				Directory.CreateDirectory(downloads);
				File.WriteAllText(Path.Combine(downloads, "new.prx"), "");
				// With only new.prx present the downloads still count as missing; the next write
				// of pr_frm.tax is what turns the property true.
				Assert.False(status.PRTaxDownloadsExists);
				File.WriteAllText(Path.Combine(downloads, "pr_frm.tax"), "");
				Assert.True(status.PRTaxDownloadsExists);
				// Deleting tax.prx after activation flips PRXExists, so the property follows the
				// file's current presence rather than a value fixed by Activate.
				File.Delete(Path.Combine(folder, "tax.prx"));
				Assert.False(status.PRXExists);
			}
			finally
			{
				Directory.Delete(downloads, true);
			}
		}

		[Fact]
		public void CanadianEFTGetsTheSettingsOfThePRMFileAndTheCompanyName()
		{
			var eft = (CanadianEFT)new PRCanadianEFT().GetCanadianEFTPtr();
			Assert.True(eft.Settings.Load());
			Assert.Equal("Sample Builders Inc.", eft.Settings.CompanyName);
			Assert.Equal("0123456789", eft.Settings.OriginatorsID);
			Assert.Equal(7, eft.Settings.SettlementAccountNumber);
			Assert.Equal(200, eft.Settings.DefaultTransactionType);
		}

		[Fact]
		public void ROECodesAndRulesComeFromTheValueListsOfPRMAndPRS()
		{
			using (var roe = new ROEMetaData())
			{
				// The system (.prs) path is passed first and the master (.prm) path second.
				roe.ConfigureROEMetaData(Path.Combine(folder, "system.prs"), Path.Combine(folder, "master.prm"));
				Assert.Equal("B", roe.TranslatePayPeriodToROECode(2));
				Assert.Equal("K00", roe.TranslateTerminationReasonToROECode(6));
				Assert.True(roe.AreTerminationReasonCommentsMandatory(6));
				Assert.False(roe.IsVacationPayAmountMandatory(2));
				Assert.Equal("PSL01", roe.TranslateSpecialPaymentsToROECode(2));
				// An other-monies code with no ROE mapping throws instead of returning a code.
				Assert.Throws<InvalidOtherMoniesCodeException>(() => roe.TranslateOtherMoniesToROECode(1));
			}
			Assert.Equal(27, ROEUtility.GetMaxPayPeriodForPayPeriodType(2));
			Assert.True(CommonCanadaValidation.ValidEmployerBusinessNumber("123456789RP0001"));
		}

		#region Rules of the Canada helpers

		[Fact]
		public void BusinessNumberIsCheckedWithoutItsSurroundingSpaces()
		{
			// A leading space is ignored; the out overload reports why a number fails, first for
			// an all-zero account suffix, then for a first digit outside 1, 7 or 8.
			Assert.True(CommonCanadaValidation.ValidEmployerBusinessNumber(" 123456789RP0001"));
			Assert.False(CommonCanadaValidation.ValidEmployerBusinessNumber("123456789RP0000 ", out string error));
			Assert.Contains("cannot all be zero", error);
			Assert.False(CommonCanadaValidation.ValidEmployerBusinessNumber("923456789RP0001", out error));
			Assert.Contains("1, 7 or 8", error);
		}

		#endregion
	}
}

/*
 * Drives setup screen view models over a sample company folder, and Connect opens only the data
 * files that each repository needs. Open subscribes a shared error list to ExceptionHandled before
 * initializing. Tests can then assert that nothing failed, or that exactly the expected failures
 * were reported. Press finds a toolbar button by its caption, access-key underscore included, and
 * awaits its async command. Message boxes go to Answers, which records each text and returns
 * queued replies, or No when the queue is empty. A test therefore enqueues Yes before any action
 * it wants confirmed. The employee screen gets its label and description services from a Unity
 * container.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Sage.CRE300.AccountingCore.Interfaces;
using Sage.CRE300.AccountingCore.Interfaces.ServiceInterfaces;
using Sage.CRE300.AccountingServiceConfiguration;
using Sage.CRE300.AccountingServices.Services.PR;
using Sage.CRE300.AcctgInfrastructure.Repositories;
using Sage.CRE300.AcctgInfrastructure.Services;
using Sage.CRE300.DatabaseConnection.Pervasive;
using Sage.CRE300.MvvmInfrastructure.Commands;
using Sage.CRE300.PR.Employee;
using Sage.CRE300.PRSetup.Setup.STPCompany;
using Sage.CRE300.PRSetup.Setup.TaxRate;
using Sage.CRE300.SetupInfrastructure.Setup.ViewModel;
using Sage.Data.CRE;
using Sage.SystemWrapper;
using Unity;
using Xunit;

namespace PRSetup.Tests
{
	/// <summary>The setup screens of 002 (jobs 15-17) through their view models, on a sample company folder.</summary>
	public class SetupScreenTests : IDisposable
	{
		readonly string folder = Path.Combine(Path.GetTempPath(), "prsetup-" + Guid.NewGuid().ToString("N"));
		readonly List<string> errors = new List<string>();
		readonly Answers system = new Answers();

		public SetupScreenTests()
		{
			SampleCompany.Create(folder);
		}

		public void Dispose() => Directory.Delete(folder, true);

		/// <summary>A connection bound to files opened as the host opens them.</summary>
		PervasiveConnect Connect(params string[] files)
		{
			// The data folder is set first; SetFileNum then binds each file name to the handle
			// that FileOpenerUtility returns.
			var connect = new PervasiveConnect { dataFolder = folder };
			foreach (string file in files)
				connect.SetFileNum(file, FileOpenerUtility.Open(folder, file, out _), 0);
			return connect;
		}

		async Task<T> Open<T>(T viewModel) where T : SetupViewModel
		{
			// The handler is attached before initialization so that load failures are collected
			// too.
			viewModel.ExceptionHandled += (exception, message) => errors.Add(message + exception);
			await viewModel.InitializeViewModelAsync();
			return viewModel;
		}

		/// <summary>
		/// Captions carry the underscore access-key marker, as in _Next or N_ew, and must match
		/// exactly.
		/// </summary>
		static Task Press(SetupViewModel viewModel, string caption) =>
			((AsyncRelayCommand)viewModel.SetupButtons.Single(b => b.Caption == caption).Command).ExecuteAsync(null);

		[Fact]
		public async Task StpCompanyBrowsesSavesAndCancels()
		{
			var repository = new PRSSTPCompanyRepository(Connect("SYSTEM.PRS"));
			var screen = await Open(new PRSTPCompanySetupViewModel(repository, system));
			var page = (PRSTPCompanySetupGeneralPageViewModel)screen.PageViews[0];

			// Next from a freshly opened screen lands on the sample's one STP company.
			await Press(screen, "_Next");
			Assert.Equal("51 824 753 556", screen.ABNNumber);
			page.City = "Parramatta";
			// The page's city is saved into the repository's Payer_SuburbTown field.
			await screen.SaveCommand.ExecuteAsync(null);
			Assert.Equal("Parramatta", repository.GetAll().Single().Payer_SuburbTown);

			page.City = "Newtown";
			// The queued Yes answers the cancel prompt, and the cancel puts the page back to the
			// last saved city and clears IsDirty.
			system.Queue.Enqueue(MessageBoxResult.Yes);
			await Press(screen, "_Cancel");
			Assert.Equal("Parramatta", page.City);
			Assert.False(screen.IsDirty);
		}

		[Fact]
		public async Task StpCompanyRefusesBadAbnThenCreatesAndDeletesNewAbn()
		{
			var repository = new PRSSTPCompanyRepository(Connect("SYSTEM.PRS"));
			var screen = await Open(new PRSTPCompanySetupViewModel(repository, system));
			var page = (PRSTPCompanySetupGeneralPageViewModel)screen.PageViews[0];

			// An ABN that is not in the sample is loaded and filled in; saving it shows a refusal
			// and adds nothing.
			await screen.SearchViewModel.SearchItems[0].LoadRecordAsync("11 222 333 444");
			page.CompanyName = "Harbour Works Pty Ltd";
			page.Address1 = "5 Quay St";
			page.City = "Sydney";
			page.State = "NSW";
			page.ZipCode = "2000";
			page.CountryCode = "au";
			page.Officer = "Sam Lee";
			await screen.SaveCommand.ExecuteAsync(null);
			Assert.StartsWith("ABN is not valid", system.Shown.Last());
			Assert.Single(repository.GetAll());

			// LoadABN switches to a valid ABN while the filled fields are kept, so this save
			// creates the record.
			screen.LoadABN("53 004 085 616");
			await screen.SaveCommand.ExecuteAsync(null);
			// Records are keyed by ABN together with branch code, here branch 1.
			var created = repository.Get(new Sage.CRE300.AccountingCore.Entities.PRSSTPCompanyKey { Payer_ABN = "53 004 085 616", Payer_Branch_Code = 1 });
			Assert.Equal("Harbour Works Pty Ltd", created.Payer_Organisation_Name);
			Assert.False(string.IsNullOrEmpty(created.Payer_BMS_Identifier));

			screen.LoadABN("51 824 753 556");    // opened from the search: the next ABN follows it
			await Press(screen, "_Next");
			Assert.Equal("53 004 085 616", screen.ABNNumber);
			system.Queue.Enqueue(MessageBoxResult.Yes);
			// Delete needs the queued Yes, after which only the sample's original company is left.
			await Press(screen, "_Delete");
			Assert.Equal(new[] { "51 824 753 556" }, repository.GetAll().Select(c => c.Payer_ABN));
			Assert.Empty(errors);
		}

		[Fact]
		public async Task TaxRateBrowsesByTaxIdSavesCancelsAndCreatesNone()
		{
			var repository = new PRXTaxRepository(Connect("TAX.PRX", "SYSTEM.PRS"));
			var screen = await Open(new TaxRateSetupViewModel(repository));
			var page = (TaxRateSetupPageViewModel)screen.PageViews[0];

			await screen.SearchViewModel.SearchItems[0].LoadRecordAsync("ILSUI");
			Assert.Equal("Illinois unemployment", screen.Description);
			// Limit is typed as text and stored as a number: "5000.5" becomes 5000.5 and is shown
			// back as "5,000.50" after the cancel.
			page.Limit = "5000.5";
			page.Formula = "GROSS*0.0375";
			await screen.SaveCommand.ExecuteAsync(null);
			var stored = repository.Get(new Sage.CRE300.AccountingCore.Entities.PRXTaxKey { Tax_ID = "ILSUI" });
			Assert.Equal(5000.5, stored.Limit);
			Assert.Equal("GROSS*0.0375", stored.Formula);

			// The cancel below puts the stored formula back over this unsaved one.
			page.Formula = "0";
			await Press(screen, "_Cancel");
			Assert.Equal("GROSS*0.0375", page.Formula);
			Assert.Equal("5,000.50", page.Limit);
			await Press(screen, "N_ew");    // tax rates come with the tax file: New changes nothing
			Assert.Equal("5,000.50", page.Limit);
			await Press(screen, "_Next");    // the first move goes on from the rate opened from the search
			Assert.Equal("PAYG", screen.Tax);
			Assert.Empty(errors);
		}

		[Fact]
		public async Task FailedStpCompanySaveAndTaxRateLoadAreShown()
		{
			var stp = await Open(new PRSTPCompanySetupViewModel(new PRSSTPCompanyRepository(Connect("SYSTEM.PRS")), system));
			await Press(stp, "_Next");
			((PRSTPCompanySetupGeneralPageViewModel)stp.PageViews[0]).City = "Parramatta";
			var tax = await Open(new TaxRateSetupViewModel(new PRXTaxRepository(Connect("TAX.PRX"))));

			// With the folder moved away both the save and the load fail, and each failure reaches
			// ExceptionHandled, which gives two errors; the folder is moved back so Dispose can
			// delete it.
			Directory.Move(folder, folder + "-away");    // the company folder can no longer be reached
			await stp.SaveCommand.ExecuteAsync(null);
			await tax.SearchViewModel.SearchItems[0].LoadRecordAsync("ILSUI");
			Directory.Move(folder + "-away", folder);
			Assert.Equal(2, errors.Count);
		}

		[Fact]
		public async Task EmployeeBrowsesWithLabelsAndListsSavesAndCancels()
		{
			PervasiveConnect connect = Connect("MASTER.PRM");
			// Joined as the launcher joins it: the label and description services come from Unity.
			var container = new UnityContainer();
			container.RegisterInstance<IPervasiveConnect>(connect);
			container.RegisterInstance<IVirtualDataFolder>(new DataFolder(folder));
			// These calls register the label and description services that are resolved just
			// below.
			ServiceConfiguration.CustomLabelsService(container);
			ServiceConfiguration.CustomDescriptionService(container);
			var services = new PREmployeeSetupViewModel.PREmployeeSetupServiceContainer
			{
				CustomLabel = container.Resolve<ICustomLabelsService>(),
				CustomDescription = container.Resolve<ICustomDescriptionService>(),
				CountryCode = new CountryCodeService(),
				Employee = new PREmployeeSetupService(new PRMEmployeeRepository(connect)),
				PayGroup = new PRSPayGroupRepository(connect),
			};
			var screen = await Open(new PREmployeeSetupViewModel(services));
			var page = (PREmployeeSetupGeneralPageViewModel)screen.PageViews[0];
			// The description label and the country and pay group lists are ready as soon as
			// initialization finishes.
			Assert.Equal("Social Security Number", page.DescriptionSocSecNumber);
			Assert.Equal(new[] { "USA", "CAN", "AUS" }, page.CountryListItems);
			Assert.Contains("BIWK", page.PayGroupItems);

			await Press(screen, "_Next");
			Assert.Equal("1001", screen.PrimaryKey);
			screen.Model.PayGroup = "BIWK";
			await screen.SaveCommand.ExecuteAsync(null);
			// The pay group set on the model is read back through the employee service after the
			// save.
			Assert.Equal("BIWK", services.Employee.Get("1001").PayGroup);

			screen.Model.Name = "Someone Else";
			await Press(screen, "_Cancel");
			// Cancel puts back the stored name.
			Assert.Equal("Adams; John", screen.Model.Name);

			// A label set for SSN is read back through the same label service.
			await screen.SetCustomLabelAsync("SSN", "Tax ID");
			Assert.Equal("Tax ID", await screen.GetCustomLabelAsync("SSN"));

			// A second screen on the same services shows that Previous from a record loaded by key
			// moves to the key before it, 1003 here.
			var other = await Open(new PREmployeeSetupViewModel(services));
			await other.LoadRecordAsync("2001");    // opened from the search: the first move goes on from it
			await Press(other, "_Previous");
			Assert.Equal("1003", other.PrimaryKey);
			Assert.Empty(errors);
		}

		/// <summary>Answers the screen's questions from a queue (No when empty) and keeps what it was shown.</summary>
		internal class Answers : ISystemContainer, IWindowsWrapper, IMessageBoxWrapper
		{
			/// <summary>
			/// Replies that Show hands out in order.
			/// </summary>
			public readonly Queue<MessageBoxResult> Queue = new Queue<MessageBoxResult>();
			/// <summary>
			/// Every text shown, in order; tests read the last one to check a refusal.
			/// </summary>
			public readonly List<string> Shown = new List<string>();
			/// <summary>
			/// Windows and MessageBox both return this object, so one instance serves as both
			/// wrappers.
			/// </summary>
			public IWindowsWrapper Windows => this;
			public IMessageBoxWrapper MessageBox => this;

			public MessageBoxResult Show(string text, string caption, MessageBoxButton button, MessageBoxImage icon)
			{
				Shown.Add(text);
				// An empty queue answers No, so any prompt without a queued reply is declined.
				return Queue.Count > 0 ? Queue.Dequeue() : MessageBoxResult.No;
			}

			/// <summary>
			/// The overload without an icon forwards with None, so both overloads record the text
			/// and answer the same way.
			/// </summary>
			public MessageBoxResult Show(string text, string caption, MessageBoxButton button) => Show(text, caption, button, MessageBoxImage.None);
		}
	}
}

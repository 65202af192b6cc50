using Sage.CRE300.AccountingCore.Entities;
using Sage.CRE300.AccountingCore.Interfaces;
using Sage.CRE300.PRSetup.Properties;
using Sage.CRE300.PRSetup.Setup.Common;
using Sage.CRE300.SetupInfrastructure.Setup;
using Sage.CRE300.SetupInfrastructure.Setup.ViewModel;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Sage.CRE300.PRSetup.Setup.TaxRate
{
    /// <summary>
    /// View Model for Tax Rate Setup panel.
    /// </summary>
    public class TaxRateSetupViewModel : NavigableSetupViewModel<PRXTax>
    {
        private TaxRateSetupPageViewModel _pageViewModel;
        private IPRXTaxRepository _taxRepo;
        private PRXTax _record;

        /// <summary>
        /// TaxRateSetupViewModel constructor.
        /// </summary>
        /// <param name="taxRepository">The tax repository.</param>
        public TaxRateSetupViewModel(IPRXTaxRepository taxRepository)
        {
            _taxRepo = taxRepository;
        }

        /// <summary>
        /// Gets and sets the record for this view model.
        /// </summary>
        public override PRXTax Record
        {
            get { return _record; }
            protected set
            {
                // Only a different record instance triggers notification; assigning the same
                // instance again raises nothing.
                if (_record != value)
                {
                    _record = value;
                    RaisePropertyChangedAll();
                }
            }
        }

        /// <summary>
        /// Gets or sets the tax id.
        /// </summary>
        public string Tax
        {
            get
            {
                return _record?.Tax_ID;
            }
            set
            {
                // With no record loaded the assignment is silently dropped.
                if (_record != null)
                {
                    if (_record.Tax_ID != value)
                    {
                        _record.Tax_ID = value;
                        RaisePropertyChanged(nameof(Tax));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the description for this rate.
        /// </summary>
        public string Description
        {
            get
            {
                return _record?.Description;
            }
            set
            {
                // Unlike Tax, this setter has no null guard, so it needs a loaded record.
                if (_record.Description != value)
                {
                    _record.Description = value;
                    RaisePropertyChanged(nameof(Description));
                }
            }
        }
        
        /// <summary>
        /// Provides access to the repository for Tax Rates.
        /// </summary>
        public IPRXTaxRepository TaxRepository
        {
            get
            {
                return _taxRepo;
            }
        }

        /// <summary>
        /// Gets the screen title for the module.
        /// </summary>
        public override string Title
        {
            get
            {
                return "Tax Rate Setup";
            }
        }

        /// <summary>
        /// Returns true if the record is loaded into the screen.
        /// </summary>
        public override bool IsLoaded
        {
            get
            {
                // IsLoaded is true only while a record is present, so the search uses it to tell
                // whether a record is on screen.
                return this._record != null;
            }
        }

        /// <summary>
        /// Gets if record deleting is not allowed.
        /// </summary>
        /// <returns></returns>
        public override bool CanDelete()
        {
            return false;
        }

        /// <summary>
        /// Reports an error of the search's load to the user, as the screen's own actions do.
        /// </summary>
        internal void HandleException(Exception e, string message)
        {
            OnHandleException(e, message);
        }

        /// <summary>
        /// Method to load the record into the screen.
        /// </summary>
        /// <param name="taxId">The identifier of the record to load into the screen.</param>
        public async Task LoadRecordAsync(string taxId)
        {
            // Fetch the tax record.
            this.Record = await Task.Run(() => _taxRepo.Get(new PRXTaxKey
            {
                Tax_ID = taxId
            }));

            // Update the record in the recordlist, if any; a search made before any move has no
            // list yet.
            var found = _recordList?.FirstOrDefault(x => x.Tax_ID == taxId);
            // The freshly fetched instance replaces the stale one in the list, so the list holds
            // the stored copy.
            int index = _recordList?.IndexOf(found) ?? -1;
            if (index >= 0)
            {
                _recordList[index] = Record;
            }
        }

        /// <summary>
        /// Initialize the view model.
        /// </summary>
        public override async Task InitializeViewModelAsync()
        {
            await Task.FromResult(0);
            // Page view model
            PageViews.Clear();
            _pageViewModel = new TaxRateSetupPageViewModel(this);
            PageViews.Add(_pageViewModel);

            // Initialize current page
            CurrentPageView = PageViews[0];

            // This runs after the page views exist and before the search is created, so the
            // buttons reflect the new page setup.
            ResetSetupButtons();

            // Initialize search view model
            ContentViewModel = new SetupContentViewModel(this) { Name = "Tabbed" };
            // The search view model is built last because its constructor reads this view model's
            // properties for binding.
            SearchViewModel = new TaxRateSetupSearchViewModel(this);

        }

        /// <summary>
        /// Revert the current tax rate to its stored version.
        /// </summary>
        /// <returns></returns>
        protected override async Task CancelRecordAsync()
        {
            try
            {
                SetBusy(busy: true);
                // The record is read again from the repository, which drops every unsaved edit.
                await LoadRecordAsync(Record.Tax_ID);
            }
            catch (Exception e)
            {
                OnHandleException(e, Resources.IDS_RANDOM_ERROR_MESSAGE);
            }
            finally
            {
                SetBusy(busy: false);
            }
        }

        /// <summary>
        /// Save the limit and formula of the current tax rate.
        /// </summary>
        /// <returns></returns>
        protected override async Task SaveRecordAsync()
        {
            try
            {
                SetBusy(busy: true);
                // Writing the record clears its edited state.
                await Task.Run(() => _taxRepo.Update(Record));
            }
            catch (Exception e)
            {
                OnHandleException(e, Resources.IDS_RANDOM_ERROR_MESSAGE);
            }
            finally
            {
                SetBusy(busy: false);
            }
        }

        /// <summary>
        /// Tax rates come with the tax file and are not created here; New changes nothing.
        /// </summary>
        /// <returns></returns>
        protected override Task CreateNewRecordAsync()
        {
            return Task.FromResult(0);
        }

        /// <summary>
        /// Deleting is not allowed (see CanDelete).
        /// </summary>
        /// <returns></returns>
        protected override Task DeleteRecordAsync()
        {
            return Task.FromResult(0);
        }

        protected override async Task MoveToNextRecordAsync(bool moveBack)
        {
            try
            {
                await Task.FromResult(0);
                SetBusy(busy: true);
                PRXTax nextRecord = null;
                // The list is filled only on the first move and then reused.
                if (_recordList == null)
                {
                    _recordList = _taxRepo.GetAll().ToList();
                }
                if (_recordList != null)
                {
                    var nextRecordIndex = 0;
                    // If the current record is not a new record
                    if (this.Record?.PrimaryKey != null)
                    {
                        // Record is found in the list by its tax ID, as a record opened from the
                        // search is another instance. If it is not there, IndexOf returns -1, so
                        // next moves to index 0 and back moves to -2, which the range check then
                        // rejects.
                        nextRecordIndex = _recordList.IndexOf(_recordList.FirstOrDefault(x => x.Tax_ID == Record.Tax_ID));
                        nextRecordIndex += moveBack ? -1 : 1;
                    }
                    // Past either end the record is null and nothing loads, so the current record
                    // stays; for example with 3 records, next from index 2 gives 3 and does
                    // nothing.
                    nextRecord = nextRecordIndex < _recordList.Count && nextRecordIndex >= 0 ? _recordList[nextRecordIndex] : null;
                }
                if (nextRecord != null)
                {
                    await this.LoadRecordAsync(nextRecord.Tax_ID);
                }
            }
            catch(Exception e)
            {
                // The first argument fills the direction word, either "previous" or "next", in the
                // message text.
                var errMessage = String.Format(Resources.Error_MoveToRecord, (moveBack ? "previous" : "next"), "Tax Rate");
                this.OnHandleException(e, errMessage);
            }
            finally
            {
                SetBusy(busy: false);
            }
        }

        /// <summary>
        /// Helper Method to raise property changed on this view model
        /// (and indirectly the page view models, since it's the parent view model, through
        /// an event).
        /// </summary>
        private void RaisePropertyChangedAll()
        {
            // An empty property name tells WPF bindings that every property changed, so every
            // field bound to the record refreshes at once.
            RaisePropertyChanged(string.Empty);
            RaisePropertyChanged(nameof(Record));
        }

    }
}

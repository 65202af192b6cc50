using Sage.CRE300.AccountingCore.Entities;
using Sage.CRE300.PRSetup.Properties;
using Sage.CRE300.SetupInfrastructure.Setup.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Sage.CRE300.PRSetup.Setup.TaxRate
{
    /// <summary>
    /// View Model for Tax Rate Setup panel search.
    /// </summary>
    public class TaxRateSetupSearchViewModel : SetupSearchViewModel
    {
        private TaxRateSetupViewModel _setupViewModel;
        private List<SetupSearchItemViewModel> _searchItems = new List<SetupSearchItemViewModel>();

        /// <summary>
        /// TaxRateSetupSearchViewModel constructor.
        /// </summary>
        /// <param name="viewModel">The setup view model from which this search is shown.</param>
        public TaxRateSetupSearchViewModel(TaxRateSetupViewModel viewModel)
            :base(viewModel)
        {
            _setupViewModel = viewModel;
           
            // Initialize the search input.
            var search = new SetupSearchItemViewModel(
                viewModel,
                "Tax ID",
                nameof(TaxRateSetupViewModel.Tax),
                "Description",
                nameof(TaxRateSetupViewModel.IsLoaded),
                nameof(TaxRateSetupViewModel.IsReadOnly),
                true,
                10,
                FetchListAsync,
                LoadRecordAsync);
            // This is the only search item, so the tax ID is the sole lookup key.
            _searchItems.Add(search);
        }

        /// <summary>
        /// Gets the list of search items for the search.
        /// </summary>
        public override List<SetupSearchItemViewModel> SearchItems { get { return _searchItems; } }

        /// <summary>
        /// Gets the format to use as a guide to adding a new record.
        /// </summary>
        public override string NewRecordSectionFormat { get { return string.Empty; } }

        /// <summary>
        /// Gets a value that determines if the format of a new secion should be
        /// shown in the new record section.
        /// </summary>
        public override bool ShowNewRecordSectionFormat { get { return false; } }

        /// <summary>
        /// Method used to populate the searchable data.
        /// </summary>
        public async Task<Dictionary<string, Dictionary<string, string>>> FetchListAsync()
        {
            // Fetch all tax records from the repository.
            return (await Task
                .Run(() => _setupViewModel.TaxRepository.GetAll()))
                .Select((PRXTax record) =>
                {
                    // Each row is keyed by its own "Tax ID" entry, so ToDictionary throws if two
                    // records share a tax ID, and a null tax ID also throws.
                    return new Dictionary<string, string>()
                    {
                        {"Tax ID", record.Tax_ID},
                        {"Description", record.Description}
                    };
                }).ToDictionary(dict => dict["Tax ID"]);
        }

        /// <summary>
        /// Method used to populate the screen data from the record in the search.
        /// </summary>
        /// <param name="key">The identifier of the record to load into the screen.</param>
        private async Task LoadRecordAsync(string key)
        {
            // Busy is raised before the load and always lowered in finally, so a failed load
            // cannot leave the screen stuck busy.
            _setupViewModel.SetBusy(busy: true);
            try
            {
                // A failed lookup leaves the previous record on screen and is reported.
                await _setupViewModel.LoadRecordAsync(key);
            }
            catch (Exception e)
            {
                _setupViewModel.HandleException(e, SetupInfrastructure.Properties.Resources.IDS_LOAD_DATA_FAILED);
            }
            finally
            {
                _setupViewModel.SetBusy(busy: false);
            }
        }
    }
}

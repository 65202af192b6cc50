using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Sage.CRE300.SetupInfrastructure.Setup.ViewModel;
using Sage.CRE300.PRSetup.Setup.Common;

namespace Sage.CRE300.PR.Employee
{
    /// <summary>
    /// This class represents the search UI of the setup view.
    /// </summary>
    public class PREmployeeSetupSearchViewModel : SetupSearchViewModel
    {
        #region Constructor/Destructor

        /// <summary>
        /// Creates an instance of <see cref="PREmployeeSetupSearchViewModel"/>.
        /// </summary>
        /// <param name="setupViewModel">The parent setup view model.</param>
        public PREmployeeSetupSearchViewModel(PREmployeeSetupViewModel setupViewModel) : base(setupViewModel)
        {
            _setupViewModel = setupViewModel ?? throw new ArgumentNullException(nameof(setupViewModel));

            // The property names and the "Model.Name" path are passed as strings so the search
            // item can bind to them on the parent view model. Renaming those properties means
            // changing these strings too.
            var searchItem = new SetupSearchItemViewModel(
                SetupViewModel,
                "Employee",
                nameof(PREmployeeSetupViewModel.PrimaryKey),
                "Model.Name",
                nameof(PREmployeeSetupViewModel.IsLoaded),
                nameof(PREmployeeSetupViewModel.IsReadOnly),
                true,
                10,
                FetchListAsync,
                LoadRecordAsync
            );

            _searchItems.Add(searchItem);
        }

        #endregion

        #region Public Methods and Properties

        /// <summary>
        /// The view model that parents this Search view model.
        /// </summary>
        public PREmployeeSetupViewModel SetupViewModel => _setupViewModel;

        public override string NewRecordSectionFormat => "X";

        public override bool ShowNewRecordSectionFormat => false;

        /// <summary>
        /// List of the actual search UI
        /// </summary>
        public override List<SetupSearchItemViewModel> SearchItems => _searchItems;

        /// <summary>
        /// Get the list of Employee keys and name
        /// </summary>
        /// <returns>Records in dictionary</returns>
        public async Task<Dictionary<string, Dictionary<string, string>>> FetchListAsync()
        {
            var pairs = await Task.Run(() => _setupViewModel.Services.Employee.GetAllList());
            // Each row is keyed by employee key and holds "Employee" and "Name" columns. Two
            // records with the same key would make ToDictionary throw ArgumentException.
            return pairs.Select(record => new Dictionary<string, string> { { "Employee", record.Key }, { "Name", record.Value } }).ToDictionary(dict => dict["Employee"], value => value);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Load the specified Record.
        /// </summary>
        /// <param name="key">The key of the record to load.</param>
        /// <returns>Task</returns>
        private async Task LoadRecordAsync(string key)
        {
            // Busy is set before the load and cleared in finally, so the busy state is released
            // even when the load throws. A failed load is not reported from here.
            SetupViewModel.SetBusy(true);
            try
            {
                await SetupViewModel.LoadRecordAsync(key);
            }
            catch (Exception)
            {
                // Ignore error
            }
            finally
            {
                SetupViewModel.SetBusy(false);
            }
        }
        #endregion

        #region Private Fields

        private PREmployeeSetupViewModel _setupViewModel;
        private List<SetupSearchItemViewModel> _searchItems = new List<SetupSearchItemViewModel>();

        #endregion
    }
}

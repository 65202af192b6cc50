using Sage.CRE300.AccountingCore.Entities;
using Sage.CRE300.PRSetup.Properties;
using Sage.CRE300.PRSetup.Setup.Common;
using Sage.CRE300.PRSetup.Tasks.SingleTouchPayroll.Model;
using Sage.CRE300.SetupInfrastructure.Setup.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Sage.CRE300.PRSetup.Setup.STPCompany
{
    /// <summary>
    /// View Model for STP Company Setup panel search.
    /// </summary>
    public class PRSTPCompanySetupSearchViewModel : SetupSearchViewModel
    {
        private PRSTPCompanySetupViewModel _setupViewModel;
        private List<SetupSearchItemViewModel> _searchItems = new List<SetupSearchItemViewModel>();

        /// <summary>
        /// The search criteria is based on the combination of abn/branch code.
        /// </summary>
        public PRSTPCompanySetupSearchViewModel(PRSTPCompanySetupViewModel setupVM)
            : base(setupVM)
        {
            _setupViewModel = setupVM;

            // Initialize the search input.
            var abnSearch = new SetupSearchItemViewModel(
                this.SetupViewModel,
                "ABN",
                nameof(PRSTPCompanySetupViewModel.ABNNumber),
                string.Empty,
                "test",
                "test",
                false,
                14,
                this.FetchABNListAsync,
                LoadABNAsync);

            // Branch has no matching property on the setup view model, so a literal name is used.
            var branchSearch = new SetupSearchItemViewModel(
                this.SetupViewModel,
                "Branch",
                "Branch",
                string.Empty,
                "test",
                "test",
                false,
                3,
                this.FetchBranchListAsync,
                LoadBranchAsync);

            // ABN is added before branch, so ABN comes before branch in the search list, and the
            // branch list is filtered by the chosen ABN.
            _searchItems.Add(abnSearch);
            _searchItems.Add(branchSearch);
        }

        /// <summary>
        /// Gets the setup view model to which this search is linked.
        /// </summary>
        public PRSTPCompanySetupViewModel SetupViewModel
        {
            get { return _setupViewModel; }
        }

        /// <summary>
        /// Gets the format to use as a guide to adding a new record.
        /// </summary>
        public override string NewRecordSectionFormat
        {
            get { return String.Empty; }
        }

        /// <summary>
        /// Gets a value that determines if the format of a new secion should be
        /// shown in the new record section.
        /// </summary>
        public override bool ShowNewRecordSectionFormat { get { return false; } }

        /// <summary>
        /// Gets the list of search items for the search.
        /// </summary>
        public override List<SetupSearchItemViewModel> SearchItems
        {
            get { return _searchItems; }
        }

        /// <summary>
        /// Method used to populate the searchable data.
        /// </summary>
        public async Task<Dictionary<string, Dictionary<string, string>>> FetchABNListAsync()
        {
            // Fetch from IRepository, one entry per ABN
            var searchData = (await Task.Run(() => _setupViewModel.CompanyRepository.GetAll()))
                .GroupBy(record => record.PrimaryKey.Payer_ABN)
                .Select(group => group.First())
                .Select((PRSSTPCompany record) =>
                {
                    return new Dictionary<string, string>()
                    {
                        {"ABN", record.PrimaryKey.Payer_ABN }
                    };
                }).ToDictionary(dict => dict["ABN"]);
            return searchData;
        }

        /// <summary>
        /// Method used to populate the searchable data.
        /// </summary>
        public async Task<Dictionary<string, Dictionary<string, string>>> FetchBranchListAsync()
        {
            // Fetch from IRepository, filter records by the current ABN
            var searchData = (await Task.Run(() => _setupViewModel.CompanyRepository.GetAll()))
                .Where(x => x.Payer_ABN == _setupViewModel.ABNNumber)
                .Select((PRSSTPCompany record) =>
                {
                    return new Dictionary<string, string>()
                    {
                        {"Branch", record.PrimaryKey.Payer_Branch_Code.ToString() }
                    };
                }).ToDictionary(dict => dict["Branch"]);
            return searchData;
        }

        /// <summary>
        /// Method used to populate the screen data from the record in the search.
        /// </summary>
        /// <param name="abn">The identifier of the record to load into the screen.</param>
        public async Task LoadABNAsync(string abn)
        {
            _setupViewModel.LoadABN(abn);
            await Task.FromResult(0);
        }

        /// <summary>
        /// Method used to populate the screen data from the record in the search based on branch.
        /// </summary>
        /// <param name="branch">The identifier of the record to load into the screen.</param>
        public async Task LoadBranchAsync(string branch)
        {
            await Task.FromResult(0);
            try
            {
                // Text that is not a number from 0 to 65535 makes Parse throw, and the catch below
                // ignores it, so nothing loads.
                ushort branchCode = ushort.Parse(branch);
                _setupViewModel.LoadBranch(branchCode);
            }
            catch
            {
            }
        }
    }
}

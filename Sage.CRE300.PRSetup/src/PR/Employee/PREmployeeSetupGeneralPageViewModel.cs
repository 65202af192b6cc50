using Sage.CRE300.AccountingCore.Constants;
using Sage.CRE300.AccountingServices.PR.Model;
using Sage.CRE300.MvvmInfrastructure.Commands;
using Sage.CRE300.MvvmInfrastructure.ViewModels;
using Sage.CRE300.PRSetup.Setup.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Sage.CRE300.PR.Employee
{
    /// <summary>
    /// General page of employee setup; it reads the model from the parent view model and loads
    /// labels and lists asynchronously.
    /// </summary>
    public class PREmployeeSetupGeneralPageViewModel : SetupPageViewModelBase
    {
        private PREmployeeSetupViewModel _setupViewModel;
        private string _descSocSecNumber;
        private string _descPayGroup;
        private IList<string> _countryListItems;
        private IList<string> _payGroupItems;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="setupViewModel"></param>
        public PREmployeeSetupGeneralPageViewModel(PREmployeeSetupViewModel setupViewModel)
        {
            // Starts empty so bindings see a list before InitializeViewModelAsync replaces it;
            // PayGroupItems stays null until then.
            _countryListItems = new List<string>();

            _setupViewModel = setupViewModel ?? throw new ArgumentNullException(nameof(setupViewModel));
            _setupViewModel.PropertyChanged += (_, prop) =>
            {
                // If setupViewModel.Model changes, clear all errors and refresh all properties
                if (prop.PropertyName == nameof(PREmployeeSetupViewModel.Model))
                {
                    ClearErrors();
                    // An empty property name tells WPF bindings that every property changed, so
                    // all fields rebind to the new Model.
                    RaisePropertyChanged(String.Empty);
                }
            };
        }

        /// <summary>
        /// Model for PR Employee setup
        /// </summary>
        public PREmployeeModel Model => _setupViewModel.Model;

        /// <summary>
        /// Custom label for "Social Security Number"
        /// </summary>
        public string DescriptionSocSecNumber => _descSocSecNumber;

        /// <summary>
        /// Custom label for "Pay Group"
        /// </summary>
        public string DescriptionPayGroup => _descPayGroup;

        /// <summary>
        /// Country code
        /// </summary>
        public IList<string> CountryListItems => _countryListItems;

        /// <summary>
        /// Pay group
        /// </summary>
        public IList<string> PayGroupItems => _payGroupItems;

        ///<inheritdoc/>
        public override async Task InitializeViewModelAsync()
        {
            // Load data from backend on asynchronous thread
            await Task.Run(() =>
            {
                _descSocSecNumber = _setupViewModel.Services.CustomDescription.GetCustomDescription(CustomDescriptionCode.SocialSecurityNumber);
                _descPayGroup = _setupViewModel.Services.CustomDescription.GetCustomDescription(CustomDescriptionCode.PayGroup);
                // Item2 holds the list used as the country items; Item1 is not used here.
                var countryCodes = _setupViewModel.Services.CustomDescription.GetCustomListWithDefault((int)CustomDescriptionCode.CodeCountry);

                _countryListItems = countryCodes.Item2;
                _payGroupItems = new List<string>();
                // Fields are set on a worker thread without raising change notifications; the
                // views see them only through the refresh after the await.
                _setupViewModel.Services.PayGroup.GetAll().ToList().ForEach(x => { _payGroupItems.Add(x.Pay_Group); });
            });

            // Showing UI only when viewModel is initialized
            IsInitialized = true;

            // Raised after IsInitialized so the now-visible page rebinds to the loaded labels and
            // lists.
            RaisePropertyChangedForAllProperties();
        }
    }
}

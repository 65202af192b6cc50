using Sage.CRE300.AccountingCore.Interfaces;
using Sage.CRE300.AccountingCore.Interfaces.ServiceInterfaces;
using Sage.CRE300.AcctgInfrastructure.Interfaces.Service_Interfaces;
using Sage.CRE300.AccountingServices.Interfaces.Service.PR;
using Sage.CRE300.AccountingServices.PR.Model;
using Sage.CRE300.MvvmInfrastructure.ViewModels;
using Sage.CRE300.PRSetup.Properties;
using Sage.CRE300.PRSetup.Setup.Common;
using Sage.CRE300.SetupInfrastructure.Services;
using Sage.CRE300.SetupInfrastructure.Setup;
using Sage.CRE300.SetupInfrastructure.Setup.ViewModel;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Sage.CRE300.PR.Employee
{
    /// <summary>
    /// This class represents the setup view.
    /// </summary>
    public class PREmployeeSetupViewModel : NavigableSetupViewModelBase<PREmployeeModel, string>
    {
        #region Constructor/Destructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public PREmployeeSetupViewModel(PREmployeeSetupServiceContainer services)
        {
            // A null container is rejected at construction, so later service calls can reach
            // _services directly.
            _services = services ?? throw new ArgumentNullException(nameof(services));
        }
        #endregion

        #region Public Property 

        /// <summary>
        /// Get the Title of the View.
        /// </summary>
        public override string Title => "Employee Setup";

        /// <summary>
        /// Get the list of services.
        /// </summary>
        public PREmployeeSetupServiceContainer Services => _services;

        /// <summary>
        /// Represent whether the setup view is loaded.
        /// </summary>
        public override bool IsLoaded => !string.IsNullOrEmpty(Model.Id);

        /// <summary>
        /// A control to disable the delete function.
        /// </summary>
        public override bool CanDelete()
        {            
            return false;
        }

        /// <summary>
        /// Response model to be rendered.
        /// </summary>
        public override PREmployeeModel Model
        {
            get                
            {
                return _model;
            }

            protected set
            {
                // Notifications are raised only when a different instance is assigned. Null is
                // replaced by an empty model, so Model is never null and IsLoaded then reads false
                // because the empty model has no Id.
                if (!ReferenceEquals(_model, value))
                {
                    _model = value ?? new PREmployeeModel();
                    RaisePropertyChangedAll();
                }
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Loads the specified data record.
        /// </summary>
        public async Task LoadRecordAsync(string key)
        {
            // Asking for the key already shown does not reload or refresh anything.
            if (PrimaryKey != key)
            {
                await LoadRecordInternalAsync(key);
                // Raised again here because the setter stays silent when the same instance comes
                // back.
                RaisePropertyChanged(nameof(Model));                
            }
        }

        /// <summary>
        /// Gets a single custom label
        /// </summary>
        /// <param name="key">PR Setting</param>
        /// <returns></returns>
        public async Task<string> GetCustomLabelAsync(string key)
        {
            return await _services.CustomLabel.GetCustomLabelAsync(key);
        }

        /// <summary>
        /// Sets a single custom label
        /// </summary>
        /// <param name="key">PR Setting</param>
        /// <param name="value">Value</param>
        /// <returns></returns>
        public async Task SetCustomLabelAsync(string key, string value)
        {
            SetBusy(true);
            try
            {
                await _services.CustomLabel.SetCustomLabelAsync(key, value);
            }
            catch (Exception ex)
            {
                OnHandleException(ex, Resources.IDS_RANDOM_ERROR_MESSAGE);
            }
            finally
            {
                SetBusy(false);
            }
        }

        /// <summary>
        /// Initializes the view model containing the view's page view models. 
        /// This is called when the view is loaded.
        /// </summary>
        public override async Task InitializeViewModelAsync()
        {
            this.SetBusy(true);
            try
            {
                this.LoadViewModels();
                await _generalPageViewModel.InitializeViewModelAsync();
            }
            catch (Exception exception)
            {
                this.OnHandleException(exception, SetupInfrastructure.Properties.Resources.IDS_LOAD_DATA_FAILED);
            }
            finally
            {
                this.SetBusy(false);
            }
        }

        #endregion

        #region Private Methods

        internal async Task LoadRecordInternalAsync(string key)
        {
            // A null or empty key clears to a blank record without calling the service.
            if (string.IsNullOrEmpty(key))
            {
                Model = null; // Return null record
                return;
            }

            SetBusy(true);
            try
            {
                // Get runs on a worker thread to keep the screen responsive. Any failure leaves a
                // blank record rather than the previous one.
                Model = await Task.Run(() => _services.Employee.Get(key));
            }
            catch (Exception ex)
            {
                Model = null; // Return null record if error occurred
                OnHandleException(ex, SetupInfrastructure.Properties.Resources.IDS_LOAD_DATA_FAILED);
            }
            finally
            {
                SetBusy(false);
            }
        }

        /// <summary>
        /// Revert to the stored version of the employee
        /// </summary>
        protected override async Task CancelRecordAsync()
        {
            // Reading the employee again drops every unsaved edit.
            await LoadRecordInternalAsync(PrimaryKey);
        }

        /// <summary>
        /// Save the employee
        /// </summary>
        protected override async Task SaveRecordAsync()
        {
            SetBusy(true);
            try
            {
                // Writing the employee clears the model's dirty state.
                await Task.Run(() => _services.Employee.Update(Model));
            }
            catch (Exception ex)
            {
                OnHandleException(ex, Resources.IDS_RANDOM_ERROR_MESSAGE);
            }
            finally
            {
                SetBusy(false);
            }
        }

        /// <summary>
        /// Clear to a blank employee
        /// </summary>
        protected override Task CreateNewRecordAsync()
        {
            Model = null;
            return Task.FromResult(0);
        }

        /// <summary>
        /// Deleting is not allowed (see CanDelete)
        /// </summary>
        protected override Task DeleteRecordAsync()
        {
            return Task.FromResult(0);
        }

        /// <summary>
        /// Move to the next record
        /// </summary>
        protected override async Task MoveToNextRecordAsync(bool moveBack = false)
        {
            try
            {
                SetBusy(true);

                string newSelectionKey = null;
                // The list is fetched only on the first move and reused after that.
                if (_recordList == null)
                {
                    _recordList = await Task.Run(() => _services.Employee.GetAllList()); // Refetch the list
                }
                //The list should move as if the record is inside of the list
                if (_recordList != null)
                {
                    string currentKey = PrimaryKey;
                    // FirstOrDefault yields 0 when the current key is not in the list, so
                    // navigation then proceeds as if the record sat at index 0. For example, with
                    // 3 records and the current one at index 1, next gives 2 and back gives 0.
                    int currentKeyindex = Enumerable.Range(0, _recordList.Count).FirstOrDefault(i => _recordList.ElementAt(i).Key == currentKey);
                    int nextIndex = moveBack ? currentKeyindex - 1 : currentKeyindex + 1;
                    // If the current key was null set the index to the first item in the list
                    if (PrimaryKey == null)
                    {
                        nextIndex = 0;
                    }
                    // An index outside the list gives a null key, which leaves the current record
                    // in place. For example, next from index 2 of 3 gives 3.
                    newSelectionKey = nextIndex < _recordList.Count && nextIndex >= 0? _recordList.ElementAt(nextIndex).Key: null;
                }

                if(newSelectionKey != null)
                {
                   // Unlike LoadRecordInternalAsync, this Get runs on the calling thread. A
                   // failure is reported through OnHandleException instead of clearing the record.
                   Model = _services.Employee.Get(newSelectionKey);
                }                 
            }
            catch (Exception ex)
            {
                var errormessage = string.Format(Sage.CRE300.PRSetup.Properties.Resources.Error_MoveToRecord, moveBack ? "previous" : "next", "Employee");
                OnHandleException(ex, errormessage);
            }
            finally
            {
                SetBusy(false);
            }
        }

        private void LoadViewModels()
        {
            PageViews.Clear();
            // The page must be added before PageViews[0] is read below. The page list is cleared
            // first, so a repeated initialize does not stack pages.
            _generalPageViewModel= new PREmployeeSetupGeneralPageViewModel(this) { Name="General", HelpTopic = "employee/89_0.htm" };
            PageViews.Add(_generalPageViewModel);

            int countryCode = _services.CountryCode.GetCountryCode("PR");

            CurrentPageView = PageViews[0];

            // Reload tab buttons.
            this.ResetSetupButtons();

            // load Content VIewModel
            ContentViewModel = new SetupContentViewModel(this) { Name = "Tabbed" };

            // load Search VIewModel
            SearchViewModel = new PREmployeeSetupSearchViewModel(this);
        }

        /// <summary>
        /// PrimaryKey and IsLoaded both derive from Model, so they are raised whenever Model
        /// changes.
        /// </summary>
        private void RaisePropertyChangedAll()
        {
            RaisePropertyChanged(nameof(Model));
            RaisePropertyChanged(nameof(PrimaryKey));
            RaisePropertyChanged(nameof(IsLoaded));            
        }

        #endregion

        #region PREmployeeSetupServiceContainer

        public class PREmployeeSetupServiceContainer
        {
            public IPREmployeeSetupService Employee { get; set; }
            public ICustomLabelsService CustomLabel { get; set; }
            public ICustomDescriptionService CustomDescription { get; set; }
            public ICountryCodeService CountryCode { get; set; }
            public IPRSPayGroupRepository PayGroup { get; set; }
        }
        #endregion

        #region Private Fields

        private PREmployeeSetupGeneralPageViewModel _generalPageViewModel;
        private PREmployeeSetupServiceContainer _services;
        private PREmployeeModel _model = new PREmployeeModel();
        
        #endregion
    }
}

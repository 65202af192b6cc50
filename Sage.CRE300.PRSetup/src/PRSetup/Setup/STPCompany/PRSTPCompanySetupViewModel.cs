/*
 * Edits Single Touch Payroll company records, which are keyed by ABN plus branch code and read and
 * written through the injected repository. The user first picks an ABN (LoadABN) and then a branch
 * (LoadBranch), and each either opens a stored record or, after confirmation, starts one marked
 * New. Records are cached in the inherited _recordList for Previous/Next. LoadRecord keeps that
 * cache in step after a save or cancel. Save checks the ABN checksum, the branch number and the
 * general page before adding or updating. Every assignment to Record raises change notifications
 * for all bound properties.
 */
using Sage.CRE300.AccountingCore.Entities;
using Sage.CRE300.AccountingCore.Interfaces;
using Sage.CRE300.PRSetup.Setup.Common;
using Sage.CRE300.SetupInfrastructure.Setup;
using Sage.CRE300.SetupInfrastructure.Setup.ViewModel;
using Sage.SystemWrapper;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace Sage.CRE300.PRSetup.Setup.STPCompany
{
    public class PRSTPCompanySetupViewModel : NavigableSetupViewModel<PRSSTPCompany>
    {
        #region ViewModels
        /// <summary>
        /// The only page in this setup. It is created in InitializeViewModelAsync and asked to
        /// validate its own fields before each save.
        /// </summary>
        private PRSTPCompanySetupGeneralPageViewModel _generalPageView;

        #endregion
        #region Members
        IPRSSTPCompanyRepository _companyRepo;
        private PRSSTPCompany _record;
        /// <summary>
        /// The ABN chosen while no record is loaded. It lets ABNNumber and LoadBranch still know
        /// which ABN is meant after LoadABN clears _record.
        /// </summary>
        private string _selectedABN;
        ISystemContainer _system;
        #endregion

        #region Constructors

        public PRSTPCompanySetupViewModel(IPRSSTPCompanyRepository companyRepository, ISystemContainer systemContainer)
        {
            SupportsAttachments = false;
            _companyRepo = companyRepository;
            _system = systemContainer;
        }

        #endregion

        #region Properties
        public override string Title { get => "Single Touch Payroll Company Setup"; }
        /// <summary>
        /// Overriden IsLoaded since the ViewModel is loaded without a record
        /// </summary>
        public override bool IsLoaded { get => _record != null; }
        /// <summary>
        /// True only for a record created here and not yet saved. It switches LoadABN and
        /// LoadBranch to editing that record instead of looking one up.
        /// </summary>
        public bool IsNewRecord { get => Record != null && Record.EditedState == EditedState.New; }
        /// <summary>
        /// The branch cannot be entered until an ABN has produced a record to hold it.
        /// </summary>
        public bool IsBranchReadOnly
        {
            get => Record == null;
            set
            {
                //just to avoid warnings
            }
        }
        public string ABNNumber
        {
            get
            {
                // With no record, the ABN picked through LoadABN is shown, or an empty string on a
                // fresh screen.
                if (_record ==null)
                {
                    if (_selectedABN != null)
                    {
                        return _selectedABN;
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    return _record.Payer_ABN;
                }
            }
            set
            {
                if(Record!=null && Record.Payer_ABN != value)
                {
                    Record.Payer_ABN = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string Branch
        {
            // Empty when no record is loaded, so SaveRecordAsync's int.TryParse rejects it.
            get => _record?.Payer_Branch_Code.ToString() ?? string.Empty;
            set
            { 
                try
                {
                    // ushort.Parse throws on text that is empty, non-numeric or outside 0-65535,
                    // and _record is dereferenced without a null check. Both cases end in the
                    // empty catch, so the stored code stays unchanged and no notification is
                    // raised.
                    var branchCode = ushort.Parse(value);
                    if(_record.Payer_Branch_Code != branchCode)
                    {
                        _record.Payer_Branch_Code = branchCode;
                        RaisePropertyChanged();
                    }
                }
                catch
                {

                }
            }
        }

        public IPRSSTPCompanyRepository CompanyRepository { get => _companyRepo; }

        /// <summary>
        /// Current company being setup
        /// </summary>
        public override PRSSTPCompany Record
        {
            get
            {
                return _record;
            }

            protected set
            {
                // This is a reference comparison, so assigning the same object again raises no
                // notifications.
                if (_record != value)
                {
                    _record = value;
                    RaisePropertyChangedAll();
                }
            }
        }

        #endregion

        #region Public methods
        /// <summary>
        /// Loads a company for existing ABN/Branch
        /// When creating a new ABN it will load only ABN in this case Branch/Status is not loaded until user input
        /// </summary>
        /// <param name="abn"></param>
        public void LoadABN(string abn)
        {
            // Re-selecting the shown ABN does nothing, so an open record is not reloaded or
            // discarded.
            if (ABNNumber == abn)
            {
                return;
            }
            // An unsaved new record only takes the new ABN, and its branch and other fields are
            // kept.
            if (IsNewRecord)
            {
                ABNNumber = abn;
                return;
            }
            // The field is cleared directly rather than through Record, so IsDirty and IsLoaded
            // are false from here on and no notifications fire until the end.
            _record = null;//prevent IsDirty check
            _selectedABN = abn;
            // The cache is filled on first use and reused on later calls. It is also reset by
            // delete and refreshed after adding a record.
            if (_recordList == null)
            {
                _recordList = _companyRepo.GetAll().ToList();
            }
            // When the ABN has several branches, the first cached one is opened. For example, if
            // branches 3 and 1 are cached in that order, branch 3 is loaded.
            var list = _recordList.Where(x => x.Payer_ABN == abn);
            if (list.Count() > 0)
            {
                LoadBranch(list.ElementAt(0).Payer_Branch_Code);
            }
            else if (string.IsNullOrEmpty(Branch)) //new ABN and no Branch exists user didn't set it
            {
                // Marked New with its own identifier, so Save adds the record instead of updating.
                Record = new PRSSTPCompany() { Payer_ABN = abn, Payer_Branch_Code = 1, Payer_BMS_Identifier = Guid.NewGuid().ToString(), EditedState = EditedState.New };
            }
            else
            {

                if (OnConfirm("Create new record?"))
                {
                    Record = new PRSSTPCompany()
                    {
                        Payer_ABN = abn,
                        Payer_Branch_Code = 1,
                        Payer_BMS_Identifier = Guid.NewGuid().ToString(),
                        EditedState = EditedState.New
                    };
                }
            }
            // Refreshes every bound property, which covers the cases that never assigned Record,
            // such as a declined confirmation.
            RaisePropertyChangedAll();
        }

        /// <summary>
        /// Opens the record for the current ABN and the given branch code. If none is stored, it
        /// offers to start a new one.
        /// </summary>
        public void LoadBranch(ushort branchCode)
        {
            try
            {
                // On an unsaved new record, the branch is only changed in place through the Branch
                // setter. Nothing is read from the repository.
                if (IsNewRecord)
                {
                    Branch = branchCode.ToString();
                }
                else
                {
                    // ABNNumber falls back to _selectedABN while no record is loaded, so the key
                    // uses the ABN chosen in LoadABN.
                    var key = new PRSSTPCompanyKey()
                    {
                        Payer_ABN = ABNNumber,
                        Payer_Branch_Code = branchCode
                    };
                    var record = _companyRepo.Get(key);
                    if (record == null)
                    {
                        if (OnConfirm("Create new record?"))
                        {
                            Record = new PRSSTPCompany()
                            {
                                Payer_ABN = ABNNumber,
                                Payer_Branch_Code = branchCode,
                                Payer_BMS_Identifier = Guid.NewGuid().ToString(),
                                EditedState = EditedState.New
                            };
                        }
                        else
                        {
                            // Declining leaves Record as it was. Re-raising Branch makes the bound
                            // field show the stored value again instead of the rejected entry.
                            RaisePropertyChanged(nameof(Branch));//reset ui string
                        }
                    }
                    else
                    {
                        Record = record;
                    }

                }
            }
            catch (Exception e)
            {
                OnHandleException(e, SetupInfrastructure.Properties.Resources.IDS_LOAD_DATA_FAILED);
            }
        }

        #endregion

        #region Public Command Methods

        /// <summary>
        /// Only a stored record can be deleted. An unsaved new one is discarded through Cancel or
        /// New instead.
        /// </summary>
        public override bool CanDelete()
        {
            return Record != null && !IsNewRecord;
        }

        #endregion

        #region Command Methods

        /// <summary>
        /// Initialize the tab view models
        /// </summary>
        public async override Task InitializeViewModelAsync()
        {
            // Task.FromResult is already completed, so the await continues at once and the method
            // body runs synchronously.
            await Task.FromResult(0); // Do nothing asynchronously

            PageViews.Clear();

            // The page receives this view model, so it works with the same Record and properties.
            _generalPageView = new PRSTPCompanySetupGeneralPageViewModel(this)
            {
                HelpTopic = "STP/win_STPCompanySetup.htm"
            };


            PageViews.Add(_generalPageView);

            // must be set before content view model is created
            CurrentPageView = PageViews[0];

            // initialize the setup buttons
            ResetSetupButtons();
            
            // Create the new content view model
            ContentViewModel = new SetupContentViewModel(this) { Name = "Tabbed" };
           
            // Initialize the search view model
            SearchViewModel = new PRSTPCompanySetupSearchViewModel(this);
           
        }
        /// <summary>
        /// Confirm and cancel all changes
        /// </summary>
        /// <returns></returns>
        protected async override Task CancelRecordAsync()
        {
            try
            {
                // wait for the UI to update
                await Task.FromResult(0);

                // Cancel is only enabled while IsDirty is true, which needs a loaded record, so
                // Record is non-null below.
                MessageBoxResult result = _system.Windows.MessageBox.Show(
                    Properties.Resources.Question_CancelChanges,
                    Properties.Resources.Title,
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Question);

                if (result != MessageBoxResult.Yes)
                {
                    return;
                }


                // revert to stored version
                if (Record.EditedState == EditedState.New)
                {
                    // An unsaved record has nothing to revert to, so the screen goes back to its
                    // empty state with no ABN chosen.
                    _selectedABN = string.Empty;
                    Record = null;
                }
                else
                {
                   
                    // A stored record is re-read from the repository, and LoadRecord also replaces
                    // its cached copy with the re-read object.
                    SetBusy(true);
                    LoadRecord(_record.Payer_ABN, _record.Payer_Branch_Code);
                }
               
            }
            catch (Exception e)
            {
                OnHandleException(e, Properties.Resources.IDS_RANDOM_ERROR_MESSAGE);
            }
            finally
            {
                // Runs after the early return above as well, so the busy state is always cleared.
                SetBusy(false);
            }
        }

        /// <summary>
        /// Save a company record
        /// </summary>
        /// <returns></returns>
        protected async override Task SaveRecordAsync()
        {
            try
            {
                // wait for the UI to update
                await Task.FromResult(0);

                SetBusy(true);


                // A string shorter than 11 characters is rejected before parsing. Longer strings
                // may contain spaces, which IsValidABN removes.
                if(ABNNumber == null || ABNNumber.Length < 11 || !IsValidABN(ABNNumber))
                {
                    ShowMessage(Properties.Resources.Error_InvalidABN);
                    return;
                }

                int branch = 0;
                // Branch is stored as a ushort, so the values that pass here are 1 to 65535, and 0
                // or an empty field is refused.
                if (!int.TryParse(Branch, out branch) || branch <1)
                {
                    ShowMessage("Invalid branch code");
                    return;
                }

                // The general page reports its own errors, so nothing is shown here when it fails.
                if (!_generalPageView.ValidateBeforeSave())
                {
                    return;
                }



                if (IsNewRecord)
                {
                    // Guards against adding a second record with an ABN and branch that are
                    // already stored.
                    if (_companyRepo.Exists(Record.PrimaryKey))
                    {
                        //cancel and prompt with message
                        ShowMessage($"Company record with ABN {ABNNumber} and Branch {Branch} already exists");
                        return;
                    }
                    _companyRepo.Add(Record);
                    // The cache is rebuilt so that the new record's position is known for
                    // Previous/Next.
                    _recordList = _companyRepo.GetAll().ToList();
                }
                else
                {
                    _companyRepo.Update(Record);
                }

                // Re-reads the stored record so that Record and its cached entry reflect what the
                // repository now holds.
                LoadRecord(ABNNumber, Record.Payer_Branch_Code);

                return;
            }
            catch (Exception e)
            {
                OnHandleException(e, Properties.Resources.IDS_RANDOM_ERROR_MESSAGE);
            }
            finally
            {
                SetBusy(false);
            }


        }

        /// <summary>
        /// Create a new company record
        /// </summary>
        /// <returns></returns>
        protected async override Task CreateNewRecordAsync()
        {
            try
            {

                // wait for the UI to update
                await Task.FromResult(0);


                if (IsDirty)
                {
                    // Confirm discarding changes & creating a new record.
                    if (!OnContinueWithoutSaving())
                    {
                        return;
                    }
                }

                // Returns to the empty state, so the user enters an ABN and then a branch, and
                // LoadABN starts the New record. Any exception in this method is ignored.
                _selectedABN = string.Empty;
                Record = null;
            }
            catch
            {
                // leave for now.
            }
        }

        /// <summary>
        /// Delete the current company record 
        /// </summary>
        /// <returns></returns>
        protected async override Task DeleteRecordAsync()
        {
            try
            {
                // wait for the UI to update
                await Task.FromResult(0);

                SetBusy(true);

                bool canDelete = OnConfirm("Are you sure you want to delete this record?");

                if (!canDelete)
                {
                    return;
                }

                // delete the current record
                _companyRepo.Remove(Record.PrimaryKey);
               
                // Dropping the cache makes the MoveToNextRecordAsync call below reload it without
                // the deleted record.
                _recordList = null; //need to reload list
                Record = null; //delete blocked when record is null

                // Record is null at this point, so IsDirty is false and no prompt appears. With
                // the cache null, the first stored record is opened, if there is one.
                await MoveToNextRecordAsync(false);
            }
            catch (Exception e)
            {
                OnHandleException(e, Properties.Resources.IDS_RANDOM_ERROR_MESSAGE);
            }
            finally
            {
                SetBusy(false);
            }
        }

        /// <summary>
        /// Move to the next or previous company depending on the parameter
        /// </summary>
        /// <param name="moveBack"></param>
        /// <returns></returns>
        protected async override Task MoveToNextRecordAsync(bool moveBack)
        {
            try
            {
                // wait for the UI to update
                await Task.FromResult(0);

                // Confirm discarding changes.
                if (IsDirty)
                {
                    // Declining keeps the current unsaved edits and leaves the screen where it is.
                    if (!OnContinueWithoutSaving())
                    {
                        return;
                    }
                }

                SetBusy(true);
                PRSSTPCompany nextRec = null;
                // When no record is loaded, nextIndex stays 0, so both Previous and Next open the
                // first cached record.
                if (_recordList != null)
                {
                    int nextIndex = 0;
                    // get the current record index
                    if (Record?.PrimaryKey != null)
                    {
                        
                        // Record is found in the list by its key, as a record opened from the
                        // search is another instance. IndexOf returns -1 when it is not in the
                        // list, so moving forward then opens the first record.
                        nextIndex = _recordList.IndexOf(_recordList.FirstOrDefault(x => x.Payer_ABN == Record.Payer_ABN && x.Payer_Branch_Code == Record.Payer_Branch_Code));
                        // Example: with three cached records and the current one at index 1,
                        // Previous goes to index 0 and Next to index 2. A record not in the cache
                        // gives -1, so Next goes to 0 and Previous goes to -2.
                        nextIndex += moveBack ? -1 : 1;
                    }

                    // An index outside the list, such as 3 in a three-record list or -1, leaves
                    // nextRec null. The current record then stays shown, so navigation stops at
                    // either end rather than wrapping.
                    nextRec = nextIndex < _recordList.Count() && nextIndex >= 0
                        ? _recordList[nextIndex] : null;
                }
                else
                {
                    // This is the first navigation since the cache was cleared or never filled, so
                    // it opens the first stored record whichever direction was asked for.
                    _recordList = _companyRepo.GetAll().ToList();
                    nextRec = _recordList != null ? _recordList.FirstOrDefault() : null;
                    
                }

                if (nextRec != null)
                {
                    // The record is read again from the repository by key instead of using the
                    // cached instance.
                    LoadRecord(nextRec.PrimaryKey);
                }
            }
            catch (Exception e)
            {
                // show error message
                string exceptionMessage = string.Format(Properties.Resources.Error_MoveToRecord,
                    moveBack ? "previous" : "next", "Company");
                OnHandleException(e, exceptionMessage);
            }
            finally
            {
                SetBusy(false);
            }
        }
        #endregion

        #region Private methods
        private void LoadRecord(PRSSTPCompanyKey key)
        {
            LoadRecord(key.Payer_ABN, key.Payer_Branch_Code);
        }
        /// <summary>
        /// Loads the stored record for an ABN and branch into Record, then puts the same object in
        /// place of the matching cached entry. Later navigation and edits then work on one shared
        /// instance.
        /// </summary>
        private void LoadRecord(string abn, ushort branch)
        {
            var key = new PRSSTPCompanyKey()
            {
                Payer_ABN = abn,
                Payer_Branch_Code = branch
            };
            // Get the record an update.
            Record = _companyRepo.Get(key);
            // update the item in the record list, storing current setup may not have id & TCD set.
            var recordInList = _recordList.FirstOrDefault(x => x.Payer_ABN == abn && x.Payer_Branch_Code == branch);
            // A key with no cached entry, for example one that never got into the cache, leaves
            // the cache unchanged.
            var index = _recordList.IndexOf(recordInList);
            if (index >= 0)
            {
                _recordList[index] = Record;
            }
        }
        /// <summary>
        /// Notifies every property that depends on _record, because these are computed from it and
        /// have no setters of their own that are called.
        /// </summary>
        private void RaisePropertyChangedAll()
        {
            RaisePropertyChanged("ABNNumber");
            RaisePropertyChanged("Branch");
            RaisePropertyChanged("Record");
            RaisePropertyChanged("IsDirty");
            RaisePropertyChanged("IsLoaded");
            RaisePropertyChanged("IsBranchReadOnly");
        }
        /// <summary>
        /// Asks whether to discard unsaved edits, naming the entity as "company". Only Yes lets
        /// navigation or New go ahead.
        /// </summary>
        private bool OnContinueWithoutSaving()
        {
            var message = string.Format(CultureInfo.InvariantCulture, Properties.Resources.Question_ContinueWithoutSaving, "company");
            MessageBoxResult result = _system.Windows.MessageBox.Show(message,
                                                               Properties.Resources.Title_ContinueWithoutSaving,
                                                               MessageBoxButton.YesNo,
                                                               MessageBoxImage.Question);
            return result == MessageBoxResult.Yes;
        }
        /// <summary>
        /// Yes/No question box in which any answer other than Yes counts as refusal.
        /// </summary>
        private bool OnConfirm(string message)
        {
            MessageBoxResult result = _system.Windows.MessageBox.Show(message,
                                                              Properties.Resources.Title,
                                                              MessageBoxButton.YesNo,
                                                              MessageBoxImage.Question);
            return result == MessageBoxResult.Yes;
        }

        /// <summary>
        /// Information box with only an OK button. It returns nothing, so callers stop by returning
        /// after it.
        /// </summary>
        private void ShowMessage(string message)
        {
            _system.Windows.MessageBox.Show(message, 
                Properties.Resources.Title,
                 MessageBoxButton.OK);
        }

        /// <summary>
        /// Checks an ABN with its checksum. After subtracting 1 from the leading digit, the eleven
        /// digits are weighted 10,1,3,5,7,9,11,13,15,17,19 from left to right, and the weighted sum
        /// must divide by 89.
        /// </summary>
        private bool IsValidABN(string abnString) 
        {


            long abn = 0;
            try
            {
                // Spaces are removed first, so grouped input is accepted. Any other character
                // makes long.Parse throw, and that counts as invalid.
                abn = long.Parse(abnString.Replace(" ", ""),CultureInfo.InvariantCulture);
            }catch
            {
                return false;
            }
            // Only 11-digit values get past this check. For example, 9999999999 (10 digits) is
            // rejected.
            if (abn <= 9999999999 || abn > 100000000000)
                return false;

            // Subtract 10000000000 from lead digit
            abn -= 10000000000;
            int sum = 0;
            // Digits are read from the right, so i = 0 is the last digit, with weight 19, and i =
            // 10 is the leading digit, with weight 10. Example: 99000000000 becomes 89000000000,
            // giving 9×1 + 8×10 = 89, and 89 % 89 is 0, so it is valid.
            for (int i = 0; i < 11; i++)
            {
                int weight = 0;
                switch (i)
                {
                    case 0: weight = 19; break;
                    case 1: weight = 17; break;
                    case 2: weight = 15; break;
                    case 3: weight = 13; break;
                    case 4: weight = 11; break;
                    case 5: weight = 9; break;
                    case 6: weight = 7; break;
                    case 7: weight = 5; break;
                    case 8: weight = 3; break;
                    case 9: weight = 1; break;
                    case 10: weight = 10; break;
                }
                // The remainder takes off the rightmost digit that has not been used yet. The
                // division below then moves to the next digit to the left.
                int digit = (int)(abn % 10);
                sum += weight * digit;

                abn /= 10;


            }
            // always divisible by 89
            return (sum % 89) == 0;
        }
        #endregion
    }
}

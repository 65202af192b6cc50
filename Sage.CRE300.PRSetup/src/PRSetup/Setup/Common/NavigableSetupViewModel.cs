using Sage.CRE300.AccountingCore.Interfaces;
using Sage.CRE300.MvvmInfrastructure.Commands;
using Sage.CRE300.MvvmInfrastructure.ViewModels;
using Sage.CRE300.SetupInfrastructure.Setup;
using Sage.CRE300.SetupInfrastructure.Setup.ViewModel;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Sage.CRE300.PRSetup.Setup.Common
{
    /// <summary>
    /// This class is used to share navigation command implementation between Employee and Company Setup
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class NavigableSetupViewModel<T>: SetupViewModel where T: IEntityBase 
    {
        #region Members
        /// <summary>
        /// Records used to navigate next/previous, it is refreshed when user re-entry setup view.
        /// The list will be used as a cached record instead of performing a query for each record.
        /// </summary>
        protected IList<T> _recordList;

        AsyncRelayCommand _backCommandAsync;
        AsyncRelayCommand _nextCommandAsync;
        AsyncRelayCommand _cancelCommand;
        AsyncRelayCommand _saveCommand;
        AsyncRelayCommand _deleteCommand;
        AsyncRelayCommand _newCommand;
        #endregion
        #region Constructors

        protected NavigableSetupViewModel()
        {
            // Initialize the navigation and record commands.


            _nextCommandAsync = new AsyncRelayCommand(async (obj) => await MoveToNextRecordAsync(false),
                                                  x => CanMoveNext());
            _backCommandAsync = new AsyncRelayCommand(async (obj) => await MoveToNextRecordAsync(true),
                                                  x => CanMoveBack());
            _cancelCommand = new AsyncRelayCommand(async (obj) => await CancelRecordAsync(),
                    x => CanCancel());
            _saveCommand = new AsyncRelayCommand(async (obj) => await SaveRecordAsync(),
                x => CanSave());
            _deleteCommand = new AsyncRelayCommand(async (obj) => await DeleteRecordAsync(),
                x => CanDelete());
            // New has no CanExecute test, so it is always enabled; the discard prompt inside the
            // command guards against losing changes.
            _newCommand = new AsyncRelayCommand(async (obj) => await CreateNewRecordAsync());

        }
        #endregion
        #region Properties

        /// <summary>
        /// This value indicates if any data has been changed on the setup pages.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                // Both checks are kept because IsLoaded can be overridden separately from Record,
                // as the company screen does.
                if (IsLoaded && Record!=null)
                {
                    // Any state other than None, including New, counts as unsaved changes, so a
                    // new record allows Cancel and Save.
                    return Record.EditedState != EditedState.None;
                }
                return false;
            }
        }


        /// <summary>
        /// Current record being setup
        /// </summary>
        public abstract T Record { get; protected set; }

        /// <summary>
        /// Indicates whether editing and saving are prevented on Setup; always false.
        /// </summary>
        public bool IsReadOnly
        {
            // Setup pages are always editable; the setter does nothing so bindings can still write
            // to it.
            get => false;
            set
            {
                //just to avoid warnings
            }
        }
        public AsyncRelayCommand SaveCommand { get => _saveCommand; }
        #endregion
        #region Public methods
        public virtual bool CanMoveNext()
        {
            // Navigation is always allowed here; subclasses stop at the ends of the list by
            // leaving the current record loaded.
            return true;
        }

        public virtual bool CanMoveBack()
        {
            return true;
        }

        public virtual bool CanCancel()
        {
            // Cancel is offered only when there is something to revert.
            return IsDirty;
        }

        public virtual bool CanSave()
        {
            // Save stays disabled while any page that supports validation reports an error, even
            // if data has changed.
            bool hasError = this.PageViews.Any(pv => (pv is ValidatableViewModelBase) && ((ValidatableViewModelBase)pv).HasError);
            return IsDirty && !hasError;
        }
        /// <summary>
        /// Index gives the display order, which differs from the order the buttons are added; the
        /// record actions are aligned to the left.
        /// </summary>
        public override void ResetSetupButtons()
        {
            // Instanciate the base setup buttons.
            SetupButtons.Clear();
            SetupButtons.Add(new SetupButtonViewModel("_Previous", _backCommandAsync)
            {
                Index = 1,
            });

            SetupButtons.Add(new SetupButtonViewModel("_Next", _nextCommandAsync)
            {
                Index = 2,
            });

            SetupButtons.Add(new SetupButtonViewModel("_Save", _saveCommand)
            {
                Index = 6,
                Position = SetupButtonViewModel.ButtonPosition.LeftAligned
            });
            SetupButtons.Add(new SetupButtonViewModel("_Cancel", _cancelCommand)
            {
                Index = 5,
                Position = SetupButtonViewModel.ButtonPosition.LeftAligned
            });
            SetupButtons.Add(new SetupButtonViewModel("_Delete", _deleteCommand)
            {
                Index = 4,
                Position = SetupButtonViewModel.ButtonPosition.LeftAligned
            });
            SetupButtons.Add(new SetupButtonViewModel("N_ew", _newCommand)
            {
                Index = 3,
                Position = SetupButtonViewModel.ButtonPosition.LeftAligned
            });
        }
        #endregion
        #region Public Command Methods
        public abstract bool CanDelete();
        #endregion
        #region Command Methods
        protected abstract Task CancelRecordAsync();
        protected abstract Task SaveRecordAsync();
        protected abstract Task CreateNewRecordAsync();
        protected abstract Task DeleteRecordAsync();
        protected abstract Task MoveToNextRecordAsync(bool moveBack);
        #endregion
    }
}

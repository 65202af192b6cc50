/*
 * Abstract base for setup view models that step through records of one model type, identified by a
 * primary key. The constructor wires six async commands to abstract hooks that derived classes
 * implement (move, cancel, save, delete, new). Five of these commands are gated by a Can*
 * predicate. ResetSetupButtons rebuilds the button list around those commands. Dirty state comes
 * from IsLoaded and the Model, and it drives Cancel and Save enablement. Save is also blocked
 * while any validatable page view reports an error.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Unity;
using Sage.CRE300.AccountingServices.Common;
using Sage.CRE300.AppData;
using Sage.CRE300.AppDataInfrastructure;
using Sage.CRE300.AppDataInfrastructure.Specification;
using Sage.CRE300.Infrastructure.Helpers;
using Sage.CRE300.MvvmInfrastructure.Commands;
using Sage.CRE300.MvvmInfrastructure.ViewModels;
using Sage.CRE300.PRSetup.ViewModels;
using Sage.CRE300.SetupInfrastructure.Navigation;
using Sage.CRE300.SetupInfrastructure.Setup;
using Sage.CRE300.SetupInfrastructure.Setup.ViewModel;
using Sage.CRE300.SetupInfrastructure.Utility;

namespace Sage.CRE300.PRSetup.Setup.Common
{
    public abstract class NavigableSetupViewModelBase<TModel, TPrimaryKey> : SetupViewModel where TModel : SetupModelBase<TPrimaryKey>
    {
        protected IDictionary<TPrimaryKey, string> _recordList;
        private AsyncRelayCommand _backCommandAsync;
        private AsyncRelayCommand _nextCommandAsync;
        private AsyncRelayCommand _cancelCommand;
        private AsyncRelayCommand _saveCommand;
        private AsyncRelayCommand _deleteCommand;
        private AsyncRelayCommand _newCommand;

        public abstract TModel Model { get; protected set; }

        public TPrimaryKey PrimaryKey
        {
            // Falls back to the type's default when there is no model or its key is null, so an
            // int key with no model reads as 0.
            get { return Model == null || Model.PrimaryKey == null ? default(TPrimaryKey) : Model.PrimaryKey; }
            // Assignments are discarded, so the value always follows Model.
            set { }
        }

        public abstract bool CanDelete();
        protected abstract Task CancelRecordAsync();
        protected abstract Task SaveRecordAsync();
        protected abstract Task CreateNewRecordAsync();
        protected abstract Task DeleteRecordAsync();
        protected abstract Task MoveToNextRecordAsync(bool moveBack);

        public override bool IsDirty
        {
            // Reports clean until IsLoaded is set, so model changes made before loading finishes
            // do not count.
            get { return IsLoaded && Model != null && Model.IsDirty; }
        }

        /// <summary>
        /// Always false; the setter ignores any value.
        /// </summary>
        public bool IsReadOnly { get { return false; } set { } }

        protected NavigableSetupViewModelBase()
        {
            // Next and Previous share one hook, passing false to move forward and true to move
            // back.
            _nextCommandAsync = new AsyncRelayCommand(async obj => await MoveToNextRecordAsync(false), x => CanMoveNext());
            _backCommandAsync = new AsyncRelayCommand(async obj => await MoveToNextRecordAsync(true), x => CanMoveBack());
            _cancelCommand = new AsyncRelayCommand(async obj => await CancelRecordAsync(), x => CanCancel());
            _saveCommand = new AsyncRelayCommand(async obj => await SaveRecordAsync(), x => CanSave());
            _deleteCommand = new AsyncRelayCommand(async obj => await DeleteRecordAsync(), x => CanDelete());
            // No can-execute predicate is given here, unlike the other five commands.
            _newCommand = new AsyncRelayCommand(async obj => await CreateNewRecordAsync());
        }

        public virtual bool CanMoveNext()
        {
            return true;
        }

        public virtual bool CanMoveBack()
        {
            return true;
        }

        public virtual bool CanCancel()
        {
            return IsDirty;
        }

        public virtual bool CanSave()
        {
            // Only page views that are ValidatableViewModelBase are checked; other types are
            // skipped, and an empty PageViews yields no errors.
            bool hasErrors = PageViews.Any(pv => {
                var validatableViewModel = pv as ValidatableViewModelBase;
                return validatableViewModel != null && validatableViewModel.HasError;
            });
            return IsDirty && !hasErrors;
        }

        public override void ResetSetupButtons()
        {
            // Clearing first keeps repeated calls from stacking duplicate buttons.
            SetupButtons.Clear();
            SetupButtons.Add(new SetupButtonViewModel("_Previous", _backCommandAsync) { Index = 1 });
            SetupButtons.Add(new SetupButtonViewModel("_Next", _nextCommandAsync) { Index = 2 });
            // Index values differ from the add order: the lower-level buttons are numbered New 3,
            // Delete 4, Cancel 5, Save 6.
            SetupButtons.Add(new SetupButtonViewModel("_Save", _saveCommand) { Position = SetupButtonViewModel.ButtonPosition.LowerLevel, Index = 6 });
            SetupButtons.Add(new SetupButtonViewModel("_Cancel", _cancelCommand) { Position = SetupButtonViewModel.ButtonPosition.LowerLevel, Index = 5 });
            SetupButtons.Add(new SetupButtonViewModel("_Delete", _deleteCommand) { Position = SetupButtonViewModel.ButtonPosition.LowerLevel, Index = 4 });
            SetupButtons.Add(new SetupButtonViewModel("N_ew", _newCommand) { Position = SetupButtonViewModel.ButtonPosition.LowerLevel, Index = 3 });
        }

        /// <summary>
        /// Exposes the save command so code outside the button list can run it or query CanSave.
        /// </summary>
        public AsyncRelayCommand SaveCommand => _saveCommand;
    }
}

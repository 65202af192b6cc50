using System;
using System.Threading.Tasks;
using Sage.CRE300.MvvmInfrastructure.Commands;
using Sage.CRE300.MvvmInfrastructure.ViewModels;
using Sage.CRE300.SetupInfrastructure.Setup.ViewModel;
using Sage.CRE300.PRSetup.ViewModels;
using Sage.CRE300.PRSetup.Properties;

namespace Sage.CRE300.PRSetup.Setup.Common
{
    /// <summary>
    /// Base model for Payroll setup pages.  It provides common properties and methods.
    /// </summary>
    public abstract class SetupPageViewModelBase : ValidatableViewModelBase, ISetupPageViewModel
    {
        private string _helpTopic = string.Empty;
        private string _name;

        public string HelpFile
        {
            // Always taken from the module's string resources, and assignments are ignored.
            get { return Resources.IDS_PR_HELP_FILE; }
            set { }
        }

        public string HelpTopic
        {
            get { return _helpTopic; }
            set
            {
                // Unlike Name, a change here raises no change notification, so bound views won't
                // refresh.
                if(value != _helpTopic)
                {
                    _helpTopic = value;
                }
            }
        }

        public bool HasModifiableFields
        {
            // Always false, because every editable field lives on this setup page.
            get { return false; } // no non setup page components - all done here
        }

        public bool IsInitialized { get; protected set; }
        
        public string Name
        {
            get { return _name; }
            set
            {
                if(_name != value)
                {
                    _name = value;
                    RaisePropertyChanged("Name");
                }
            }
        }

        public virtual Task InitializeViewModelAsync()
        {
            // Completes at once with nothing to do. Override this when a page needs async setup.
            return Task.FromResult(0);
        }

        /// <summary>
        /// This method is used for logging changes in the database when values
        /// are returned in different format or the control support return only 
        /// text values.
        /// </summary>
        public Tuple<string, string> FormatValueForAudit(string propertyname, object value)
        {
            // Always returns null, meaning no special audit formatting. The method isn't virtual,
            // so derived classes can't replace it.
            return null;
        }

        protected void RaisePropertyChangedForAllProperties()
        {
            // An empty property name tells WPF bindings that every property on this object has
            // changed.
            RaisePropertyChanged(string.Empty);
        }
    }
}

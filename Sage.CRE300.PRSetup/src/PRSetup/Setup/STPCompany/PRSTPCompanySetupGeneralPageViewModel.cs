/*
 * Exposes the payer fields of the owning setup view model's Record as bindable properties for the
 * STP company General page, storing no field values of its own. Every validated setter first sets
 * or clears an error under its own property name, and only then writes to the record and raises a
 * change notification if the value differs. Because validation runs even when the value is
 * unchanged, assigning a property to itself re-checks it; ValidateBeforeSave relies on this. When
 * the owner replaces its Record, this page drops its errors and re-raises every property so
 * bindings re-read the new record. The getters dereference Record directly, so the owner must hold
 * a non-null record while the page is bound.
 */
using Sage.CRE300.PRSetup.Setup.Common;
using Sage.CRE300.PRSetup.Tasks.SingleTouchPayroll.Model;
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace Sage.CRE300.PRSetup.Setup.STPCompany
{
    /// <summary>
    /// View Model for the General page of the STP company setup.
    /// </summary>
    public class PRSTPCompanySetupGeneralPageViewModel : SetupPageViewModelBase
    {
        /// <summary>
        /// The owner whose Record holds every value on this page; it is set only in the
        /// constructor.
        /// </summary>
        private PRSTPCompanySetupViewModel _setupViewModel;

        /// <summary>
        /// New instance of PRSTPCompanySetupGeneralPageViewModel
        /// </summary>
        /// <param name="setupViewModel">The (owning) view model for setup purpose.</param>
        public PRSTPCompanySetupGeneralPageViewModel(PRSTPCompanySetupViewModel setupViewModel)
        {
            // The guard comes before the subscription below, which would otherwise fail on a null
            // owner.
            _setupViewModel = setupViewModel ?? throw new ArgumentNullException(nameof(setupViewModel));

            // If the setup view model changes in any way see what kind
            // of property that was changed, and raise it for this view model.
            _setupViewModel.PropertyChanged +=
                (_, prop) =>
                {
                    // If the setup view model record changes, ensure we don't carry over
                    // any information or state.
                    if (prop.PropertyName == nameof(PRSTPCompanySetupViewModel.Record))
                    {
                        // Errors from the previous record's values are dropped rather than
                        // re-checked, so the new record shows no errors until a field is edited or
                        // ValidateBeforeSave runs.
                        ClearErrors();
                        // Every binding re-reads its value, because all getters read through the
                        // replaced Record.
                        RaisePropertyChangedForAllProperties();
                    }
                };
        }

        /// <summary>
        /// Gets or sets the company name.
        /// </summary>
        public string CompanyName
        {
            get
            {
                return _setupViewModel.Record.Payer_Organisation_Name;
            }
            set
            {
                // IsNullOrEmpty rejects only null and "", so a whitespace-only name such as "  "
                // passes.
                if (String.IsNullOrEmpty(value))
                {
                    this.SetError(nameof(this.CompanyName), "Organisation cannot be blank");
                }
                else
                {
                    ClearError(nameof(this.CompanyName));
                }

                // Only a real change is written and notified; re-assigning the same value still
                // re-validates above but raises nothing.
                if (value != _setupViewModel.Record.Payer_Organisation_Name)
                {
                    _setupViewModel.Record.Payer_Organisation_Name = value;
                    RaisePropertyChanged(nameof(CompanyName));
                }
            }
        }

        /// <summary>
        /// Gets or sets the company address 1.
        /// </summary>
        public string Address1
        {
            get
            {
                return _setupViewModel.Record.Payer_Address_Line_1;
            }
            set
            {
                // The blank check comes first, so an empty value reports "cannot be blank" rather
                // than a character error. A result equal to default(char), '\0', is treated as no
                // invalid character found.
                char doNotAllowed = STPValidation.GetFirstInvalidChar(value);
                if (String.IsNullOrEmpty(value))
                {
                    this.SetError(nameof(this.Address1), "Address Line 1 cannot be blank");
                }
                else if (doNotAllowed != default(char))
                {
                    // Only the first offending character is named. The message is formatted with
                    // the invariant culture, so it does not vary with the user's locale.
                    this.SetError(nameof(this.Address1), string.Format(CultureInfo.InvariantCulture, "Character '{0}' not allowed", doNotAllowed));
                }
                else
                {
                    ClearError(nameof(this.Address1));
                }

                if (value != _setupViewModel.Record.Payer_Address_Line_1)
                {
                    _setupViewModel.Record.Payer_Address_Line_1 = value;
                    RaisePropertyChanged(nameof(Address1));
                }
            }
        }

        /// <summary>
        /// Gets or sets the company address 2.
        /// </summary>
        public string Address2
        {
            get
            {
                return _setupViewModel.Record.Payer_Address_Line_2;
            }
            set
            {
                char doNotAllowed = STPValidation.GetFirstInvalidChar(value);
                if (doNotAllowed != default(char))
                {
                    this.SetError(nameof(this.Address2), string.Format(CultureInfo.InvariantCulture, "Character '{0}' not allowed", doNotAllowed));
                }
                else
                {
                    ClearError(nameof(this.Address2));
                }

                if (value != _setupViewModel.Record.Payer_Address_Line_2)
                {
                    _setupViewModel.Record.Payer_Address_Line_2 = value;
                    RaisePropertyChanged(nameof(Address2));
                }
            }
        }

        /// <summary>
        /// Gets or sets the company city.
        /// </summary>
        public string City
        {
            get
            {
                return _setupViewModel.Record.Payer_SuburbTown;
            }
            set
            {
                // City follows the same order as Address1: blank first, then the first disallowed
                // character.
                char doNotAllowed = STPValidation.GetFirstInvalidChar(value);
                if (String.IsNullOrEmpty(value))
                {
                    this.SetError(nameof(this.City), "City cannot be blank");
                }
                else if (doNotAllowed != default(char))
                {
                    this.SetError(nameof(this.City), string.Format(CultureInfo.InvariantCulture, "Character '{0}' not allowed", doNotAllowed));
                }
                else
                {
                    ClearError(nameof(this.City));
                }

                if (value != _setupViewModel.Record.Payer_SuburbTown)
                {
                    _setupViewModel.Record.Payer_SuburbTown = value;
                    RaisePropertyChanged(nameof(City));
                }

            }
        }

        /// <summary>
        /// Gets or sets the company state.
        /// </summary>
        public string State
        {
            get
            {
                return _setupViewModel.Record.Payer_StateTerritory_Cd;
            }
            set
            {
                // State is checked only for blank; it gets no character check.
                if (String.IsNullOrEmpty(value))
                {
                    this.SetError(nameof(this.State), "State cannot be blank");
                }
                else
                {
                    ClearError(nameof(this.State));
                }
                if (value != _setupViewModel.Record.Payer_StateTerritory_Cd)
                {
                    _setupViewModel.Record.Payer_StateTerritory_Cd = value;
                    RaisePropertyChanged(nameof(State));
                }
            }
        }

        /// <summary>
        /// Gets or sets the company zip code.
        /// </summary>
        public string ZipCode
        {
            get
            {
                return _setupViewModel.Record.Payer_Postcode;
            }
            set
            {
                // Null and "" are caught here first, so the digit test below never runs on null.
                if (String.IsNullOrEmpty(value))
                {
                    this.SetError(nameof(this.ZipCode), "Postcode cannot be blank");
                }
                else if (!value.All(char.IsDigit))
                {
                    this.SetError(nameof(this.ZipCode), "Postcode must be numeric");
                }
                else
                {
                    this.ClearError(nameof(ZipCode));
                }

                if (value != _setupViewModel.Record.Payer_Postcode)
                {
                    _setupViewModel.Record.Payer_Postcode = value;
                    RaisePropertyChanged(nameof(ZipCode));
                }
            }
        }

        /// <summary>
        /// Gets or sets the company country code.
        /// </summary>
        public string CountryCode
        {
            get
            {
                return _setupViewModel.Record.Payer_Country_Code;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    this.SetError(nameof(this.CountryCode), "Country cannot be blank");
                }
                else
                {
                    ClearError(nameof(this.CountryCode));
                }

                if (value != _setupViewModel.Record.Payer_Country_Code)
                {
                    _setupViewModel.Record.Payer_Country_Code = value;
                    RaisePropertyChanged(nameof(CountryCode));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Payer_Contact_Name "Authorized Officer"
        /// </summary>
        public string Officer
        {
            get
            {
                return _setupViewModel.Record.Payer_Contact_Name;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    this.SetError(nameof(this.Officer), "Authorized Officer cannot be blank");
                }
                else
                {
                    this.ClearError(nameof(Officer));
                }

                if (value != _setupViewModel.Record.Payer_Contact_Name)
                {
                    _setupViewModel.Record.Payer_Contact_Name = value;
                    RaisePropertyChanged(nameof(Officer));
                }
            }
        }

        /// <summary>
        /// Gets or sets the company email.
        /// </summary>
        public string Email
        {
            get
            {
                return _setupViewModel.Record.Payer_Email_Address;
            }
            set
            {
                // Email has no validation, so this setter never sets an error.
                if (value != _setupViewModel.Record.Payer_Email_Address)
                {
                    _setupViewModel.Record.Payer_Email_Address = value;
                    RaisePropertyChanged(nameof(Email));
                }
            }
        }

        /// <summary>
        /// Gets or sets the company phone number.
        /// </summary>
        public string PhoneNumber
        {
            get
            {
                return _setupViewModel.Record.Payer_Phone;
            }
            set
            {
                // Phone number, like Email, is unvalidated and never sets an error.
                if (value != _setupViewModel.Record.Payer_Phone)
                {
                    _setupViewModel.Record.Payer_Phone = value;
                    RaisePropertyChanged(nameof(PhoneNumber));
                }
            }
        }

        /// <summary>
        /// Gets the BMS_ID "Employer Reference"
        /// </summary>
        public string BMSID
        {
            get
            {
                // The reference is upper-cased with the invariant culture only for display, so a
                // stored "ab12" shows as "AB12" while the record keeps its own casing.
                return _setupViewModel.Record.Payer_BMS_Identifier.ToUpper(CultureInfo.InvariantCulture); 
            }
        }

        /// <summary>
        /// Initialize the view model.
        /// </summary>
        public override Task InitializeViewModelAsync()
        {
            // There is nothing to load here, since every value is read live from the owner's
            // Record; an already completed task is returned.
            return Task.FromResult(0);
        }

        /// <summary>
        /// Validate the fields on this page, return false if there is an error
        /// </summary>
        /// <returns>True if there are no errors, false otherwise</returns>
        public bool ValidateBeforeSave()
        {
            // Each self-assignment runs that setter's validation without changing the record,
            // because the equality check stops the write. Email and PhoneNumber are left out since
            // their setters validate nothing. All eight run even after an earlier one fails, so
            // every field's error is set in one pass.
            CompanyName = CompanyName;
            Address1 = Address1;
            Address2 = Address2;
            City = City;
            State = State;
            ZipCode = ZipCode;
            CountryCode = CountryCode;
            Officer = Officer;
            // HasError covers errors from this pass and any still standing from earlier edits. For
            // example, an empty City and a postcode of "20A0" leave two errors, so this returns
            // false.
            return !HasError;
        }
    }
}

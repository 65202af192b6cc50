/*
 * Shows the parent setup's current tax record on the General page and works out which fields the
 * page should show from that record. When the parent swaps in a new Record, the page refreshes
 * every property, clears its validation errors and starts listening to the new record. Edits to
 * the record's tax level, tax type, table type or employer flag refresh the page again. Limit text
 * is checked first and is written to the record only when it is valid.
 */
using System;
using System.Globalization;
using Sage.CRE300.AccountingCore;
using Sage.CRE300.AccountingCore.Entities;
using Sage.CRE300.MvvmInfrastructure.Extensions;
using Sage.CRE300.PRSetup.Setup.Common;

namespace Sage.CRE300.PRSetup.Setup.TaxRate
{
    /// <summary>
    /// Represents the General Page view model of the Tax Rate Setup form.
    /// </summary>
    public class TaxRateSetupPageViewModel : SetupPageViewModelBase
    {
        #region Constructor/Destructor

        /// <summary>
        /// Constructs a new instance of <see cref="TaxRateSetupPageViewModel"/>.
        /// </summary>
        /// <param name="viewModel">The parent setup view model</param>
        public TaxRateSetupPageViewModel(TaxRateSetupViewModel viewModel)
        {
            _viewModel = viewModel ?? throw new ArgumentNullException(nameof(viewModel));

            // A new Record invalidates every flag and every error, so the page refreshes and
            // clears them before it subscribes to that record's own changes.
            _viewModel.PropertyChanged += (_, prop) =>
            {
                if (prop.PropertyName == nameof(_viewModel.Record))
                {
                    RaisePropertyChangedForAllProperties();
                    ClearErrors();

                    _viewModel.Record.PropertyChanged += (x, modelProp) =>
                    {
                        // Only these four record properties feed the Show flags, so other edits
                        // don't refresh the page.
                        switch (modelProp.PropertyName)
                        {
                            case nameof(Model.Tax_Level):
                            case nameof(Model.Tax_Type):
                            case nameof(Model.Table_Type):
                            case nameof(Model.Employer_Tax):
                                RaisePropertyChangedForAllProperties();
                                break;
                        }
                    };
                }
            };
        }

        #endregion Constructor/Destructor

        #region Public Methods and Properties

        public PRXTax Model => _viewModel.Record;

        public bool ShowCompanyRate => Model?.Table_Type == 1;

        /// <summary>
        /// For example, a tax that is not an employer tax, has Tax_Level 2 and has Tax_Type 1 shows
        /// the supplemental rate. Tax_Level 3 shows the local tax code instead.
        /// </summary>
        public bool ShowSupplementalRate => Model != null &&
            (!Model.Employer_Tax && Model.Tax_Level != 3 && Model.Tax_Type == 1);

        public bool ShowLocalTaxCode => Model != null && (!Model.Employer_Tax && Model.Tax_Level == 3);

        public bool HasNoTable => Model?.Table_Type == 1;

        public string Percent
        {
            get => Model?.Percent.ToString();
            set { }
        }

        public string Limit
        {
            get
            {
                // While Limit has an error, the getter returns the rejected text so that the user
                // can correct what they typed.
                if (!string.IsNullOrEmpty(this["Limit"]))
                {
                    return _limit;
                }
                // Zero, or no record, shows as blank. Other values use invariant two-decimal
                // grouping, so 1234.5 shows as "1,234.50".
                return Model != null && AcctgMath.IsNotZero(Model.Limit) ? Model.Limit.ToString("N2", CultureInfo.InvariantCulture) : String.Empty;                
            }

            set
            {
                _limit = value;
                // To avoid collision with Payroll Releases where user enters 10,000 we make max 9999 instead of the 10,000;
                var result = ValidationHelpers.ValidateDouble(value, 0, 9999.99, 2);
                // Item1 holds an error message and Item2 the parsed number. On an error,
                // Model.Limit keeps its old value.
                if (!string.IsNullOrEmpty(result.Item1))
                {
                    SetError(nameof(Model.Limit), result.Item1);
                    return;
                }

                ClearError(nameof(Model.Limit));
                // Setting the record and raising Limit only on a real change re-displays the value
                // formatted, so "1234.5" becomes "1,234.50".
                if (AcctgMath.IsNotEqual(Model.Limit, result.Item2))
                {
                    Model.Limit = result.Item2;
                    RaisePropertyChanged(nameof(Limit));
                }
            }
        }

        public string Formula
        {
            get => Model?.Formula;
            set => _viewModel.Record.Formula = value;
        }
        #endregion

        #region Private Fields

        private TaxRateSetupViewModel _viewModel;
        /// <summary>
        /// Holds the last text typed into Limit. It is shown only while that text has an error.
        /// </summary>
        private string _limit;
        #endregion
    }
}

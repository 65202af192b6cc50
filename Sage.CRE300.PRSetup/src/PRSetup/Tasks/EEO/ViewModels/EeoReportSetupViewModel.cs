using System;
using System.ComponentModel;
using System.Windows;
using Sage.CRE300.Accounting;
using Sage.CRE300.Accounting.Domain;
using Sage.CRE300.AcctgInfrastructure.Repositories;
using Sage.CRE300.PRSetup.Tasks.EEO.Model;

namespace Sage.CRE300.PRSetup.Tasks.EEO.ViewModels
{
    /// <summary>
    /// Setup dialog of the EEO-1 component 2 report: snapshot period and establishment details.
    /// </summary>
    public class EeoReportSetupViewModel : INotifyPropertyChanged
    {
        private readonly string _federalEmployerId;
        private Visibility _loadingDataVisibility = Visibility.Collapsed;

        public EeoReportSetupViewModel(PRMEmployeeRepository employeeRepo, PRTCheckRepository checkRepo, string federalEmployerId)
        {
            _federalEmployerId = federalEmployerId;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public DateTime? PeriodBegin { get; set; }
        public DateTime? PeriodEnd { get; set; }
        public int StatusCode { get; set; }
        public string UnitNumber { get; set; }
        public string UnitName { get; set; }
        public string UnitAddress { get; set; }
        public string UnitAddress2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
        public string CountyName { get; set; }

        /// <summary>
        /// 1 yes, 2 no (the default).
        /// </summary>
        public int QuestionB2C { get; set; } = 2;
        public int QuestionD2 { get; set; } = 2;

        public Visibility LoadingDataVisibility
        {
            get { return _loadingDataVisibility; }
            set
            {
                _loadingDataVisibility = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(LoadingDataVisibility)));
            }
        }

        /// <summary>
        /// The user the report is made for, and the establishment's name and address from the
        /// company's information; the view lets the user change the address, not the name.
        /// </summary>
        public void GetCompanyInfo()
        {
            EeoOptions.Current.UserId = Environment.UserName;
            ICompanyInfo company = new CompanyInfoServices().GetCompanyInfo();
            UnitName = company.CompanyName;
            UnitAddress = company.Address;
            City = company.City;
            State = company.State;
            ZipCode = company.ZipCode;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }

        /// <summary>
        /// The snapshot period must be given and in order; it becomes the period the data is read for.
        /// </summary>
        public bool IsValidEntry()
        {
            if (PeriodBegin == null || PeriodEnd == null || PeriodBegin > PeriodEnd)
            {
                MessageBox.Show(Properties.Resources.Eeo_ErrorInvalidSnapshotPeriod);
                return false;
            }
            EeoOptions.Current.SelectedPayPeriodBegin = PeriodBegin.Value;
            EeoOptions.Current.SelectedPayPeriodEnd = PeriodEnd.Value;
            return true;
        }

        /// <summary>
        /// The report with the one establishment entered here.
        /// </summary>
        public Eeo CreateEEO()
        {
            var eeo = new Eeo { UserId = EeoOptions.Current.UserId };
            eeo.Establishments.Add(new EeoEstablishment
            {
                StatusCode = StatusCode,
                UnitNumber = UnitNumber,
                UnitName = UnitName,
                UnitAddress = UnitAddress,
                UnitAddress2 = UnitAddress2,
                City = City,
                State = State,
                ZipCode = ZipCode,
                CountyName = CountyName,
                Fein = _federalEmployerId,
                QuestionB2C = QuestionB2C,
                QuestionD2 = QuestionD2
            });
            return eeo;
        }
    }
}

using System;
using Sage.Business.CRE;
using Sage.Business.CRE.ElectronicFundsTransfer;
using Sage.CRE300.Accounting;
using Sage.CRE300.Accounting.Domain;
using Sage.Data.CRE;
using Sage.Messaging;

namespace Sage.Business.CRE.Payroll
{
	/// <summary>
	/// No inheritance, just an interface, easier that way for .NET
	/// </summary>
	[global::System.CLSCompliant(false)]
	public class PRCanadianEFTSettings : ICanadianEFTSettings
	{
		private PRMasterRepository _prMasterRepository;
		private Int16 _prmFileNum;
		/// <summary>
		/// Load always reports this transaction type, whatever the stored settings hold.
		/// </summary>
		private const UInt16 _defaultTransactionType = 200;
		
		
		
		/// <summary>
		/// Opens the payroll master file and its repository session; false when either fails.
		/// </summary>
		bool _Init()
		{
			try
			{
				_prMasterRepository = new PRMasterRepository();
				_prmFileNum = _fileOpener.OpenDataFile("master", "prm");
				_prMasterRepository.OpenSession(CRESessionFactory.GetCRESession().CompanyDataFolder, _prmFileNum);
			}
			catch (Exception)
			{
				_fileOpener.CloseDataFile(_prmFileNum);
				return false;
			}
			return true;
		}

		#region ICanadianEFTSettings Members

        /// <remarks>
        /// <para>
        /// This is an implementation of ICanadianEFTSettings to provide Payroll direct deposit settings. 
        /// This function retrieves data from the company information and the prm_master_PR_EFT_Settings 
        /// tables and returns it to the C++ Direct Deposit (CanadianEFT window).
        /// </para>
        /// <para>
        /// These parameters play an important role in creation of ascii file. So if there is any change in 
        /// functionality of these parameters, it should be reflected in C++ code.
        /// </para>
        /// </remarks>
        [global::System.CLSCompliant(false)]
        public bool Load()
		{
			if (!_Init())
			{
				return false;
			}
			try
			{
				// The company name comes from company info; every other value comes from the stored PR
				// EFT settings.
				ICompanyInfo compInfo = new CompanyInfoServices().GetCompanyInfo();
				this.CompanyName = compInfo.CompanyName;

				Sage.CRE300.Accounting.Domain.IPREFTSettings EFTSettings = _prMasterRepository.GetPREFTSettings();

				this.OriginatorsID = EFTSettings.OriginatorsID;
				this.DestinationDataCentre = EFTSettings.DestinationDataCentre;
				this.ReturnsInstitutionID = EFTSettings.ReturnsInstitutionID;
				this.ReturnsBranchRoutingNumber = EFTSettings.ReturnsBranchRoutingNumber;
				this.ReturnsAccountNumber = EFTSettings.ReturnsAccountNumber;
				this.SettlementInstitutionID = EFTSettings.SettlementInstitutionID;
				this.SettlementBranchRoutingNumber = EFTSettings.SettlementBranchRoutingNumber;
				this.SettlementAccountNumber = EFTSettings.SettlementAccountNumber;
				this.IncludeOptionalHardReturn = EFTSettings.IncludeOptionalHardReturn;
				this.IncludeItemTrace = EFTSettings.IncludeItemTrace;
				this.DefaultTransactionType = _defaultTransactionType;
			}
			finally
			{
				// The master file opened in _Init is closed once the settings are copied, or when
				// reading them fails.
				_fileOpener.CloseDataFile(_prmFileNum);
			}
			
			// Load reports true on every path that copies the settings, false when the master file
			// or its session cannot be opened.
			return true;

		}

		#endregion

		private FileOpenerUtility _fileOpener = new FileOpenerUtility();

		#region ICanadianEFTSettings Members

		public string CompanyName { get; set; }

		public string OriginatorsID { get; set; }

		UInt32 _destinationDataCentre;
		[global::System.CLSCompliant(false)]
		public UInt32 DestinationDataCentre
		{
			get
			{
				return _destinationDataCentre;
			}
			set
			{
				_destinationDataCentre = value;
			}
		}

		UInt16 _returnsInstitutionID;
		[global::System.CLSCompliant(false)]
		public UInt16 ReturnsInstitutionID
		{
			get
			{
				return _returnsInstitutionID;
			}
			set
			{
				_returnsInstitutionID = value;
			}
		}

		UInt32 _returnsBranchRoutingNumber;
		[global::System.CLSCompliant(false)]
		public UInt32 ReturnsBranchRoutingNumber
		{
			get
			{
				return _returnsBranchRoutingNumber;
			}
			set
			{
				_returnsBranchRoutingNumber = value;
			}
		}

		public string ReturnsAccountNumber { get; set; }

		UInt16 _settlementInstitutionID;
		[global::System.CLSCompliant(false)]
		public UInt16 SettlementInstitutionID
		{
			get
			{
				return _settlementInstitutionID;
			}
			set
			{
				_settlementInstitutionID = value;
			}
		}

		UInt32 _settlementBranchRoutingNumber;
		[global::System.CLSCompliant(false)]
		public UInt32 SettlementBranchRoutingNumber
		{
			get
			{
				return _settlementBranchRoutingNumber;
			}
			set
			{
				_settlementBranchRoutingNumber = value;
			}
		}

		byte _settlementAccountNumber;
		[global::System.CLSCompliant(false)]
		public byte SettlementAccountNumber
		{
			get
			{
				return _settlementAccountNumber;
			}
			set
			{
				_settlementAccountNumber = value;
			}
		}

		public bool IncludeOptionalHardReturn { get; set; }

		public bool IncludeItemTrace { get; set; }

		[global::System.CLSCompliant(false)]
		public UInt16 DefaultTransactionType { get; set; }

		#endregion
	}
}

/*
 * Translates payroll option indexes read from two company data files into ROE codes, and answers
 * which dates and amounts each chosen option allows or requires. ConfigureROEMetaData must be
 * called first to set both file paths. On first use, each lookup list is built lazily: the needed
 * file is opened, a metadata repository is opened on it, the list field's rows are read into
 * ItemElement entries, and their abbreviations are remapped or blanked. The Translate methods
 * search these cached lists by index and throw a type-specific exception when the result is empty.
 * Every Is/Are query is built on a Translate call, so an unknown index throws rather than
 * returning false, and Dispose closes whichever data files were opened.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Sage.CRE300.Accounting;
using Sage.Data.CRE;
using System.IO;
using Sage.Business.CRE.Payroll.Common;

namespace Sage.Business.CRE.Payroll.CanadaROE
{
    /// <summary>
    /// This class is used in the mapping of the respective local values from PR to the ROE values accepted by HRD
    /// </summary>
    public class ROEMetaData : IROEMetaData, IDisposable
    {
        #region private data

        private const string PRS_ROE_SETTINGS_HEADER_NAME = "PRS_SYSTEM_ROE_SETTINGS";
        private const string PRM_EMPLOYEE_RECORD_NAME = "PRM_MASTER_EMPLOYEE";
        private const string PRM_EMPLOYEE_PAY_RECORD_NAME = "PRM_MASTER_EMPLOYEE_PAY";
        // field names
        private const string PRS_VAC_TYPE_FIELD_NAME = "ROEVTYP";
        /// <summary>
        /// Each field name here is passed to GetListData by one lazy list property. The PRS_ fields
        /// are read through the ROE settings repository and the PRM_ fields through one of the two
        /// employee repositories.
        /// </summary>
        private const string PRS_OTHER_MONIES_TYPE_FIELD_NAME = "ROEOTP1";
        private const string PRS_SPECIAL_PAY_TYPE_FIELD_NAME = "ROESTP1";
        private const string PRM_TERM_REASON_TYPE_FIELD_NAME = "ETRMRES";
        private const string PRM_PAYPERIOD_TYPE_FIELD_NAME = "EPFREQ";

        // pay period
        private const string WK = "WK";
        /// <summary>
        /// W, B, S and M are the codes PayPeriodList writes; WK, BW, SM, MTH, SAN, ANN, CHK and DEM
        /// are the abbreviations it expects to find in the metadata.
        /// </summary>
        private const string W = "W";
        private const string BW = "BW";
        private const string B = "B";
        private const string SM = "SM";
        private const string S = "S";
        private const string MTH = "MTH";
        private const string SAN = "SAN";
        private const string ANN = "ANN";
        private const string CHK = "CHK";
        private const string DEM = "DEM";
        private const string M = "M";
        // reason for issue
        private const string K00_Other = "K00";
        /// <summary>
        /// AreTerminationReasonCommentsMandatory returns true only for these two codes.
        /// </summary>
        private const string K15_OtherCanadianForces = "K15";
        // vacation pay
        private const string vp1_Included = "1"; //vacationPay value 1 is Included
        /// <summary>
        /// IsVacationPayAmountMandatory keys on code 1; codes 3 and 4 allow a start date, and only
        /// code 3 also allows an end date.
        /// </summary>
        private const string vp3_PaidForLeave = "3"; //vacationPay value 3 is Paid for Leave
        private const string vp4_Anniversary = "4"; //vacationPay value 4 is Anniversary
        // other monies
        private const string B05_Bonus_Holiday = "B05";     //Holiday bonus
        private const string B06_Bonus_Prod_Incentive = "B06";   //Production incentive
        private const string B07_Bonus_Event = "B07";    //Bonus associated with an event
        private const string H00_Honorariums = "H00";      //Honorariums
        private const string I00_SickLeave = "I00";    //Sick Leave pay
        private const string O00_Other = "O00";    //Other
        private const string S00_Settlement = "S00"; //Settlement
        private const string U12_SUB_Mat_Pat = "U12"; //Supplemental Unemployment Benefit (SUB) - Maternity or Paternity Top up
        private const string U13_SUB_Layoff = "U13"; //Supplemental Unemployment Benefit (SUB) - Temporary Lay-offs
        private const string U14_SUB_Illness = "U14"; //Supplemental Unemployment Benefit (SUB) - Quarantine, Injury or illness
        private const string U15_SUB_Training = "U15"; //Supplemental Unemployment Benefit (SUB) - Training
        // special payments
        private const string PSL1 = "PSL1"; //Payment, salary continuation insurance
        /// <summary>
        /// The metadata carries the short forms (PSL1, WLI1, WLI2, MAT1), which SpecialPaymentsList
        /// rewrites to the two-digit forms. Only PSL01 and MAT01 make the amount mandatory.
        /// </summary>
        private const string PSL01 = "PSL01"; //Payment, salary continuation insurance
        private const string WLI1 = "WLI1"; //Government indemnity from other province
        private const string WLI01 = "WLI01"; //Government indemnity from other province
        private const string WLI2 = "WLI2"; //Government indemnity received from your province
        private const string WLI02 = "WLI02"; //Government indemnity received from your province
        private const string MAT1 = "MAT1"; //Maternity/Parental SUB payment from employer
        private const string MAT01 = "MAT01"; //Maternity/Parental SUB payment from employer

        // error messages
        private const string InvalidPayPeriodMsg = "Invalid Pay Period Index.";
        private const string InvalidTerminationRsnMsg = "Invalid Termination Reason Index.";
        private const string InvalidVacationPayMsg = "Invalid Vacation Pay Index.";
        private const string InvalidOtherMoniesMsg = "Invalid Other Monies Index.";
        private const string InvalidSpecialPmtMsg = "Invalid Special Payments Index.";

        // data file
        private short _prmFileNum;
        /// <summary>
        /// Zero means the file is not open: the PRMFileNum and PRSFileNum getters open the file
        /// when they see zero, and CloseFiles sets the number back to zero.
        /// </summary>
        private short _prsFileNum;
        // meta data repositories

        private MetaDataRepository _prsROESettingsMetaDataRepository;
        /// <summary>
        /// Each repository is created and opened on first access by its matching private property;
        /// the two PRM repositories share the one PRM file number.
        /// </summary>
        private MetaDataRepository _prmEmployeeMetaDataRepository;
        private MetaDataRepository _prmEmployeePayMetaDataRepository;

        /// <summary>
        /// Lookup lists are built once on first access and then cached for the life of the object;
        /// CloseFiles does not clear them.
        /// </summary>
        private List<ItemElement> _payPeriodList;
        private List<ItemElement> _terminationReasonList;
        private List<ItemElement> _vacPayList;
        private List<ItemElement> _otherMoniesPayList;
        private List<ItemElement> _specialPaymentsList;

        /// <summary>
        /// a single entry of a meta data list
        /// </summary>
        private class ItemElement
        {
            /// <summary>
            /// Parsed from the row's Id column; the Translate methods match their index argument
            /// against this.
            /// </summary>
            public short Num;
            /// <summary>
            /// The ROE code returned by translation, after any remapping; an empty value marks the
            /// index as invalid.
            /// </summary>
            public string Abbr;
            public string Desc;
        }

        /// <summary>
        /// this enumeration is the list of meta data repositories that are used.
        /// </summary>
        private enum metaDataRepositoryEnum
        {
            PRM_Emp,
            PRM_EmpPay,
            PRS_ROE
        }
        /// <summary>
        /// get a particular meta data repository based on the argument
        /// </summary>
        /// <param name="mdrEnum"></param>
        /// <returns></returns>
        private MetaDataRepository GetMetaDataRepository(metaDataRepositoryEnum mdrEnum)
        {
            // Any value other than the two PRM members falls through to the ROE settings
            // repository. Each branch goes through a lazy property, so the first request also
            // opens the file and the repository.
            if (mdrEnum == metaDataRepositoryEnum.PRM_Emp)
            {
                return this.PRMEmployeeMetaDataRepository;
            }
            else if (mdrEnum == metaDataRepositoryEnum.PRM_EmpPay)
            {
                return this.PRMEmployeePayMetaDataRepository;
            }
            else
            {
                return this.PRSROESettingsMetaDataRepository;
            }
        }
        /// <summary>
        /// This function takes a generic list from meta data and creates the lists as required by ROE
        /// </summary>
        /// <param name="strFieldName"></param>
        /// <param name="rep"></param>
        /// <returns></returns>
        private List<ItemElement> CreateItemElementListFromMetaData(string strFieldName, metaDataRepositoryEnum mdrEnum, bool bBlankOutFirstAbbr)
        {
            // When the repository gives no DataSet, the result is an empty list rather than null,
            // and every Translate call on that list then throws.
            List<ItemElement> itemElemList = new List<ItemElement>();
            DataSet ds = this.GetMetaDataRepository(mdrEnum).GetListData(strFieldName);
            if (ds != null)
            {
                // Only the first table is read; each row needs string Id, Abbreviation and
                // Description columns.
                DataTable dt = ds.Tables[0];
                foreach (DataRow row in dt.Rows)
                {
                        ItemElement ie = new ItemElement();
                        // A row whose Id does not parse as a 16-bit integer is skipped instead of
                        // failing the whole list.
                        if (Int16.TryParse(row.Field<string>("Id"), out ie.Num))
                        {
                            // With bBlankOutFirstAbbr set, entry 1 keeps its description but gets
                            // an empty code, so translating index 1 throws that list's
                            // invalid-code exception.
                            if (bBlankOutFirstAbbr && ie.Num == 1)
                            {
                                ie.Abbr = "";
                            }
                            else
                            {
                                ie.Abbr = row.Field<string>("Abbreviation");
                            }
                            ie.Desc = row.Field<string>("Description");
                            itemElemList.Add(ie);
                        }
                    }
            }
            // Entries keep the table's row order, which decides the winner when two rows share an
            // Id.
            return itemElemList;
        }

        // Loop through the list and find the ItemElement with the Num
        // that matches the Id we are trying to convert to a ROE code
        private string GetAbbreviationFromItemElement(int nId, List<ItemElement> itemElementList)
        {
            // Linear search: with duplicate Nums the first entry wins, and an unknown index gives
            // an empty string, which each Translate method turns into its exception.
            string strAbbr = "";
            foreach (ItemElement ie in itemElementList)
            {
                if (nId == ie.Num)
                {
                    strAbbr = ie.Abbr;
                    break;
                }
            }
            return strAbbr;
        }

        #endregion private data members

        #region public methods

        /// <summary>
        /// Both paths are set by ConfigureROEMetaData and read only when a file is first opened.
        /// </summary>
        private string _prmDataFilePath = "";
        private string _prsDataFilePath = "";
        /// <summary>
        /// Opens and closes the data files; the numbers it returns are the ones CloseFiles later
        /// hands back to it.
        /// </summary>
        private FileOpenerUtility _fileOpener = new FileOpenerUtility();

        public ROEMetaData()
        {
        }
        /// <summary>
        /// Documentation for ConfigureROEMetadata
        /// </summary>
        /// <param name="prsFilePath"></param>
        /// <param name="prmFilePath"></param>
        public void ConfigureROEMetaData(string prsFilePath, string prmFilePath)
        {
            // Each path is stored before it is checked, so a blank value still replaces the
            // earlier one even though the call then throws. A blank PRS path also leaves the PRM
            // path unchanged, because the method stops there.
            this._prsDataFilePath = prsFilePath;
            if (String.IsNullOrWhiteSpace(prsFilePath))
            {
                throw new ArgumentNullException("prsFilePath");
            }
            this._prmDataFilePath = prmFilePath;
            if (String.IsNullOrWhiteSpace(prmFilePath))
            {
                throw new ArgumentNullException("prmFilePath");
            }
        }
        #endregion public methods

        #region public properties
        private MetaDataRepository PRMEmployeeMetaDataRepository
        {
            get
            {
                // Built once: the repository is created, opened on the company data folder of the
                // current CRE session with the PRM file number, and its dictionary is generated.
                // The pay repository below follows the same steps on the same PRM file.
                if (this._prmEmployeeMetaDataRepository == null)
                {
                    this._prmEmployeeMetaDataRepository = new MetaDataRepository(1, false);
                    this._prmEmployeeMetaDataRepository.OpenSession(CRESessionFactory.GetCRESession().CompanyDataFolder, this.PRMFileNum);
                    this._prmEmployeeMetaDataRepository.GenerateDictionary(true);
                }
                return this._prmEmployeeMetaDataRepository;
            }
        }

        private MetaDataRepository PRMEmployeePayMetaDataRepository
        {
            get
            {
                if (this._prmEmployeePayMetaDataRepository == null)
                {
                    this._prmEmployeePayMetaDataRepository = new MetaDataRepository(3, false);
                    this._prmEmployeePayMetaDataRepository.OpenSession(CRESessionFactory.GetCRESession().CompanyDataFolder, this.PRMFileNum);
                    this._prmEmployeePayMetaDataRepository.GenerateDictionary(true);
                }
                return this._prmEmployeePayMetaDataRepository;
            }
        }

        private MetaDataRepository PRSROESettingsMetaDataRepository
        {
            get
            {
                if (this._prsROESettingsMetaDataRepository == null)
                {
                    // Same steps as the PRM repositories, but on the PRS file.
                    this._prsROESettingsMetaDataRepository = new MetaDataRepository(6, true);
                    this._prsROESettingsMetaDataRepository.OpenSession(CRESessionFactory.GetCRESession().CompanyDataFolder, this.PRSFileNum);
                    this._prsROESettingsMetaDataRepository.GenerateDictionary(true);
                }
                return this._prsROESettingsMetaDataRepository;
            }
        }
        /// <summary>
        /// return the PRM data file
        /// </summary>
        private int PRMFileNum
        {
            get
            {
                // Zero means not yet opened, so the file is opened on the first read and its
                // number is reused after that.
                if (this._prmFileNum == 0)
                {
                    // open the PRM data file
                    try
                    {
                        if (String.IsNullOrWhiteSpace(this._prmDataFilePath))
                        {
                            throw new Exception("PRMFilePath has not been set.  Need to set it in ConfigureROEMetaData()");
                        }
                        // The path is split because the opener takes the folder and the name
                        // separately. The folder must end in a backslash, which GetDirectoryName
                        // leaves off except at a drive root.
                        string fileName = Path.GetFileName(this._prmDataFilePath);
                        string fileFolderPath = Path.GetDirectoryName(this._prmDataFilePath) ;
                        // A path with no folder part gives an empty folder string, so this index
                        // throws and is reported through the DataException below.
                        if (fileFolderPath[fileFolderPath.Length -1] != '\\')
                        {
                            fileFolderPath += @"\";
                        }
                        this._prmFileNum = this._fileOpener.OpenDataFileWithPath(fileFolderPath, fileName);
                        // if the file opener couldn't open the file, then it returns zero: PMNONE
                        if (this._prmFileNum == 0)
                        {
                            throw new Exception(String.Format("XioStatus = {0}", this._fileOpener.XioStatus()));
                        }
                    }
                    catch (Exception ex)
                    {
                        // Every failure in this block, including the missing-path message, is
                        // rethrown as a DataException that names the path and carries only the
                        // caught exception's message.
                        throw new DataException(String.Format("Problem attempting to open {0}: {1}", this._prmDataFilePath, ex.Message));
                    }
                }
                // A successfully opened number is cached and returned on later reads without
                // touching the file again.
                return this._prmFileNum;
            }
        }
        /// <summary>
        /// return the PRS data file
        /// </summary>
        private int PRSFileNum
        {
            get
            {
                // Same open-once logic as PRMFileNum, applied to the PRS file.
                if (this._prsFileNum == 0)
                {
                    // open the PRS data file
                    try
                    {
                        if (String.IsNullOrWhiteSpace(this._prsDataFilePath))
                        {
                            throw new Exception("PRSFilePath has not been set.  Need to set it in ConfigureROEMetaData()");
                        }
                        string fileName = Path.GetFileName(this._prsDataFilePath);
                        string fileFolderPath = Path.GetDirectoryName(this._prsDataFilePath);
                        if (fileFolderPath[fileFolderPath.Length - 1] != '\\')
                        {
                            fileFolderPath += @"\";
                        }
                        this._prsFileNum = this._fileOpener.OpenDataFileWithPath(fileFolderPath, fileName);
                        if (this._prsFileNum == 0)
                        {
                            throw new Exception(String.Format("XioStatus = {0}", this._fileOpener.XioStatus()));
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new DataException(String.Format("Problem attempting to open {0}: {1}", this._prsDataFilePath, ex.Message));
                    }
                }
                return this._prsFileNum;
            }
        }

        private List<ItemElement> PayPeriodList
        {
            get
            {
                if (this._payPeriodList == null)
                {
                    // The first entry is not blanked here; instead, every abbreviation is
                    // rewritten below.
                    this._payPeriodList = CreateItemElementListFromMetaData(PRM_PAYPERIOD_TYPE_FIELD_NAME, metaDataRepositoryEnum.PRM_EmpPay,false);
                    foreach (ItemElement item in _payPeriodList)
                    {
                        // Maps metadata abbreviations to one-letter ROE codes: for example, BW
                        // becomes B, and each of MTH, SAN, ANN, CHK and DEM becomes M. Any other
                        // abbreviation becomes empty, so TranslatePayPeriodToROECode throws
                        // InvalidPayPeriodTypeException for that index.
                        switch (item.Abbr)
                        {
                            //strings in meta data
                            case WK:
                                item.Abbr = W;
                                break;
                            case BW:
                                item.Abbr = B;
                                break;
                            case SM:
                                item.Abbr = S;
                                break;
                            case MTH:
                            case SAN:
                            case ANN:
                            case CHK:
                            case DEM:
                                item.Abbr = M;
                                break;
                            default:
                                item.Abbr = "";
                                break;
                        }
                    }
                }
                return this._payPeriodList;
            }
        }

        #region TranslatePayPeriodToROECode
        public string TranslatePayPeriodToROECode(int nPayPeriodIndex)
        {
            // The first call builds the list, which can open the PRM file and throw DataException.
            string strResponse = GetAbbreviationFromItemElement(nPayPeriodIndex, this.PayPeriodList);
            if (String.IsNullOrEmpty(strResponse))
            {
                throw new InvalidPayPeriodTypeException();
            }
            return strResponse;
        }
        #endregion TranslatePayPeriodToROECode

        private List<ItemElement> TerminationReasonList
        {
            get
            {
                if (this._terminationReasonList == null)
                {
                    // Entry 1 is blanked, so index 1 is rejected as an invalid separation code.
                    this._terminationReasonList = CreateItemElementListFromMetaData(PRM_TERM_REASON_TYPE_FIELD_NAME,metaDataRepositoryEnum.PRM_Emp,true);
                }
                return this._terminationReasonList;
            }
        }


        #region TranslateTerminationReasonToROECode
        public string TranslateTerminationReasonToROECode(int nTerminationReasonIndex)
        {

            // For example, an index whose row holds K00 returns K00; an index with no row, or
            // index 1, throws.
            string strResponse = GetAbbreviationFromItemElement(nTerminationReasonIndex, this.TerminationReasonList);
            if (String.IsNullOrEmpty(strResponse))
            {
                throw new InvalidSeparationCodeException();
            }
            return strResponse;
        }
        #endregion TranslateTerminationReasonToROECode

        #region AreTerminationReasonCommentsMandatory
        public bool AreTerminationReasonCommentsMandatory(int nTerminationReasonIndex)
        {
            // An index with no code throws InvalidSeparationCodeException rather than returning
            // false.
            if ((TranslateTerminationReasonToROECode(nTerminationReasonIndex) == K00_Other) ||
                (TranslateTerminationReasonToROECode(nTerminationReasonIndex) == K15_OtherCanadianForces))
            {
                return true;
            }
            return false;
        }
        #endregion AreTerminationReasonCommentsMandatory

        private List<ItemElement> VacPayList
        {
            get
            {
                if (this._vacPayList == null)
                {
                    // Read from the PRS file, with entry 1 blanked.
                    this._vacPayList = CreateItemElementListFromMetaData(PRS_VAC_TYPE_FIELD_NAME, metaDataRepositoryEnum.PRS_ROE,true);
                }
                return this._vacPayList;
            }
        }

        #region TranslateVacationPayToROECode
        public string TranslateVacationPayToROECode(int nVacationPayIndex)
        {
            string strResponse = GetAbbreviationFromItemElement(nVacationPayIndex, this.VacPayList);
            if (String.IsNullOrEmpty(strResponse))
            {
                throw new InvalidVacationPayCodeException();
            }
            return strResponse;
         }
        #endregion TranslateVacationPayToROECode

        #region IsVacationPayStartDateAllowed
        public bool IsVacationPayStartDateAllowed(int nVacationPayIndex)
        {
            // True for codes 3 and 4; an unknown or blanked index throws
            // InvalidVacationPayCodeException from the translation.
            if ((TranslateVacationPayToROECode(nVacationPayIndex) == vp3_PaidForLeave) ||
                (TranslateVacationPayToROECode(nVacationPayIndex) == vp4_Anniversary))
            {
                return true;
            }
            return false;
        }
        #endregion IsVacationPayStartDateAllowed

        #region IsVacationPayEndDateAllowed
        public bool IsVacationPayEndDateAllowed(int nVacationPayIndex)
        {
            // Only code 3 allows an end date, so code 4 allows a start date but no end date.
            if (TranslateVacationPayToROECode(nVacationPayIndex) == vp3_PaidForLeave)
            {
                return true;
            }
            return false;
        }
        #endregion IsVacationPayEndDateAllowed

        #region IsVacationPayAmountMandatory
        public bool IsVacationPayAmountMandatory(int nVacationPayIndex)
        {

            // Every valid code except 1 makes the amount mandatory: for example, 3 returns true
            // and 1 returns false.
            if (TranslateVacationPayToROECode(nVacationPayIndex) != vp1_Included)
            {
                return true;
            }
            return false;
        }
        #endregion IsVacationPayAmountMandatory

        private List<ItemElement> OtherMoniesPayList
        {
            get
            {
                if (this._otherMoniesPayList == null)
                {
                    // Entry 1 is blanked; all other abbreviations are used as stored, with no
                    // remapping.
                    this._otherMoniesPayList = CreateItemElementListFromMetaData(PRS_OTHER_MONIES_TYPE_FIELD_NAME, metaDataRepositoryEnum.PRS_ROE,true);
                }
                return this._otherMoniesPayList;
            }
        }
        #region TranslateOtherMoniesToROECode
        public string TranslateOtherMoniesToROECode(int nOtherMoniesIndex)
        {
            string strResponse = GetAbbreviationFromItemElement(nOtherMoniesIndex, this.OtherMoniesPayList);
            if (String.IsNullOrEmpty(strResponse))
            {
                throw new InvalidOtherMoniesCodeException();
            }
            return strResponse;
        }
        #endregion TranslateOtherMoniesToROECode

        #region IsOtherMoniesStartDateAllowed
        public bool IsOtherMoniesStartDateAllowed(int nOtherMoniesIndex)
        {
            // A start date is allowed for B05, B06, B07, H00, I00, O00 and S00. Any other valid
            // code returns false, and an unknown index throws InvalidOtherMoniesCodeException.
            if ((TranslateOtherMoniesToROECode(nOtherMoniesIndex) == B05_Bonus_Holiday) ||
                (TranslateOtherMoniesToROECode(nOtherMoniesIndex) == B06_Bonus_Prod_Incentive) ||
                (TranslateOtherMoniesToROECode(nOtherMoniesIndex) == B07_Bonus_Event) ||
                (TranslateOtherMoniesToROECode(nOtherMoniesIndex) == H00_Honorariums) ||
                (TranslateOtherMoniesToROECode(nOtherMoniesIndex) == I00_SickLeave) ||
                (TranslateOtherMoniesToROECode(nOtherMoniesIndex) == O00_Other) ||
                (TranslateOtherMoniesToROECode(nOtherMoniesIndex) == S00_Settlement))
            {
                return true;
            }
            return false;
        }
        #endregion IsOtherMoniesStartDateAllowed

        #region IsOtherMoniesEndDateAllowed
        public bool IsOtherMoniesEndDateAllowed(int nOtherMoniesIndex)
        {
            // The end-date set is a subset of the start-date set, so B05, B07 and I00 allow a
            // start date only.
            if ((TranslateOtherMoniesToROECode(nOtherMoniesIndex) == B06_Bonus_Prod_Incentive) ||
                (TranslateOtherMoniesToROECode(nOtherMoniesIndex) == H00_Honorariums) ||
                (TranslateOtherMoniesToROECode(nOtherMoniesIndex) == O00_Other) ||
                (TranslateOtherMoniesToROECode(nOtherMoniesIndex) == S00_Settlement))
            {
                return true;
            }
            return false;
        }
#endregion IsOtherMoniesEndDateAllowed

        #region IsOtherMoniesAmountMandatory
        public bool IsOtherMoniesAmountMandatory(int nOtherMoniesIndex)
        {
            // Mandatory unless the code is one of U12 to U15: for example, B05 returns true and
            // U13 returns false.
            if ((TranslateOtherMoniesToROECode(nOtherMoniesIndex) != U12_SUB_Mat_Pat) &&
                (TranslateOtherMoniesToROECode(nOtherMoniesIndex) != U13_SUB_Layoff) &&
                (TranslateOtherMoniesToROECode(nOtherMoniesIndex) != U14_SUB_Illness) &&
                (TranslateOtherMoniesToROECode(nOtherMoniesIndex) != U15_SUB_Training))
            {
                return true;
            }

            return false;

        }
        #endregion IsOtherMoniesAmountMandatory

        private List<ItemElement> SpecialPaymentsList
        {
            get
            {
                if (this._specialPaymentsList == null)
                {
                    // Entry 1 is blanked first, and the switch below then leaves it empty through
                    // its default case.
                    this._specialPaymentsList = CreateItemElementListFromMetaData(PRS_SPECIAL_PAY_TYPE_FIELD_NAME, metaDataRepositoryEnum.PRS_ROE,true);
                    foreach (ItemElement item in _specialPaymentsList)
                    {
                        // Only the four short metadata forms survive, each widened to its
                        // two-digit form (for example, WLI2 becomes WLI02). Any other abbreviation
                        // becomes empty, and its index is rejected.
                        switch (item.Abbr)
                        {
                            // strings in metadata
                            case PSL1:
                                item.Abbr = PSL01;
                                break;
                            case WLI1:
                                item.Abbr = WLI01;
                                break;
                            case WLI2:
                                item.Abbr = WLI02;
                                break;
                            case MAT1:
                                item.Abbr = MAT01;
                                break;
                            default:
                                item.Abbr = "";
                                break;
                        }
                    }
                }
                return this._specialPaymentsList;
            }
        }
        #region TranslateSpecialPaymentsToROECode
        public string TranslateSpecialPaymentsToROECode(int nSpecialPaymentsIndex)
        {
            string strResponse = GetAbbreviationFromItemElement(nSpecialPaymentsIndex, this.SpecialPaymentsList);
            if (String.IsNullOrEmpty(strResponse))
            {
                throw new InvalidSpecialPaymentsCodeException();
            }
            return strResponse;
        }
        #endregion TranslateSpecialPaymentsToROECode

        #region IsSpecialPaymentsAmountMandatory
        public bool IsSpecialPaymentsAmountMandatory(int nSpecialPaymentsIndex)
        {
            // WLI01 and WLI02 are the valid codes that return false.
            if ((TranslateSpecialPaymentsToROECode(nSpecialPaymentsIndex) == PSL01) ||
                (TranslateSpecialPaymentsToROECode(nSpecialPaymentsIndex) == MAT01))
            {
                return true;
            }
            return false;
        }
        #endregion IsSpecialPaymentsAmountMandatory

        #endregion public properties

        public void Dispose()
        {
            // Only the files are closed; the cached repositories and lists are kept.
            this.CloseFiles();
        }// Dispose

        public void CloseFiles()
        {
            // kill prs
            if (this._prsFileNum > 0)
            {
                this._fileOpener.CloseDataFile(this._prsFileNum);
                this._prsFileNum = 0;
            }
            if (this._prmFileNum > 0)
            {
                this._fileOpener.CloseDataFile(this._prmFileNum);
                this._prmFileNum = 0;
            }
        }// CloseFiles()
    }// class ROEMetaData
}

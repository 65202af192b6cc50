/*
 * Holds the settings for one payroll submission run. These cover output and error file paths,
 * payer identity and branch, pay date, submission id, an employee id list and four flags. The
 * constructor takes the pay date as separate year, month and day values and builds a DateTime from
 * them. Every other argument is stored as given. PayEvent is derived from two of the flags and has
 * no setter.
 */
using System;

namespace Sage.CRE300.PRSetup.Tasks.SingleTouchPayroll
{
    public class STPOptions
    {
        string _xmlFilePath;
        string _errorFilePath;
        string _payerABN;
        ushort _payerBranchCode;
        DateTime _payDate;
        string _submissionID;
        bool _updateEvent;
        bool _replaceFile;
        bool _finalFile;
        bool _payerDeclarationComplete;
        string _employeeIDList;

        public STPOptions(string xmlFilePath, string errorFilePath, string payerABN, ushort payerBranchCode, ushort payDateYear, ushort payDateMonth, ushort payDateDay, string submissionID, bool updateEvent, bool replaceFile, bool finalFile, bool payerDeclarationComplete,
            string employeeIDList)
        {
            this.XmlFilePath = xmlFilePath;
            this.ErrorFilePath = errorFilePath;
            this.PayerABN = payerABN;
            this.PayerBranchCode = payerBranchCode;
            // DateTime rejects impossible dates with ArgumentOutOfRangeException; for example
            // 2023, 2, 30 or a month of 0 throws here before the remaining fields are set.
            this.PayDate = new DateTime(payDateYear, payDateMonth, payDateDay);
            this.SubmissionID = submissionID;
            this.UpdateEvent = updateEvent;
            this.ReplaceFile = replaceFile;
            this.FinalFile = finalFile;
            this.PayerDeclarationComplete = payerDeclarationComplete;
            this.EmployeeIDList = employeeIDList;
        }

        public string XmlFilePath { get => _xmlFilePath; set => _xmlFilePath = value; }
        public string ErrorFilePath { get => _errorFilePath; set => _errorFilePath = value; }
        public string PayerABN { get => _payerABN; set => _payerABN = value; }
        public ushort PayerBranchCode { get => _payerBranchCode; set => _payerBranchCode = value; }
        /// <summary>
        /// Can be replaced after construction without going through the year, month and day parts.
        /// </summary>
        public DateTime PayDate { get => _payDate; set => _payDate = value; }
        public string SubmissionID { get => _submissionID; set => _submissionID = value; }
        public bool UpdateEvent { get => _updateEvent; set => _updateEvent = value; }
        public bool ReplaceFile { get => _replaceFile; set => _replaceFile = value; }     
        public bool FinalFile { get => _finalFile; set => _finalFile = value; }
        public bool PayerDeclarationComplete { get => _payerDeclarationComplete; set => _payerDeclarationComplete = value; }
        public string EmployeeIDList { get => _employeeIDList; set => _employeeIDList = value; }
        public bool PayEvent
        {
            get
            {
                // True only when neither FinalFile nor UpdateEvent is set. For example, FinalFile
                // true with UpdateEvent false gives false. ReplaceFile and
                // PayerDeclarationComplete do not affect it.
                return !(_finalFile || _updateEvent);
            }
        }
    }
}

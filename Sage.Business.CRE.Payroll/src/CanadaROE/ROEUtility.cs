/*
 * Static helpers for ROE data: they turn stored option indexes into one-letter codes or limits,
 * compute a cap on insurable hours, and check amounts and serial numbers against fixed rules.
 * GetPrintingLanguage, GetIssueType and GetExpectedRecallCode fall back to a default for unknown
 * input, while GetMaxPayPeriodForPayPeriodType and GetSpecialPaymentsPeriod throw instead.
 */
using System;

namespace Sage.Business.CRE.Payroll.CanadaROE
{
    public static class ROEUtility
    {

        #region Public Definitions
        public enum ErrorCodeTypeManaged
        {
            /// <summary>
            /// Explicit values stop at NO_ERRORS = 0; each later member counts up from 1 in
            /// declared order, so inserting or reordering members changes every value after it.
            /// </summary>
            INVALID_ERROR_CODE = -1,
            NO_ERRORS = 0,
            INVALID_SERIAL_NUMBER,
            INVALID_EMPLOYER_PAYROLL_REFERENCE_NUMBER,
            INVALID_EMPLOYER_BUSINESS_NUMBER,
            INVALID_PAY_PERIOD_TYPE,
            NO_SIN,
            INVALID_SOCIAL_INSURANCE_NUMBER,
            NO_EMPLOYEE_FIRST_NAME,
            NO_EMPLOYEE_LAST_NAME,
            NO_EMPLOYEE_ADDRESS1,
            NO_FIRST_DAY,
            NO_LAST_DAY,
            NO_FINAL_PAY_PERIOD_ENDING_DATE,
            DATE_OF_RECALL_TOO_EARLY,
            NO_INS_HOURS,
            TOO_MANY_INS_HOURS,
            NO_INS_EARNINGS,
            TOO_MANY_PAY_PERIODS,
            MISSING_INSURABLE_EARNINGS,
            INVALID_TERMINATION_REASON,
            NO_CONTACT_FIRST_NAME,
            NO_CONTACT_LAST_NAME,
            NO_CONTACT_AREA_CODE,
            NO_CONTACT_PHONE_NUMBER,
            NO_REASON,
            INVALID_VACATION_PAY_CODE,
            INVALID_VACATION_PAY_AMOUNT,
            INVALID_HOLIDAY_PAY_AMOUNT,
            INVALID_OTHER_MONIES_PAY_CODE,
            INVALID_OTHER_MONIES_PAY_AMOUNT,
            NO_COMMENTS,
            INCOMPLETE_ROE_INFORMATION,
            UNABLE_TO_GENERATE_ROE
        };
        #endregion Public Definitions

        public static string GetPrintingLanguage(int language)
        {
            // Only 2 gives F; 1 and every other value give E.
            switch (language)
            {
                case 1:
                    return "E";
                case 2:
                    return "F";
                default:
                    return "E";
            }
        }//end GetPrintingLanguage

        public static string GetIssueType(int issueType)
        {
            // Only 2 gives S; all other values give D.
            switch (issueType)
            {
                case 1:
                    return "D";
                case 2:
                    return "S";
                default:
                    return "D";
            }
        }//end GetIssueType

        public static int GetMaxPayPeriodForPayPeriodType(int payPeriodType)
        {
            // Type 1 gives 53, 2 gives 27 and 3 gives 25, while 4 through 8 share 13; any other
            // type throws InvalidPayPeriodTypeException.
            switch (payPeriodType)
            {
                case 1:
                    return 53;
                case 2:
                    return 27;
                case 3:
                    return 25;
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                    return 13;
                default:
                    throw new InvalidPayPeriodTypeException();
            }
        }// GetMaxPayPeriodForPayPeriodType()

        public static int GetMaxInsurableHours(DateTime firstDayWorked, DateTime lastDayForWhichPaid, int payPeriodType)
        {
            // The result counts the days from the first to the last day, both included, so
            // equal dates give one day. For example, 10 days give 240 hours, and the total is
            // capped at 8904. payPeriodType is not used.
            int daysInPeriod = (lastDayForWhichPaid - firstDayWorked).Days + 1;
            // TimeSpan.Days drops any partial day. When the last day is before the first, the
            // product is zero or negative and passes through the cap unchanged; for example, a
            // last day one day before the first gives 0.
            int hoursInPeriod = daysInPeriod * 24;
            int maxInsurableHours = Math.Min(hoursInPeriod, 8904);
            return maxInsurableHours;
        }// GetMaxInsurableHours()

        public static string GetExpectedRecallCode(int recallCode)
        {
            // 2 gives N and 3 gives Y; 1 and any other value give U.
            switch (recallCode)
            {
                case 1:
                    return "U";
                case 2:
                    return "N";
                case 3:
                    return "Y";
                default:
                    return "U";
            }
        }//end GetExpectedRecallCode

        public static string GetSpecialPaymentsPeriod(int period)
        {
            // Unlike the language, issue and recall mappings, an unknown period throws
            // InvalidSpecialPaymentsPeriodException instead of defaulting.
            switch (period)
            {
                case 1:
                    return "D";
                case 2:
                    return "W";
                default:
                    throw new InvalidSpecialPaymentsPeriodException();
            }
        }//end GetSpecialPaymentsPeriod		


        public static Boolean ValidAmount(Double amount)
        {
            const double minAmount = 0.01;
            const double maxAmount = 999999.99;
            Boolean isValid = false;

            // Both bounds are inclusive: 0.01 and 999999.99 pass, 0 and 0.005 fail, and NaN fails
            // because every comparison with it is false.
            if (amount >= minAmount && amount <= maxAmount)
            {
                isValid = true;
            }
            return isValid;
        }// ValidAmount

        public static bool ValidSerialNumber(string serialNumber)
        {
            // In the mask, W must match literally and each 9 must be a digit, so exactly nine
            // characters are needed. For example, W12345678 passes while w12345678 and W1234567
            // fail, and null or blank input returns false.
            return Common.CommonStrings.StringMatchesFormat("W99999999", serialNumber);
        }// end ValidSerialNumber
    }// end class ROEUtility
}// end namespace Sage.Business.CRE.Payroll.CanadaROE

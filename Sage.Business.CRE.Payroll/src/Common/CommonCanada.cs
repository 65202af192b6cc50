using System;
using Sage.CRE.Payroll.Public;
using Sage.Business.CRE.Payroll.CanadaROE;

namespace Sage.Business.CRE.Payroll.Common
{
    /// <summary>
    /// This class has common methods for Canadian validation
    /// </summary>
    public static class CommonCanadaValidation
    {
        /// <summary>
        /// Validates the employer business Number and returns valid or not
        /// </summary>
        /// <param name="strBusinessNumber">Business Number to be validated</param>
        /// <returns>returns true or false for validity</returns>
        public static bool ValidEmployerBusinessNumber(string strBusinessNumber)
        {
            string strResult = "";
            return ValidEmployerBusinessNumber(strBusinessNumber, out strResult);
        }// ValidEmployerBusinessNumber

        /// <summary>
        /// Validates the employer business Number and returns valid or not and gives the user a reason for it being invalid
        /// </summary>
        /// <param name="strBusinessNumber">Business Number to be validated</param>
        /// <param name="strError">Returns reason if validation fails</param>
        /// <returns>returns true or false for validity</returns>
        public static bool ValidEmployerBusinessNumber(string strBusinessNumber, out string strError)
        {
            strError = "";
            // The Canadian Business Number must be a value of the form 999999999RP9999. RP is stands for "Registered Program".
            // The first character of your Canadian Business Number must be the number 1, 7 or 8.
            // The last four digits must not all be zero.
            {
                // A null strBusinessNumber throws here instead of returning false. An empty or
                // whitespace value fails with the required message.
                if (string.IsNullOrEmpty(strBusinessNumber.Trim()))
                {
                    strError = StringTable.GetString("CanadaBusNumberRequired");
                    return false;
                }
                if (Common.CommonStrings.StringMatchesFormat("999999999RP9999", strBusinessNumber.Trim()) == false)
                {
                    strError = StringTable.GetString("CanadaBusNumberInvalidFormat");
                    return false;
                }
                // The checks below index the trimmed value the format check passed, so
                // surrounding spaces cannot make them read the wrong characters.
                strBusinessNumber = strBusinessNumber.Trim();
                if ('1' != strBusinessNumber[0] &&
                    '7' != strBusinessNumber[0] &&
                    '8' != strBusinessNumber[0])
                {
                    strError = StringTable.GetString("CanadaBusNumberInvalidFirstChar");
                    return false;
                }
                bool bCheckForAllZeros = true;
                // These are the last four characters, the digits after RP, so a value such as
                // 123456789RP0000 is rejected.
                string strRPSection = strBusinessNumber.Substring(strBusinessNumber.Length - 4, 4);
                for (int count = 0; (count <= 3) && (bCheckForAllZeros); count++)
                {
                    if ('0' != strRPSection[count])
                    {
                        bCheckForAllZeros = false;
                    }
                }
                if (bCheckForAllZeros)
                {
                    strError = StringTable.GetString("CanadaBusNumberInvalidLastFour");
                    return false;
                }
            }
            return true;
        }// ValidEmployerBusinessNumber

        /// <summary>
        /// Validate the Social Insurance Number - currently accepts every value
        /// </summary>
        /// <param name="socialInsuranceNumber">SIN Number to be validated</param>
        /// <returns>returns true or false for validity</returns>
        public static bool ValidSocialInsuranceNumber(string socialInsuranceNumber)
        {
            return true;
        }// ValidSocialInsuranceNumber

        /// <summary>
        /// validate EmployerPayrollReferenceNumber
        /// </summary>
        /// <param name="employerPayrollReferenceNumber"></param>
        /// <returns>true if ERRN is not empty and less than 27 chars</returns>
        public static bool ValidEmployerPayrollReferenceNumber(string employerPayrollReferenceNumber)
        {
            // this ERRN is used on the RL1 where the max length is 26 even though HRD says it is 17. 
            // as such, we give it the benefit of the higher doubt.
            if ((employerPayrollReferenceNumber.Length > 0) && (employerPayrollReferenceNumber.Length <= 26))
            {
                return true;
            }
            return false;
        }// ValidEmployerPayrollReferenceNumber
    }//end class CommonCanadaValidation

    /// <summary>
    /// This class has all the common definitions used by the various Payroll plug ins
    /// </summary>
    public sealed class CommonStrings
    {
        private CommonStrings()
        {
        }

        #region Public methods
        /// <summary>
        /// Generates the PayRod ID for the state and summing it with the suffix SWH and returns the same
        /// </summary>
        /// <param name="state">State for which the SWH ID needs to generated</param>
        /// <returns>Returns the concated PayrollId with the suffix</returns>
        public static string GetStateTaxStatusID(string state)
        {
            string cultureSuffix = "";

            // The suffix is added only under the en-US culture, so the same state gives different
            // IDs on other cultures.
            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.Equals("en-US"))
            {
                cultureSuffix = "SWH";
            }

            return  state + cultureSuffix;
        }

        /// <summary>
        /// Generates the PayRod ID for the state and summing it with the suffix SUI and returns the same
        /// </summary>
        /// <param name="state">State for which the SUI ID needs to generated</param>
        /// <returns>Returns the concated PayrollId with the SUI suffix</returns>
        public static string GetStateSUITaxID(string state)
        {
            return state + "SUI";
        }

        /// <summary>
        /// Generates the PayRod ID for the state and summing it with the suffix SUI followed by E and returns the same
        /// </summary>
        /// <param name="state">State for which the SUI Employer ID needs to generated</param>
        /// <returns>Returns the concated PayrollId with the Employer SUI suffix</returns>
        public static string GetEmployerStateSUITaxID(string state)
        {
            string id = GetStateSUITaxID(state);
            // An empty state still gives "SUI", so the length is never zero here and "_E" is
            // always appended.
            if (id.Length > 0)
            {
                id += "_E";
            }
            return id;
        }

        /// <summary>
        /// Get a date string in the correct format for untranslated input parameters. Allows differentiating between
        /// French/English Dates. Also useful for persisting values in the data base where the colloquial formats
        /// may be misleading. i.e. MM-DD-YY etc. 
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        /// <remarks>
        /// This function provides a date stream in the format YYYY-MM-DD 
        /// NOTE: This function will only provide the date. Time is not included
        /// </remarks>
        public static string GetDateString(DateTime dateTime)
        {
            return dateTime.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Get an amount string in the correct format for untranslated input parameters.
        /// </summary>
        /// <param name="amount"></param>
        /// <returns></returns>
        public static string GetAmountString(double amount)
        {
            return amount.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Get a number string in the correct format for untranslated input parameters.
        /// The string can be parsed back using the Int32.Parse function.
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static string GetNumberString(int number)
        {
            return number.ToString("d", System.Globalization.CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Check if the string passed in matches the format string pattern.
        /// Use this method to verify that an input string matches a particular format.
        /// for example to check if a phone number matches a #-###-###-#### format a check this way:
        /// CommonStrings.StringMatchesFormat("#-###-###-####",strPhoneNumber);
        /// If your string will match different formats (eg. #-###-###-#### or ###-###-####)
        /// you have to perform your own iteration on available formats and check if the string matches one:
        /// bool bPhoneNumberValid = false;
        /// string[] phoneFormats = { "#-###-###-####", "###-###-####" };
        /// foreach (string phoneFormat in phoneFormats)
        /// {
        ///     bPhoneNumberValid |= CommonStrings.StringMatchesFormat(phoneFormat, strPhoneNumber);    // if one format matches bool will hold to true
        /// }
        /// </summary>
        /// <param name="strMask">
        /// Mask to be checked</param>
        /// <param name="strToMatch">String to be matched against the mask</param>
        /// <returns>Returns if mask matched</returns>
        public static bool StringMatchesFormat(string strMask, string strToMatch)
        {
            // Blank strings never match, even against a blank mask. The lengths must be equal, so
            // there is no partial or optional matching.
            if (string.IsNullOrWhiteSpace(strMask)) { return false; }
            if (string.IsNullOrWhiteSpace(strToMatch)) { return false; }
            int maskLen = strMask.Length;
            if (maskLen != strToMatch.Length) { return false; }

            for (int position = 0; position < maskLen; position++)
            {
                switch (strMask[position])
                {
                    case '#': // self-documenting mask for digit
                    case '9': // HRD's mask for digit	
                        {
                            // char.IsDigit and char.IsLetter accept Unicode digits and letters,
                            // not only ASCII ones.
                            if (false == char.IsDigit(strToMatch[position])) { return false; }
                            break;
                        }//end case 
                    case 'X':
                        {	//self-documeting mask for alpha
                            if (false == char.IsLetter(strToMatch[position])) { return false; }
                            break;
                        }//end case
                    default:
                        {	//all other charecters must match	
                            if (strToMatch[position] != strMask[position]) { return false; }
                            break;
                        }
                }//end switch
            }//end for
            return true;
        }//end function StringMatchesFormat()
        #endregion Public methods
    }//end class CommonStrings

    /// <summary>
    /// This class holds the Common validation rules
    /// </summary>
    public sealed class CommonValidation
    {
        private CommonValidation()
        {
        }

        #region Internal methods
        /// <summary>
        /// Checks to see if the amount entered, conforms to the rules of the specific calc method and returns true or false
        /// </summary>
        /// <param name="amount">Amount to the validated</param>
        /// <param name="calcMethod">The selected Calculation method through which validation has to be performed</param>
        /// <param name="strError">Error associated with the validation</param>
        /// <returns>Returns true or false for validity</returns>
        internal static bool ValidAmountForCalcMethod(double amount, PRConstants.CalcMethod calcMethod, out string strError)
        {
            bool bValid = true;
            strError = "";
            if (calcMethod == PRConstants.CalcMethod.FIXED_AMOUNT)
            {
                // if amount is not a multiple of .00001, it will cause an intermediate calc that is not a multiple of 0.01
                // which is used for fixed amount calc methods. This causes them to not write at normal printer checks.
                Int64 amt = Convert.ToInt64(Math.Round(amount * 100000.0, 0));
                Int64 remainder = 0;
                Math.DivRem(amt, 1000, out remainder);
                if (remainder != 0)
                {
                    bValid = false;
                    strError = StringTable.GetString("InvalidCalcMethodAmount");
                }
            }
            return bValid;
        }
        #endregion Internal methods
    }//end class CommonValidation
}// end namespace Sage.Business.CRE.Payroll.Common

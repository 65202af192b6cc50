/*
 * Screens free text for the characters the Single Touch Payroll output accepts: ASCII letters and
 * digits, a space and a fixed set of punctuation. RemoveInvalidChars repeatedly asks
 * GetFirstInvalidChar for an offending character and deletes it until none remain.
 */
using System;
using System.Linq;

namespace Sage.CRE300.PRSetup.Tasks.SingleTouchPayroll.Model
{
    public static class STPValidation
    {
        public static char GetFirstInvalidChar(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                const string allowedOthers = " !@$%&*()-=[];:'\",.?/";
                foreach (char c in text.ToCharArray())
                {
                    // A character at or above 128 fails. So does any character that is neither a
                    // letter or digit nor listed in allowedOthers, so a tab and '#' both fail.
                    if (c >= 128 || (!char.IsLetterOrDigit(c) && !allowedOthers.Contains(c)))
                    {
                        return c;
                    }
                }
            }
            // (char)0 means no invalid character was found, and it is also returned for null or
            // empty text.
            return (char)0;
        }

        // Unicode values of 128 and above are not allowed.
        public static string RemoveInvalidChars(string value)
        {
            // Null and empty values are returned unchanged.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            while (true)
            {
                char charFirst = GetFirstInvalidChar(value);
                if (charFirst == 0)
                {
                    break;
                }

                // Every occurrence of that character is removed, then the text is scanned again.
                // For "Unit #5 ~", '#' goes first, then '~', and the trim gives "Unit 5".
                value = value.Replace(charFirst.ToString(), string.Empty);
            }

            return value.Trim();
        }
    }
}

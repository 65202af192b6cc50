using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Security;

namespace Sage.CRE300.PRSetup.Tasks.SingleTouchPayroll.Model
{
	/// <summary>
	/// Shared XML writing and formatting of the pay-event records: one element per line, indented
	/// by level, values escaped, dates, amounts and phone numbers in the ATO formats.
	/// </summary>
	public abstract class STPEventBase
	{
		#region Constants
		public const string DATE_FORMAT = "yyyy-MM-dd";
		#endregion

		#region Public Methods
		/// <summary>
		/// Returns the xml representation of the record.
		/// </summary>
		public abstract string ToXml();

		/// <summary>
		/// Returns the problems that would make the xml invalid; empty when there are none.
		/// </summary>
		public abstract Collection<string> Validate();
		#endregion

		#region Protected Methods
		protected string GetStartTag(int indent, string name)
		{
			return "\r\n" + new string('\t', indent) + "<" + name + ">";
		}

		protected string GetEndTag(int indent, string name)
		{
			return "\r\n" + new string('\t', indent) + "</" + name + ">";
		}

		protected string GetTag(int indent, string name, string value)
		{
			return "\r\n" + new string('\t', indent) + "<" + name + ">" + SecurityElement.Escape(value ?? string.Empty) + "</" + name + ">";
		}

		protected string FormatDate(DateTime date)
		{
			return date.ToString(DATE_FORMAT, CultureInfo.InvariantCulture);
		}

		protected string FormatDateTime(DateTime dateTime)
		{
			return dateTime.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
		}

		protected string FormatNumber(double amount)
		{
			return amount.ToString("0.00", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Keeps the digits of a phone number only.
		/// </summary>
		protected string FormatPhone(string phone)
		{
			return new string((phone ?? string.Empty).Where(char.IsDigit).ToArray());
		}

		/// <summary>
		/// Adds a message when the value has a character outside the ATO set.
		/// </summary>
		protected void ValidateCharacters(string fieldLabel, string value, Collection<string> results)
		{
			char invalid = STPValidation.GetFirstInvalidChar(value);
			if (invalid != '\0')
				results.Add(string.Format(CultureInfo.InvariantCulture, "{0} has invalid character '{1}'", fieldLabel, invalid));
		}
		#endregion
	}
}

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using Sage.CRE300.AccountingCore.Entities;

namespace Sage.CRE300.PRSetup.Tasks.SingleTouchPayroll.Model
{
	public class STPPayEvent : STPEventBase
	{
		#region Private Fields
		private readonly PRSSTPCompany _company;
		private readonly string _documentId;
		private readonly STPOptions _options;
		private List<STPPayEventEmployee> _employees = new List<STPPayEventEmployee>();
		#endregion

		#region Constructor
		/// <summary>
		/// Constructs a PayEvent with the minimal data.
		/// </summary>
		public STPPayEvent(PRSSTPCompany company, STPOptions options)
		{
			_documentId = "0";
			_company = company;
			_options = options;
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// This element identifies pay as you go (PAYG) withholding amounts.
		/// </summary>
		public double PAYGTaxWithheld
		{
			get
			{
				// The totals are recalculated on every read, so they always follow the current
				// employee list. With no employees they come to 0.
				var totalPAYG = 0.0;
				foreach (var employee in _employees)
					totalPAYG += employee.PAYGTaxWithheld;
				return totalPAYG;
			}
		}

		/// <summary>
		/// This element identifies a total amount of gross payments.
		/// The gross payments is the amount used to work out the amount of
		/// pay as you go (PAYG) withholding tax.
		/// </summary>
		public double TotalGrossPayments
		{
			get
			{
				var totalGrossPay = 0.0;
				foreach (var employee in _employees)
					totalGrossPay += employee.TotalGrossPayments;
				return totalGrossPay;
			}
		}

		/// <summary>
		/// Provides document Id for parent file.
		/// </summary>
		public string DocumentId
		{
			get { return _documentId; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Adds an employee to the list of employees.
		/// At this point, all totals will also be updated.
		/// </summary>
		public void AddEmployee(STPPayEventEmployee employee)
		{
			// Nothing checks for duplicates, so adding the same employee twice counts it twice in
			// both totals and in the record count.
			_employees.Add(employee);
		}

		/// <summary>
		/// Gets options used for this pay event.
		/// </summary>
		public STPOptions Options
		{
			get { return _options; }
		}

		/// <summary>
		/// Returns the xml representation of this pay event plus employees
		/// </summary>
		public override string ToXml()
		{
			String text = "";
			// The parent delimiter links each employee record to this document through DocumentID,
			// which the constructor always sets to "0".
			text += "<Record_Delimiter DocumentID=\"" + _documentId + "\" DocumentType=\"PARENT\" DocumentName=\"PAYEVNT\" RelatedDocumentID=\"\"/>";
			text += "\r\n<PAYEVNT xmlns=\"http://www.sbr.gov.au/ato/payevnt\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:schemaLocation=\"http://www.sbr.gov.au/ato/payevnt ato.payevnt.0003.2018.01.00.xsd\">";
			text += GetStartTag(1, "Rp");
			text += GetTag(2, "SoftwareInformationBusinessManagementSystemId", _company.Payer_BMS_Identifier);
			// Dashes are stripped so a formatted ABN such as "12-345-678-901" is written as
			// "12345678901".
			text += GetTag(2, "AustralianBusinessNumberId", _company.Payer_ABN.Replace("-",""));
			text += GetTag(2, "OrganisationDetailsOrganisationBranchC", _company.Payer_Branch_Code.ToString(CultureInfo.InvariantCulture));
			text += GetStartTag(2, "OrganisationName");
			text += GetTag(3, "DetailsOrganisationalNameT", _company.Payer_Organisation_Name);
			text += GetTag(3, "PersonUnstructuredNameFullNameT", _company.Payer_Contact_Name);
			text += GetEndTag(2, "OrganisationName");
			text += GetStartTag(2, "ElectronicContact");
			text += GetTag(3, "ElectronicMailAddressT", _company.Payer_Email_Address);
			text += GetTag(3, "TelephoneMinimalN", FormatPhone(_company.Payer_Phone));
			text += GetEndTag(2, "ElectronicContact");
			text += GetStartTag(2, "AddressDetailsPostal");
			text += GetTag(3, "Line1T", STPValidation.RemoveInvalidChars(_company.Payer_Address_Line_1));

			// Line 2 is optional, so its element is left out rather than written empty when there
			// is no value.
			if (!string.IsNullOrEmpty(_company.Payer_Address_Line_2))
			{
				text += GetTag(3, "Line2T", STPValidation.RemoveInvalidChars(_company.Payer_Address_Line_2));
			}
			text += GetTag(3, "LocalityNameT", STPValidation.RemoveInvalidChars(_company.Payer_SuburbTown));
			text += GetTag(3, "StateOrTerritoryC", _company.Payer_StateTerritory_Cd);
			text += GetTag(3, "PostcodeT", _company.Payer_Postcode);
			// The country code is written in lower case whatever case it is stored in.
			text += GetTag(3, "CountryC", _company.Payer_Country_Code.ToLowerInvariant());
			text += GetEndTag(2, "AddressDetailsPostal");
			text += GetStartTag(2, "Payroll");
			text += GetTag(3, "PaymentRecordTransactionD", FormatDate(_options.PayDate));
			// The record count is the number of employees added, so it matches the employee
			// records appended after the closing PAYEVNT tag.
			text += GetTag(3, "InteractionRecordCt", _employees.Count.ToString());
			// The generation timestamp and the signature date use the local clock at the moment of
			// the call, so each call can give different output.
			text += GetTag(3, "MessageTimestampGenerationDt", FormatDateTime(DateTime.Now));
			text += GetTag(3, "InteractionTransactionId", STPValidation.RemoveInvalidChars(_options.SubmissionID));
			text += GetTag(3, "AmendmentI", _options.ReplaceFile ? "true" : "false");

			// Only a pay event carries the employer totals, and they are computed now from the
			// employees added so far. Anything added later is left out of this output.
			if (_options.PayEvent)
			{
				text += GetStartTag(3, "IncomeTaxAndRemuneration");
				text += GetTag(4, "PayAsYouGoWithholdingTaxWithheldA", FormatNumber(PAYGTaxWithheld));
				text += GetTag(4, "TotalGrossPaymentsWithholdingA", FormatNumber(TotalGrossPayments));
				text += GetEndTag(3, "IncomeTaxAndRemuneration");
			}

			text += GetEndTag(2, "Payroll");
			text += GetStartTag(2, "Declaration");
			text += GetTag(3, "SignatoryIdentifierT", _company.Payer_Contact_Name);
			text += GetTag(3, "SignatureD", DateTime.Today.ToString(DATE_FORMAT, CultureInfo.InvariantCulture));
			text += GetTag(3, "StatementAcceptedI", "true");
			text += GetEndTag(2, "Declaration");
			text += GetEndTag(1, "Rp");
			text += GetEndTag(0, "PAYEVNT");
			// Employee records follow the closed parent element, not sit inside it, each adding
			// its own XML in the order it was added.
			text += "\r\n";
			foreach (var employee in _employees)
				text += employee.ToXml();
			return text;
		}

		/// <summary>
		/// Validates that the object can successfully generate valid xml output.
		/// Returns a Collection of errors.
		/// </summary>
		public override Collection<string> Validate()
		{
			var results = new Collection<string>();
			// A negative total is reported as a warning entry, and ToXml still runs. An empty
			// collection means no problems were found.
			if (TotalGrossPayments < 0)
			{
				string error = string.Format(CultureInfo.InvariantCulture, Properties.Resources.Warning_NegativePayRun, "Payer Total Gross Payments");
				results.Add(error);
			}
			if (PAYGTaxWithheld < 0)
			{
				string error = string.Format(CultureInfo.InvariantCulture, Properties.Resources.Warning_NegativePayRun, "Payer Total PAYGW Amount");
				results.Add(error);
			}
			// These checks cover the same three address fields that ToXml passes through
			// RemoveInvalidChars, so the user is told about characters that would otherwise be
			// dropped without notice.
			ValidateCharacters("Address Line 1", _company.Payer_Address_Line_1, results);
			ValidateCharacters("Address Line 2", _company.Payer_Address_Line_2, results);
			ValidateCharacters("City", _company.Payer_SuburbTown, results);
			return results;
		}
		#endregion
	}
}

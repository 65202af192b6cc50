/*
 * Models one employee's record in a Single Touch Payroll pay event and writes it out as a
 * PAYEVNTEMP child document. The constructor keeps the owning STPPayEvent, this record's document
 * id and the employee row, and splits the stored name once. The caller must set Totals, the pay
 * period dates and the ETP and lump-sum strings before calling ToXml. ToXml writes identity,
 * address, contact and employment details, then the remuneration block built by
 * GetRemunerationXml. Validate is separate: it returns every missing or out-of-range field as a
 * message and does not throw.
 */
using Sage.CRE300.AccountingCore.Entities;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

namespace Sage.CRE300.PRSetup.Tasks.SingleTouchPayroll.Model
{
    /// <summary>
    /// Payment information relating to an individual employee
    /// This class represents output file: PAYEVNTEMP
    /// </summary>
    public class STPPayEventEmployee : STPEventBase
    {
        /// <summary>
        /// _documentId labels this record's delimiter, and Parent.DocumentId links the record back
        /// to its parent document.
        /// </summary>
        private readonly string _documentId;
        private readonly string _givenName;
        private readonly string _familyName;
        public PRMEmployee Employee { get; private set; }
        public STPPayEvent Parent { get; private set; }

        public STPEmployeePayTotals Totals { get; set; }

        /// <summary>
        /// Australian: Gross PAYG withheld, excluding lump sums
        /// NZ: Tax Paid, excluding lump sums
        /// </summary>
        public double PAYGTaxWithheld { get; set; }

        /// <summary>
        /// Australian: Gross salary, wages, etc
        /// NZ: Gross Earnings
        /// </summary>
        public double TotalGrossPayments { get; set; }

        public string ETPPaymentTypeString { get; set; }

        public double ETPTaxWithheld { get; set; }

        public string LumpSumPaymentATypeString { get; set; }

        public DateTime PayStartDate { get; set; }
        public DateTime PayEndDate { get; set; }

        public STPPayEventEmployee(STPPayEvent parent, string documentId, PRMEmployee prmEmployee)
        {
            Parent = parent;
            _documentId = documentId;
            Employee = prmEmployee;
            var names = Employee.Employee_Name.Split(';');
            // Employee_Name holds the family name, then ';', then the given name, so "Smith; Jane"
            // gives family "Smith" and given "Jane". With no ';' the given name is empty, which
            // Validate reports. Parts after a second ';' are ignored.
            _givenName = names.Length > 1 ? names[1].Trim() : string.Empty;
            _familyName = names[0].Trim();
        }

        public override string ToXml()
        {
            string result = "";
            // The Record_Delimiter marks this as a CHILD document whose RelatedDocumentID is the
            // parent pay event's id.
            result += $@"<Record_Delimiter DocumentID=""{_documentId}"" DocumentType=""CHILD"" DocumentName=""PAYEVNTEMP"" RelatedDocumentID=""{Parent.DocumentId}""/>";
            result += "\r\n<PAYEVNTEMP xsi:schemaLocation=\"http://www.sbr.gov.au/ato/payevntemp ato.payevntemp.0003.2018.01.00.xsd\" xmlns=\"http://www.sbr.gov.au/ato/payevntemp\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">";

            // The number passed to each tag helper follows the element's nesting depth: 1 for
            // Payee, 2 for its groups and 3 for their fields.
            result += GetStartTag(1, "Payee");
            result += GetStartTag(2, "Identifiers");
            // Dashes are removed from the tax file number before it is written.
            result += GetTag(3, "TaxFileNumberId", Employee.Tax_File_Number.Replace("-", ""));
            result += GetTag(3, "EmploymentPayrollNumberId", Employee.Employee); //Required
            result += GetEndTag(2, "Identifiers");

            result += GetStartTag(2, "PersonNameDetails");
            result += GetTag(3, "FamilyNameT", _familyName);
            result += GetTag(3, "GivenNameT", _givenName);
            result += GetEndTag(2, "PersonNameDetails");

            // The whole demographic group is left out when no birth date is stored; Validate
            // reports that case separately.
            if (Employee.Birth_Date != null)
            {
                result += GetStartTag(2, "PersonDemographicDetails");
                result += GetTag(3, "BirthDm", Employee.Birth_Date.Value.Day.ToString());
                result += GetTag(3, "BirthM", Employee.Birth_Date.Value.Month.ToString());
                result += GetTag(3, "BirthY", Employee.Birth_Date.Value.Year.ToString());
                result += GetEndTag(2, "PersonDemographicDetails");
            }

            result += GetStartTag(2, "AddressDetails");
            // Free-text address lines and the locality pass through RemoveInvalidChars, while
            // state and postcode are written as stored.
            result += GetTag(3, "Line1T", STPValidation.RemoveInvalidChars(Employee.Address_1));
            if (!string.IsNullOrEmpty(Employee.Address_2))
            {
                result += GetTag(3, "Line2T", STPValidation.RemoveInvalidChars(Employee.Address_2));
            }
            result += GetTag(3, "LocalityNameT", STPValidation.RemoveInvalidChars(Employee.City));
            result += GetTag(3, "StateOrTerritoryC", Employee.State);
            result += GetTag(3, "PostcodeT", Employee.Zip_Code);
            result += GetTag(3, "CountryC", GetCountryCode());
            result += GetEndTag(2, "AddressDetails");

            result += GetStartTag(2, "ElectronicContact");
            // Email is optional and left out when empty, but a telephone element is always
            // written.
            if (!string.IsNullOrEmpty(Employee.Email_address))
            {
                result += GetTag(3, "ElectronicMailAddressT", Employee.Email_address);
            }
            result += GetTag(3, "TelephoneMinimalN", FormatPhone(Employee.Phone_Number));

            result += GetEndTag(2, "ElectronicContact");

            result += GetStartTag(2, "EmployerConditions");
            // EmploymentStartD is always present and is empty when there is no hire date.
            // EmploymentEndD appears only when a termination date exists.
            if (Employee.Hire_Date != null)
            {
                result += GetTag(3, "EmploymentStartD", Employee.Hire_Date.Value.ToString(DATE_FORMAT, CultureInfo.InvariantCulture));
            }
            else
            {
                result += GetTag(3, "EmploymentStartD", string.Empty);
            }

            if (Employee.Termination_Date != null)
            {
                if (!string.IsNullOrEmpty(Employee.Termination_Date.Value.ToString(DATE_FORMAT, CultureInfo.InvariantCulture)))
                {
                    result += GetTag(3, "EmploymentEndD", Employee.Termination_Date.Value.ToString(DATE_FORMAT, CultureInfo.InvariantCulture));
                }
            }
            result += GetEndTag(2, "EmployerConditions");

            // The remuneration block sits inside Payee, after the employer conditions.
            result += GetRemunerationXml();

            result += GetEndTag(1, "Payee");
            result += GetEndTag(0, "PAYEVNTEMP");

            return result;
        }

        /// <summary>
        /// Each check adds its own message and none stops the others, so one call reports every
        /// problem. An empty collection means the record passed.
        /// </summary>
        public override Collection<string> Validate()
        {
            var results = new Collection<string>();

            if (string.IsNullOrEmpty(Employee.Tax_File_Number))
            {
                results.Add("Tax File Number Id required");
            }

            // Both parts of the split name must be present.
            if (string.IsNullOrEmpty(_familyName) || string.IsNullOrEmpty(_givenName))
            {
                results.Add("First and last name are required");
            }

            if (string.IsNullOrEmpty(Employee.Address_1))
            {
                results.Add("Address Line 1 is required");
            }

            if (string.IsNullOrEmpty(Employee.City))
            {
                results.Add("City is required");
            }

            if (string.IsNullOrEmpty(Employee.State))
            {
                results.Add("State / Territory is required");
            }

            if (string.IsNullOrEmpty(Employee.Zip_Code))
            {
                results.Add("Postal code is required");
            }

            if (Employee.Birth_Date == null)
            {
                results.Add("Birth date is required");
            }
            else if (Employee.Birth_Date > DateTime.Now)
            {
                results.Add("Birth date cannot be a future date");
            }

            // The termination checks run only when a hire date exists and is not in the future. A
            // null termination date compares false in both lifted comparisons, so it adds no
            // message.
            if (Employee.Hire_Date == null)
            {
                results.Add("Employment start date is required");
            }
            else if (Employee.Hire_Date > DateTime.Now)
            {
                results.Add("Hire date cannot be a future date");
            }
            else if (Employee.Termination_Date > DateTime.Now)
            {
                results.Add("Termination date cannot be a future date");
            }
            else if (Employee.Termination_Date < Employee.Hire_Date)
            {
                results.Add("Termination date must be after hire date");
            }

            // Character checks on the free-text address fields append to the same results
            // collection.
            ValidateCharacters("Address Line 1", Employee.Address_1, results);
            ValidateCharacters("Address Line 2", Employee.Address_2, results);
            ValidateCharacters("City", Employee.City, results);



            return results;
        }

        /// <summary>
        /// When the options mark the whole file as final, every employee is final. Otherwise an
        /// employee is final only when Final_Event is set and the final event date falls on the pay
        /// date, comparing dates only. Final_Event_Date must have a value whenever Final_Event is
        /// set.
        /// </summary>
        private bool IsFinalEvent()
        {
            if (Parent.Options.FinalFile)
            {
                return true;
            }
            if (Employee.Final_Event)
            {
                if (Parent.Options.PayDate.Date == Employee.Final_Event_Date.Value.Date)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the remuneration block in a fixed order. The income-type groups are always
        /// written, including zero amounts. Termination payments, allowances, deductions and fringe
        /// benefits appear only when there is something to report.
        /// </summary>
        private string GetRemunerationXml()
        {
            string result = string.Empty;

            result += GetStartTag(2, "RemunerationIncomeTaxPayAsYouGoWithholding");

            result += GetStartTag(3, "PayrollPeriod");
            result += GetTag(4, "StartD", FormatDate(PayStartDate));
            result += GetTag(4, "EndD", FormatDate(PayEndDate));
            // The final-event flag is written as the text "true" or "false".
            result += GetTag(4, "PayrollEventFinalI", IsFinalEvent() ? "true" : "false");
            result += GetEndTag(3, "PayrollPeriod");

            result += GetStartTag(3, "IndividualNonBusiness");
            result += GetTag(4, "GrossA", FormatNumber(Totals.Gross));
            result += GetTag(4, "CommunityDevelopmentEmploymentProjectA", FormatNumber(Totals.CDEP));
            
            result += GetTag(4, "TaxWithheldA", FormatNumber(Totals.GrossPAYGWithheld));
            result += GetTag(4, "ExemptForeignEmploymentIncomeA", FormatNumber(Totals.ExemptForeignIncome));
            result += GetEndTag(3, "IndividualNonBusiness");

            result += GetStartTag(3, "VoluntaryAgreement");
            result += GetTag(4, "GrossA", FormatNumber(Totals.VoluntaryAgreement));
            result += GetTag(4, "TaxWithheldA", FormatNumber(Totals.VoluntaryAgreementTax));
            result += GetEndTag(3, "VoluntaryAgreement");

            result += GetStartTag(3, "LabourHireArrangementPayment");
            result += GetTag(4, "GrossA", FormatNumber(Totals.LabourHire));
            result += GetTag(4, "TaxWithheldA", FormatNumber(Totals.LabourHireTax));
            result += GetEndTag(3, "LabourHireArrangementPayment");


            result += GetStartTag(3, "SpecifiedByRegulationPayment");
            result += GetTag(4, "GrossA", FormatNumber(Totals.Other));
            result += GetTag(4, "TaxWithheldA", FormatNumber(Totals.OtherTax));
            result += GetEndTag(3, "SpecifiedByRegulationPayment");

            result += GetStartTag(3, "JointPetroleumDevelopmentAreaPayment");
            result += GetTag(4, "A", FormatNumber(Totals.JPDA));
            // Foreign withholding is always written as 0, both here and in the foreign-resident
            // group.
            result += GetTag(4, "ForeignWithholdingA", FormatNumber(0));
            result += GetTag(4, "TaxWithheldA", FormatNumber(Totals.JPDATax));
            result += GetEndTag(3, "JointPetroleumDevelopmentAreaPayment");

            result += GetStartTag(3, "WorkingHolidayMaker");
            result += GetTag(4, "GrossA", FormatNumber(Totals.WorkingHolidayMaker));
            result += GetTag(4, "TaxWithheldA", FormatNumber(Totals.WorkingHolidayMakerTax));
            result += GetEndTag(3, "WorkingHolidayMaker");

            result += GetStartTag(3, "PaymentToForeignResident");
            result += GetTag(4, "GrossA", FormatNumber(Totals.ForeignEmployment));
            result += GetTag(4, "ForeignWithholdingA", FormatNumber(0));
            result += GetTag(4, "TaxWithheldA", FormatNumber(Totals.ForeignEmploymentTax));
            result += GetEndTag(3, "PaymentToForeignResident");

            // EmploymentTerminationPaymentCollection
            if (Employee.Payment_Date != null)
            {
                // Written only when the employee has a payment date. The type and the tax withheld
                // come from properties the caller sets.
                result += GetStartTag(3, "EmploymentTerminationPaymentCollection");
                result += GetStartTag(4, "EmploymentTerminationPayment");
                result += GetTag(5, "TypeC", ETPPaymentTypeString);
                result += GetTag(5, "PaymentRecordPaymentEffectiveD", FormatDate(Employee.Payment_Date.Value));
                result += GetTag(5, "SuperannuationTaxFreeComponentA", FormatNumber(Employee.Tax_Free_Component));
                result += GetTag(5, "SuperannuationEmploymentTerminationTaxableComponentTotalA", FormatNumber(Employee.Taxable_Component));
                result += GetTag(5, "TaxWithheldA", FormatNumber(ETPTaxWithheld));
                result += GetEndTag(4, "EmploymentTerminationPayment");
                result += GetEndTag(3, "EmploymentTerminationPaymentCollection");
            }

            // UnusedAnnualOrLongServiceLeavePayment
            result += GetStartTag(3, "UnusedAnnualOrLongServiceLeavePayment");
            result += GetStartTag(4, "LumpSumPaymentA");
            result += GetTag(5, "LumpSumAC", LumpSumPaymentATypeString);
            result += GetTag(5, "LumpSumAA", FormatNumber(Totals.LumpSumA));
            result += GetEndTag(4, "LumpSumPaymentA");

            result += GetTag(4, "LumpSumBA", FormatNumber(Totals.LumpSumB));
            result += GetTag(4, "LumpSumDA", FormatNumber(Totals.LumpSumD));
            result += GetTag(4, "LumpSumEA", FormatNumber(Totals.LumpSumE));
            result += GetEndTag(3, "UnusedAnnualOrLongServiceLeavePayment");

            // Allowances
            STPEmployeeAllowanceTotals allowances = Totals.Allowances;
            // The collection is written only when the allowance total is positive. Inside it, each
            // allowance that is zero or negative is skipped, so Car 0 and Meals 25 give a single
            // Meals entry.
            if (allowances.Car + allowances.Transport + allowances.Laundry + allowances.Meals + allowances.Travel + allowances.Other.Sum() > 0)
            {
                result += GetStartTag(3, "AllowanceCollection");
                result += GetAllowanceXml("Car", allowances.Car);
                result += GetAllowanceXml("Transport", allowances.Transport);
                result += GetAllowanceXml("Laundry", allowances.Laundry);
                result += GetAllowanceXml("Meals", allowances.Meals);
                result += GetAllowanceXml("Travel", allowances.Travel);
                for (int x = 0; x < allowances.Other.Count(); x++)
                {
                    // Other amounts are paired by index with OtherDescription, which must be at
                    // least as long as Other. An entry without a description is skipped even if it
                    // carries an amount.
                    if (!string.IsNullOrEmpty(allowances.OtherDescription[x])) {
                        result += GetAllowanceXml("Other", allowances.Other[x], allowances.OtherDescription[x]);
                    }
                }
                result += GetEndTag(3, "AllowanceCollection");
            }

            // Deductions
            if (Totals.FeesDeduction + Totals.WorkplaceGivingDeduction > 0)
            {
                // Reached only when fees plus workplace giving is positive. GetDeductionXml then
                // drops whichever of the two is not positive.
                result += GetStartTag(3, "DeductionCollection");
                result += GetDeductionXml("Fees", Totals.FeesDeduction);
                result += GetDeductionXml("Workplace Giving", Totals.WorkplaceGivingDeduction);
                result += GetEndTag(3, "DeductionCollection");
            }

            // SuperAnnuation Contribution
            result += GetStartTag(3, "SuperannuationContribution");
            // The superannuation group is always written, including zero amounts.
            result += GetTag(4, "EmployerContributionsSuperannuationGuaranteeA", FormatNumber(Totals.SuperAnnuationGuarantee));
            result += GetTag(4, "OrdinaryTimeEarningsA", FormatNumber(Totals.OrdinaryTimeEarnings));
            result += GetTag(4, "EmployerReportableA", FormatNumber(Totals.ReportableEmployerSuperContribution));
            result += GetEndTag(3, "SuperannuationContribution");

            // Income Fringe Benefits Reportable
            if (Totals.ReportableFringeBenefitTaxable + Totals.ReportableFringeBenefitExempt > 0)
            {
                // The fringe benefits group is written only when taxable plus exempt is positive.
                result += GetStartTag(3, "IncomeFringeBenefitsReportable");
                result += GetTag(4, "TaxableIncomeFringeBenefitsReportableA", FormatNumber(Totals.ReportableFringeBenefitTaxable));
                result += GetTag(4, "ExemptIncomeFringeBenefitsReportableA", FormatNumber(Totals.ReportableFringeBenefitExempt));
                result += GetEndTag(3, "IncomeFringeBenefitsReportable");
            }

            result += GetEndTag(2, "RemunerationIncomeTaxPayAsYouGoWithholding");

            return result;
        }

        private string GetAllowanceXml(string allowanceDescription, double allowanceAmount)
        {
            // Standard allowance types pass no extra description, so OtherAllowanceTypeDe is left
            // out for them.
            return GetAllowanceXml(allowanceDescription, allowanceAmount, null);
        }

        private string GetAllowanceXml(string allowanceDescription, double allowanceAmount, string otherAllowanceDescription)
        {
            var result = string.Empty;

            // An amount of zero or less yields an empty string, which lets callers add each
            // allowance without checking it first.
            if (allowanceAmount > 0)
            {
                result += GetStartTag(4, "Allowance");
                result += GetTag(5, "TypeC", allowanceDescription);
                if (!string.IsNullOrEmpty(otherAllowanceDescription))
                {
                    result += GetTag(5, "OtherAllowanceTypeDe", otherAllowanceDescription);
                }
                result += GetTag(5, "IndividualNonBusinessEmploymentAllowancesA", FormatNumber(allowanceAmount));
                result += GetEndTag(4, "Allowance");
            }

            return result;
        }

        private string GetDeductionXml(string deductionDescription, double deductionAmount)
        {
            var result = string.Empty;

            // Deductions follow the same rule: zero or less writes nothing.
            if (deductionAmount > 0)
            {
                result += GetStartTag(4, "Deduction");
                result += GetTag(5, "TypeC", deductionDescription);
                result += GetTag(5, "A", FormatNumber(deductionAmount));
                result += GetEndTag(4, "Deduction");
            }

            return result;
        }

        private string GetCountryCode()
        {
            // Country must not be null. Values of two characters or fewer are passed through
            // lowercased. Names containing "zealand", "united" or "australia" map to nz, us and
            // au, checked in that order; among the "united" names, "kingdom" gives gb and
            // "emirates" ae. Anything else keeps its first two letters, so "Canada" becomes "ca".
            var country = Employee.Country.ToLowerInvariant();
            if (country.Length <= 2) // 2 character codes aren't spelled out
            {
                return country;
            }
            if (country.Contains("zealand"))
            {
                return "nz";
            }
            if (country.Contains("united"))
            {
                return country.Contains("kingdom") ? "gb" : country.Contains("emirates") ? "ae" : "us";
            }
            if (country.Contains("australia"))
            {
                return "au";
            }
            return country.Substring(0, 2);
        }
    }
}

using System.Collections.Generic;

namespace Sage.CRE300.PRSetup.Tasks.SingleTouchPayroll.Model
{
	/// <summary>
	/// Year-to-date amounts of one employee up to the pay date, as the pay-event record reports
	/// them.
	/// </summary>
	public class STPEmployeePayTotals
	{
		public double Gross { get; set; }
		public double CDEP { get; set; }
		public double GrossPAYGWithheld { get; set; }
		public double ExemptForeignIncome { get; set; }
		public double VoluntaryAgreement { get; set; }
		public double VoluntaryAgreementTax { get; set; }
		public double LabourHire { get; set; }
		public double LabourHireTax { get; set; }
		public double Other { get; set; }
		public double OtherTax { get; set; }
		public double JPDA { get; set; }
		public double JPDATax { get; set; }
		public double WorkingHolidayMaker { get; set; }
		public double WorkingHolidayMakerTax { get; set; }
		public double ForeignEmployment { get; set; }
		public double ForeignEmploymentTax { get; set; }
		public double LumpSumA { get; set; }
		public double LumpSumB { get; set; }
		public double LumpSumD { get; set; }
		public double LumpSumE { get; set; }
		public double FeesDeduction { get; set; }
		public double WorkplaceGivingDeduction { get; set; }
		public double SuperAnnuationGuarantee { get; set; }
		public double OrdinaryTimeEarnings { get; set; }
		public double ReportableEmployerSuperContribution { get; set; }
		public double ReportableFringeBenefitTaxable { get; set; }
		public double ReportableFringeBenefitExempt { get; set; }
		public STPEmployeeAllowanceTotals Allowances { get; set; } = new STPEmployeeAllowanceTotals();
	}

	/// <summary>
	/// Year-to-date allowances of one employee; Other and OtherDescription run in step.
	/// </summary>
	public class STPEmployeeAllowanceTotals
	{
		public double Car { get; set; }
		public double Transport { get; set; }
		public double Laundry { get; set; }
		public double Meals { get; set; }
		public double Travel { get; set; }
		public List<double> Other { get; } = new List<double>();
		public List<string> OtherDescription { get; } = new List<string>();
	}

	/// <summary>
	/// An allowance reported as "other": its pay ID and description.
	/// </summary>
	public class STPOtherAllowance
	{
		public string Id { get; set; }
		public string Description { get; set; }
	}
}

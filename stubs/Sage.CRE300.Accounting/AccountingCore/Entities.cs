// Stand-in for the host's payroll entities: one class per table row that 002 reads, with the
// properties the code reads, each stored in the column [Column] names.
using System;

namespace Sage.CRE300.AccountingCore.Entities
{
	#region PRM (master.prm)
	[Table("PRM_MASTER_EMPLOYEE")]
	public class PRMEmployee : EntityBase
	{
		[Column("EMPID", Key = true)] public string Employee { get => Get<string>(); set => Set(value); }
		[Column("ENAME")] public string Employee_Name { get => Get<string>(); set => Set(value); }
		[Column("EADDR1")] public string Address_1 { get => Get<string>(); set => Set(value); }
		[Column("EADDR2")] public string Address_2 { get => Get<string>(); set => Set(value); }
		[Column("ECITY")] public string City { get => Get<string>(); set => Set(value); }
		[Column("ESTATE")] public string State { get => Get<string>(); set => Set(value); }
		[Column("EZIP")] public string Zip_Code { get => Get<string>(); set => Set(value); }
		[Column("ECNTRY")] public string Country { get => Get<string>(); set => Set(value); }
		[Column("EEMAIL")] public string Email_address { get => Get<string>(); set => Set(value); }
		[Column("EPHONE")] public string Phone_Number { get => Get<string>(); set => Set(value); }
		[Column("ESSN")] public string Social_Security_Number { get => Get<string>(); set => Set(value); }
		[Column("EPGID")] public string Pay_Group { get => Get<string>(); set => Set(value); }
		[Column("EGEND")] public short Gender { get => Get<short>(); set => Set(value); }
		[Column("ERACE")] public short Ethnic { get => Get<short>(); set => Set(value); }
		[Column("ESOCCDE")] public string Standard_Occ_Code { get => Get<string>(); set => Set(value); }
		[Column("EBORN")] public DateTime? Birth_Date { get => Get<DateTime?>(); set => Set(value); }
		[Column("EHIRE")] public DateTime? Hire_Date { get => Get<DateTime?>(); set => Set(value); }
		[Column("ETERM")] public DateTime? Termination_Date { get => Get<DateTime?>(); set => Set(value); }
		[Column("EGID")] public string Tax_File_Number { get => Get<string>(); set => Set(value); }
		[Column("EFINEV")] public bool Final_Event { get => Get<bool>(); set => Set(value); }
		[Column("EFINEVD")] public DateTime? Final_Event_Date { get => Get<DateTime?>(); set => Set(value); }
		[Column("EETPDT")] public DateTime? Payment_Date { get => Get<DateTime?>(); set => Set(value); }
		[Column("EETPTFC")] public double Tax_Free_Component { get => Get<double>(); set => Set(value); }
		[Column("EETPTXC")] public double Taxable_Component { get => Get<double>(); set => Set(value); }
	}

	[Table("PRM_MASTER_EMPLOYEE_TAX")]
	public class PRMEmployeeTax : EntityBase
	{
	}

	[Table("PRM_MASTER_EMPLOYEE_DEDUCT")]
	public class PRMEmployeeDeduct : EntityBase
	{
	}

	[Table("PRM_MASTER_EMPLOYEE_FRINGE")]
	public class PRMEmployeeFringe : EntityBase
	{
	}

	[Table("PRM_MASTER_FEDERAL_EMPLOYER_ID")]
	public class PRMFederalEmployerId : EntityBase
	{
		[Column("TGFEID1")] public string Employer_Federal_ID_1 { get => Get<string>(); set => Set(value); }
	}
	#endregion

	#region PRS (system.prs)
	[Table("PRS_SYSTEM_STP_COMPANY")]
	public class PRSSTPCompany : EntityBase
	{
		public PRSSTPCompanyKey PrimaryKey => new PRSSTPCompanyKey { Payer_ABN = Payer_ABN, Payer_Branch_Code = Payer_Branch_Code };

		[Column("SCABN", Key = true)] public string Payer_ABN { get => Get<string>(); set => Set(value); }
		[Column("SCBRNCH", Key = true)] public ushort Payer_Branch_Code { get => Get<ushort>(); set => Set(value); }
		[Column("SCBMSID")] public string Payer_BMS_Identifier { get => Get<string>(); set => Set(value); }
		[Column("SCORGNM")] public string Payer_Organisation_Name { get => Get<string>(); set => Set(value); }
		[Column("SCADDR1")] public string Payer_Address_Line_1 { get => Get<string>(); set => Set(value); }
		[Column("SCADDR2")] public string Payer_Address_Line_2 { get => Get<string>(); set => Set(value); }
		[Column("SCCITY")] public string Payer_SuburbTown { get => Get<string>(); set => Set(value); }
		[Column("SCSTATE")] public string Payer_StateTerritory_Cd { get => Get<string>(); set => Set(value); }
		[Column("SCZIP")] public string Payer_Postcode { get => Get<string>(); set => Set(value); }
		[Column("SCCNTRY")] public string Payer_Country_Code { get => Get<string>(); set => Set(value); }
		[Column("SCCNTCT")] public string Payer_Contact_Name { get => Get<string>(); set => Set(value); }
		[Column("SCEMAIL")] public string Payer_Email_Address { get => Get<string>(); set => Set(value); }
		[Column("SCPHONE")] public string Payer_Phone { get => Get<string>(); set => Set(value); }
	}

	public class PRSSTPCompanyKey
	{
		public string Payer_ABN { get; set; }
		public ushort Payer_Branch_Code { get; set; }
	}

	[Table("PRS_SYSTEM_PAY")]
	public class PRSPay : EntityBase
	{
		[Column("PAYID", Key = true)] public string Pay_ID { get => Get<string>(); set => Set(value); }
		[Column("PDESC")] public string Description { get => Get<string>(); set => Set(value); }
	}

	[Table("PRS_SYSTEM_PAY_GROUP")]
	public class PRSPayGroup : EntityBase
	{
		[Column("PGID", Key = true)] public string Pay_Group { get => Get<string>(); set => Set(value); }
		[Column("PGDESC")] public string Description { get => Get<string>(); set => Set(value); }
	}

	/// <summary>How a pay, deduction or fringe of the payroll is reported to Single Touch Payroll.</summary>
	[Table("PRS_SYSTEM_STP_SETTINGS")]
	public class PRSSTPSettings : EntityBase
	{
		[Column("SSTYPE", Key = true)] public short Item_Type { get => Get<short>(); set => Set(value); }
		[Column("SSID", Key = true)] public string Item_ID { get => Get<string>(); set => Set(value); }
		[Column("SSCAT")] public string STP_Category { get => Get<string>(); set => Set(value); }
	}

	/// <summary>Pays reported to Single Touch Payroll as special payments (lump sums, ETP).</summary>
	[Table("PRS_SYSTEM_STP_SPECIAL_PAYS")]
	public class PRSSTPSpecialPaysSettings : EntityBase
	{
		[Column("SPPAYID", Key = true)] public string Pay_ID { get => Get<string>(); set => Set(value); }
		[Column("SPTYPE")] public string Special_Pay_Type { get => Get<string>(); set => Set(value); }
	}

	/// <summary>Allowances reported to Single Touch Payroll under "other".</summary>
	[Table("PRS_SYSTEM_STP_OTHER_ALLOWANCES")]
	public class PRSSTPOtherAllowances : EntityBase
	{
		[Column("OAPAYID", Key = true)] public string Pay_ID { get => Get<string>(); set => Set(value); }
		[Column("OADESC")] public string Description { get => Get<string>(); set => Set(value); }
	}
	#endregion

	#region PRX (tax.prx)
	[Table("PRX_TAX_TAX")]
	public class PRXTax : EntityBase
	{
		public PRXTaxKey PrimaryKey => new PRXTaxKey { Tax_ID = Tax_ID };

		[Column("TXID", Key = true)] public string Tax_ID { get => Get<string>(); set => Set(value); }
		[Column("TXDESC")] public string Description { get => Get<string>(); set => Set(value); }
		[Column("TXLEV")] public short Tax_Level { get => Get<short>(); set => Set(value); }
		[Column("TXTYPE")] public short Tax_Type { get => Get<short>(); set => Set(value); }
		[Column("TXLTYPE")] public short Table_Type { get => Get<short>(); set => Set(value); }
		[Column("TXEMPLR")] public bool Employer_Tax { get => Get<bool>(); set => Set(value); }
		[Column("TXPCT")] public double Percent { get => Get<double>(); set => Set(value); }
		[Column("TXLIM")] public double Limit { get => Get<double>(); set => Set(value); }
		[Column("TXCALC")] public string Formula { get => Get<string>(); set => Set(value); }
	}

	public class PRXTaxKey
	{
		public string Tax_ID { get; set; }
	}
	#endregion

	#region PRT (current.prt)
	[Table("PRT_CURRENT_CHECK")]
	public class PRTCheck : EntityBase
	{
		[Column("CKEMPID", Key = true)] public string Employee { get => Get<string>(); set => Set(value); }
		[Column("CKPEDT", Key = true)] public DateTime? Period_End_Date { get => Get<DateTime?>(); set => Set(value); }
		[Column("CKCSEQ", Key = true)] public short Check_Sequence { get => Get<short>(); set => Set(value); }
		[Column("CKDATE")] public DateTime? Check_Date { get => Get<DateTime?>(); set => Set(value); }
		[Column("CKPBDT")] public DateTime? Period_Begin_Date { get => Get<DateTime?>(); set => Set(value); }
		[Column("CKREGH")] public double Regular_Hours { get => Get<double>(); set => Set(value); }
		[Column("CKOTH")] public double Overtime_Hours { get => Get<double>(); set => Set(value); }
		[Column("CKGROSS")] public double Gross { get => Get<double>(); set => Set(value); }
		[Column("CKETAX")] public double Employee_Taxes { get => Get<double>(); set => Set(value); }
	}

	[Table("PRT_CURRENT_CHECK_TAX")]
	public class PRTCheckTax : EntityBase
	{
		[Column("CTEMPID", Key = true)] public string Employee { get => Get<string>(); set => Set(value); }
		[Column("CTPEDT", Key = true)] public DateTime? Period_End_Date { get => Get<DateTime?>(); set => Set(value); }
		[Column("CTCSEQ", Key = true)] public short Check_Sequence { get => Get<short>(); set => Set(value); }
		[Column("CTLEV", Key = true)] public short Tax_Level { get => Get<short>(); set => Set(value); }
		[Column("CTTXID", Key = true)] public string Tax_ID { get => Get<string>(); set => Set(value); }
		[Column("CTTXBL")] public double Taxable { get => Get<double>(); set => Set(value); }
		[Column("CTAMT")] public double Amount { get => Get<double>(); set => Set(value); }
	}

	[Table("PRT_CURRENT_CHECK_PAY")]
	public class PRTCheckPay : EntityBase
	{
		[Column("CPEMPID", Key = true)] public string Employee { get => Get<string>(); set => Set(value); }
		[Column("CPPEDT", Key = true)] public DateTime? Period_End_Date { get => Get<DateTime?>(); set => Set(value); }
		[Column("CPCSEQ", Key = true)] public short Check_Sequence { get => Get<short>(); set => Set(value); }
		[Column("CPPAYID", Key = true)] public string Pay_ID { get => Get<string>(); set => Set(value); }
		[Column("CPHRS")] public double Hours { get => Get<double>(); set => Set(value); }
		[Column("CPAMT")] public double Amount { get => Get<double>(); set => Set(value); }
	}

	[Table("PRT_CURRENT_CHECK_DEDUCT")]
	public class PRTCheckDeduct : EntityBase
	{
		[Column("CDEMPID", Key = true)] public string Employee { get => Get<string>(); set => Set(value); }
		[Column("CDPEDT", Key = true)] public DateTime? Period_End_Date { get => Get<DateTime?>(); set => Set(value); }
		[Column("CDDEDID", Key = true)] public string Deduction_ID { get => Get<string>(); set => Set(value); }
		[Column("CDAMT")] public double Amount { get => Get<double>(); set => Set(value); }
	}

	[Table("PRT_CURRENT_CHECK_FRINGE")]
	public class PRTCheckFringe : EntityBase
	{
		[Column("CFEMPID", Key = true)] public string Employee { get => Get<string>(); set => Set(value); }
		[Column("CFPEDT", Key = true)] public DateTime? Period_End_Date { get => Get<DateTime?>(); set => Set(value); }
		[Column("CFCSEQ", Key = true)] public short Check_Sequence { get => Get<short>(); set => Set(value); }
		[Column("CFFRGID", Key = true)] public string Fringe_ID { get => Get<string>(); set => Set(value); }
		[Column("CFAMT")] public double Amount { get => Get<double>(); set => Set(value); }
	}
	#endregion
}

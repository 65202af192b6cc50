// Stand-in for the host's payroll repositories that 002 builds: each reads and writes the table
// of its entity. PRM, PRS and PRX repositories take the PervasiveConnect that binds their data
// file; PRT repositories open their session on the transaction file's number.
using System;
using System.Collections.Generic;
using System.Linq;
using Sage.CRE300.AccountingCore.Entities;
using Sage.CRE300.AccountingCore.Interfaces;

namespace Sage.CRE300.AcctgInfrastructure.Repositories
{
	#region PRM
	public class PRMEmployeeRepository : Repository<PRMEmployee>
	{
		public PRMEmployeeRepository(IPervasiveConnect connect) : base(connect) { }

		/// <summary>The employee with that ID; null when there is none.</summary>
		public PRMEmployee GetEmployeeById(string employeeId) => GetByKey(new { Employee = employeeId });
	}

	public class PRMEmployeeTaxRepository : Repository<PRMEmployeeTax>
	{
		public PRMEmployeeTaxRepository(IPervasiveConnect connect) : base(connect) { }
	}

	public class PRMEmployeeDeductRepository : Repository<PRMEmployeeDeduct>
	{
		public PRMEmployeeDeductRepository(IPervasiveConnect connect) : base(connect) { }
	}

	public class PRMEmployeeFringeRepository : Repository<PRMEmployeeFringe>
	{
		public PRMEmployeeFringeRepository(IPervasiveConnect connect) : base(connect) { }
	}

	public class PRMFederalEmployerIdRepository : Repository<PRMFederalEmployerId>
	{
		public PRMFederalEmployerIdRepository(IPervasiveConnect connect) : base(connect) { }
	}
	#endregion

	#region PRS
	public class PRSSTPCompanyRepository : Repository<PRSSTPCompany>, IPRSSTPCompanyRepository
	{
		public PRSSTPCompanyRepository(IPervasiveConnect connect) : base(connect) { }

		public PRSSTPCompany Get(PRSSTPCompanyKey key) => GetByKey(key);

		public bool Exists(PRSSTPCompanyKey key) => ExistsByKey(key);

		public void Remove(PRSSTPCompanyKey key) => RemoveByKey(key);
	}

	public class PRSPayRepository : Repository<PRSPay>
	{
		public PRSPayRepository(IPervasiveConnect connect) : base(connect) { }
	}

	public class PRSPayGroupRepository : Repository<PRSPayGroup>, IPRSPayGroupRepository
	{
		public PRSPayGroupRepository(IPervasiveConnect connect) : base(connect) { }
	}

	public class PRSSTPSettingsRepository : Repository<PRSSTPSettings>
	{
		public PRSSTPSettingsRepository(IPervasiveConnect connect) : base(connect) { }
	}

	public class PRSSTPSpecialPaysSettingsRepository : Repository<PRSSTPSpecialPaysSettings>
	{
		public PRSSTPSpecialPaysSettingsRepository(IPervasiveConnect connect) : base(connect) { }
	}

	public class PRSSTPOtherAllowancesRepository : Repository<PRSSTPOtherAllowances>
	{
		public PRSSTPOtherAllowancesRepository(IPervasiveConnect connect) : base(connect) { }
	}
	#endregion

	#region PRX
	public class PRXTaxRepository : Repository<PRXTax>, IPRXTaxRepository
	{
		public PRXTaxRepository(IPervasiveConnect connect) : base(connect) { }

		public PRXTax Get(PRXTaxKey key) => GetByKey(key);
	}
	#endregion

	#region PRT
	public class PRTCheckRepository : Repository<PRTCheck> { }

	public class PRTCheckTaxRepository : Repository<PRTCheckTax>
	{
		/// <summary>The tax row of one check for a tax level and tax ID; null when there is none.</summary>
		public PRTCheckTax GetEmployeeCheckTax(string employee, DateTime? periodEnd, short checkSequence, short taxLevel, string taxId)
		{
			return GetByKey(new PRTCheckTax { Employee = employee, Period_End_Date = periodEnd, Check_Sequence = checkSequence, Tax_Level = taxLevel, Tax_ID = taxId });
		}
	}

	public class PRTCheckPayRepository : Repository<PRTCheckPay> { }

	public class PRTCheckDeductRepository : Repository<PRTCheckDeduct> { }

	public class PRTCheckFringeRepository : Repository<PRTCheckFringe> { }
	#endregion
}

// Stand-in for the host's accounting core helpers and constants that 002 names: amount
// comparison, the custom description codes and the custom label / description services.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Sage.CRE300.AccountingCore.Constants;

namespace Sage.CRE300.AccountingCore
{
	/// <summary>Comparisons of amounts that ignore floating-point noise.</summary>
	public static class AcctgMath
	{
		const double Tolerance = 0.0000001;

		public static bool IsNotZero(double value) => Math.Abs(value) >= Tolerance;

		public static bool IsNotEqual(double first, double second) => Math.Abs(first - second) >= Tolerance;
	}
}

namespace Sage.CRE300.AccountingCore.Constants
{
	/// <summary>Captions and lists the customer may rename; the number is the code the company data keeps them under.</summary>
	public enum CustomDescriptionCode
	{
		SocialSecurityNumber = 1,
		PayGroup = 2,
		CodeCountry = 3,
	}
}

namespace Sage.CRE300.AccountingCore.Interfaces.ServiceInterfaces
{
	/// <summary>User-defined labels, one per payroll setting key.</summary>
	public interface ICustomLabelsService
	{
		Task<string> GetCustomLabelAsync(string key);
		Task SetCustomLabelAsync(string key, string value);
	}

	/// <summary>The customer's own captions and pick lists.</summary>
	public interface ICustomDescriptionService
	{
		string GetCustomDescription(CustomDescriptionCode code);
		/// <summary>A pick list: Item1 its default entry, Item2 its entries.</summary>
		Tuple<string, IList<string>> GetCustomListWithDefault(int code);
	}
}

// Stand-in for the host's accounting infrastructure services that 002 names: the payroll
// country and the company data folder as a service.
using System.Globalization;
using Sage.CRE300.AccountingCore.Interfaces;
using Sage.CRE300.AcctgInfrastructure.Interfaces.Service_Interfaces;

namespace Sage.CRE300.AcctgInfrastructure.Interfaces.Service_Interfaces
{
	public interface ICountryCodeService
	{
		int GetCountryCode(string module);
	}
}

namespace Sage.CRE300.AcctgInfrastructure.Services
{
	/// <summary>The country a module works for: the geographical id of the current region.</summary>
	public class CountryCodeService : ICountryCodeService
	{
		public int GetCountryCode(string module) => RegionInfo.CurrentRegion.GeoId;
	}

	public class DataFolder : IVirtualDataFolder
	{
		public DataFolder(string path) { Path = path; }

		public string Path { get; }
	}
}

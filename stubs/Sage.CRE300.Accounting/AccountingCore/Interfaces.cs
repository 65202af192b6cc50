// Stand-in for the host's accounting core interfaces that 002 names: the edit state of an
// entity, the file binding, the virtual data folder and the repositories the setup screens use.
using System.Collections.Generic;
using Sage.CRE300.AccountingCore.Entities;

namespace Sage.CRE300.AccountingCore.Interfaces
{
	/// <summary>Where an entity stands against its stored row.</summary>
	public enum EditedState
	{
		/// <summary>As read from the data file.</summary>
		None,
		/// <summary>Not stored yet.</summary>
		New,
		/// <summary>Changed since it was read.</summary>
		Modified,
	}

	public interface IEntityBase
	{
		EditedState EditedState { get; set; }
	}

	/// <summary>Binds the data files of a company folder to open file numbers.</summary>
	public interface IPervasiveConnect
	{
		string dataFolder { get; set; }
		void SetFileNum(string fileName, int fileNum, int mode);
		int GetFileNum(string fileName);
	}

	/// <summary>The company data folder as a service.</summary>
	public interface IVirtualDataFolder
	{
		string Path { get; }
	}

	public interface IPRSSTPCompanyRepository
	{
		IEnumerable<PRSSTPCompany> GetAll();
		PRSSTPCompany Get(PRSSTPCompanyKey key);
		bool Exists(PRSSTPCompanyKey key);
		void Add(PRSSTPCompany entity);
		void Update(PRSSTPCompany entity);
		void Remove(PRSSTPCompanyKey key);
	}

	public interface IPRXTaxRepository
	{
		IEnumerable<PRXTax> GetAll();
		PRXTax Get(PRXTaxKey key);
		void Update(PRXTax entity);
	}

	public interface IPRSPayGroupRepository
	{
		IEnumerable<PRSPayGroup> GetAll();
	}
}

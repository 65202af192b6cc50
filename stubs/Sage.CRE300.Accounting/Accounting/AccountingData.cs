// Stand-in for the host's accounting data services that the business layer (001) calls: the
// data dictionary's value lists (MetaDataRepository), the payroll master file's EFT settings
// (PRMasterRepository) and the company information (CompanyInfoServices).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Sage.CRE300.Accounting.Domain;
using Sage.CRE300.AcctgInfrastructure.Repositories;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.Domain
{
	public interface IPREFTSettings
	{
		string OriginatorsID { get; }
		uint DestinationDataCentre { get; }
		ushort ReturnsInstitutionID { get; }
		uint ReturnsBranchRoutingNumber { get; }
		string ReturnsAccountNumber { get; }
		ushort SettlementInstitutionID { get; }
		uint SettlementBranchRoutingNumber { get; }
		byte SettlementAccountNumber { get; }
		bool IncludeOptionalHardReturn { get; }
		bool IncludeItemTrace { get; }
	}

	public interface ICompanyInfo
	{
		string CompanyName { get; }
		string Address { get; }
		string City { get; }
		string State { get; }
		string ZipCode { get; }
	}
}

namespace Sage.CRE300.Accounting
{
	/// <summary>
	/// The data dictionary of one record of a data file. The stand-in data files keep no record
	/// numbers: a field names its table, since column names are unique within a data file.
	/// </summary>
	public class MetaDataRepository
	{
		int _fileNum;
		Dictionary<string, string> _tableOfField;

		public MetaDataRepository(int record, bool systemFile)
		{
		}

		/// <summary>Binds the repository to the open data file <paramref name="fileNum"/> of the company folder.</summary>
		public void OpenSession(string dataFolder, int fileNum)
		{
			_fileNum = fileNum;
		}

		/// <summary>Reads the file's field definitions: which table each field is in.</summary>
		public void GenerateDictionary(bool withLists)
		{
			string fileName = Path.GetFileName(FileOpenerUtility.PathOf(_fileNum) ?? throw new IOException("Data file not open (file number " + _fileNum + ")."));
			string[] parts = fileName.Split('.');
			string alias = (parts[1] + "_" + parts[0]).ToUpperInvariant();
			_tableOfField = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			using (CompanyDatabase database = DataFileSession.Open(_fileNum, fileName))
				foreach (DataRow table in database.Query("SELECT name FROM \"" + alias + "\".sqlite_master WHERE type = 'table' ORDER BY rowid").Rows)
					foreach (ColumnInfo column in database.GetColumns((string)table["name"]))
						if (!_tableOfField.ContainsKey(column.Name))
							_tableOfField[column.Name] = (string)table["name"];
		}

		/// <summary>The value list of a coded field: Tables[0] with text columns Id, Abbreviation, Description.</summary>
		public DataSet GetListData(string fieldName)
		{
			var list = new DataTable("ListData");
			list.Columns.Add("Id", typeof(string));
			list.Columns.Add("Abbreviation", typeof(string));
			list.Columns.Add("Description", typeof(string));
			if (_tableOfField.TryGetValue(fieldName, out string table))
				using (CompanyDatabase database = DataFileSession.Open(_fileNum, table))
					foreach (DataRow row in database.GetListValues(table, fieldName).Rows)
						list.Rows.Add(Convert.ToString(row["Id"]), Convert.ToString(row["Abbreviation"]), Convert.ToString(row["Description"]));
			var data = new DataSet();
			data.Tables.Add(list);
			return data;
		}
	}

	/// <summary>Records of the payroll master file that are not rows of a repository.</summary>
	public class PRMasterRepository
	{
		int _fileNum;

		public void OpenSession(string companyDataFolder, int fileNumber)
		{
			_fileNum = fileNumber;
		}

		/// <summary>The payroll's direct deposit (EFT) settings; null when the file holds none.</summary>
		public IPREFTSettings GetPREFTSettings()
		{
			using (CompanyDatabase database = DataFileSession.Open(_fileNum, "MASTER.PRM"))
			{
				DataTable rows = database.Query("SELECT * FROM PRM_MASTER_PR_EFT_SETTINGS ORDER BY rowid LIMIT 1");
				return rows.Rows.Count == 0 ? null : new PREFTSettings(rows.Rows[0]);
			}
		}

		class PREFTSettings : IPREFTSettings
		{
			readonly DataRow _row;

			public PREFTSettings(DataRow row) { _row = row; }

			T Value<T>(string column) => _row[column] is DBNull ? default(T) : (T)Convert.ChangeType(_row[column], typeof(T));

			public string OriginatorsID => Value<string>("EFORIG");
			public uint DestinationDataCentre => Value<uint>("EFDDC");
			public ushort ReturnsInstitutionID => Value<ushort>("EFRINST");
			public uint ReturnsBranchRoutingNumber => Value<uint>("EFRBRN");
			public string ReturnsAccountNumber => Value<string>("EFRACCT");
			public ushort SettlementInstitutionID => Value<ushort>("EFSINST");
			public uint SettlementBranchRoutingNumber => Value<uint>("EFSBRN");
			public byte SettlementAccountNumber => Value<byte>("EFSACCT");
			public bool IncludeOptionalHardReturn => Value<int>("EFHRET") != 0;
			public bool IncludeItemTrace => Value<int>("EFTRACE") != 0;
		}
	}

	/// <summary>The information of the current company (the session's company file): its name and address.</summary>
	public class CompanyInfoServices
	{
		public ICompanyInfo GetCompanyInfo()
		{
			using (CompanyDatabase database = CompanyDatabase.Open(CRESessionFactory.GetCRESession().CompanyDataFolder))
			{
				DataTable rows = database.Query("SELECT CONAME, COADDR1, COCITY, COSTATE, COZIP FROM CTL_TS_COMPANY_INFORMATION ORDER BY rowid LIMIT 1");
				DataRow row = rows.Rows.Count == 0 ? rows.NewRow() : rows.Rows[0];
				return new CompanyInfo { CompanyName = row["CONAME"] as string, Address = row["COADDR1"] as string, City = row["COCITY"] as string, State = row["COSTATE"] as string, ZipCode = row["COZIP"] as string };
			}
		}

		class CompanyInfo : ICompanyInfo
		{
			public string CompanyName { get; set; }
			public string Address { get; set; }
			public string City { get; set; }
			public string State { get; set; }
			public string ZipCode { get; set; }
		}
	}
}

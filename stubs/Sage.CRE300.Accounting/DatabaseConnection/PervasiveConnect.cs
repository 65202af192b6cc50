// Stand-in for the host's data-file binding: a company folder whose data files (MASTER.PRM,
// SYSTEM.PRS, TAX.PRX, ...) are bound to file numbers the host opened with FileOpenerUtility.
// A file asked for that was never bound is opened here and bound to its new number.
using System;
using System.Collections.Generic;
using System.IO;
using Sage.CRE300.AccountingCore.Interfaces;
using Sage.Data.CRE;

namespace Sage.CRE300.DatabaseConnection.Pervasive
{
	public class PervasiveConnect : IPervasiveConnect
	{
		readonly Dictionary<string, int> fileNums = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

		/// <summary>The company data folder.</summary>
		public string dataFolder { get; set; }

		/// <summary>Binds a data file name to the number it was opened with.</summary>
		public void SetFileNum(string fileName, int fileNum, int mode)
		{
			fileNums[fileName] = fileNum;
		}

		/// <summary>The number of a data file; opens the file in the data folder when it is not bound. 0 when it cannot be opened.</summary>
		public int GetFileNum(string fileName)
		{
			if (!fileNums.TryGetValue(fileName, out int fileNum) || FileOpenerUtility.PathOf(fileNum) == null)
				fileNums[fileName] = fileNum = FileOpenerUtility.Open(dataFolder, fileName, out _);
			return fileNum;
		}
	}
}

namespace Sage.CRE300.AcctgInfrastructure.Repositories
{
	/// <summary>Opens the company database behind an open file number.</summary>
	public static class DataFileSession
	{
		/// <summary>The database of the folder that holds the open file <paramref name="fileNum"/>; fails when the number names no open file.</summary>
		public static CompanyDatabase Open(int fileNum, string fileName)
		{
			string path = FileOpenerUtility.PathOf(fileNum)
				?? throw new IOException("Data file " + fileName + " is not open (file number " + fileNum + ").");
			return CompanyDatabase.Open(Path.GetDirectoryName(path));
		}

		/// <summary>The database that holds a table, through the file number the connection binds to the table's file.</summary>
		public static CompanyDatabase Open(IPervasiveConnect connect, string table)
		{
			string fileName = CompanyDatabase.FileForTable(table).ToUpperInvariant();
			return Open(connect.GetFileNum(fileName), fileName);
		}
	}
}

// Stand-in for the host's data-file opener: opening a data file of a company folder gives a
// file number (0 when the file cannot be opened), which names the file until it is closed.
// The numbers are one table for the process, shared with PervasiveConnect and the repositories.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Sage.Data.CRE
{
	public class FileOpenerUtility
	{
		/// <summary>Status of the last open: 0 done, 12 file not found (as the host's file manager numbers them).</summary>
		public const int StatusFileNotFound = 12;

		static readonly Dictionary<int, string> openFiles = new Dictionary<int, string>();
		static int lastNumber;
		int status;

		/// <summary>The full path of an open file number; null when the number names no open file.</summary>
		public static string PathOf(int fileNum)
		{
			lock (openFiles)
				return openFiles.TryGetValue(fileNum, out string path) ? path : null;
		}

		/// <summary>Opens a data file of a folder (its name matched without regard to case); returns its file number, 0 when absent.</summary>
		public static int Open(string folder, string fileName, out int status)
		{
			folder = (folder ?? "").Replace('\\', Path.DirectorySeparatorChar).TrimEnd(Path.DirectorySeparatorChar);
			string path = Directory.Exists(folder)
				? Directory.GetFiles(folder).FirstOrDefault(f => string.Equals(Path.GetFileName(f), fileName, StringComparison.OrdinalIgnoreCase))
				: null;
			status = path == null ? StatusFileNotFound : 0;
			if (path == null)
				return 0;
			lock (openFiles)
			{
				openFiles[++lastNumber] = Path.GetFullPath(path);
				return lastNumber;
			}
		}

		/// <summary>Opens <paramref name="fileName"/> in <paramref name="folder"/> (which may end in a backslash).</summary>
		public short OpenDataFileWithPath(string folder, string fileName)
		{
			return (short)Open(folder, fileName, out status);
		}

		/// <summary>Opens the current company's data file NAME.ABBR.</summary>
		public short OpenDataFile(string fileName, string fileAbbreviation)
		{
			return OpenDataFileWithPath(CRESessionFactory.GetCRESession().CompanyDataFolder, fileName + "." + fileAbbreviation);
		}

		/// <summary>The status of this opener's last open.</summary>
		public int XioStatus() => status;

		public void CloseDataFile(short fileNum)
		{
			lock (openFiles)
				openFiles.Remove(fileNum);
		}
	}
}

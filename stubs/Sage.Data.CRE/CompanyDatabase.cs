// Stand-in for the host's data files and their drivers: a company data folder whose data files
// (master.prm, system.prs, tax.prx, current.prt, ...) are SQLite databases. One connection
// attaches every data file present, so SQL names tables as the payroll code does.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Sage.Data.CRE
{
	/// <summary>One column of a table as the data dictionary describes it.</summary>
	public class ColumnInfo
	{
		public string Name;
		public string Type;          // TEXT, NUMERIC, INTEGER, DATE, ...
		public int Size;
		public int Decimals;
		public bool Required;
		public bool Signed = true;
	}

	/// <summary>
	/// An open company data folder. A table named <c>ABBR_FILE_RECORD</c> lives in the data file
	/// <c>FILE.ABBR</c> of the folder (PRM_MASTER_EMPLOYEE in master.prm, PRX_TAX_TAX in tax.prx).
	/// The value lists of a file's coded columns are in its table <c>ABBR_FILE_LISTS</c>
	/// (TABLENAME, COLUMNNAME, ID, ABBREVIATION, DESCRIPTION).
	/// </summary>
	public sealed class CompanyDatabase : IDisposable
	{
		static readonly Dictionary<string, CompanyDatabase> rowLocks = new Dictionary<string, CompanyDatabase>();
		static readonly Regex createTable = new Regex(@"^\s*CREATE\s+TABLE\s+(IF\s+NOT\s+EXISTS\s+)?""?(\w+)""?", RegexOptions.IgnoreCase);

		public string Folder { get; }
		public SqliteConnection Connection { get; }
		public SqliteTransaction Transaction { get; private set; }
		readonly HashSet<string> attached = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

		CompanyDatabase(string folder)
		{
			Folder = Path.GetFullPath(folder);
			Connection = new SqliteConnection("Data Source=:memory:");
			Connection.Open();
			AttachNewFiles();
		}

		/// <summary>Attaches the data files of the folder not attached yet (those made since it opened).</summary>
		public void AttachNewFiles()
		{
			foreach (string file in Directory.GetFiles(Folder))
			{
				string name = Path.GetFileName(file);
				if (Regex.IsMatch(name, @"^\w+\.\w{3}$") && !attached.Contains(Alias(name)) && IsSqliteFile(file))
					Attach(file);
			}
		}

		/// <summary>Opens the company folder, attaching every data file in it.</summary>
		public static CompanyDatabase Open(string folder)
		{
			if (!Directory.Exists(folder))
				throw new DirectoryNotFoundException("Company data folder not found: " + folder);
			return new CompanyDatabase(folder);
		}

		static bool IsSqliteFile(string path)
		{
			byte[] head = new byte[16];
			using (var stream = File.OpenRead(path))
				return stream.Read(head, 0, 16) == 16 && Encoding.ASCII.GetString(head, 0, 15) == "SQLite format 3";
		}

		/// <summary>The data file that holds a table: PRM_MASTER_EMPLOYEE → master.prm.</summary>
		public static string FileForTable(string table)
		{
			string[] parts = table.Split('_');
			if (parts.Length < 3)
				throw new ArgumentException("Not a data-file table name: " + table);
			return (parts[1] + "." + parts[0]).ToLowerInvariant();
		}

		static string Alias(string fileName)
		{
			string[] parts = fileName.Split('.');
			return (parts[1] + "_" + parts[0]).ToUpperInvariant();
		}

		/// <summary>The path of a data file in the folder, matched without regard to case; null when absent.</summary>
		public string FindFile(string fileName)
		{
			return Directory.GetFiles(Folder).FirstOrDefault(f => string.Equals(Path.GetFileName(f), fileName, StringComparison.OrdinalIgnoreCase));
		}

		public bool FileExists(string fileName) => FindFile(fileName) != null;

		void Attach(string path)
		{
			string alias = Alias(Path.GetFileName(path));
			if (attached.Contains(alias))
				return;
			using (var command = new SqliteCommand("ATTACH DATABASE @path AS \"" + alias + "\"", Connection))
			{
				command.Parameters.AddWithValue("@path", path);
				command.ExecuteNonQuery();
			}
			attached.Add(alias);
		}

		/// <summary>Attaches the data file that holds the table, creating the file when it is missing.</summary>
		public string EnsureFileForTable(string table)
		{
			string fileName = FileForTable(table);
			Attach(FindFile(fileName) ?? Path.Combine(Folder, fileName));
			return Alias(fileName);
		}

		public bool TableExists(string table)
		{
			return attached.Any(alias => Convert.ToInt32(Scalar("SELECT COUNT(*) FROM \"" + alias + "\".sqlite_master WHERE type='table' AND name=@t COLLATE NOCASE", new Dictionary<string, object> { { "@t", table } })) > 0);
		}

		#region Running SQL
		SqliteCommand NewCommand(string sql, IDictionary<string, object> parameters)
		{
			var command = new SqliteCommand(sql, Connection, Transaction);
			if (parameters != null)
				foreach (var pair in parameters)
					if (Regex.IsMatch(sql, Regex.Escape(pair.Key) + @"\b"))
						command.Parameters.AddWithValue(pair.Key, pair.Value is DateTime date
							? date.ToString(date.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)
							: pair.Value ?? DBNull.Value);
			return command;
		}

		/// <summary>Runs one or more statements; a CREATE TABLE goes into the data file its name names.</summary>
		public int Execute(string sql, IDictionary<string, object> parameters = null)
		{
			int count = 0;
			foreach (string statement in SplitStatements(sql))
			{
				string text = statement;
				Match create = createTable.Match(text);
				if (create.Success)
				{
					string table = create.Groups[2].Value;
					string alias = EnsureFileForTable(table);
					text = "CREATE TABLE " + create.Groups[1].Value + "\"" + alias + "\".\"" + table + "\"" + text.Substring(create.Index + create.Length);
				}
				using (var command = NewCommand(text, parameters))
					count += Math.Max(0, command.ExecuteNonQuery());
			}
			return count;
		}

		/// <summary>
		/// Runs a query and returns its rows as a new table (column names as the query gives them).
		/// A column's type follows its declared type (see <see cref="ClrType"/>); a value that does not
		/// read as that type (an empty date) reads as no value.
		/// </summary>
		public DataTable Query(string sql, IDictionary<string, object> parameters = null)
		{
			var table = new DataTable();
			using (var command = NewCommand(sql, parameters))
			using (var reader = command.ExecuteReader())
			{
				var types = new Type[reader.FieldCount];
				for (int i = 0; i < reader.FieldCount; i++)
					table.Columns.Add(reader.GetName(i), types[i] = ClrType(reader.GetDataTypeName(i)));
				while (reader.Read())
				{
					var values = new object[reader.FieldCount];
					for (int i = 0; i < values.Length; i++)
						values[i] = Read(reader, i, types[i]);
					table.Rows.Add(values);
				}
			}
			return table;
		}

		/// <summary>The type a declared column type reads as: TEXT → string, INTEGER → int, NUMERIC → decimal, DATE → DateTime, BOOLEAN → bool, else object.</summary>
		public static Type ClrType(string declared)
		{
			string type = Regex.Replace(declared ?? "", @"^\s*UNSIGNED\s+|\(.*$", "").Trim().ToUpperInvariant();
			switch (type)
			{
				case "TEXT": return typeof(string);
				case "INTEGER": return typeof(int);
				case "NUMERIC": return typeof(decimal);
				case "DATE": return typeof(DateTime);
				case "BOOLEAN": return typeof(bool);
				default: return typeof(object);
			}
		}

		static object Read(SqliteDataReader reader, int i, Type type)
		{
			if (reader.IsDBNull(i))
				return DBNull.Value;
			try
			{
				if (type == typeof(string)) return reader.GetValue(i).ToString();
				if (type == typeof(int)) return Convert.ToInt32(reader.GetDecimal(i));
				if (type == typeof(decimal)) return reader.GetDecimal(i);
				if (type == typeof(bool)) return reader.GetDecimal(i) != 0;
				if (type == typeof(DateTime))
					return DateTime.TryParse(reader.GetString(i), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime date) ? (object)date : DBNull.Value;
				return reader.GetValue(i);
			}
			catch (FormatException) { return DBNull.Value; }
			catch (InvalidCastException) { return DBNull.Value; }
		}

		public object Scalar(string sql, IDictionary<string, object> parameters = null)
		{
			using (var command = NewCommand(sql, parameters))
				return command.ExecuteScalar();
		}

		/// <summary>Splits SQL text on semicolons that stand outside quotes.</summary>
		public static IEnumerable<string> SplitStatements(string sql)
		{
			var current = new StringBuilder();
			char quote = '\0';
			bool comment = false;
			for (int i = 0; i < sql.Length; i++)
			{
				char c = sql[i];
				if (comment) { if (c == '\n') comment = false; else continue; }
				else if (quote != '\0') { if (c == quote) quote = '\0'; }
				else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-') { comment = true; continue; }
				else if (c == '\'' || c == '"') quote = c;
				else if (c == ';')
				{
					if (current.ToString().Trim().Length > 0) yield return current.ToString();
					current.Clear();
					continue;
				}
				current.Append(c);
			}
			if (current.ToString().Trim().Length > 0) yield return current.ToString();
		}

		public void BeginTransaction() { Transaction = Connection.BeginTransaction(); }
		public void Commit() { Transaction.Commit(); Transaction = null; }
		public void Rollback() { Transaction.Rollback(); Transaction = null; }
		#endregion

		#region Data dictionary
		/// <summary>The columns of a table with their type, size, decimals, whether required and signed.</summary>
		public IList<ColumnInfo> GetColumns(string table)
		{
			var columns = new List<ColumnInfo>();
			foreach (DataRow row in Query("PRAGMA table_info(\"" + table + "\")").Rows)
			{
				// Declared types read like "NUMERIC(9,2)", "UNSIGNED NUMERIC(5)" or "TEXT(11)".
				Match type = Regex.Match(row["type"].ToString(), @"^\s*(UNSIGNED\s+)?(\w+)\s*(?:\(\s*(\d+)\s*(?:,\s*(\d+)\s*)?\))?", RegexOptions.IgnoreCase);
				columns.Add(new ColumnInfo
				{
					Name = row["name"].ToString(),
					Type = type.Groups[2].Value.ToUpperInvariant(),
					Size = type.Groups[3].Success ? int.Parse(type.Groups[3].Value) : 0,
					Decimals = type.Groups[4].Success ? int.Parse(type.Groups[4].Value) : 0,
					Required = Convert.ToInt64(row["notnull"]) != 0,
					Signed = !type.Groups[1].Success,
				});
			}
			return columns;
		}

		/// <summary>The value list of a coded column (Id, Abbreviation, Description); empty when it has none.</summary>
		public DataTable GetListValues(string table, string column)
		{
			string lists = table.Substring(0, table.IndexOf('_', table.IndexOf('_') + 1)) + "_LISTS";
			if (TableExists(lists))
				return Query("SELECT ID AS Id, ABBREVIATION AS Abbreviation, DESCRIPTION AS Description FROM \"" + lists + "\" WHERE TABLENAME = @table COLLATE NOCASE AND COLUMNNAME = @column COLLATE NOCASE ORDER BY rowid",
					new Dictionary<string, object> { { "@table", table }, { "@column", column } });
			var result = new DataTable();
			result.Columns.Add("Id"); result.Columns.Add("Abbreviation"); result.Columns.Add("Description");
			return result;
		}
		#endregion

		#region Row locks
		string LockKey(string table, long rowid) => Folder.ToLowerInvariant() + "|" + table.ToUpperInvariant() + "|" + rowid;

		/// <summary>Locks rows of a table for this connection; fails, locking none, when another connection holds one.</summary>
		public void Lock(string table, IEnumerable<long> rowids)
		{
			lock (rowLocks)
			{
				var keys = rowids.Select(id => LockKey(table, id)).ToList();
				foreach (string key in keys)
					if (rowLocks.TryGetValue(key, out var holder) && holder != this)
						throw new DataException("Record in use: a row of " + table + " is locked by another user.");
				foreach (string key in keys)
					rowLocks[key] = this;
			}
		}

		/// <summary>Releases this connection's locks on a table, or on every table when none is named.</summary>
		public void Unlock(string table = null)
		{
			string prefix = Folder.ToLowerInvariant() + "|" + (table == null ? "" : table.ToUpperInvariant() + "|");
			lock (rowLocks)
				foreach (var key in rowLocks.Where(p => p.Value == this && p.Key.StartsWith(prefix)).Select(p => p.Key).ToList())
					rowLocks.Remove(key);
		}
		#endregion

		public void Dispose()
		{
			Unlock();
			Connection.Dispose();
		}
	}
}

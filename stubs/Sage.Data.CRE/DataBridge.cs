// Stand-in for the host's data bridge, the interface the stored procedures read and write through,
// with its enums, attributes and exception. It runs every call on the stand-in data engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Sage.LiveCode.CodeSpace
{
	/// <summary>How a scan locks the rows it reads. Every "no lock" spelling is 0.</summary>
	public enum LockAction { None = 0, NOLOCK = 0, LOCK_NONE = 0, Lock = 1 }

	public enum QueryType { UPDATE }

	public static class Distinct
	{
		/// <summary>A new set whose first table holds the distinct rows of the input's first table.</summary>
		public static DataSet ApplyDistinct(DataSet dataSet)
		{
			DataTable source = dataSet.Tables[0];
			var result = new DataSet();
			result.Tables.Add(source.DefaultView.ToTable(true, source.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray()));
			return result;
		}
	}
}

namespace Sage.Data.CRE
{
	using Sage.LiveCode.CodeSpace;

	public class StoredProcedureException : Exception
	{
		public StoredProcedureException(string message) : base(message) { }
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class StoredProcedureCallAttribute : Attribute { public StoredProcedureCallAttribute(string call) { } }

	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public class StoredProcedureOriginalQueryAttribute : Attribute { public StoredProcedureOriginalQueryAttribute(string query) { } }

	[AttributeUsage(AttributeTargets.Method)]
	public class StoredProcedureTableNameAttribute : Attribute { public StoredProcedureTableNameAttribute(string table) { } }

	[AttributeUsage(AttributeTargets.Method)]
	public class StoredProcedureColumnsAttribute : Attribute { public StoredProcedureColumnsAttribute(params string[] columns) { } }

	[AttributeUsage(AttributeTargets.Method)]
	public class StoredProcedureAliasInformationAttribute : Attribute
	{
		public StoredProcedureAliasInformationAttribute(string[] aliases, string[] columns, string[] tables, string[] tableNames) { }
	}

	public interface IDataBridge
	{
		DataTable ExecuteScan(string source, string filter, Hashtable parameters, Hashtable notEqualParameters, StringCollection columns, Hashtable aliases, LockAction lockAction, string orderBy);
		void ExecuteNonQuery(string table, string condition, Hashtable parameters, Hashtable columnValues, QueryType queryType, DataTable result, out int recordsAffected);
	}

	/// <summary>The bridge over one open company folder.</summary>
	public class DataBridge : IDataBridge
	{
		static readonly Regex token = new Regex(@"\s*(?:(?<op><>|>=|<=|=|\(|\))|(?<word>[A-Za-z_][A-Za-z0-9_]*(?:\.[A-Za-z_][A-Za-z0-9_]*)?)|(?<number>-?\d+))\s*");
		readonly CompanyDatabase database;

		public DataBridge(CompanyDatabase database) { this.database = database; }

		static string Quote(string name) => string.Join(".", name.Split('.').Select(part => "\"" + part + "\""));

		/// <summary>
		/// Turns a filter (columns, __param tokens, integers, = &gt;= &lt;= &lt;&gt;, AND, OR, parentheses) into a
		/// WHERE clause whose values are all SQL parameters.
		/// </summary>
		static string Where(string filter, Hashtable parameters, Dictionary<string, object> values)
		{
			if (string.IsNullOrWhiteSpace(filter))
				return "";
			var sql = new StringBuilder(" WHERE");
			int position = 0;
			bool expectOperand = true;
			while (position < filter.Length)
			{
				Match m = token.Match(filter, position);
				if (!m.Success || m.Index != position || m.Length == 0)
					throw new DataException("Bad filter near: " + filter.Substring(position));
				position += m.Length;
				string word = m.Groups["word"].Value;
				if (m.Groups["op"].Success)
					sql.Append(' ').Append(m.Groups["op"].Value);
				else if (word == "AND" || word == "OR")
				{
					sql.Append(' ').Append(word);
					expectOperand = true;
					continue;
				}
				else if (m.Groups["number"].Success || word.StartsWith("__param"))
				{
					string name = "@p" + values.Count;
					values[name] = m.Groups["number"].Success ? (object)long.Parse(m.Groups["number"].Value) : parameters[word];
					sql.Append(' ').Append(name);
				}
				else
					sql.Append(' ').Append(Quote(word));
				expectOperand = false;
			}
			if (expectOperand)
				throw new DataException("Bad filter: " + filter);
			return sql.ToString();
		}

		public DataTable ExecuteScan(string source, string filter, Hashtable parameters, Hashtable notEqualParameters, StringCollection columns, Hashtable aliases, LockAction lockAction, string orderBy)
		{
			parameters = parameters ?? new Hashtable();
			string[] tables = parameters.ContainsKey(source)
				? new[] { (string)parameters[source] }
				: source.Split(',').Select(t => t.Trim()).ToArray();
			var values = new Dictionary<string, object>();
			var select = new List<string>();
			if (columns == null || columns.Count == 0)
			{
				foreach (string table in tables)
					foreach (ColumnInfo column in database.GetColumns(table))
						if (!select.Any(s => s.EndsWith(" AS \"" + column.Name + "\"")))
							select.Add(Quote(table + "." + column.Name) + " AS \"" + column.Name + "\"");
			}
			else
				foreach (string column in columns)
				{
					string alias = aliases != null && aliases.ContainsKey(column) ? (string)aliases[column] : column.Split('.').Last();
					select.Add(Quote(column) + " AS " + Quote(alias));
				}
			bool locking = lockAction == LockAction.Lock;
			if (locking)
				for (int i = 0; i < tables.Length; i++)
					select.Add(Quote(tables[i]) + ".rowid AS \"__rowid" + i + "\"");
			string sql = "SELECT " + string.Join(", ", select) + " FROM " + string.Join(", ", tables.Select(Quote))
				+ Where(filter, parameters, values)
				+ (string.IsNullOrEmpty(orderBy) ? "" : " ORDER BY " + Quote(orderBy));
			DataTable result = database.Query(sql, values);
			if (locking)
			{
				for (int i = 0; i < tables.Length; i++)
				{
					DataColumn rowids = result.Columns["__rowid" + i];
					database.Lock(tables[i], result.Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r[rowids])).ToList());
				}
				for (int i = 0; i < tables.Length; i++)
					result.Columns.Remove("__rowid" + i);
			}
			return result;
		}

		public void ExecuteNonQuery(string table, string condition, Hashtable parameters, Hashtable columnValues, QueryType queryType, DataTable result, out int recordsAffected)
		{
			var values = new Dictionary<string, object>();
			var set = new List<string>();
			foreach (DictionaryEntry entry in columnValues)
			{
				string name = "@v" + values.Count;
				values[name] = entry.Value;
				set.Add(Quote((string)entry.Key) + " = " + name);
			}
			string where = Where(condition, parameters ?? new Hashtable(), values);
			recordsAffected = database.Execute("UPDATE " + Quote(table) + " SET " + string.Join(", ", set) + where, values);
		}
	}
}

// Stand-in for the host's command files: a command group is an XML file
// (<CommandGroup><Command Name="...">SQL or call string</Command></CommandGroup>) beside the
// assemblies. A command is SQL whose @name parameters the caller supplies, or a
// "call tspath://shared/..." string that runs a stored procedure over the same connection.
// Lock="TABLE" makes a read lock the rows whose "rowid AS __rowid" it returns;
// Unlock="TABLE" releases the connection's locks on that table.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Xml.Linq;
using Sage.ExternalDataAccess.StoredProcedureExecution;

namespace Sage.Data.CRE
{
	public class CommandGroup
	{
		static readonly Dictionary<string, CommandGroup> loaded = new Dictionary<string, CommandGroup>(StringComparer.OrdinalIgnoreCase);
		readonly Dictionary<string, XElement> commands;

		CommandGroup(XDocument document)
		{
			commands = document.Root.Elements("Command").ToDictionary(c => (string)c.Attribute("Name"), StringComparer.OrdinalIgnoreCase);
		}

		/// <summary>The folders searched for command files and stored-procedure assemblies.</summary>
		public static IEnumerable<string> SearchFolders()
		{
			return new[] { AppDomain.CurrentDomain.BaseDirectory }
				.Concat(AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic && a.Location != "").Select(a => Path.GetDirectoryName(a.Location)))
				.Distinct();
		}

		public static CommandGroup Load(string name)
		{
			lock (loaded)
			{
				if (!loaded.TryGetValue(name, out var group))
				{
					string path = SearchFolders().Select(f => Path.Combine(f, name + ".xml")).FirstOrDefault(File.Exists)
						?? throw new FileNotFoundException("Command group not found: " + name);
					loaded[name] = group = new CommandGroup(XDocument.Load(path));
				}
				return group;
			}
		}

		XElement Command(string name)
		{
			return commands.TryGetValue(name, out var command) ? command : throw new KeyNotFoundException("Command not found: " + name);
		}

		/// <summary>The SQL or call text of a command.</summary>
		public string CommandText(string name) => Command(name).Value.Trim();

		/// <summary>Runs a command that reads; returns its rows (the stored procedure's first table for a call).</summary>
		public DataTable ExecuteQuery(string name, CompanyDatabase database, IDictionary<string, object> parameters)
		{
			XElement command = Command(name);
			string text = command.Value.Trim();
			if (StoredProcedureCaller.IsCall(text))
			{
				object result = StoredProcedureCaller.Call(text, database, parameters);
				return result is DataSet set ? set.Tables[0] : (DataTable)result;
			}
			DataTable table = database.Query(text, parameters);
			string lockTable = (string)command.Attribute("Lock");
			if (lockTable != null)
			{
				database.Lock(lockTable, table.Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r["__rowid"])).ToList());
				table.Columns.Remove("__rowid");
			}
			return table;
		}

		/// <summary>Runs a command that writes (or unlocks); returns the count of rows changed.</summary>
		public int ExecuteNonQuery(string name, CompanyDatabase database, IDictionary<string, object> parameters)
		{
			XElement command = Command(name);
			string text = command.Value.Trim();
			string unlockTable = (string)command.Attribute("Unlock");
			if (unlockTable != null)
				database.Unlock(unlockTable);
			if (text.Length == 0)
				return 0;
			if (StoredProcedureCaller.IsCall(text))
			{
				StoredProcedureCaller.Call(text, database, parameters, out int count);
				return count;
			}
			return database.Execute(text, parameters);
		}
	}
}

namespace Sage.ExternalDataAccess.StoredProcedureExecution
{
	using System.Text.RegularExpressions;
	using Sage.Data.CRE;

	/// <summary>
	/// Runs a call string: call tspath://shared/&lt;dll&gt;;&lt;type&gt;;&lt;method&gt; [!Type:Name:Default:@Name], ...
	/// The method gets the named parameters in order, then a bridge over the connection and the out count.
	/// </summary>
	public static class StoredProcedureCaller
	{
		static readonly Regex call = new Regex(@"^call\s+tspath://shared/(?<dll>[^;]+);(?<type>[^;]+);(?<method>\w+)\s*(?<args>.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		static readonly Regex argument = new Regex(@"\[!(?<type>\w+):(?<name>\w+):\w*:(?<param>@\w+)\]");

		public static bool IsCall(string text) => call.IsMatch(text);

		public static object Call(string text, CompanyDatabase database, IDictionary<string, object> parameters)
		{
			return Call(text, database, parameters, out _);
		}

		public static object Call(string text, CompanyDatabase database, IDictionary<string, object> parameters, out int recordsAffected)
		{
			Match m = call.Match(text);
			if (!m.Success)
				throw new StoredProcedureException("Not a stored-procedure call: " + text);
			string path = CommandGroup.SearchFolders().Select(f => Path.Combine(f, m.Groups["dll"].Value)).FirstOrDefault(File.Exists)
				?? throw new StoredProcedureException("Stored-procedure assembly not found: " + m.Groups["dll"].Value);
			Type type = Assembly.LoadFrom(path).GetType(m.Groups["type"].Value, true);
			MethodInfo method = type.GetMethod(m.Groups["method"].Value, BindingFlags.Public | BindingFlags.Static)
				?? throw new StoredProcedureException("Stored procedure not found: " + m.Groups["method"].Value);
			var args = new List<object>();
			foreach (Match a in argument.Matches(m.Groups["args"].Value))
			{
				parameters.TryGetValue(a.Groups["param"].Value, out object value);
				args.Add(value == null || value is DBNull ? null : Convert.ChangeType(value, Type.GetType("System." + a.Groups["type"].Value, true)));
			}
			args.Add(new DataBridge(database));
			args.Add(0);
			object[] array = args.ToArray();
			object result;
			try { result = method.Invoke(null, array); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
			recordsAffected = (int)array[array.Length - 1];
			return result;
		}
	}
}

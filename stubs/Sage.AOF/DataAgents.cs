// Stand-in for the host's data agents (Sage.Data.AOF): the connection to a company data folder, the
// entity service that runs "Service:Command" on it, and the agents that run a command group's
// commands on the stand-in data engine. One open database per connection, so the locks and the
// transaction of a connection hold across the agents and service calls that use it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using Sage.AOF;
using Sage.Data.CRE;

namespace Sage.Data.AOF
{
	/// <summary>A connection to the data of one company.</summary>
	public interface IConnectionInfo
	{
		/// <summary>The folder that holds the company's data files.</summary>
		string CompanyDataFolder { get; }
	}

	/// <summary>A connection to a company data folder; disposing it closes its database and releases its locks.</summary>
	public class ConnectionInfo : IConnectionInfo, IDisposable
	{
		public ConnectionInfo(string companyDataFolder)
		{
			CompanyDataFolder = companyDataFolder;
		}

		public string CompanyDataFolder { get; }

		public void Dispose()
		{
			Connections.Close(this);
		}
	}

	/// <summary>The open database of each connection, and the tables written in its open transaction.</summary>
	internal static class Connections
	{
		internal class State
		{
			public CompanyDatabase Database;
			public readonly List<DataTable> Written = new List<DataTable>();
		}

		static readonly ConditionalWeakTable<IConnectionInfo, State> states = new ConditionalWeakTable<IConnectionInfo, State>();

		internal static State For(IConnectionInfo connection)
		{
			if (connection == null)
				throw new InvalidOperationException("The working set holds no connection.");
			State state = states.GetValue(connection, c => new State());
			lock (state)
			{
				if (state.Database == null)
					state.Database = CompanyDatabase.Open(connection.CompanyDataFolder);
				else if (state.Database.Transaction == null)
					state.Database.AttachNewFiles();
			}
			return state;
		}

		internal static void Close(IConnectionInfo connection)
		{
			if (states.TryGetValue(connection, out State state) && state.Database != null)
			{
				state.Database.Dispose();
				state.Database = null;
			}
		}
	}

	/// <summary>Runs a service command in a fresh working set on a connection and hands back the named values.</summary>
	public class EntityService
	{
		readonly IConnectionInfo connection;

		public EntityService(IConnectionInfo connection)
		{
			this.connection = connection;
		}

		/// <summary>The connection under the working set's DefaultConnectionKey (AccountingConnection when unset).</summary>
		public static IConnectionInfo GetDefaultConnection(WorkingSet workingSet)
		{
			string key = workingSet.GetValue("DefaultConnectionKey") as string ?? "AccountingConnection";
			return workingSet.GetValue(key) as IConnectionInfo;
		}

		/// <summary>Runs "Service:Command" with the inputs; returns those of the names the command left.</summary>
		public Hashtable ExecuteAndReturn(string serviceCommand, Hashtable inputParams, string[] returnNames)
		{
			var workingSet = new WorkingSet();
			workingSet.AddValue("AccountingConnection", connection);
			if (inputParams != null)
				foreach (DictionaryEntry input in inputParams)
					workingSet.SetValue((string)input.Key, input.Value);
			int colon = serviceCommand.IndexOf(':');
			if (colon < 0)
				throw new ArgumentException("Expected Service:Command, got " + serviceCommand);
			string command = serviceCommand.Substring(colon + 1);
			IAgent agent = ServiceRegistry.GetService(serviceCommand.Substring(0, colon)).GetAgent(command)
				?? throw new KeyNotFoundException("Unknown command " + serviceCommand);
			agent.Activate(workingSet);
			var result = new Hashtable();
			foreach (string name in returnNames ?? new string[0])
				if (workingSet.Contains(name))
					result[name] = workingSet.GetValue(name);
			return result;
		}

		/// <summary>Calls a service command with inputs taken literally or from a working set's values.</summary>
		internal static Hashtable Call(WorkingSet workingSet, string service, string command, Hashtable inputs, ICollection returnNames)
		{
			return new EntityService(GetDefaultConnection(workingSet))
				.ExecuteAndReturn(service + ":" + command, inputs, returnNames.Cast<string>().ToArray());
		}
	}

	/// <summary>What the command agents share: the command, and the database of the working set's connection.</summary>
	public abstract class CommandAgent : Agent
	{
		public string CommandGroup { get; set; }
		public string Command { get; set; }
		public string TransactionName { get; set; }
		public bool TransactionRequired { get; set; }

		internal Connections.State Connection => Connections.For(EntityService.GetDefaultConnection(workingSet));

		internal CompanyDatabase Database => Connection.Database;

		internal Sage.Data.CRE.CommandGroup Group => Sage.Data.CRE.CommandGroup.Load(CommandGroup);

		/// <summary>The command's @name parameters, each the same-named working-set value (null when there is none).</summary>
		internal Dictionary<string, object> Parameters()
		{
			return Regex.Matches(Group.CommandText(Command), @"@\w+").Cast<Match>().Select(m => m.Value).Distinct()
				.ToDictionary(name => name, name => workingSet.GetValue(name));
		}

		/// <summary>A table found in the named data set of the working set, or else directly under its name.</summary>
		internal static DataTable FindTable(WorkingSet workingSet, string dataSetName, string tableName)
		{
			DataSet dataSet = string.IsNullOrEmpty(dataSetName) ? null : workingSet.GetValue(dataSetName) as DataSet;
			return dataSet != null && dataSet.Tables.Contains(tableName) ? dataSet.Tables[tableName] : workingSet.GetValue(tableName) as DataTable;
		}

		/// <summary>Puts a table into the named data set (made when absent), or directly into the working set when no data set is named.</summary>
		internal static void StoreTable(WorkingSet workingSet, string dataSetName, DataTable table)
		{
			if (string.IsNullOrEmpty(dataSetName))
			{
				workingSet.SetValue(table.TableName, table);
				return;
			}
			if (!(workingSet.GetValue(dataSetName) is DataSet dataSet))
				workingSet.SetValue(dataSetName, dataSet = new DataSet(dataSetName));
			if (dataSet.Tables.Contains(table.TableName))
				dataSet.Tables.Remove(table.TableName);
			dataSet.Tables.Add(table);
		}
	}

	/// <summary>
	/// Reads a command's rows into table ResultingTableName of data set ParentDataSetName; a row
	/// added to it starts as a new record of a data file does, with its numbers at 0.
	/// </summary>
	public class GetDataAgent : CommandAgent
	{
		public string ParentDataSetName { get; set; }
		public string ResultingTableName { get; set; }

		protected override void OnActivate()
		{
			DataTable table = Group.ExecuteQuery(Command, Database, Parameters());
			table.DataSet?.Tables.Remove(table);
			table.TableName = ResultingTableName;
			table.AcceptChanges();
			foreach (DataColumn column in table.Columns)
				if (column.DataType == typeof(int) || column.DataType == typeof(decimal))
					column.DefaultValue = Convert.ChangeType(0, column.DataType);
			StoreTable(workingSet, ParentDataSetName, table);
		}
	}

	/// <summary>Stores a command's single value in the working set under ResultingObjectName.</summary>
	public class GetScalarDataAgent : CommandAgent
	{
		public string ResultingObjectName { get; set; }

		protected override void OnActivate()
		{
			DataTable table = Group.ExecuteQuery(Command, Database, Parameters());
			object value = table.Rows.Count > 0 && table.Columns.Count > 0 ? table.Rows[0][0] : null;
			workingSet.SetValue(ResultingObjectName, value is DBNull ? null : value);
		}
	}

	/// <summary>Runs a command that returns no rows.</summary>
	public class ExecuteNonQueryCommandAgent : CommandAgent
	{
		protected override void OnActivate()
		{
			Group.ExecuteNonQuery(Command, Database, Parameters());
		}
	}

	/// <summary>
	/// Writes the added, changed and deleted rows of DataSetName.DataTableName to the table the
	/// command reads (its FROM table). Only the columns that table holds are written; a changed or
	/// deleted row is found by its original values.
	/// </summary>
	public class UpdateFromDataTableAgent : CommandAgent
	{
		static readonly Regex from = new Regex(@"\bFROM\s+""?(\w+)""?", RegexOptions.IgnoreCase);

		public string DataSetName { get; set; }
		public string DataTableName { get; set; }

		protected override void OnActivate()
		{
			DataTable table = FindTable(workingSet, DataSetName, DataTableName);
			if (table == null)
				return;
			Match source = from.Match(Group.CommandText(Command));
			if (!source.Success)
				throw new NotSupportedException("Command " + Command + " names no table to update.");
			string target = source.Groups[1].Value;
			Connections.State connection = Connection;
			CompanyDatabase database = connection.Database;
			var stored = new HashSet<string>(database.GetColumns(target).Select(c => c.Name), StringComparer.OrdinalIgnoreCase);
			List<DataColumn> columns = table.Columns.Cast<DataColumn>().Where(c => stored.Contains(c.ColumnName)).ToList();
			foreach (DataRow row in table.Rows.Cast<DataRow>().ToList())
			{
				var parameters = new Dictionary<string, object>();
				string sql;
				if (row.RowState == DataRowState.Added)
					sql = "INSERT INTO " + target + " (" + string.Join(", ", columns.Select(c => c.ColumnName)) + ") VALUES ("
						+ string.Join(", ", columns.Select((c, i) => Parameter(parameters, "@v" + i, row[c]))) + ")";
				else if (row.RowState == DataRowState.Modified)
					sql = "UPDATE " + target + " SET " + string.Join(", ", columns.Select((c, i) => c.ColumnName + " = " + Parameter(parameters, "@v" + i, row[c])))
						+ " WHERE " + Original(target, columns, row, parameters);
				else if (row.RowState == DataRowState.Deleted)
					sql = "DELETE FROM " + target + " WHERE " + Original(target, columns, row, parameters);
				else
					continue;
				if (database.Execute(sql, parameters) == 0)
					throw new DBConcurrencyException("A row of " + target + " to save was not found; it was changed or removed by another user.");
			}
			if (database.Transaction == null)
				table.AcceptChanges();
			else
				connection.Written.Add(table);
		}

		static string Parameter(Dictionary<string, object> parameters, string name, object value)
		{
			parameters[name] = value is bool flag ? (flag ? 1 : 0) : value is DBNull ? null : value;
			return name;
		}

		/// <summary>Finds the one stored row that holds the row's original values (a column read as no value is not compared).</summary>
		static string Original(string target, List<DataColumn> columns, DataRow row, Dictionary<string, object> parameters)
		{
			var conditions = new StringBuilder("1 = 1");
			for (int i = 0; i < columns.Count; i++)
				if (!(row[columns[i], DataRowVersion.Original] is DBNull))
					conditions.Append(" AND " + columns[i].ColumnName + " = " + Parameter(parameters, "@o" + i, row[columns[i], DataRowVersion.Original]));
			return "rowid = (SELECT rowid FROM " + target + " WHERE " + conditions + " LIMIT 1)";
		}
	}

	/// <summary>Runs its children in one transaction of the working set's connection: all commit or all roll back.</summary>
	public class CompositeTranWrapperAgent : CompositeAgent
	{
		public string TransactionName { get; set; }

		protected override void OnActivate()
		{
			Connections.State connection = Connections.For(EntityService.GetDefaultConnection(workingSet));
			CompanyDatabase database = connection.Database;
			if (database.Transaction != null)
			{
				base.OnActivate();
				return;
			}
			database.BeginTransaction();
			try
			{
				base.OnActivate();
				database.Commit();
			}
			catch
			{
				database.Rollback();
				connection.Written.Clear();
				throw;
			}
			foreach (DataTable table in connection.Written)
				table.AcceptChanges();
			connection.Written.Clear();
		}
	}
}

// Example start: runs payroll service commands on a company folder the way the host's screens call
// them (a ServiceProxy on the folder's connection, PR_Entity_Commands registered as the payroll's
// agent factory) and prints the tables and values that come back. Several commands run in turn on
// one connection, each getting the inputs and what the earlier ones handed back; Table.Column=value
// sets that column in the first row of the table of a data set handed back (to try an update);
// an input named ...Connection=<folder> is a further connection (as TimeWorkedConnection).
// A missing folder is made from the sample scripts.
// Usage: EntityCommands <company folder> <Service:Command> [@name=value ...] [Table.Column=value ...] [<Service:Command> ...] [ReturnName ...]
// (the names handed back are PRData unless others are given)
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using Sage.AOF;
using Sage.Business.CRE.Payroll;
using Sage.Business.CRE.SetupCentral;
using Sage.Data.AOF;
using Sage.Data.CRE;

static class Program
{
	static int Main(string[] args)
	{
		if (args.Length < 2)
		{
			Console.Error.WriteLine("Usage: EntityCommands <company folder> <Service:Command> [@name=value ...] [Table.Column=value ...] [<Service:Command> ...] [ReturnName ...]");
			return 2;
		}
		if (!Directory.Exists(args[0]))
			SampleCompany.Create(args[0]);
		CRESessionFactory.GetCRESession().CompanyDataFolder = Path.GetFullPath(args[0]);
		ServiceRegistry.Register("PR_Entity_Commands", new PRAgentFactory());

		string[] names = args.Skip(1).Where(a => !a.Contains("=") && !a.Contains(":")).DefaultIfEmpty("PRData").ToArray();
		var values = new Hashtable();
		foreach (string input in args.Skip(1).Where(a => a.Contains("=") && !a.Substring(0, a.IndexOf('=')).Contains(".")))
			values[input.Substring(0, input.IndexOf('='))] = input.Substring(0, input.IndexOf('=')).EndsWith("Connection")
				? new ConnectionInfo(input.Substring(input.IndexOf('=') + 1)) : (object)input.Substring(input.IndexOf('=') + 1);
		using (var connection = new ConnectionInfo(args[0]))
			foreach (string arg in args.Skip(1).Where(a => a.Contains("=") ? a.Substring(0, a.IndexOf('=')).Contains(".") : a.Contains(":")))
			{
				int eq = arg.IndexOf('=');
				string[] cell = eq < 0 ? null : arg.Substring(0, eq).Split('.');
				if (cell != null)
				{
					DataTable table = values.Values.OfType<DataSet>().Select(s => s.Tables[cell[0]]).FirstOrDefault(t => t != null);
					if (table == null)
					{
						Console.Error.WriteLine("No table " + cell[0] + " handed back (name its data set among the names to hand back)");
						return 2;
					}
					table.Rows[0][cell[1]] = arg.Substring(eq + 1);
				}
				else
				{
					Console.WriteLine("== " + arg);
					Hashtable result = new ServiceProxy(connection, arg).ExecuteAndReturn(arg, values, names);
					if (result == null)
						return 1;
					foreach (DictionaryEntry value in result)
					{
						if (value.Value is DataSet || !Equals(values[value.Key], value.Value))
							Print((string)value.Key, value.Value);
						values[value.Key] = value.Value;
					}
				}
			}
		return 0;
	}

	static void Print(string name, object value)
	{
		if (value is DataSet set)
			foreach (DataTable table in set.Tables)
				Print(name + "." + table.TableName, table);
		else if (value is DataTable table)
		{
			Console.WriteLine(name + " (" + table.Rows.Count + " rows)");
			Console.WriteLine("  " + string.Join("\t", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName + (c.ReadOnly ? "(read-only)" : ""))));
			foreach (DataRow row in table.Rows)
				Console.WriteLine("  " + string.Join("\t", row.ItemArray.Select(v => v is DateTime d ? d.ToString("yyyy-MM-dd") : Convert.ToString(v))));
		}
		else
			Console.WriteLine(name + " = " + value);
	}
}

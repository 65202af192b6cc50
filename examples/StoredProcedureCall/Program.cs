// Example start: calls one stored procedure by name on a company folder, the way the data engine
// calls it (a "call tspath://shared/..." string with a bridge over the folder's connection), and
// prints the rows and the count that come back. A missing folder is made from the sample scripts.
// Usage: StoredProcedureCall <company folder> <procedure> [value ...]
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Sage.Data.CRE;
using Sage.ExternalDataAccess.StoredProcedureExecution;

static class Program
{
	static int Main(string[] args)
	{
		if (args.Length < 2)
		{
			Console.Error.WriteLine("Usage: StoredProcedureCall <company folder> <procedure> [value ...]");
			return 2;
		}
		if (!Directory.Exists(args[0]))
			SampleCompany.Create(args[0]);
		var method = typeof(Sage.Data.CRE.Payroll.StoredProcedures).GetMethod(args[1]);
		if (method == null)
		{
			Console.Error.WriteLine("No stored procedure " + args[1]);
			return 2;
		}
		var names = method.GetParameters().Where(p => p.Name.StartsWith("__param")).ToList();
		var values = new Dictionary<string, object>();
		for (int i = 0; i < names.Count; i++)
			values["@" + names[i].Name.Substring(7)] = i + 2 < args.Length ? args[i + 2] : null;
		string call = "call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;" + args[1] + " "
			+ string.Join(", ", names.Select(p => "[!" + p.ParameterType.Name + ":" + p.Name.Substring(7) + ":Default:@" + p.Name.Substring(7) + "]"));
		using (var database = CompanyDatabase.Open(args[0]))
		{
			object result = StoredProcedureCaller.Call(call, database, values, out int count);
			DataTable table = result is DataSet set ? set.Tables[0] : (DataTable)result;
			if (table != null)
			{
				Console.WriteLine(string.Join("\t", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
				foreach (DataRowView row in table.DefaultView)
					Console.WriteLine(string.Join("\t", row.Row.ItemArray.Select(v => v is DateTime d ? d.ToString("yyyy-MM-dd") : Convert.ToString(v))));
			}
			Console.WriteLine("recordsaffected: " + count);
		}
		return 0;
	}
}

using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using Sage.AOF;
using Sage.Business.CRE.Payroll;
using Sage.Data.AOF;
using Sage.Data.CRE;
using Xunit;

// The host has one company session per process (CRESessionFactory), which these tests point at their own folders.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BusinessLayer.Tests
{
	/// <summary>A sample company folder that the company session names, PR_Entity_Commands registered as the host does, and a connection to the folder.</summary>
	public abstract class CompanyFolderTests : IDisposable
	{
		protected readonly string folder = Path.Combine(Path.GetTempPath(), "prbl-" + Guid.NewGuid().ToString("N"));
		protected readonly ConnectionInfo connection;

		protected CompanyFolderTests()
		{
			SampleCompany.Create(folder);
			CRESessionFactory.GetCRESession().CompanyDataFolder = folder;
			ServiceRegistry.Register("PR_Entity_Commands", new PRAgentFactory());
			connection = new ConnectionInfo(folder);
		}

		public void Dispose()
		{
			connection.Dispose();
			Directory.Delete(folder, true);
		}

		/// <summary>Runs a PR_Entity_Commands command with its inputs given as name, value, ...</summary>
		protected static Hashtable Run(IConnectionInfo on, string command, params object[] inputs)
		{
			var values = new Hashtable();
			for (int i = 0; i < inputs.Length; i += 2)
				values[inputs[i]] = inputs[i + 1];
			return new EntityService(on).ExecuteAndReturn("PR_Entity_Commands:" + command, values,
				new[] { "PRData", "MissingRequiredFieldsCount", "PRTaxStatusCount", "PRPayIDs", "ApplicationInstalled", "PREmployeeDeductionsCount" });
		}

		protected Hashtable Run(string command, params object[] inputs) => Run(connection, command, inputs);

		protected DataTable Get(string command, string table, params object[] inputs) => ((DataSet)Run(command, inputs)["PRData"]).Tables[table];

		/// <summary>The message of the rule an edit breaks.</summary>
		protected static string Refusal(Action edit) => Assert.IsType<RowColumnException>(Record.Exception(edit)).Message;

		protected static void InCulture(string name, Action action)
		{
			CultureInfo before = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
			try { action(); }
			finally { Thread.CurrentThread.CurrentCulture = before; }
		}
	}
}

// Stand-in for the other programs that make a company's data files: builds a company data
// folder from SQL text alone (the payroll's CreatePRM / CreatePRS commands, then the other
// programs' tables and the sample rows shipped in Scripts/).
using System.IO;
using System.Reflection;

namespace Sage.Data.CRE
{
	public static class SampleCompany
	{
		public static string Script(string name)
		{
			using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name + ".sql"))
			using (var reader = new StreamReader(stream))
				return reader.ReadToEnd();
		}

		/// <summary>Creates the folder's PRM, PRS, PRX, PRT and company files with their sample rows.</summary>
		public static void Create(string folder)
		{
			Directory.CreateDirectory(folder);
			using (var database = CompanyDatabase.Open(folder))
			{
				CommandGroup commands = CommandGroup.Load("CRE_PR_DbCommands");
				commands.ExecuteNonQuery("CreatePRM", database, null);
				commands.ExecuteNonQuery("CreatePRS", database, null);
				database.Execute(Script("OtherProgramsTables"));
				database.Execute(Script("SampleRows"));
			}
		}
	}
}

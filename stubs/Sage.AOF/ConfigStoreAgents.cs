// Stand-in for the host's configuration store of a company (its "DLC config file") and the agents
// that read and write it: values kept per (file abbreviation, update id) while that data file does
// not exist yet. The store is the XML file CustomFileConfig.xml in the company data folder.
using System;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Sage.AOF;
using Sage.Data.CRE;

namespace Sage.Data.AOF
{
	/// <summary>The configuration store of a company data folder.</summary>
	internal class CustomFileConfigStore
	{
		readonly string path;

		internal CustomFileConfigStore(IConnectionInfo connection)
		{
			path = Path.Combine(connection.CompanyDataFolder, "CustomFileConfig.xml");
		}

		XDocument Load() => File.Exists(path) ? XDocument.Load(path) : new XDocument(new XElement("CustomFileConfig"));

		internal XElement Entry(XDocument document, string fileAbbreviation, string updateId)
		{
			return document.Root.Elements("Entry").FirstOrDefault(e => (string)e.Attribute("File") == fileAbbreviation && (string)e.Attribute("UpdateID") == updateId);
		}

		/// <summary>The stored value of a column; null when none is stored.</summary>
		internal string Read(string fileAbbreviation, string updateId, string column)
		{
			return (string)Entry(Load(), fileAbbreviation, updateId)?.Elements("Value").FirstOrDefault(v => (string)v.Attribute("Name") == column);
		}

		internal void Write(string fileAbbreviation, string updateId, DataRow row)
		{
			XDocument document = Load();
			Entry(document, fileAbbreviation, updateId)?.Remove();
			var entry = new XElement("Entry", new XAttribute("File", fileAbbreviation), new XAttribute("UpdateID", updateId));
			foreach (DataColumn column in row.Table.Columns)
				if (!(row[column] is DBNull))
					entry.Add(new XElement("Value", new XAttribute("Name", column.ColumnName),
						row[column] is DateTime date ? date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : Convert.ToString(row[column], CultureInfo.InvariantCulture)));
			document.Root.Add(entry);
			document.Save(path);
		}
	}

	/// <summary>Builds the one-row table DataSetName.DataTableName of Columns from the values in the configuration store.</summary>
	public class CustomFileConfigLoaderAgent : Agent
	{
		public string SourceTableName { get; set; }
		public string DataSetName { get; set; }
		public string DataTableName { get; set; }
		public string FileAbbreviation { get; set; }
		public string UpdateID { get; set; }
		public string DomainServiceDataSetName { get; set; }
		public string DomainServiceDataTableName { get; set; }
		public StringCollection Columns { get; } = new StringCollection();

		protected override void OnActivate()
		{
			IConnectionInfo connection = EntityService.GetDefaultConnection(workingSet);
			CompanyDatabase database = Connections.For(connection).Database;
			// The columns are typed from the source table where its data file exists, else text.
			var metadata = database.TableExists(SourceTableName)
				? database.GetColumns(SourceTableName).ToDictionary(c => c.Name, c => c.Type, StringComparer.OrdinalIgnoreCase)
				: null;
			var store = new CustomFileConfigStore(connection);
			var table = new DataTable(DataTableName);
			DataRow row = table.NewRow();
			foreach (string column in Columns)
			{
				string type = null;
				metadata?.TryGetValue(column, out type);
				Type clrType = type == null ? typeof(string) : CompanyDatabase.ClrType(type);
				table.Columns.Add(column, clrType);
				string value = store.Read(FileAbbreviation, UpdateID, column);
				if (value != null)
					row[column] = Convert.ChangeType(value, clrType, CultureInfo.InvariantCulture);
			}
			table.Rows.Add(row);
			table.AcceptChanges();
			CommandAgent.StoreTable(workingSet, DataSetName, table);
		}
	}

	/// <summary>Saves the row of DataSetName.DataTableName in the configuration store.</summary>
	public class CustomFileConfigUpdaterAgent : Agent
	{
		public string DataSetName { get; set; }
		public string DataTableName { get; set; }
		public string FileAbbreviation { get; set; }
		public string UpdateID { get; set; }
		public string DomainServiceName { get; set; }
		public string GetCommand { get; set; }
		public string UpdateCommand { get; set; }
		public string DomainServiceDataSetName { get; set; }
		public string DomainServiceDataTableName { get; set; }

		protected override void OnActivate()
		{
			DataTable table = CommandAgent.FindTable(workingSet, DataSetName, DataTableName);
			DataRow row = table?.Rows.Cast<DataRow>().FirstOrDefault(r => r.RowState != DataRowState.Deleted);
			if (row == null)
				return;
			new CustomFileConfigStore(EntityService.GetDefaultConnection(workingSet)).Write(FileAbbreviation, UpdateID, row);
			table.AcceptChanges();
		}
	}
}

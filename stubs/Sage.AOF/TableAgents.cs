// Stand-in for the host's shared table agents (read-only columns, values linked or prefilled from
// the general ledger's tables in the working set, change logs) and its activity log writer, which
// appends to ActivityLog.txt in the company data folder.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Sage.AOF;
using Sage.Data.AOF;

namespace Sage.CRE.GeneralLedger.Public
{
	/// <summary>The names under which the general ledger puts its tables and columns in a working set.</summary>
	public static class GLServiceConstants
	{
		public const string AccountsTableName = "GLAccounts";
		public const string IntercompanyAccountsTableName = "GLIntercompanyAccounts";
		public const string IntercompanyPayableBaseAccount = "PayableBaseAccount";
		public const string IntercompanyReceivableBaseAccount = "ReceivableBaseAccount";
	}
}

namespace Sage.Logging
{
	public enum LogType
	{
		PayrollTimeEntryChanged,
	}

	public enum LogSeverity
	{
		Info,
	}
}

namespace Sage.Business.Shared
{
	using Sage.Logging;

	/// <summary>Makes the listed columns of a table (in DataSetWorkingSetName, or directly in the working set) read-only.</summary>
	public class ReadOnlyColumnsAgent : Agent
	{
		public string DataSetWorkingSetName { get; set; }
		public string DataTableName { get; set; }
		public StringCollection ReadOnlyColumns { get; } = new StringCollection();

		protected override void OnActivate()
		{
			DataTable table = CommandAgent.FindTable(workingSet, DataSetWorkingSetName, DataTableName);
			if (table != null)
				foreach (string column in ReadOnlyColumns)
					if (table.Columns.Contains(column))
						table.Columns[column].ReadOnly = true;
		}
	}

	/// <summary>
	/// Links columns of the source table (in the working set) with the destination table:
	/// ColumnMappingTable maps a source column to a destination column. The source columns are
	/// filled from the destination, and later edits of them are copied to the destination.
	/// </summary>
	public class TableColumnFieldPropagateAgent : Agent
	{
		public string SourceDataTableName { get; set; }
		public string DestinationDataSetWorkingSetName { get; set; }
		public string DestinationDataTableName { get; set; }
		public Hashtable ColumnMappingTable { get; set; }

		protected override void OnActivate()
		{
			DataTable source = workingSet.GetValue(SourceDataTableName) as DataTable;
			DataTable destination = CommandAgent.FindTable(workingSet, DestinationDataSetWorkingSetName, DestinationDataTableName);
			if (source == null || destination == null || source.Rows.Count == 0 || destination.Rows.Count == 0)
				return;
			foreach (DictionaryEntry map in ColumnMappingTable)
				source.Rows[0][(string)map.Key] = destination.Rows[0][(string)map.Value];
			source.ColumnChanged += (sender, e) =>
			{
				if (ColumnMappingTable.ContainsKey(e.Column.ColumnName) && destination.Rows.Count > 0)
					destination.Rows[0][(string)ColumnMappingTable[e.Column.ColumnName]] = e.ProposedValue;
			};
		}
	}

	/// <summary>
	/// Fills the blank base accounts of the header row of DataSetName.DataTableName from the general
	/// ledger's default accounts: the rows (Name, Account) of the view DataViewName in the working set,
	/// or else of table GLFullAccountsDataTableName. DataMapper maps an account name to a column.
	/// </summary>
	public class PrefillHeaderBaseAccountsAgent : Agent
	{
		const string NameColumn = "Name";
		const string AccountColumn = "Account";

		public Hashtable DataMapper { get; set; }
		public string DataSetName { get; set; }
		public string DataTableName { get; set; }
		public string DataViewName { get; set; }
		public string GLFullAccountsDataTableName { get; set; }

		protected override void OnActivate()
		{
			DataView accounts = workingSet.GetValue(DataViewName) as DataView ?? (workingSet.GetValue(GLFullAccountsDataTableName) as DataTable)?.DefaultView;
			DataTable header = CommandAgent.FindTable(workingSet, DataSetName, DataTableName);
			if (accounts == null || header == null)
				return;
			if (header.Rows.Count == 0)
				header.Rows.Add(header.NewRow());
			DataRow row = header.Rows[0];
			foreach (DictionaryEntry map in DataMapper)
			{
				string column = (string)map.Value;
				DataRowView account = accounts.Cast<DataRowView>().FirstOrDefault(a => Convert.ToString(a[NameColumn]) == (string)map.Key);
				if (account != null && header.Columns.Contains(column) && Convert.ToString(row[column]).Trim().Length == 0)
					row[column] = account[AccountColumn];
			}
		}
	}

	/// <summary>
	/// Logs the changed Columns of the changed rows of DataSetName.DataTableName (old and new values,
	/// each row named by its RowHeadingColumns): the text under ReturnParamName, the detail table
	/// under ReturnParamNameDetail and its style sheet id (the source table) under ReturnParamNameDetailStyleSheetId.
	/// </summary>
	public class TableChangeLogBuilderAgent : Agent
	{
		public TableChangeLogBuilderAgent(string instanceName)
		{
			InstanceName = instanceName;
		}

		public string DataSetName { get; set; }
		public string DataTableName { get; set; }
		public string SourceTableName { get; set; }
		public string Description { get; set; }
		public string ReturnParamName { get; set; }
		public string ReturnParamNameDetail { get; set; }
		public string ReturnParamNameDetailStyleSheetId { get; set; }
		public StringCollection RowHeadingColumns { get; } = new StringCollection();
		public StringCollection Columns { get; } = new StringCollection();

		protected override void OnActivate()
		{
			var detail = new DataTable("ChangeLogDetail");
			detail.Columns.Add("Row");
			detail.Columns.Add("Column");
			detail.Columns.Add("OldValue");
			detail.Columns.Add("NewValue");
			DataTable table = CommandAgent.FindTable(workingSet, DataSetName, DataTableName);
			var text = new StringBuilder();
			foreach (DataRow row in table == null ? new DataRow[0] : table.Rows.Cast<DataRow>().Where(r => r.RowState == DataRowState.Modified))
			{
				string heading = string.Join(" ", RowHeadingColumns.Cast<string>().Select(c => Convert.ToString(row[c]).Trim()));
				foreach (string column in Columns)
					if (!Equals(row[column, DataRowVersion.Original], row[column, DataRowVersion.Current]))
					{
						detail.Rows.Add(heading, column, row[column, DataRowVersion.Original], row[column, DataRowVersion.Current]);
						text.AppendLine(heading + ": " + column + " " + row[column, DataRowVersion.Original] + " -> " + row[column, DataRowVersion.Current]);
					}
			}
			workingSet.SetValue(ReturnParamName, text.Length == 0 ? "" : Description + Environment.NewLine + text);
			workingSet.SetValue(ReturnParamNameDetail, detail);
			workingSet.SetValue(ReturnParamNameDetailStyleSheetId, SourceTableName);
		}
	}

	/// <summary>Appends the log text (and its detail rows) under the given keys to the company's activity log, when there is any.</summary>
	public class SolvinorLogWriterAgent : Agent
	{
		public SolvinorLogWriterAgent(string instanceName)
		{
			InstanceName = instanceName;
		}

		public string LogWorkingSetKey { get; set; }
		public string LogDetailWorkingSetKey { get; set; }
		public string LogDetailStyleSheetWorkingSetKey { get; set; }
		public LogType LogType { get; set; }
		public LogSeverity LogSeverity { get; set; }

		protected override void OnActivate()
		{
			string log = workingSet.GetValue(LogWorkingSetKey) as string;
			if (string.IsNullOrEmpty(log))
				return;
			var entry = new StringBuilder().AppendLine(DateTime.Now.ToString("s") + "\t" + LogType + "\t" + LogSeverity + "\t" + workingSet.GetValue(LogDetailStyleSheetWorkingSetKey)).Append(log);
			if (workingSet.GetValue(LogDetailWorkingSetKey) is DataTable detail)
				foreach (DataRow row in detail.Rows)
					entry.AppendLine("\t" + string.Join("\t", row.ItemArray));
			File.AppendAllText(Path.Combine(EntityService.GetDefaultConnection(workingSet).CompanyDataFolder, "ActivityLog.txt"), entry.ToString());
		}
	}
}

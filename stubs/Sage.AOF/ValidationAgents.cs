// Stand-in for the host's validation agents and metadata loader: rules read from the data
// dictionary of the company (CompanyDatabase.GetColumns), checked on edits (event validators) or
// before a save (table validators). A broken rule is posted as a RowColumnException on the
// process "Validator" message board and thrown.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.Linq;
using Sage.Data.AOF;
using Sage.Data.CRE;

namespace Sage.AOF
{
	/// <summary>The metadata rules of SourceTableName for the table DataSetName.DataTableName.</summary>
	public abstract class MetaDataValidatorAgent : Agent
	{
		internal Dictionary<string, ColumnInfo> columns;

		protected MetaDataValidatorAgent()
		{
		}

		protected MetaDataValidatorAgent(string sourceTableName, string dataSetName, string dataTableName)
		{
			SourceTableName = sourceTableName;
			DataSetName = dataSetName;
			DataTableName = dataTableName;
		}

		public string SourceTableName { get; set; }
		public string DataSetName { get; set; }
		public string DataTableName { get; set; }
		public StringCollection AdditionalRequiredFields { get; } = new StringCollection();
		/// <summary>Column → whether it may hold negative values, instead of the metadata's answer.</summary>
		public Hashtable SignedNumericOverrides { get; } = new Hashtable();
		/// <summary>Column → the largest value it may hold (text).</summary>
		public Hashtable MaximumValueOverrides { get; } = new Hashtable();

		/// <summary>Loads the rules and gives the table; null when the working set has no such table.</summary>
		internal DataTable Prepare()
		{
			columns = Metadata.Columns(workingSet, SourceTableName);
			return CommandAgent.FindTable(workingSet, DataSetName, DataTableName);
		}

		/// <summary>The rule a value of a column breaks; null when it keeps them all.</summary>
		internal string Check(string column, object value)
		{
			bool empty = value == null || value is DBNull || value.ToString().Trim().Length == 0;
			if (empty)
				return AdditionalRequiredFields.Contains(column) || columns.TryGetValue(column, out ColumnInfo c) && c.Required ? column + " is a required entry." : null;
			if (!columns.TryGetValue(column, out ColumnInfo info))
				return null;
			if (info.Type == "TEXT" && info.Size > 0 && value.ToString().Length > info.Size)
				return column + " holds at most " + info.Size + " characters.";
			if (info.Type != "NUMERIC" && info.Type != "INTEGER")
				return null;
			if (!decimal.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal number))
				return column + " must be a number.";
			bool signed = SignedNumericOverrides.ContainsKey(column) ? (bool)SignedNumericOverrides[column] : info.Signed;
			if (number < 0 && !signed)
				return column + " cannot be negative.";
			if (info.Size > 0 && Math.Truncate(Math.Abs(number)).ToString(CultureInfo.InvariantCulture).Length > info.Size - info.Decimals)
				return column + " is too large.";
			if (MaximumValueOverrides.ContainsKey(column) && number > decimal.Parse((string)MaximumValueOverrides[column], CultureInfo.InvariantCulture))
				return column + " cannot be more than " + MaximumValueOverrides[column] + ".";
			return null;
		}
	}

	/// <summary>Checks each edit of the table against the rules, refusing a value that breaks one.</summary>
	public class MetaDataTableEventValidatorAgent : MetaDataValidatorAgent
	{
		public MetaDataTableEventValidatorAgent() { }
		public MetaDataTableEventValidatorAgent(string sourceTableName, string dataSetName, string dataTableName) : base(sourceTableName, dataSetName, dataTableName) { }

		protected override void OnActivate()
		{
			DataTable table = Prepare();
			if (table != null)
				table.ColumnChanging += (sender, e) =>
				{
					string error = Check(e.Column.ColumnName, e.ProposedValue);
					if (error != null)
						Metadata.Report(workingSet, e.Row, e.Column.ColumnName, error);
				};
		}
	}

	/// <summary>Checks the added and changed rows of the table against the rules before a save; the first broken rule stops the save.</summary>
	public class MetaDataTableValidatorAgent : MetaDataValidatorAgent
	{
		public MetaDataTableValidatorAgent() { }
		public MetaDataTableValidatorAgent(string sourceTableName, string dataSetName, string dataTableName) : base(sourceTableName, dataSetName, dataTableName) { }

		protected override void OnActivate()
		{
			DataTable table = Prepare();
			if (table == null)
				return;
			foreach (DataRow row in table.Rows)
				if (row.RowState == DataRowState.Added || row.RowState == DataRowState.Modified)
					foreach (DataColumn column in table.Columns)
					{
						string error = Check(column.ColumnName, row[column]);
						if (error != null)
							Metadata.Report(workingSet, row, column.ColumnName, error);
					}
		}
	}

	/// <summary>Reads the data dictionary of the working set's connection and reports broken rules.</summary>
	internal static class Metadata
	{
		internal static Dictionary<string, ColumnInfo> Columns(WorkingSet workingSet, string table)
		{
			CompanyDatabase database = Connections.For(EntityService.GetDefaultConnection(workingSet)).Database;
			return (table != null && database.TableExists(table) ? database.GetColumns(table) : new List<ColumnInfo>())
				.ToDictionary(c => c.Name, StringComparer.OrdinalIgnoreCase);
		}

		internal static void Report(WorkingSet workingSet, DataRow row, string column, string message)
		{
			var error = new RowColumnException(row, column, message, DataRowAction.Nothing, RowColumnException.MessageType.Cancel);
			workingSet.MessageBoard(WorkingSetScope.Process).SendMessage(new Sage.Messaging.MessageTypeDescriptor("Validator").Xml, error);
			throw error;
		}
	}
}

namespace Sage.Business.Shared
{
	using Sage.AOF;

	/// <summary>
	/// Row deletion handling of a table. With SplitDeleted the rows being removed are kept apart
	/// from the live ones: a uniqueness check does not count the stored row a deleted row stands for.
	/// </summary>
	public class RowManagementAgent : Agent
	{
		public enum RowDeletionManagement
		{
			All,
			SplitDeleted,
		}

		public string SourceTableName { get; set; }
		public string DataSet { get; set; }
		public string TableName { get; set; }
		public RowDeletionManagement ManageRowDeletion { get; set; }

		protected override void OnActivate()
		{
			DataTable table = Sage.Data.AOF.CommandAgent.FindTable(workingSet, DataSet, TableName);
			if (table != null)
				table.ExtendedProperties[typeof(RowDeletionManagement)] = ManageRowDeletion;
		}
	}

	/// <summary>
	/// Normalises the values put into a table by its metadata: text loses its surrounding blanks and
	/// a number is rounded to the decimals of its column.
	/// </summary>
	public class FormattingAgent : Agent
	{
		public string SourceTableName { get; set; }
		public string DataSetWorkingSetName { get; set; }
		public string DataTableWorkingSetName { get; set; }

		protected override void OnActivate()
		{
			DataTable table = Sage.Data.AOF.CommandAgent.FindTable(workingSet, DataSetWorkingSetName, DataTableWorkingSetName);
			if (table == null)
				return;
			Dictionary<string, ColumnInfo> columns = Metadata.Columns(workingSet, SourceTableName);
			table.ColumnChanging += (sender, e) =>
			{
				if (!columns.TryGetValue(e.Column.ColumnName, out ColumnInfo info))
					return;
				if (e.ProposedValue is string text)
					e.ProposedValue = text.Trim();
				else if (e.ProposedValue is decimal number)
					e.ProposedValue = Math.Round(number, info.Decimals);
			};
		}
	}

	/// <summary>
	/// Refuses an edit that gives a row the key of another row of the table or of a stored row: once
	/// the key segments have values, asks Service:Command for the count of stored rows with that key
	/// (row values passed by ParameterMap).
	/// </summary>
	public class UniqueIDValidationAgent : Agent
	{
		public string SourceTableName { get; set; }
		public string DataSetName { get; set; }
		public string DataTableName { get; set; }
		public string Service { get; set; }
		public string Command { get; set; }
		public string ReturnParamName { get; set; }
		/// <summary>Column → the command parameter it is passed as.</summary>
		public Hashtable ParameterMap { get; } = new Hashtable();
		public StringCollection AdditionalRequiredKeySegments { get; } = new StringCollection();
		public StringCollection KeySegments { get; } = new StringCollection();

		protected override void OnActivate()
		{
			DataTable table = Sage.Data.AOF.CommandAgent.FindTable(workingSet, DataSetName, DataTableName);
			if (table != null)
				table.ColumnChanging += Table_ColumnChanging;
		}

		void Table_ColumnChanging(object sender, DataColumnChangeEventArgs e)
		{
			var keys = ParameterMap.Keys.Cast<string>().Union(KeySegments.Cast<string>()).Union(AdditionalRequiredKeySegments.Cast<string>()).ToList();
			if (!keys.Contains(e.Column.ColumnName))
				return;
			Func<string, object> value = column => column == e.Column.ColumnName ? e.ProposedValue : e.Row[column];
			if (keys.Any(k => value(k) == null || value(k) is DBNull || value(k).ToString().Length == 0))
				return;
			if (e.Row.HasVersion(DataRowVersion.Original) && keys.All(k => Equals(value(k)?.ToString(), e.Row[k, DataRowVersion.Original].ToString())))
				return;
			bool inTable = e.Row.Table.Rows.Cast<DataRow>().Any(r => r != e.Row && r.RowState != DataRowState.Deleted && keys.All(k => Equals(r[k].ToString(), value(k).ToString())));
			// Deleted rows kept apart (RowManagementAgent.SplitDeleted) stand for stored rows that are going away.
			int removed = Equals(e.Row.Table.ExtendedProperties[typeof(RowManagementAgent.RowDeletionManagement)], RowManagementAgent.RowDeletionManagement.SplitDeleted)
				? e.Row.Table.Rows.Cast<DataRow>().Count(r => r.RowState == DataRowState.Deleted && keys.All(k => Equals(r[k, DataRowVersion.Original].ToString(), value(k).ToString())))
				: 0;
			var inputs = new Hashtable();
			foreach (DictionaryEntry map in ParameterMap)
				inputs[map.Value] = value((string)map.Key);
			if (inTable || Convert.ToInt32(Sage.Data.AOF.EntityService.Call(workingSet, Service, Command, inputs, new[] { ReturnParamName })[ReturnParamName]) - removed > 0)
				Metadata.Report(workingSet, e.Row, e.Column.ColumnName, "This ID is already in use.");
		}
	}
}

namespace Sage.Business.Shared.GovernmentFields
{
	using Sage.AOF;

	/// <summary>Checks US bank routing (ABA) numbers: nine digits whose weighted sum 3,7,1 is a multiple of ten.</summary>
	public class GovernmentFieldValidation
	{
		public string ErrorInfo { get; private set; }

		public bool IsValidBankRoutingNumber(long routingNumber)
		{
			string digits = routingNumber.ToString(CultureInfo.InvariantCulture).PadLeft(9, '0');
			if (routingNumber <= 0 || digits.Length != 9)
			{
				ErrorInfo = "A bank routing number has nine digits.";
				return false;
			}
			int[] weights = { 3, 7, 1 };
			int sum = digits.Select((d, i) => (d - '0') * weights[i % 3]).Sum();
			ErrorInfo = sum % 10 == 0 ? "" : "The bank routing number's check digit is wrong.";
			return sum % 10 == 0;
		}
	}

	/// <summary>Refuses a Canadian social insurance number that is not nine digits passing the Luhn check.</summary>
	public class SocialInsuranceNumberValidationAgent : Agent
	{
		public string DataSetName { get; set; }
		public string DataTableName { get; set; }
		public StringCollection SocialInsuranceNumberColumns { get; } = new StringCollection();

		protected override void OnActivate()
		{
			DataTable table = Sage.Data.AOF.CommandAgent.FindTable(workingSet, DataSetName, DataTableName);
			if (table != null)
				table.ColumnChanging += (sender, e) =>
				{
					string sin = new string(Convert.ToString(e.ProposedValue).Where(char.IsDigit).ToArray());
					if (SocialInsuranceNumberColumns.Contains(e.Column.ColumnName) && Convert.ToString(e.ProposedValue).Trim().Length > 0
						&& (sin.Length != 9 || sin.Select((d, i) => i % 2 == 1 ? (d - '0') * 2 % 9 + ((d - '0') == 9 ? 9 : 0) : d - '0').Sum() % 10 != 0))
						Metadata.Report(workingSet, e.Row, e.Column.ColumnName, "The social insurance number is not valid.");
				};
		}
	}
}

namespace Sage.Data.MetaData
{
	/// <summary>The dictionary entry of a table: its fields by name (null for an unknown field).</summary>
	public interface IMetaDataTable
	{
		IDataField this[string fieldName] { get; }
	}

	/// <summary>The dictionary entry of a field.</summary>
	public interface IDataField
	{
		int ColumnSize { get; }
	}
}

namespace Sage.Data.AOF
{
	using Sage.Data.MetaData;

	/// <summary>Reads a table's dictionary entry from the data files of the company the session has open.</summary>
	public class MetaDataLoader
	{
		public enum ConnectionType
		{
			userDictionary,
		}

		class Table : IMetaDataTable
		{
			public Dictionary<string, ColumnInfo> Columns;
			public IDataField this[string fieldName] => Columns.TryGetValue(fieldName, out ColumnInfo c) ? new Field { ColumnSize = c.Size } : null;
		}

		class Field : IDataField
		{
			public int ColumnSize { get; set; }
		}

		/// <summary>The table's entry; null when the session has no company folder or the table does not exist.</summary>
		public IMetaDataTable GetMetaData(string tableName, ConnectionType type)
		{
			string folder = CRESessionFactory.GetCRESession().CompanyDataFolder;
			if (string.IsNullOrEmpty(folder) || !System.IO.Directory.Exists(folder))
				return null;
			using (CompanyDatabase database = CompanyDatabase.Open(folder))
				return database.TableExists(tableName)
					? new Table { Columns = database.GetColumns(tableName).ToDictionary(c => c.Name, StringComparer.OrdinalIgnoreCase) }
					: null;
		}
	}
}

// Stand-in for the WinForms agent framework's grid helpers (Sage.Windows.Forms.AOF): the control extender
// that records which table a control shows, column help, the column lookup by header, the sortable
// view a grid binds to, the numeric cell model; with the settings coordinator (Sage.AOF) and the
// sectioned ID comparer (Sage.Business.AOF) the grids name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace Sage.Windows.Forms.AOF
{
	/// <summary>
	/// Extends controls with the names that bind them: the table (TableName) a control shows, the
	/// metadata table (SourceTableName) its columns are described by, and a column and mapping name.
	/// </summary>
	[ProvideProperty("TableName", typeof(Control))]
	public class AgentControlExtender : Component, IExtenderProvider, ISupportInitialize
	{
		internal class Names
		{
			public string ColumnName, MappingName, SourceTableName, TableName;
		}

		readonly Dictionary<Control, Names> names = new Dictionary<Control, Names>();
		readonly Dictionary<string, DataTable> tables = new Dictionary<string, DataTable>(StringComparer.OrdinalIgnoreCase);

		Names For(Control control)
		{
			if (!names.TryGetValue(control, out Names found))
				names[control] = found = new Names();
			return found;
		}

		public bool CanExtend(object extendee) => extendee is Control;

		public void SetColumnName(Control control, string value) => For(control).ColumnName = value;
		public void SetMappingName(Control control, string value) => For(control).MappingName = value;
		public void SetSourceTableName(Control control, string value) => For(control).SourceTableName = value;
		public void SetTableName(Control control, string value) => For(control).TableName = value;

		public string GetSourceTableName(Control control) => For(control).SourceTableName;

		/// <summary>Records the live table the controls with its TableName show.</summary>
		public void UseDataTable(DataTable table) => tables[table.TableName] = table;

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}

	/// <summary>How a column's help topic is opened.</summary>
	public enum ColumnHelpType
	{
		Default,
		TopicID,
		HTML,
		HtmlHelp,
		WebIntelligentHelp,
		Compensation,
	}

	/// <summary>The help topic of one grid column: a page of the help file, or a major/minor topic id.</summary>
	public class ColumnHelp
	{
		public string ColumnName { get; set; }
		public string HelpFile { get; set; }
		public string HelpPage { get; set; }
		public ColumnHelpType HelpType { get; set; }
		public int MajorID { get; set; }
		public int MinorID { get; set; }
	}

	public class ColumnHelpCollection : IEnumerable
	{
		readonly List<ColumnHelp> items = new List<ColumnHelp>();

		public void AddRange(ColumnHelp[] range) => items.AddRange(range);
		public IEnumerator GetEnumerator() => items.GetEnumerator();
		internal ColumnHelp Find(string columnName) => items.FirstOrDefault(h => string.Equals(h.ColumnName, columnName, StringComparison.OrdinalIgnoreCase));
	}

	/// <summary>The help of a grid's columns (F1 on a cell opens its column's topic).</summary>
	public class GridHelp
	{
		public ColumnHelpCollection ColumnHelp { get; } = new ColumnHelpCollection();
		public string HelpFile { get; set; }
	}

	public enum GridSelectionState
	{
		NoSelection,
		RowSelected,
		ColumnSelected,
		RangeSelected,
	}

	public static class GridUtility
	{
		/// <summary>The grid column index where the bound column with this header text is now; -1 when none has it.</summary>
		public static int GetColumnIndex(GridDataBoundGrid grid, string headerText)
		{
			GridBoundColumn column = grid.GridBoundColumns.Cast<GridBoundColumn>().FirstOrDefault(c => c.HeaderText == headerText);
			return column == null ? -1 : grid.ColIndexOf(column);
		}

		/// <summary>What the selection covers: whole rows, whole columns, a range of cells, or at most the current cell.</summary>
		public static GridSelectionState CheckState(GridDataBoundGrid grid)
		{
			DataGridView view = grid.View;
			DataGridViewCell[] cells = view.SelectedCells.Cast<DataGridViewCell>().ToArray();
			if (cells.Length <= 1)
				return GridSelectionState.NoSelection;
			int columns = view.Columns.Cast<DataGridViewColumn>().Count(c => c.Visible);
			if (cells.GroupBy(c => c.RowIndex).All(row => row.Count() == columns))
				return GridSelectionState.RowSelected;
			if (cells.GroupBy(c => c.ColumnIndex).All(column => column.Count() == view.Rows.Count))
				return GridSelectionState.ColumnSelected;
			return GridSelectionState.RangeSelected;
		}
	}

	/// <summary>A numeric cell: shows its number with the style's decimal digits (CurrencyEdit), no symbol.</summary>
	public class NumericEditCellModel : GridTextBoxCellModel
	{
		public NumericEditCellModel(GridModel model) : base(model)
		{
		}

		protected internal override string FormatValue(object value, GridStyleInfo style)
		{
			if (!(value is IConvertible) || value is string || value is bool)
				return null;
			Type type = style.CellValueType ?? value.GetType();
			bool whole = type == typeof(short) || type == typeof(int) || type == typeof(long) || type == typeof(byte) || type == typeof(uint);
			int digits = whole ? 0 : style.CurrencyEdit.CurrencyDecimalDigits;
			return Convert.ToDecimal(value, CultureInfo.CurrentCulture).ToString("F" + digits, CultureInfo.CurrentCulture);
		}
	}

	/// <summary>
	/// A bindable list over a DataView. Sorting on a column given a comparer orders the rows with that
	/// comparer; other columns sort as the DataView does.
	/// </summary>
	public class SortableDataView : IBindingList, ITypedList
	{
		readonly DataView view;
		readonly Dictionary<string, IComparer> comparers = new Dictionary<string, IComparer>(StringComparer.OrdinalIgnoreCase);
		List<int> order;
		PropertyDescriptor sortProperty;
		ListSortDirection sortDirection;

		public SortableDataView(DataView view)
		{
			this.view = view;
			view.ListChanged += View_ListChanged;
		}

		public DataView UnderlyingDataView => view;

		public void SetComparer(string columnName, IComparer comparer) => comparers[columnName] = comparer;

		IBindingList Inner => view;

		void Order()
		{
			IComparer comparer = comparers[sortProperty.Name];
			int sign = sortDirection == ListSortDirection.Ascending ? 1 : -1;
			int count = view.Count;
			var rows = Enumerable.Range(0, count).Where(i => !view[i].IsNew).ToList();
			rows.Sort((a, b) => sign * comparer.Compare(view[a][sortProperty.Name], view[b][sortProperty.Name]));
			rows.AddRange(Enumerable.Range(0, count).Where(i => view[i].IsNew));
			order = rows;
		}

		void View_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (order != null)
			{
				if (e.ListChangedType == ListChangedType.ItemAdded && e.NewIndex == view.Count - 1 && view[e.NewIndex].IsNew)
					order.Add(e.NewIndex);
				else if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0 && e.NewIndex < order.Count)
					e = new ListChangedEventArgs(ListChangedType.ItemChanged, order.IndexOf(e.NewIndex));
				else
				{
					Order();
					e = new ListChangedEventArgs(ListChangedType.Reset, -1);
				}
			}
			ListChanged?.Invoke(this, e);
		}

		public object this[int index]
		{
			get => view[order != null && index < order.Count ? order[index] : index];
			set => throw new NotSupportedException();
		}

		public int Count => view.Count;
		public bool AllowNew => view.AllowNew;
		public bool AllowEdit => view.AllowEdit;
		public bool AllowRemove => view.AllowDelete;
		public bool SupportsChangeNotification => true;
		public bool SupportsSearching => Inner.SupportsSearching;
		public bool SupportsSorting => true;
		public bool IsSorted => order != null || Inner.IsSorted;
		public PropertyDescriptor SortProperty => order != null ? sortProperty : Inner.SortProperty;
		public ListSortDirection SortDirection => order != null ? sortDirection : Inner.SortDirection;
		public bool IsReadOnly => false;
		public bool IsFixedSize => false;
		public bool IsSynchronized => false;
		public object SyncRoot => this;

		public event ListChangedEventHandler ListChanged;

		public object AddNew() => Inner.AddNew();

		public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
		{
			sortProperty = property;
			sortDirection = direction;
			if (comparers.ContainsKey(property.Name))
			{
				view.Sort = "";
				Order();
				ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.Reset, -1));
			}
			else
			{
				order = null;
				Inner.ApplySort(property, direction);
			}
		}

		public void RemoveSort()
		{
			order = null;
			Inner.RemoveSort();
		}

		public void AddIndex(PropertyDescriptor property) => Inner.AddIndex(property);
		public void RemoveIndex(PropertyDescriptor property) => Inner.RemoveIndex(property);

		public int Find(PropertyDescriptor property, object key)
		{
			int found = Inner.Find(property, key);
			return order == null || found < 0 ? found : order.IndexOf(found);
		}

		public int Add(object value) => throw new NotSupportedException();
		public void Clear() => throw new NotSupportedException();
		public bool Contains(object value) => IndexOf(value) >= 0;

		public int IndexOf(object value)
		{
			for (int i = 0; i < Count; i++)
				if (Equals(this[i], value))
					return i;
			return -1;
		}

		public void Insert(int index, object value) => throw new NotSupportedException();
		public void Remove(object value) => RemoveAt(IndexOf(value));

		public void RemoveAt(int index)
		{
			if (index >= 0)
				((DataRowView)this[index]).Delete();
		}

		public void CopyTo(Array array, int index)
		{
			for (int i = 0; i < Count; i++)
				array.SetValue(this[i], index + i);
		}

		public IEnumerator GetEnumerator()
		{
			for (int i = 0; i < Count; i++)
				yield return this[i];
		}

		public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) => ((ITypedList)view).GetItemProperties(listAccessors);
		public string GetListName(PropertyDescriptor[] listAccessors) => ((ITypedList)view).GetListName(listAccessors);
	}
}

namespace Sage.AOF
{
	/// <summary>
	/// Keeps per-user screen settings (such as grid column layouts) in a bucket, read from and saved to
	/// a file of the user's application data.
	/// </summary>
	public class SettingsCoordinator
	{
		Dictionary<string, string> settings;

		public string BucketName { get; set; }

		string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PayrollSettings",
			Regex.Replace(BucketName ?? "Default", @"[^\w.-]", "_") + ".settings");

		Dictionary<string, string> Settings
		{
			get
			{
				if (settings == null)
				{
					settings = new Dictionary<string, string>();
					if (File.Exists(FilePath))
						foreach (string line in File.ReadAllLines(FilePath).Where(l => l.Contains("=")))
							settings[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
				}
				return settings;
			}
		}

		internal string GetSetting(string key) => Settings.TryGetValue(key, out string value) ? value : null;

		internal void SetSetting(string key, string value) => Settings[key] = value;

		/// <summary>Writes the bucket's settings.</summary>
		public void SaveSettings()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			File.WriteAllLines(FilePath, Settings.Select(s => s.Key + "=" + s.Value).ToArray());
		}
	}
}

namespace Sage.Business.AOF
{
	/// <summary>
	/// Compares IDs section by section: runs of digits by their number, other runs as text without
	/// regard to case ("2" before "10", "A-9" before "A-10").
	/// </summary>
	public class SectionedComparer : IComparer
	{
		static readonly Regex section = new Regex(@"\d+|\D+");

		public int Compare(object x, object y)
		{
			string a = x is DBNull || x == null ? "" : Convert.ToString(x).Trim();
			string b = y is DBNull || y == null ? "" : Convert.ToString(y).Trim();
			MatchCollection left = section.Matches(a), right = section.Matches(b);
			for (int i = 0; i < Math.Min(left.Count, right.Count); i++)
			{
				string l = left[i].Value, r = right[i].Value;
				int result = char.IsDigit(l[0]) && char.IsDigit(r[0])
					? decimal.Parse(l).CompareTo(decimal.Parse(r))
					: string.Compare(l, r, StringComparison.OrdinalIgnoreCase);
				if (result != 0)
					return result;
			}
			return left.Count.CompareTo(right.Count);
		}
	}
}

// Stand-in for the grid control library's model side (Syncfusion.Windows.Forms.Grid): bound columns, the
// grid model with its cell models, column widths and per-cell style query, the current cell and the
// data binder, as far as the employee grids and the setup wizard call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
	/// <summary>A grid column bound by <see cref="MappingName"/> to a column of the data source.</summary>
	public class GridBoundColumn
	{
		string headerText;

		public string HeaderText
		{
			get => headerText;
			set
			{
				headerText = value;
				if (ViewColumn != null)
					ViewColumn.HeaderText = value;
			}
		}

		public string MappingName { get; set; }
		public bool ReadOnly { get; set; }
		public GridStyleInfo StyleInfo { get; } = new GridStyleInfo();
		public object Tag { get; set; }

		/// <summary>The column showing this one while the grid is bound.</summary>
		internal DataGridViewColumn ViewColumn { get; set; }
	}

	/// <summary>The grid's bound columns, in their designed order.</summary>
	public class GridBoundColumnsCollection : IEnumerable
	{
		readonly List<GridBoundColumn> columns = new List<GridBoundColumn>();
		readonly GridDataBoundGrid grid;

		internal GridBoundColumnsCollection(GridDataBoundGrid grid)
		{
			this.grid = grid;
		}

		public void AddRange(GridBoundColumn[] range)
		{
			columns.AddRange(range);
			grid.ColumnsChanged();
		}

		public void Remove(GridBoundColumn column)
		{
			columns.Remove(column);
			grid.ColumnsChanged();
		}

		public bool Contains(GridBoundColumn column) => columns.Contains(column);

		public IEnumerator GetEnumerator() => columns.GetEnumerator();
	}

	public class GridModelOptions
	{
		public bool AllowDragSelectedCols { get; set; }
	}

	/// <summary>The cell models by cell type name.</summary>
	public class GridCellModelCollection
	{
		readonly Dictionary<string, GridCellModelBase> models = new Dictionary<string, GridCellModelBase>(StringComparer.OrdinalIgnoreCase);

		public void Add(string name, GridCellModelBase model) => models[name] = model;

		public GridCellModelBase this[string name] => models.TryGetValue(name ?? "TextBox", out GridCellModelBase model)
			? model
			: throw new InvalidOperationException("No cell model is registered for cell type " + name);
	}

	/// <summary>Sets column widths by grid column index.</summary>
	public class GridColWidthsIndexer
	{
		readonly GridDataBoundGrid grid;

		internal GridColWidthsIndexer(GridDataBoundGrid grid)
		{
			this.grid = grid;
		}

		public int this[int colIndex]
		{
			set
			{
				if (grid.ViewColumnAt(colIndex) is DataGridViewColumn column)
				{
					column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
					column.Width = Math.Max(2, value);
				}
			}
		}
	}

	/// <summary>
	/// The grid's model: row 0 is the header, data rows run from 1, and while the list takes new rows the
	/// last row (index <see cref="RowCount"/>) is the append row. Column 0 is the row header.
	/// </summary>
	public class GridModel
	{
		readonly GridDataBoundGrid grid;

		internal GridModel(GridDataBoundGrid grid)
		{
			this.grid = grid;
			ColWidths = new GridColWidthsIndexer(grid);
			foreach (string name in new[] { "TextBox", "MonthCalendar" })
				CellModels.Add(name, new GridTextBoxCellModel(this));
			CellModels.Add("CheckBox", new GridCheckBoxCellModel(this));
			CellModels.Add("ComboBox", new GridComboBoxCellModel(this));
		}

		public GridModelOptions Options { get; } = new GridModelOptions();
		public GridCellModelCollection CellModels { get; } = new GridCellModelCollection();
		public GridColWidthsIndexer ColWidths { get; }

		/// <summary>The index of the last row.</summary>
		public int RowCount => grid.View.Rows.Count;

		/// <summary>No batch update is ever begun on this grid.</summary>
		public bool Updating => false;

		public void CancelUpdate()
		{
		}

		/// <summary>The style of a cell with its value, after every QueryCellInfo handler has run.</summary>
		public GridStyleInfo this[int rowIndex, int colIndex] => grid.GetCellStyle(rowIndex, colIndex);

		/// <summary>Raised for each cell when it is drawn, edited or read through the indexer.</summary>
		public event GridQueryCellInfoEventHandler QueryCellInfo;

		internal void RaiseQueryCellInfo(GridQueryCellInfoEventArgs e) => QueryCellInfo?.Invoke(this, e);
	}

	/// <summary>The renderer of the current cell: the value its editor holds.</summary>
	public class GridCellRendererBase
	{
		readonly GridDataBoundGrid grid;

		internal GridCellRendererBase(GridDataBoundGrid grid)
		{
			this.grid = grid;
		}

		/// <summary>The editor's value while the cell is edited (a drop-down gives the value of the chosen entry), else the cell's value.</summary>
		public object ControlValue
		{
			get
			{
				DataGridView view = grid.View;
				if (view.EditingControl is GridComboEditor combo)
					return combo.SelectedChoice?.Value ?? (object)combo.Text;
				if (view.IsCurrentCellInEditMode && view.EditingControl != null)
					return view.EditingControl.Text;
				return view.CurrentCell?.Value;
			}
		}
	}

	/// <summary>The current cell in grid coordinates.</summary>
	public class GridCurrentCell
	{
		readonly GridDataBoundGrid grid;

		internal GridCurrentCell(GridDataBoundGrid grid)
		{
			this.grid = grid;
			Renderer = new GridCellRendererBase(grid);
		}

		public bool HasCurrentCell => grid.View.CurrentCell != null;
		public int RowIndex => grid.View.CurrentCell == null ? -1 : grid.View.CurrentCell.RowIndex + 1;
		public int ColIndex => grid.View.CurrentCell == null ? -1 : grid.View.CurrentCell.OwningColumn.DisplayIndex + 1;
		public bool IsEditing => grid.View.IsCurrentCellInEditMode;
		public GridCellRendererBase Renderer { get; }
	}

	/// <summary>Binds the grid to its list: the position of the current row and whether it is being edited.</summary>
	public class GridModelDataBinder
	{
		readonly GridDataBoundGrid grid;
		bool wasEditing;

		internal GridModelDataBinder(GridDataBoundGrid grid)
		{
			this.grid = grid;
		}

		/// <summary>The current row's position in the bound list; -1 when there is none.</summary>
		public int CurrentPosition => grid.View.CurrentCell?.RowIndex ?? -1;

		/// <summary>Whether the current row is the append row (or a row just started there).</summary>
		public bool IsAppendRow => grid.View.CurrentRow != null
			&& (grid.View.CurrentRow.IsNewRow || (grid.ItemAt(grid.View.CurrentRow.Index) as DataRowView)?.IsNew == true);

		/// <summary>Whether the current row holds changes not yet ended.</summary>
		public bool IsEditing => grid.View.CurrentRow != null
			&& (grid.View.IsCurrentCellDirty || grid.View.IsCurrentRowDirty
				|| grid.ItemAt(grid.View.CurrentRow.Index) is DataRowView row && (row.IsEdit || row.IsNew));

		public event EventHandler EditModeChanged;

		internal void CheckEditMode()
		{
			bool editing = IsEditing;
			if (editing != wasEditing)
			{
				wasEditing = editing;
				EditModeChanged?.Invoke(this, EventArgs.Empty);
			}
		}
	}
}

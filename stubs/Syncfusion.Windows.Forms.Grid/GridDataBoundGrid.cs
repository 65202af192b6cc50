// Stand-in for the grid control library's data-bound grid (Syncfusion.Windows.Forms.Grid.GridDataBoundGrid):
// a plain WinForms DataGridView shows the bound columns of the list, in grid coordinates (row 0 the
// header, data rows from 1, the append row last; column 0 the row header). Each cell's style comes
// from its column's StyleInfo and the QueryCellInfo handlers, when it is drawn, edited or read. Typed
// values are checked (number, range, value type) and converted before they reach the row; a rule the
// row's table breaks while a value or the row is committed keeps the user on the cell with its message.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Sage.Windows.Forms.SyncfusionExtensions;

[assembly: InternalsVisibleTo("Sage.Windows.Forms.AOF")]

namespace Syncfusion.Windows.Forms.Grid
{
	/// <summary>A rule broken by a value or row the user entered, at a cell in grid coordinates.</summary>
	internal class GridValidationErrorEventArgs : EventArgs
	{
		public int RowIndex;
		public int ColIndex;
		public string Message;
		public Exception Exception;
		public bool Handled;
	}

	public class GridDataBoundGrid : Control, ISupportInitialize
	{
		readonly DataGridView view;
		object dataSource;
		IList list;
		// Rows started in the append row, with their values then (see PruneAppended).
		readonly Dictionary<DataRow, object[]> appended = new Dictionary<DataRow, object[]>();
		GridControllerOptions controllerOptions;
		// Set while the current cell moves, so one move leaves its row once.
		bool leaving;
		// Set when an edit ends in the row Mono's view still counts as its new row (see RowLeavingView).
		bool newRowEditEnded;

		public GridDataBoundGrid()
		{
			view = new RowLeavingView(this)
			{
				Dock = DockStyle.Fill,
				AutoGenerateColumns = false,
				AllowUserToDeleteRows = false,
				AllowUserToResizeColumns = false,
				AllowUserToOrderColumns = false,
				EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2,
				SelectionMode = DataGridViewSelectionMode.RowHeaderSelect,
				BackgroundColor = SystemColors.Window,
			};
			Model = new GridModel(this);
			GridBoundColumns = new GridBoundColumnsCollection(this);
			CurrentCell = new GridCurrentCell(this);
			Binder = new GridModelDataBinder(this);
			BindingContext = new BindingContext();
			Controls.Add(view);

			view.CellFormatting += View_CellFormatting;
			view.CellBeginEdit += View_CellBeginEdit;
			view.DataError += View_DataError;
			view.CellEndEdit += (s, e) => { newRowEditEnded = e.RowIndex == view.NewRowIndex; Binder.CheckEditMode(); };
			view.CellValueChanged += (s, e) => Binder.CheckEditMode();
			view.CurrentCellDirtyStateChanged += View_CurrentCellDirtyStateChanged;
			view.EditingControlShowing += View_EditingControlShowing;
			view.CellEnter += (s, e) => CurrentCellActivating?.Invoke(this, new GridCurrentCellActivatingEventArgs(e.RowIndex + 1, view.Columns[e.ColumnIndex].DisplayIndex + 1));
			view.CurrentCellChanged += (s, e) => { CurrentCellMoved?.Invoke(this, new GridCurrentCellMovedEventArgs()); Binder.CheckEditMode(); if (appended.Count > 0 && IsHandleCreated) BeginInvoke((Action)PruneAppended); };
			view.RowValidating += View_RowValidating;
			// The form's validation (and the focus leaving the grid) ends the current cell's edit and leaves
			// the current row, as a runtime that raises RowValidating there does; a refusal cancels it, with the
			// focus back on the view (Mono leaves it on the editor that EndEdit takes away).
			view.Validating += (s, e) => { e.Cancel = view.IsCurrentCellInEditMode && !view.EndEdit() || !LeaveRow(view.CurrentCellAddress.Y); if (e.Cancel) view.Focus(); };
			view.RowValidated += (s, e) => Binder.CheckEditMode();
			// The Delete key deletes the selected rows as the row command does (through the bound list,
			// with RowsDeleting and RowsDeleted, which Mono's own Delete key handling does not raise).
			view.KeyDown += (s, e) =>
			{
				if (e.KeyCode != Keys.Delete || !view.AllowUserToDeleteRows || view.IsCurrentCellInEditMode || view.SelectedRows.Count == 0)
					return;
				foreach (DataGridViewRow row in view.SelectedRows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).OrderByDescending(r => r.Index).ToList())
					DeleteRow(row.Index);
				e.Handled = true;
			};
			view.ColumnHeaderMouseDoubleClick += View_ColumnHeaderMouseDoubleClick;
			view.MouseUp += (s, e) => OnMouseUp(e);
		}

		#region Properties and members the callers use

		public GridModel Model { get; }
		public GridBoundColumnsCollection GridBoundColumns { get; }
		public GridCurrentCell CurrentCell { get; }
		public GridModelDataBinder Binder { get; }

		public bool AllowDragSelectedCols
		{
			get => Model.Options.AllowDragSelectedCols;
			set => Model.Options.AllowDragSelectedCols = value;
		}

		/// <summary>ResizeCells lets the user size columns; DragColumnHeader lets the user move them.</summary>
		public GridControllerOptions ControllerOptions
		{
			get => controllerOptions;
			set
			{
				controllerOptions = value;
				view.AllowUserToResizeColumns = (value & GridControllerOptions.ResizeCells) != 0;
				view.AllowUserToOrderColumns = (value & GridControllerOptions.DragColumnHeader) != 0;
			}
		}

		public bool OptimizeInsertRemoveCells { get; set; }
		public GridShowCurrentCellBorder ShowCurrentCellBorderBehavior { get; set; }

		/// <summary>DoubleClick: a double click on a column header sorts the list on that column.</summary>
		public GridSortBehavior SortBehavior { get; set; }

		/// <summary>The grid always follows the list's ListChanged.</summary>
		public bool UseListChangedEvent { get; set; }

		public string DataMember { get; set; } = "";

		/// <summary>No batch update is ever begun on this grid.</summary>
		public bool Updating => false;

		public void CancelUpdate()
		{
		}

		/// <summary>A list, or a list source such as a DataTable; setting it shows the bound columns of its rows.</summary>
		public object DataSource
		{
			get => dataSource;
			set
			{
				dataSource = value;
				Bind();
			}
		}

		public GridStyleInfo this[int rowIndex, int colIndex] => GetCellStyle(rowIndex, colIndex);

		/// <summary>Draws the rows again, so their styles are queried again.</summary>
		public void InvalidateRange(GridRangeInfo range, GridRangeOptions options)
		{
			for (int row = range.Top; row <= range.Bottom; row++)
				if (row == 0)
					view.InvalidateRow(-1);
				else if (row - 1 < view.Rows.Count)
					view.InvalidateRow(row - 1);
		}

		/// <summary>Raised when the current cell's contents change (a key typed, an entry chosen, a box checked).</summary>
		public event EventHandler CurrentCellChanged;

		/// <summary>Raised when a cell becomes the current cell, before it is edited.</summary>
		public event GridCurrentCellActivatingEventHandler CurrentCellActivating;

		/// <summary>Raised when the current cell's editor gets the focus.</summary>
		public event ControlEventHandler CurrentCellControlGotFocus;

		public event GridCurrentCellMovedEventHandler CurrentCellMoved;

		/// <summary>Raised when the user leaves a row; Cancel, or an exception, keeps the user on it.</summary>
		public event GridRowEventHandler RowLeave;

		public event GridRowRangeEventHandler RowsDeleting;
		public event GridRowRangeEventHandler RowsDeleted;

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			view.Focus();
		}

		#endregion

		#region What the agents of the grid framework reach

		internal DataGridView View => view;

		internal event EventHandler<GridValidationErrorEventArgs> ValidationFailed;

		internal IList List => list;

		internal object ItemAt(int listIndex) => list != null && listIndex >= 0 && listIndex < list.Count ? list[listIndex] : null;

		/// <summary>The column shown at a grid column index.</summary>
		internal DataGridViewColumn ViewColumnAt(int colIndex) => view.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.DisplayIndex == colIndex - 1);

		/// <summary>The grid column index of a bound column: where it is shown now, or its place in the list before binding; -1 when absent.</summary>
		internal int ColIndexOf(GridBoundColumn column)
		{
			if (column.ViewColumn != null && column.ViewColumn.DataGridView == view)
				return column.ViewColumn.DisplayIndex + 1;
			int index = GridBoundColumns.Cast<GridBoundColumn>().ToList().IndexOf(column);
			return index < 0 ? -1 : index + 1;
		}

		/// <summary>The value of a column of the row at a grid row index; DBNull when the row has none yet.</summary>
		internal object ValueAt(int rowIndex, string mappingName)
		{
			object item = ItemAt(rowIndex - 1);
			if (item is DataRowView row)
				return row.Row.Table.Columns.Contains(mappingName) ? row[mappingName] : DBNull.Value;
			PropertyDescriptor property = item == null ? null : TypeDescriptor.GetProperties(item)[mappingName];
			return property?.GetValue(item) ?? DBNull.Value;
		}

		internal IList<GridChoice> ChoicesAt(int rowIndex, int colIndex)
		{
			GridStyleInfo style = GetCellStyle(rowIndex, colIndex);
			return (Model.CellModels[style.CellType] as GridComboBoxCellModel)?.GetChoices(style) ?? new GridChoice[0];
		}

		/// <summary>Deletes a row of the list (a row command), raising RowsDeleting and RowsDeleted.</summary>
		internal void DeleteRow(int viewRow)
		{
			RowsDeleting?.Invoke(this, new GridRowRangeEventArgs(viewRow + 1, viewRow + 1));
			// Through the list: Mono's DataGridView removes a bound row from the view only.
			list.RemoveAt(viewRow);
			RowsDeleted?.Invoke(this, new GridRowRangeEventArgs(viewRow + 1, viewRow + 1));
		}

		internal void RaiseCurrentCellChanged() => CurrentCellChanged?.Invoke(this, EventArgs.Empty);

		/// <summary>Hands a broken rule to the validation agent, or marks the cell with it when there is none.</summary>
		internal void ReportError(int viewRow, int viewColumn, string message, Exception exception)
		{
			var args = new GridValidationErrorEventArgs
			{
				RowIndex = viewRow + 1,
				ColIndex = viewColumn < 0 ? -1 : view.Columns[viewColumn].DisplayIndex + 1,
				Message = message ?? exception?.Message,
				Exception = exception,
			};
			ValidationFailed?.Invoke(this, args);
			if (!args.Handled && viewRow >= 0 && viewRow < view.Rows.Count)
			{
				if (viewColumn >= 0)
					view.Rows[viewRow].Cells[viewColumn].ErrorText = args.Message;
				else
					view.Rows[viewRow].ErrorText = args.Message;
			}
		}

		#endregion

		#region Cell styles

		/// <summary>A cell's style: its column's StyleInfo with the row's value, then every QueryCellInfo handler.</summary>
		internal GridStyleInfo GetCellStyle(int rowIndex, int colIndex)
		{
			DataGridViewColumn viewColumn = ViewColumnAt(colIndex);
			GridBoundColumn column = viewColumn?.Tag as GridBoundColumn;
			var style = new GridStyleInfo(column?.StyleInfo);
			if (column != null)
			{
				if (column.ReadOnly)
					style.ReadOnly = true;
				object value = rowIndex == 0 ? column.HeaderText : ValueAt(rowIndex, column.MappingName);
				style.CellValue = value;
				style.Text = value is DBNull || value == null ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);
			}
			Model.RaiseQueryCellInfo(new GridQueryCellInfoEventArgs(rowIndex, colIndex, style));
			return style;
		}

		GridStyleInfo StyleOf(int viewRow, int viewColumn, out GridCellModelBase model)
		{
			GridStyleInfo style = GetCellStyle(viewRow + 1, view.Columns[viewColumn].DisplayIndex + 1);
			model = Model.CellModels[style.CellType];
			return style;
		}

		#endregion

		#region Binding

		internal void ColumnsChanged()
		{
			if (dataSource != null)
				Bind();
		}

		void Bind()
		{
			list = dataSource is IListSource source ? source.GetList() : dataSource as IList;
			view.DataSource = null;
			view.AllowUserToAddRows = false;
			view.Columns.Clear();
			foreach (GridBoundColumn column in GridBoundColumns)
			{
				DataGridViewColumn viewColumn = Model.CellModels[column.StyleInfo.CellType].CreateViewColumn();
				viewColumn.Name = column.MappingName;
				viewColumn.DataPropertyName = column.MappingName;
				viewColumn.HeaderText = column.HeaderText;
				viewColumn.Tag = column;
				viewColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
				viewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
				column.ViewColumn = viewColumn;
				view.Columns.Add(viewColumn);
			}
			view.AllowUserToAddRows = list is IBindingList bindingList && bindingList.AllowNew;
			appended.Clear();
			if (view.AllowUserToAddRows)
				((IBindingList)list).ListChanged += (s, e) =>
				{
					if (s == list && e.ListChangedType == ListChangedType.ItemAdded && ItemAt(e.NewIndex) is DataRowView row && row.IsNew && !appended.ContainsKey(row.Row))
						appended.Add(row.Row, row.Row.ItemArray);
				};
			if (dataSource != null)
				view.DataSource = dataSource;
			// Sized to their contents once the rows are there.
			foreach (DataGridViewColumn viewColumn in view.Columns)
				if (((GridBoundColumn)viewColumn.Tag).StyleInfo.AutoSize)
					viewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
		}

		/// <summary>
		/// A row started in the append row and left with nothing typed into it is taken out of the list,
		/// as a data-bound grid cancels it. Mono's DataGridView commits such a row when the user leaves it
		/// (and commits a second one it starts while entering the append row), so it is removed once the
		/// user is on another row.
		/// </summary>
		void PruneAppended()
		{
			DataRow current = (ItemAt(view.CurrentCell?.RowIndex ?? -1) as DataRowView)?.Row;
			foreach (KeyValuePair<DataRow, object[]> entry in appended.Where(a => a.Key != current && a.Key.RowState != DataRowState.Detached).ToList())
			{
				appended.Remove(entry.Key);
				if (entry.Key.RowState == DataRowState.Added && entry.Key.ItemArray.SequenceEqual(entry.Value))
					entry.Key.Delete();
			}
			// Mono's view also shows a committed row twice; its rows are laid again from the list.
			if (view.Rows.Count > list.Count + 1 && view.CurrentCell != null)
			{
				Point cell = view.CurrentCellAddress;
				((CurrencyManager)BindingContext[dataSource]).Refresh();
				if (cell.Y < list.Count)
					view.CurrentCell = view[cell.X, cell.Y];
			}
		}

		PropertyDescriptor PropertyOf(string mappingName)
		{
			PropertyDescriptorCollection properties = list is ITypedList typed ? typed.GetItemProperties(null)
				: list != null && list.Count > 0 ? TypeDescriptor.GetProperties(list[0]) : null;
			return properties?.Find(mappingName, true);
		}

		void View_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (SortBehavior != GridSortBehavior.DoubleClick || !(list is IBindingList bindingList) || !bindingList.SupportsSorting || e.ColumnIndex < 0)
				return;
			view.EndEdit();
			PropertyDescriptor property = PropertyOf(view.Columns[e.ColumnIndex].DataPropertyName);
			if (property == null)
				return;
			ListSortDirection direction = bindingList.IsSorted && bindingList.SortProperty?.Name == property.Name && bindingList.SortDirection == ListSortDirection.Ascending
				? ListSortDirection.Descending : ListSortDirection.Ascending;
			bindingList.ApplySort(property, direction);
			foreach (DataGridViewColumn column in view.Columns)
				column.HeaderCell.SortGlyphDirection = column.Index == e.ColumnIndex
					? (direction == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending) : SortOrder.None;
		}

		#endregion

		#region Drawing, editing and committing cells

		void View_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (e.RowIndex < 0 || e.ColumnIndex < 0)
				return;
			GridStyleInfo style = StyleOf(e.RowIndex, e.ColumnIndex, out GridCellModelBase model);
			Color back = !style.BackColor.IsEmpty ? style.BackColor : style.Interior?.BackColor ?? Color.Empty;
			if (!back.IsEmpty)
				e.CellStyle.BackColor = back;
			if (!style.Enabled)
				e.CellStyle.ForeColor = SystemColors.GrayText;
			e.CellStyle.Alignment = style.HorizontalAlignment == GridHorizontalAlignment.Center ? DataGridViewContentAlignment.MiddleCenter
				: style.HorizontalAlignment == GridHorizontalAlignment.Right ? DataGridViewContentAlignment.MiddleRight
				: DataGridViewContentAlignment.MiddleLeft;
			e.CellStyle.WrapMode = style.WrapText ? DataGridViewTriState.True : DataGridViewTriState.False;
			if (model is GridCheckBoxCellModel || e.Value == null || e.Value is DBNull)
				return;
			string text = model.FormatValue(e.Value, style);
			if (text == null && !string.IsNullOrEmpty(style.Format) && e.Value is IFormattable formattable)
				text = formattable.ToString(style.Format, CultureInfo.CurrentCulture);
			if (text != null)
			{
				e.Value = text;
				e.FormattingApplied = true;
			}
		}

		void View_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			GridStyleInfo style = StyleOf(e.RowIndex, e.ColumnIndex, out GridCellModelBase model);
			e.Cancel = style.ReadOnly || !style.Enabled || !style.Clickable;
		}

		void View_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			if (e.Control is TextBox box)
			{
				GridStyleInfo style = StyleOf(view.CurrentCell.RowIndex, view.CurrentCell.ColumnIndex, out GridCellModelBase model);
				box.CharacterCasing = style.CharacterCasing;
				box.TextChanged -= Editor_TextChanged;
				box.TextChanged += Editor_TextChanged;
			}
			e.Control.GotFocus -= Editor_GotFocus;
			e.Control.GotFocus += Editor_GotFocus;
			CurrentCellControlGotFocus?.Invoke(this, new ControlEventArgs(e.Control));
		}

		void Editor_TextChanged(object sender, EventArgs e)
		{
			if (view.IsCurrentCellInEditMode)
				RaiseCurrentCellChanged();
		}

		void Editor_GotFocus(object sender, EventArgs e) => CurrentCellControlGotFocus?.Invoke(this, new ControlEventArgs((Control)sender));

		void View_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			if (view.IsCurrentCellDirty && view.CurrentCell is DataGridViewCheckBoxCell)
			{
				// A check box counts at once, as a click on it does.
				view.CommitEdit(DataGridViewDataErrorContexts.Commit);
				RaiseCurrentCellChanged();
			}
			Binder.CheckEditMode();
		}

		/// <summary>What is wrong with text for a cell: not a number where one is required, out of range, or not of the value type; null when nothing.</summary>
		static string Check(string text, GridStyleInfo style, GridCellModelBase model)
		{
			if (style.HasValidateValue && style.ValidateValue.NumberRequired)
			{
				if (!double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out double number))
					return "Enter a number.";
				if (number < style.ValidateValue.Minimum || number > style.ValidateValue.Maximum)
					return string.Format(CultureInfo.CurrentCulture, "Enter a number from {0} to {1}.", style.ValidateValue.Minimum, style.ValidateValue.Maximum);
			}
			if (style.StrictValueType && style.CellValueType != null && text.Length > 0 && ToType(model.ParseText(text, style), style.CellValueType) == null)
				return "'" + text + "' is not a valid " + style.CellValueType.Name + " value.";
			return null;
		}

		static object ToType(object value, Type type)
		{
			try
			{
				type = Nullable.GetUnderlyingType(type) ?? type;
				if (value is string text && type != typeof(string))
					return type == typeof(bool) ? bool.Parse(text)
						: type == typeof(DateTime) ? DateTime.Parse(text, CultureInfo.CurrentCulture)
						: Convert.ChangeType(decimal.Parse(text, NumberStyles.Any, CultureInfo.CurrentCulture), type, CultureInfo.CurrentCulture);
				return Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Turns a cell's edited text into a value of the row's column type (empty text is DBNull);
		/// text that breaks the cell's checks is refused (the grid's DataError shows why).
		/// </summary>
		internal object Parse(DataGridViewCell cell, object formattedValue)
		{
			GridStyleInfo style = StyleOf(cell.RowIndex, cell.ColumnIndex, out GridCellModelBase model);
			string text = Convert.ToString(formattedValue, CultureInfo.CurrentCulture).Trim();
			string error = Check(text, style, model);
			if (error != null)
				throw new FormatException(error);
			object value = model.ParseText(text, style);
			Type type = PropertyOf(cell.OwningColumn.DataPropertyName)?.PropertyType ?? style.CellValueType ?? typeof(string);
			object converted = value is string empty && empty.Length == 0 ? DBNull.Value : ToType(value, type);
			return converted ?? throw new FormatException("'" + text + "' is not a valid " + type.Name + " value.");
		}

		/// <summary>A rule broken while a value is committed: the edit stays open on the cell with the message.</summary>
		void View_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			e.ThrowException = false;
			if ((e.Context & (DataGridViewDataErrorContexts.Commit | DataGridViewDataErrorContexts.Parsing)) == 0)
				return;
			e.Cancel = true;
			ReportError(e.RowIndex, e.ColumnIndex, null, e.Exception);
		}

		/// <summary>Leaving a row: RowLeave handlers first, then the row's edit is ended, so a rule the row breaks keeps the user on it (false).</summary>
		bool LeaveRow(int viewRow)
		{
			if (viewRow < 0 || viewRow >= view.Rows.Count || view.Rows[viewRow].IsNewRow)
				return true;
			DataRowView row = ItemAt(viewRow) as DataRowView;
			var args = new GridRowEventArgs(viewRow + 1, row?.IsNew == true);
			try
			{
				RowLeave?.Invoke(this, args);
				if (!args.Cancel && row != null && (row.IsEdit || row.IsNew))
					row.EndEdit();
			}
			catch (Exception exception)
			{
				args.Cancel = true;
				// A refusal that names its cell is shown on that cell; others on the current cell.
				DataGridViewColumn named = exception is GridRowColumnException cell ? ViewColumnAt(cell.ColIndex) : null;
				Rectangle shown = named == null ? Rectangle.Empty : view.GetColumnDisplayRectangle(named.Index, false);
				if (named != null && (shown.Width == 0 || shown.Right > view.ClientSize.Width))
					view.CurrentCell = view[named.Index, viewRow]; // out of view: the current cell goes there, so that its mark is seen
				ReportError(viewRow, named?.Index ?? view.CurrentCell?.ColumnIndex ?? -1, null, exception);
			}
			return !args.Cancel;
		}

		void View_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (!leaving)
				e.Cancel = !LeaveRow(e.RowIndex);
		}

		/// <summary>
		/// The view, which leaves the current row (with its cell's edit ended) before the current cell
		/// moves to another one, while the row is still current: Mono's DataGridView raises no RowValidating.
		/// Mono's view also moves on to a fresh append row once an edit in a row started there ends; the
		/// user stays on the row instead. When the current cell moves within a row Mono started there with
		/// nothing typed, the row stays started: Mono would cancel it midway and then leave a cell no longer
		/// shown. Escape ends a cell's edit with CellEndEdit and the focus back on the view: Mono's
		/// CancelEdit raises none and leaves the focus on the editor it takes away.
		/// </summary>
		sealed class RowLeavingView : DataGridView
		{
			// Mono's mark of a row it started in the append row and has not ended (none on other runtimes).
			static readonly FieldInfo newRowStarted = typeof(DataGridView).GetField("new_row_editing", BindingFlags.NonPublic | BindingFlags.Instance);
			readonly GridDataBoundGrid grid;
			bool keepNewRow;

			internal RowLeavingView(GridDataBoundGrid grid)
			{
				this.grid = grid;
			}

			protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
			{
				bool newRowEditEnded = grid.newRowEditEnded;
				grid.newRowEditEnded = false;
				if (newRowEditEnded && rowIndex == NewRowIndex)
					return false;
				if (grid.leaving)
					return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
				grid.leaving = true;
				keepNewRow = newRowStarted != null && rowIndex == CurrentCellAddress.Y && rowIndex == NewRowIndex && !IsCurrentCellInEditMode && (bool)newRowStarted.GetValue(this);
				if (keepNewRow)
					newRowStarted.SetValue(this, false);
				try
				{
					int left = CurrentCellAddress.Y;
					if (rowIndex >= 0 && left >= 0 && rowIndex != left && (IsCurrentCellInEditMode && !EndEdit() || !grid.LeaveRow(left)))
						return false;
					return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
				}
				finally
				{
					if (keepNewRow)
						newRowStarted.SetValue(this, true);
					keepNewRow = false;
					grid.leaving = false;
				}
			}

			protected override void OnUserAddedRow(DataGridViewRowEventArgs e)
			{
				if (keepNewRow)
					return;
				// Mono's removal of the append row it replaces by the added row would move the current cell off it and
				// cancel the added row; the current cell goes up first, as a change of the list's position moves it.
				if (CurrentCellAddress.Y == NewRowIndex)
					base.SetCurrentCellAddressCore(NewRowIndex > 0 ? CurrentCellAddress.X : -1, NewRowIndex - 1, false, false, false);
				base.OnUserAddedRow(e);
			}

			protected override bool ProcessDataGridViewKey(KeyEventArgs e)
			{
				if (e.KeyData != Keys.Escape || !IsCurrentCellInEditMode)
					return base.ProcessDataGridViewKey(e);
				Point cell = CurrentCellAddress;
				CancelEdit();
				OnCellEndEdit(new DataGridViewCellEventArgs(cell.X, cell.Y));
				Focus();
				return true;
			}
		}

		#endregion
	}
}

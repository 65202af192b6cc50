// Stand-in for the WinForms agent framework's grid agents (Sage.Windows.Forms.AOF): each finds its grid in
// the working set by name when the organizer activates it and adds one facility to it (general set-up
// and help, column indicators, saved column layout, clipboard, frozen columns, row commands, column
// hiding, undo, validation messages).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Sage.AOF;
using Syncfusion.Windows.Forms.Grid;

namespace Sage.Windows.Forms.AOF
{
	/// <summary>Base of the grid agents: the working-set name of the grid they work on.</summary>
	public abstract class GridAgentBase : Agent
	{
		public string Grid { get; set; }

		/// <summary>The grid under the name <see cref="Grid"/>.</summary>
		protected GridDataBoundGrid GridControl => workingSet?.GetValue(Grid) as GridDataBoundGrid;

		protected override void OnActivate()
		{
			GridDataBoundGrid grid = GridControl;
			if (grid != null)
				OnActivate(grid);
		}

		protected abstract void OnActivate(GridDataBoundGrid grid);

		/// <summary>The grid's context menu, made on first use; the agents add their commands to it.</summary>
		internal static ContextMenuStrip Menu(GridDataBoundGrid grid)
		{
			if (grid.View.ContextMenuStrip == null)
			{
				grid.View.ContextMenuStrip = new ContextMenuStrip();
				// A right click makes the cell under the mouse current first.
				grid.View.CellMouseDown += (s, e) =>
				{
					if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && e.ColumnIndex >= 0)
						try { grid.View.CurrentCell = grid.View[e.ColumnIndex, e.RowIndex]; } catch (InvalidOperationException) { }
				};
			}
			return grid.View.ContextMenuStrip;
		}

		internal static ToolStripMenuItem AddCommand(GridDataBoundGrid grid, string text, Keys keys, Action action)
		{
			var item = new ToolStripMenuItem(text, null, (s, e) => action()) { ShortcutKeys = keys };
			Menu(grid).Items.Add(item);
			if (keys != Keys.None)
				grid.View.KeyDown += (s, e) =>
				{
					if (e.KeyData == keys && item.Enabled && item.Available && !grid.View.IsCurrentCellInEditMode)
					{
						action();
						e.Handled = true;
					}
				};
			return item;
		}

		internal static StringCollection Names(WorkingSet workingSet, string key) => workingSet.GetValue(key ?? "") as StringCollection ?? new StringCollection();
	}

	/// <summary>General grid set-up: row header width, required column headers in bold, the last column filling the grid, F1 help per column.</summary>
	public class GridFacilitiesAgent : GridAgentBase
	{
		public string BufferColumn { get; set; }
		public string ControlColumns { get; set; }
		public bool FillLastColumn { get; set; }
		public string GridHelp { get; set; }
		public string RequiredColumns { get; set; }
		public int RowHeaderWidth { get; set; }
		public bool SelectAll { get; set; }

		protected override void OnActivate(GridDataBoundGrid grid)
		{
			DataGridView view = grid.View;
			if (RowHeaderWidth > 0)
				view.RowHeadersWidth = Math.Max(4, RowHeaderWidth);
			StringCollection required = Names(workingSet, RequiredColumns);
			foreach (DataGridViewColumn column in view.Columns)
				if (required.Contains(column.DataPropertyName))
					column.HeaderCell.Style.Font = new Font(view.Font, FontStyle.Bold);
			if (FillLastColumn && view.Columns.Count > 0)
				view.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).Last().AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			if (SelectAll)
				view.CellMouseClick += (s, e) => { if (e.RowIndex < 0 && e.ColumnIndex < 0) view.SelectAll(); };
			if (workingSet.GetValue(GridHelp ?? "") is GridHelp help)
				view.HelpRequested += (s, e) =>
				{
					ColumnHelp topic = view.CurrentCell == null ? null : help.ColumnHelp.Find(view.CurrentCell.OwningColumn.DataPropertyName);
					string file = topic?.HelpFile ?? help.HelpFile;
					if (string.IsNullOrEmpty(file))
						return;
					e.Handled = true;
					string page = topic == null ? null : !string.IsNullOrEmpty(topic.HelpPage) ? topic.HelpPage : topic.MajorID + "_" + topic.MinorID;
					try
					{
						Help.ShowHelp(view, file, HelpNavigator.Topic, page);
					}
					catch (Exception ex)
					{
						Console.Error.WriteLine("Help " + file + " " + page + ": " + ex.Message);
					}
				};
		}
	}

	/// <summary>Marks column headers: a bar where hidden columns are (HiddenIndicatorColor), a line under frozen columns (LockIndicatorColor), with tips.</summary>
	public class GridColumnIndicatorsAgentSyncfusion : GridAgentBase
	{
		public string ControlColumns { get; set; }
		public bool DisplayHiddenColumnIndicator { get; set; }
		public bool DisplayLockColumnIndicator { get; set; }
		public bool DisplayTip { get; set; }
		public Color HiddenIndicatorColor { get; set; }
		public Color LockIndicatorColor { get; set; }

		protected override void OnActivate(GridDataBoundGrid grid)
		{
			DataGridView view = grid.View;
			view.CellPainting += (s, e) =>
			{
				if (e.RowIndex != -1 || e.ColumnIndex < 0)
					return;
				DataGridViewColumn column = view.Columns[e.ColumnIndex];
				DataGridViewColumn next = view.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.DisplayIndex == column.DisplayIndex + 1);
				bool hiddenNext = DisplayHiddenColumnIndicator && next != null && !next.Visible;
				bool frozen = DisplayLockColumnIndicator && column.Frozen;
				if (!hiddenNext && !frozen)
					return;
				e.Paint(e.CellBounds, DataGridViewPaintParts.All);
				if (hiddenNext)
					using (var brush = new SolidBrush(HiddenIndicatorColor))
						e.Graphics.FillRectangle(brush, e.CellBounds.Right - 4, e.CellBounds.Top, 3, e.CellBounds.Height);
				if (frozen)
					using (var brush = new SolidBrush(LockIndicatorColor))
						e.Graphics.FillRectangle(brush, e.CellBounds.Left, e.CellBounds.Bottom - 3, e.CellBounds.Width, 3);
				e.Handled = true;
			};
			if (DisplayTip)
				view.CellToolTipTextNeeded += (s, e) =>
				{
					if (e.RowIndex != -1 || e.ColumnIndex < 0)
						return;
					DataGridViewColumn column = view.Columns[e.ColumnIndex];
					DataGridViewColumn next = view.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.DisplayIndex == column.DisplayIndex + 1);
					e.ToolTipText = next != null && !next.Visible ? "Hidden columns follow" : column.Frozen ? "Frozen column" : e.ToolTipText;
				};
		}
	}

	/// <summary>Restores the grid's column order, widths and visibility from the settings coordinator and records changes to them there.</summary>
	public class GridColumnSaverAgentSyncfusion : GridAgentBase
	{
		public string SettingsCoordinator { get; set; }

		protected override void OnActivate(GridDataBoundGrid grid)
		{
			if (!(workingSet.GetValue(SettingsCoordinator ?? "") is SettingsCoordinator coordinator))
				return;
			DataGridView view = grid.View;
			string key = InstanceName ?? Grid;
			string saved = coordinator.GetSetting(key);
			if (saved != null)
				foreach (string[] entry in saved.Split(';').Select(s => s.Split(',')).Where(s => s.Length == 4))
				{
					DataGridViewColumn column = view.Columns[entry[0]];
					if (column == null || !int.TryParse(entry[1], out int index) || !int.TryParse(entry[2], out int width))
						continue;
					if (index < view.Columns.Count)
						column.DisplayIndex = index;
					column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
					column.Width = Math.Max(2, width);
					column.Visible = entry[3] != "0";
				}
			EventHandler<DataGridViewColumnEventArgs> save = (s, e) => coordinator.SetSetting(key, string.Join(";",
				view.Columns.Cast<DataGridViewColumn>().Select(c => c.Name + "," + c.DisplayIndex + "," + c.Width + "," + (c.Visible ? "1" : "0"))));
			view.ColumnWidthChanged += (s, e) => save(s, e);
			view.ColumnDisplayIndexChanged += (s, e) => save(s, e);
			view.ColumnStateChanged += (s, e) => save(s, new DataGridViewColumnEventArgs(e.Column));
		}
	}

	/// <summary>When a clipboard command is enabled.</summary>
	public enum ClipboardEnabledOptions
	{
		None,
		Always,
		OnNotReadOnly,
		ReadWrite,
		ReadOnly,
		WhenEditable,
		OneOrMore,
		MultipleAndSingle,
		HiddenColumnsIgnored,
		HiddenColumnsDisabled,
	}

	public class ClipboardOptions
	{
		public ClipboardEnabledOptions EnabledOption { get; set; } = ClipboardEnabledOptions.Always;
		public bool Show { get; set; } = true;
	}

	/// <summary>
	/// Cut, copy and paste of cell texts (context menu and Ctrl+X/C/V), tab-separated by row. Pasting
	/// fills the cells from the current one, skipping cells that cannot be edited, and asks first when it
	/// covers more rows than PasteWarningRowCountThreshold.
	/// </summary>
	public class GridCutCopyPasteAgentSyncfusion : GridAgentBase
	{
		public ClipboardOptions CopyOptions { get; } = new ClipboardOptions();
		public ClipboardOptions CutOptions { get; } = new ClipboardOptions();
		public ClipboardOptions PasteOptions { get; } = new ClipboardOptions();
		public bool IncludeHiddenColumns { get; set; }
		public int PasteWarningRowCountThreshold { get; set; }

		/// <summary>True while a paste writes into the grid.</summary>
		public bool IsPasting { get; private set; }

		protected override void OnActivate(GridDataBoundGrid grid)
		{
			ToolStripMenuItem cut = AddCommand(grid, "Cut", Keys.Control | Keys.X, () => { Copy(grid); Clear(grid); });
			ToolStripMenuItem copy = AddCommand(grid, "Copy", Keys.Control | Keys.C, () => Copy(grid));
			ToolStripMenuItem paste = AddCommand(grid, "Paste", Keys.Control | Keys.V, () => Paste(grid));
			cut.Available = CutOptions.Show;
			copy.Available = CopyOptions.Show;
			paste.Available = PasteOptions.Show;
			Menu(grid).Opening += (s, e) =>
			{
				cut.Enabled = Enabled(grid, CutOptions.EnabledOption);
				copy.Enabled = Enabled(grid, CopyOptions.EnabledOption);
				paste.Enabled = Enabled(grid, PasteOptions.EnabledOption);
			};
		}

		static bool Editable(GridDataBoundGrid grid, DataGridViewCell cell)
		{
			GridStyleInfo style = grid.Model[cell.RowIndex + 1, cell.OwningColumn.DisplayIndex + 1];
			return !style.ReadOnly && style.Enabled;
		}

		bool Enabled(GridDataBoundGrid grid, ClipboardEnabledOptions option)
		{
			DataGridViewCell cell = grid.View.CurrentCell;
			switch (option)
			{
				case ClipboardEnabledOptions.None:
					return false;
				case ClipboardEnabledOptions.OnNotReadOnly:
				case ClipboardEnabledOptions.ReadWrite:
				case ClipboardEnabledOptions.WhenEditable:
					return cell != null && Editable(grid, cell);
				case ClipboardEnabledOptions.ReadOnly:
					return cell != null && !Editable(grid, cell);
				case ClipboardEnabledOptions.HiddenColumnsDisabled:
					return grid.View.Columns.Cast<DataGridViewColumn>().All(c => c.Visible);
				default:
					return cell != null;
			}
		}

		List<DataGridViewColumn> Columns(GridDataBoundGrid grid) => grid.View.Columns.Cast<DataGridViewColumn>()
			.Where(c => IncludeHiddenColumns || c.Visible).OrderBy(c => c.DisplayIndex).ToList();

		List<DataGridViewCell> Selection(GridDataBoundGrid grid)
		{
			List<DataGridViewCell> cells = grid.View.SelectedCells.Cast<DataGridViewCell>().ToList();
			if (cells.Count == 0 && grid.View.CurrentCell != null)
				cells.Add(grid.View.CurrentCell);
			return cells;
		}

		void Copy(GridDataBoundGrid grid)
		{
			List<DataGridViewCell> cells = Selection(grid);
			List<DataGridViewColumn> columns = Columns(grid).Where(c => cells.Any(cell => cell.ColumnIndex == c.Index)).ToList();
			string text = string.Join("\r\n", cells.Select(c => c.RowIndex).Distinct().OrderBy(r => r).Select(r =>
				string.Join("\t", columns.Select(c => Convert.ToString(grid.View[c.Index, r].FormattedValue))))) + "\r\n";
			try
			{
				Clipboard.SetText(text);
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine("Copy: " + ex.Message);
			}
		}

		void Clear(GridDataBoundGrid grid)
		{
			foreach (DataGridViewCell cell in Selection(grid).Where(c => !c.OwningRow.IsNewRow && Editable(grid, c)))
				Write(grid, cell, "");
		}

		static void Write(GridDataBoundGrid grid, DataGridViewCell cell, string text)
		{
			try
			{
				GridStyleInfo style = grid.Model[cell.RowIndex + 1, cell.OwningColumn.DisplayIndex + 1];
				object value = grid.Model.CellModels[style.CellType].ParseText(text, style);
				cell.Value = value is string s && s.Length == 0 ? DBNull.Value : value;
			}
			catch (Exception ex)
			{
				grid.ReportError(cell.RowIndex, cell.ColumnIndex, null, ex);
			}
		}

		void Paste(GridDataBoundGrid grid)
		{
			DataGridViewCell start = grid.View.CurrentCell;
			string text = null;
			try { text = Clipboard.GetText(); } catch (Exception ex) { Console.Error.WriteLine("Paste: " + ex.Message); }
			if (start == null || string.IsNullOrEmpty(text))
				return;
			string[] lines = text.TrimEnd('\r', '\n').Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
			if (PasteWarningRowCountThreshold > 0 && lines.Length > PasteWarningRowCountThreshold
				&& MessageBox.Show("Paste " + lines.Length + " rows?", "Paste", MessageBoxButtons.YesNo) != DialogResult.Yes)
				return;
			List<DataGridViewColumn> columns = Columns(grid);
			int first = columns.IndexOf(start.OwningColumn);
			IsPasting = true;
			try
			{
				for (int line = 0; line < lines.Length && start.RowIndex + line < grid.View.Rows.Count; line++)
				{
					DataGridViewRow row = grid.View.Rows[start.RowIndex + line];
					if (row.IsNewRow)
						break;
					string[] texts = lines[line].Split('\t');
					for (int i = 0; i < texts.Length && first + i < columns.Count; i++)
						if (Editable(grid, row.Cells[columns[first + i].Index]))
							Write(grid, row.Cells[columns[first + i].Index], texts[i]);
				}
			}
			finally
			{
				IsPasting = false;
			}
		}
	}

	/// <summary>Freezes the columns up to the current one, or unfreezes them (context menu).</summary>
	public class GridFreezeColumnAgentSyncfusion : GridAgentBase
	{
		protected override void OnActivate(GridDataBoundGrid grid)
		{
			AddCommand(grid, "Freeze columns to here", Keys.None, () =>
			{
				if (grid.View.CurrentCell != null)
					grid.View.CurrentCell.OwningColumn.Frozen = true;
			});
			AddCommand(grid, "Unfreeze columns", Keys.None, () =>
			{
				foreach (DataGridViewColumn column in grid.View.Columns)
					column.Frozen = false;
			});
		}
	}

	/// <summary>Row commands: go to the append row to insert, delete the current or selected rows (also the Delete key).</summary>
	public class GridRowCommandsAgentSyncfusion : GridAgentBase
	{
		protected override void OnActivate(GridDataBoundGrid grid)
		{
			DataGridView view = grid.View;
			view.AllowUserToDeleteRows = grid.List is System.ComponentModel.IBindingList list && list.AllowRemove;
			AddCommand(grid, "Insert row", Keys.None, () =>
			{
				if (view.AllowUserToAddRows && view.Rows.Count > 0 && view.CurrentCell != null)
					view.CurrentCell = view.Rows[view.Rows.Count - 1].Cells[view.CurrentCell.ColumnIndex];
			});
			AddCommand(grid, "Delete row", Keys.None, () =>
			{
				List<DataGridViewRow> rows = view.SelectedRows.Cast<DataGridViewRow>().ToList();
				if (rows.Count == 0 && view.CurrentRow != null)
					rows.Add(view.CurrentRow);
				view.CancelEdit();
				foreach (DataGridViewRow row in rows.Where(r => !r.IsNewRow).OrderByDescending(r => r.Index))
					grid.DeleteRow(row.Index);
			});
		}
	}

	/// <summary>Hides the current column or shows every column again (context menu); required columns are never hidden.</summary>
	public class GridShowHideColumnAgent : GridAgentBase
	{
		public string ControlColumns { get; set; }
		public string RequiredColumns { get; set; }

		protected override void OnActivate(GridDataBoundGrid grid)
		{
			StringCollection required = Names(workingSet, RequiredColumns);
			ToolStripMenuItem hide = AddCommand(grid, "Hide column", Keys.None, () =>
			{
				DataGridViewColumn column = grid.View.CurrentCell?.OwningColumn;
				if (column != null && !required.Contains(column.DataPropertyName) && grid.View.Columns.GetColumnCount(DataGridViewElementStates.Visible) > 1)
				{
					grid.View.CurrentCell = grid.View.CurrentRow.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible && c.OwningColumn != column);
					column.Visible = false;
				}
			});
			AddCommand(grid, "Show all columns", Keys.None, () =>
			{
				foreach (DataGridViewColumn column in grid.View.Columns)
					column.Visible = true;
			});
			Menu(grid).Opening += (s, e) => hide.Enabled = grid.View.CurrentCell != null && !required.Contains(grid.View.CurrentCell.OwningColumn.DataPropertyName);
		}
	}

	/// <summary>Undoes committed cell edits, last first (Ctrl+Z); redoes them (Ctrl+Y) when EnableRedo.</summary>
	public class GridUndoAgent : GridAgentBase
	{
		class Edit
		{
			public DataRowView Row;
			public string Column;
			public object Before, After;
		}

		readonly Stack<Edit> undo = new Stack<Edit>(), redo = new Stack<Edit>();

		public bool EnableRedo { get; set; }
		public bool EnableUndo { get; set; }

		protected override void OnActivate(GridDataBoundGrid grid)
		{
			if (!EnableUndo)
				return;
			DataGridView view = grid.View;
			Edit pending = null;
			view.CellBeginEdit += (s, e) =>
			{
				if (!e.Cancel && grid.ItemAt(e.RowIndex) is DataRowView row)
					pending = new Edit { Row = row, Column = view.Columns[e.ColumnIndex].DataPropertyName, Before = row[view.Columns[e.ColumnIndex].DataPropertyName] };
			};
			view.CellEndEdit += (s, e) =>
			{
				if (pending != null && grid.ItemAt(e.RowIndex) is DataRowView row && row == pending.Row && !Equals(row[pending.Column], pending.Before))
				{
					pending.After = row[pending.Column];
					undo.Push(pending);
					redo.Clear();
				}
				pending = null;
			};
			AddCommand(grid, "Undo", Keys.Control | Keys.Z, () => Apply(grid, undo, redo, e => e.Before));
			if (EnableRedo)
				AddCommand(grid, "Redo", Keys.Control | Keys.Y, () => Apply(grid, redo, undo, e => e.After));
		}

		static void Apply(GridDataBoundGrid grid, Stack<Edit> from, Stack<Edit> to, Func<Edit, object> value)
		{
			if (from.Count == 0)
				return;
			Edit edit = from.Pop();
			try
			{
				edit.Row[edit.Column] = value(edit);
				to.Push(edit);
				grid.View.Invalidate();
			}
			catch (Exception ex)
			{
				grid.ReportError(grid.View.CurrentCell?.RowIndex ?? -1, grid.View.CurrentCell?.ColumnIndex ?? -1, null, ex);
			}
		}
	}

	/// <summary>
	/// Shows the rules a value or row breaks at the cell they concern (the column a RowColumnException
	/// names): an error mark with the message and a tip. Unless StickMessages, a mark goes when its
	/// cell is next committed.
	/// </summary>
	public class GridValidationManagerAgentSyncfusion : GridAgentBase
	{
		readonly ToolTip tip = new ToolTip();

		public string DataTableEventController { get; set; }
		public bool StickMessages { get; set; }

		protected override void OnActivate(GridDataBoundGrid grid)
		{
			DataGridView view = grid.View;
			grid.ValidationFailed += (s, e) =>
			{
				e.Handled = true;
				int viewRow = e.RowIndex - 1;
				DataGridViewColumn column = grid.ViewColumnAt(e.ColIndex);
				Exception error = e.Exception is System.Reflection.TargetInvocationException t && t.InnerException != null ? t.InnerException : e.Exception;
				if (error is RowColumnException broken && broken.ColumnName != null && view.Columns[broken.ColumnName] != null)
					column = view.Columns[broken.ColumnName];
				string message = error?.Message ?? e.Message;
				if (viewRow < 0 || viewRow >= view.Rows.Count)
					return;
				if (column == null)
				{
					view.Rows[viewRow].ErrorText = message;
					return;
				}
				view.Rows[viewRow].Cells[column.Index].ErrorText = message;
				if (view.IsHandleCreated && view.Visible)
				{
					Rectangle cell = view.GetCellDisplayRectangle(column.Index, viewRow, true);
					tip.Show(message, view, cell.Left, cell.Bottom, 4000);
				}
			};
			if (!StickMessages)
				view.CellEndEdit += (s, e) =>
				{
					if (e.RowIndex >= 0 && e.RowIndex < view.Rows.Count)
						view.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "";
				};
		}
	}
}

// Stand-in for the WinForms agent framework's fill-down agent (Sage.Windows.Forms.AOF), used by the
// setup wizard's employee grid: copies the top selected cell's value down the selected cells of its
// column (Ctrl+D), for the columns it is enabled for.
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace Sage.Windows.Forms.AOF
{
	public class GridFillDownAgentSyncfusion : GridAgentBase
	{
		public StringCollection EnabledForColumns { get; } = new StringCollection();

		protected override void OnActivate(GridDataBoundGrid grid)
		{
			DataGridView view = grid.View;
			ToolStripMenuItem fill = AddCommand(grid, "Fill down", Keys.Control | Keys.D, () =>
			{
				foreach (var column in view.SelectedCells.Cast<DataGridViewCell>().Where(c => !c.OwningRow.IsNewRow).GroupBy(c => c.OwningColumn)
					.Where(c => EnabledForColumns.Contains(c.Key.DataPropertyName) && c.Count() > 1))
				{
					DataGridViewCell[] cells = column.OrderBy(c => c.RowIndex).ToArray();
					foreach (DataGridViewCell cell in cells.Skip(1))
						try
						{
							cell.Value = cells[0].Value;
						}
						catch (System.Exception ex)
						{
							grid.ReportError(cell.RowIndex, cell.ColumnIndex, null, ex);
							return;
						}
				}
			});
			Menu(grid).Opening += (s, e) => fill.Enabled = view.SelectedCells.Cast<DataGridViewCell>().Any(c => EnabledForColumns.Contains(c.OwningColumn.DataPropertyName));
		}
	}
}

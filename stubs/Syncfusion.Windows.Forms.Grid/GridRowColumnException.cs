// Stand-in for the grid extensions' row/column exception a row-leave check throws; the grid shows it
// on the cell it names.
using Sage.AOF;

namespace Sage.Windows.Forms.SyncfusionExtensions
{
	/// <summary>A rule a grid row breaks at a cell (grid coordinates); thrown from RowLeave it keeps the user on the row with the message.</summary>
	public class GridRowColumnException : RowColumnException
	{
		public GridRowColumnException(int rowIndex, int colIndex, string message, MessageType type)
			: base(null, null, message, System.Data.DataRowAction.Nothing, type)
		{
			RowIndex = rowIndex;
			ColIndex = colIndex;
		}

		public int RowIndex { get; }
		public int ColIndex { get; }
	}
}

// Stand-in for the accounting program's shared grid controls (Sage.Windows.Forms.CRE.Controls): the list
// data provider a drop-down reads, and the drop-down cell model over such a provider.
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Sage.AOF;
using Syncfusion.Windows.Forms.Grid;

namespace Sage.Windows.Forms.CRE.Controls
{
	/// <summary>Gives the rows a drop-down lists (the ID in the first column) and reads them again on Requery.</summary>
	public interface IListDataProvider
	{
		DataTable GridDataSource { get; }

		void Requery();
	}

	/// <summary>
	/// A drop-down cell over a list data provider: the list shows each row's ID with its description
	/// (the next text column), the cell shows and stores the ID. The provider is read each time the
	/// cell is drawn or dropped down, so a provider whose rows depend on the row edited is followed.
	/// </summary>
	public class ComboBoxExt1GridCellModel : GridComboBoxCellModel
	{
		readonly IListDataProvider provider;

		public ComboBoxExt1GridCellModel(GridModel model, WorkingSet workingSet, string controlInitializationAgentName, IListDataProvider provider)
			: base(model)
		{
			this.provider = provider;
		}

		protected internal override IList<GridChoice> GetChoices(GridStyleInfo style)
		{
			DataTable table = provider?.GridDataSource;
			if (table == null || table.Columns.Count == 0)
				return base.GetChoices(style);
			DataColumn description = table.Columns.Cast<DataColumn>().Skip(1).FirstOrDefault(c => c.DataType == typeof(string));
			return table.Rows.Cast<DataRow>().Select(row => new GridChoice(row[0], row[0].ToString().Trim(),
				description == null ? row[0].ToString().Trim() : row[0].ToString().Trim() + " - " + row[description].ToString().Trim())).ToList();
		}
	}
}

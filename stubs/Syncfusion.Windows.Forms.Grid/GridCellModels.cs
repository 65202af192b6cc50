// Stand-in for the grid control library's cell models (Syncfusion.Windows.Forms.Grid): a text cell, a
// check box and a drop-down list, and the base the payroll cell models derive from. A model decides
// how its column is shown, how a value reads as text and how typed text becomes a value.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
	/// <summary>An entry of a drop-down cell: the value stored, the text the cell shows and the text the list shows.</summary>
	public class GridChoice
	{
		public GridChoice(object value, string text, string listText)
		{
			Value = value;
			Text = text;
			ListText = listText;
		}

		public object Value { get; }
		public string Text { get; }
		public string ListText { get; }

		public override string ToString() => ListText;

		internal bool Matches(object value) => value != null && !(value is DBNull)
			&& string.Equals(Convert.ToString(Value).Trim(), Convert.ToString(value).Trim(), StringComparison.OrdinalIgnoreCase);
	}

	/// <summary>The behaviour of a kind of cell, registered under a cell type name.</summary>
	public class GridCellModelBase
	{
		protected GridCellModelBase(GridModel model)
		{
			Model = model;
		}

		public GridModel Model { get; }

		internal virtual DataGridViewColumn CreateViewColumn() => new DataGridViewTextBoxColumn();

		/// <summary>The text a cell shows for a value; null for the value's own text.</summary>
		protected internal virtual string FormatValue(object value, GridStyleInfo style) => null;

		/// <summary>The value typed text stands for.</summary>
		protected internal virtual object ParseText(string text, GridStyleInfo style) => text;
	}

	public class GridTextBoxCellModel : GridCellModelBase
	{
		public GridTextBoxCellModel(GridModel model) : base(model)
		{
		}

		internal override DataGridViewColumn CreateViewColumn() => new DataGridViewColumn(new GridTextCell());
	}

	public class GridCheckBoxCellModel : GridCellModelBase
	{
		public GridCheckBoxCellModel(GridModel model) : base(model)
		{
		}

		internal override DataGridViewColumn CreateViewColumn() => new DataGridViewCheckBoxColumn { CellTemplate = new GridCheckCell() };
	}

	/// <summary>A drop-down list cell: its entries come from the style's DataSource (ValueMember stored,
	/// DisplayMember shown).</summary>
	public class GridComboBoxCellModel : GridCellModelBase
	{
		public GridComboBoxCellModel(GridModel model) : base(model)
		{
		}

		internal override DataGridViewColumn CreateViewColumn() => new DataGridViewColumn(new GridComboCell());

		/// <summary>The entries the cell offers.</summary>
		protected internal virtual IList<GridChoice> GetChoices(GridStyleInfo style)
		{
			var choices = new List<GridChoice>();
			if (style.DataSource is DataTable table && table.Columns.Count > 0)
			{
				string valueMember = style.ValueMember ?? table.Columns[0].ColumnName;
				string displayMember = style.DisplayMember ?? valueMember;
				foreach (DataRow row in table.Rows)
					choices.Add(new GridChoice(row[valueMember], Convert.ToString(row[displayMember]), Convert.ToString(row[displayMember])));
			}
			return choices;
		}

		protected internal override string FormatValue(object value, GridStyleInfo style) => GetChoices(style).FirstOrDefault(c => c.Matches(value))?.Text;

		protected internal override object ParseText(string text, GridStyleInfo style)
		{
			GridChoice choice = GetChoices(style).FirstOrDefault(c => c.Text == text) ?? GetChoices(style).FirstOrDefault(c => c.Matches(text));
			return choice != null ? choice.Value : text;
		}
	}

	/// <summary>A text cell whose edited text the grid checks and converts (see GridDataBoundGrid.Parse).</summary>
	internal class GridTextCell : DataGridViewTextBoxCell
	{
		public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
		{
			return DataGridView?.Parent is GridDataBoundGrid grid
				? grid.Parse(this, formattedValue)
				: base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
		}
	}

	/// <summary>A check box that a click or the space bar toggles only when the cell's edit begins (a read-only
	/// or disabled cell refuses it); Mono's check box toggles even when its edit is refused.</summary>
	internal class GridCheckCell : DataGridViewCheckBoxCell
	{
		protected override void OnContentClick(DataGridViewCellEventArgs e)
		{
			if (IsInEditMode || DataGridView.BeginEdit(false))
				base.OnContentClick(e);
		}

		protected override void OnKeyUp(KeyEventArgs e, int rowIndex)
		{
			// The keys Mono's check box takes (those with the space bar's bit).
			if ((e.KeyData & Keys.Space) != Keys.Space || IsInEditMode || DataGridView.BeginEdit(false))
				base.OnKeyUp(e, rowIndex);
		}
	}

	/// <summary>A text cell whose editor is a drop-down list of its model's entries.</summary>
	internal class GridComboCell : GridTextCell
	{
		public override Type EditType => typeof(GridComboEditor);

		public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
		{
			if (DataGridView.EditingControl is GridComboEditor editor && DataGridView.Parent is GridDataBoundGrid grid)
			{
				editor.Fill = () => grid.ChoicesAt(rowIndex + 1, OwningColumn.DisplayIndex + 1);
				editor.Refill(Convert.ToString(initialFormattedValue));
			}
		}
	}

	/// <summary>The drop-down list editor of a drop-down cell; only its entries can be chosen.</summary>
	internal class GridComboEditor : ComboBox, IDataGridViewEditingControl
	{
		internal Func<IList<GridChoice>> Fill;

		public GridComboEditor()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
		}

		internal GridChoice SelectedChoice => SelectedItem as GridChoice;

		/// <summary>Reads the entries again (a provider's list can depend on the row) and keeps the chosen text.</summary>
		internal void Refill(string text)
		{
			Items.Clear();
			foreach (GridChoice choice in Fill?.Invoke() ?? new GridChoice[0])
			{
				Items.Add(choice);
				if (choice.Text == text)
					SelectedItem = choice;
			}
		}

		protected override void OnDropDown(EventArgs e)
		{
			Refill(SelectedChoice?.Text);
			base.OnDropDown(e);
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (EditingControlDataGridView != null && Focused)
			{
				EditingControlValueChanged = true;
				EditingControlDataGridView.NotifyCurrentCellDirty(true);
				(EditingControlDataGridView.Parent as GridDataBoundGrid)?.RaiseCurrentCellChanged();
			}
		}

		public DataGridView EditingControlDataGridView { get; set; }
		public object EditingControlFormattedValue { get => SelectedChoice?.Text ?? ""; set => Refill(Convert.ToString(value)); }
		public int EditingControlRowIndex { get; set; }
		public bool EditingControlValueChanged { get; set; }
		public Cursor EditingPanelCursor => Cursors.Default;
		public bool RepositionEditingControlOnValueChange => false;

		public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
		{
			Font = dataGridViewCellStyle.Font;
		}

		public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
		{
			Keys key = keyData & Keys.KeyCode;
			return key == Keys.Up || key == Keys.Down || key == Keys.PageUp || key == Keys.PageDown || (key == Keys.F4) || !dataGridViewWantsInputKey;
		}

		public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context) => EditingControlFormattedValue;

		public void PrepareEditingControlForEdit(bool selectAll)
		{
		}
	}
}

// Stand-in for the grid control library's styles, enums and event arguments (Syncfusion.Windows.Forms.Grid,
// Syncfusion.Styles, Syncfusion.Drawing and the two mask enums of Syncfusion.Windows.Forms.Tools that a
// cell style names): only the members the employee grids and the setup wizard call, plus the list
// settings the initialisation agent fills.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
	/// <summary>
	/// The look and behaviour of a cell, a column or a style filter. Only the values that were set are
	/// kept, so <see cref="ModifyStyle"/> with <see cref="Syncfusion.Styles.StyleModifyType.Changes"/>
	/// applies exactly those values over another style.
	/// </summary>
	public class GridStyleInfo
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public GridStyleInfo()
		{
		}

		public GridStyleInfo(GridStyleInfo style)
		{
			if (style != null)
				foreach (var value in style.values)
					values[value.Key] = value.Value;
		}

		T Get<T>(string name, T defaultValue) => values.TryGetValue(name, out object value) ? (T)value : defaultValue;

		T Part<T>(string name) where T : new()
		{
			if (!values.TryGetValue(name, out object value))
				values[name] = value = new T();
			return (T)value;
		}

		void Set(string name, object value) => values[name] = value;

		internal bool Has(string name) => values.ContainsKey(name);

		/// <summary>Applies the values set in <paramref name="style"/> over this style's.</summary>
		public void ModifyStyle(GridStyleInfo style, Syncfusion.Styles.StyleModifyType modifyType)
		{
			foreach (var value in style.values)
				values[value.Key] = value.Value;
		}

		public bool AutoSize { get => Get("AutoSize", false); set => Set("AutoSize", value); }
		public string CellType { get => Get("CellType", "TextBox"); set => Set("CellType", value); }
		public Type CellValueType { get => Get<Type>("CellValueType", null); set => Set("CellValueType", value); }
		public GridDropDownStyle DropDownStyle { get => Get("DropDownStyle", GridDropDownStyle.Editable); set => Set("DropDownStyle", value); }
		public bool ReadOnly { get => Get("ReadOnly", false); set => Set("ReadOnly", value); }
		public bool StrictValueType { get => Get("StrictValueType", false); set => Set("StrictValueType", value); }
		public bool WrapText { get => Get("WrapText", true); set => Set("WrapText", value); }
		public bool Enabled { get => Get("Enabled", true); set => Set("Enabled", value); }
		public Color BackColor { get => Get("BackColor", Color.Empty); set => Set("BackColor", value); }
		public bool Clickable { get => Get("Clickable", true); set => Set("Clickable", value); }
		public Syncfusion.Drawing.BrushInfo Interior { get => Get<Syncfusion.Drawing.BrushInfo>("Interior", null); set => Set("Interior", value); }
		public GridShowButtons ShowButtons { get => Get("ShowButtons", GridShowButtons.Show); set => Set("ShowButtons", value); }
		public CharacterCasing CharacterCasing { get => Get("CharacterCasing", CharacterCasing.Normal); set => Set("CharacterCasing", value); }
		public GridHorizontalAlignment HorizontalAlignment { get => Get("HorizontalAlignment", GridHorizontalAlignment.Left); set => Set("HorizontalAlignment", value); }
		public string Description { get => Get<string>("Description", null); set => Set("Description", value); }
		public string Format { get => Get<string>("Format", null); set => Set("Format", value); }

		/// <summary>The cell's value (for a bound cell, the row's value; DBNull when empty).</summary>
		public object CellValue { get => Get<object>("CellValue", null); set => Set("CellValue", value); }

		/// <summary>The cell's value as text.</summary>
		public string Text { get => Get("Text", ""); set => Set("Text", value); }

		public GridCurrencyTextBoxInfo CurrencyEdit => Part<GridCurrencyTextBoxInfo>("CurrencyEdit");
		public GridCellValidateValueInfo ValidateValue => Part<GridCellValidateValueInfo>("ValidateValue");
		public GridMaskEditInfo MaskEdit => Part<GridMaskEditInfo>("MaskEdit");

		/// <summary>The list a drop-down cell offers: a table or list, the member stored and the member shown.</summary>
		public object DataSource { get => Get<object>("DataSource", null); set => Set("DataSource", value); }
		public string ValueMember { get => Get<string>("ValueMember", null); set => Set("ValueMember", value); }
		public string DisplayMember { get => Get<string>("DisplayMember", null); set => Set("DisplayMember", value); }

		internal bool HasValidateValue => Has("ValidateValue");
	}

	/// <summary>Number editing settings of a numeric cell.</summary>
	public class GridCurrencyTextBoxInfo
	{
		public int CurrencyDecimalDigits { get; set; } = 2;
		public int CurrencyNumberDigits { get; set; } = 15;
		public string CurrencySymbol { get; set; } = "";
		public string CurrencyGroupSeparator { get; set; } = "";
		public string NullString { get; set; } = "";
	}

	/// <summary>What a committed value must be: a number when NumberRequired, within Minimum and Maximum.</summary>
	public class GridCellValidateValueInfo
	{
		public bool NumberRequired { get; set; }
		public double Minimum { get; set; } = double.MinValue;
		public double Maximum { get; set; } = double.MaxValue;
	}

	/// <summary>The mask of a masked text cell.</summary>
	public class GridMaskEditInfo
	{
		public string Mask { get; set; }
		public Syncfusion.Windows.Forms.Tools.ClipModes ClipMode { get; set; }
		public Syncfusion.Windows.Forms.Tools.MaskedUsageMode UsageMode { get; set; }
	}

	public enum GridDropDownStyle
	{
		Editable,
		Exclusive,
		NoButton,
	}

	public enum GridShowButtons
	{
		Show,
		Hide,
	}

	public enum GridHorizontalAlignment
	{
		Left,
		Center,
		Right,
	}

	[Flags]
	public enum GridControllerOptions
	{
		None = 0,
		ClickCells = 1,
		DragSelectRowOrColumn = 2,
		SelectCells = 4,
		ResizeCells = 8,
		DragColumnHeader = 16,
		OleDataSource = 32,
		OleDropTarget = 64,
		ExcelLikeSelection = 128,
	}

	public enum GridShowCurrentCellBorder
	{
		GrayWhenLostFocus,
		HideInActive_ShowInControl,
		DrawBorderRowsExtended,
	}

	public enum GridSortBehavior
	{
		None,
		DoubleClick,
	}

	public enum GridRangeOptions
	{
		None,
	}

	/// <summary>A range of cells; only whole rows are used.</summary>
	public class GridRangeInfo
	{
		GridRangeInfo(int top, int bottom)
		{
			Top = top;
			Bottom = bottom;
		}

		public int Top { get; }
		public int Bottom { get; }

		public static GridRangeInfo Row(int rowIndex) => new GridRangeInfo(rowIndex, rowIndex);
	}

	public class GridQueryCellInfoEventArgs : EventArgs
	{
		public GridQueryCellInfoEventArgs(int rowIndex, int colIndex, GridStyleInfo style)
		{
			RowIndex = rowIndex;
			ColIndex = colIndex;
			Style = style;
		}

		public int RowIndex { get; }
		public int ColIndex { get; }
		public GridStyleInfo Style { get; }
	}

	public delegate void GridQueryCellInfoEventHandler(object sender, GridQueryCellInfoEventArgs e);

	public class GridCurrentCellActivatingEventArgs : EventArgs
	{
		public GridCurrentCellActivatingEventArgs(int rowIndex, int colIndex)
		{
			RowIndex = rowIndex;
			ColIndex = colIndex;
		}

		public int RowIndex { get; }
		public int ColIndex { get; }
	}

	public delegate void GridCurrentCellActivatingEventHandler(object sender, GridCurrentCellActivatingEventArgs e);

	public class GridCurrentCellMovedEventArgs : EventArgs
	{
	}

	public delegate void GridCurrentCellMovedEventHandler(object sender, GridCurrentCellMovedEventArgs e);

	/// <summary>A row being left: its index, whether it is a new row, and whether to stay on it.</summary>
	public class GridRowEventArgs : EventArgs
	{
		public GridRowEventArgs(int rowIndex, bool isAddNew)
		{
			RowIndex = rowIndex;
			IsAddNew = isAddNew;
		}

		public int RowIndex { get; }
		public bool IsAddNew { get; }
		public bool Cancel { get; set; }
	}

	public delegate void GridRowEventHandler(object sender, GridRowEventArgs e);

	public class GridRowRangeEventArgs : EventArgs
	{
		public GridRowRangeEventArgs(int from, int to)
		{
			From = from;
			To = to;
		}

		public int From { get; }
		public int To { get; }
	}

	public delegate void GridRowRangeEventHandler(object sender, GridRowRangeEventArgs e);
}

namespace Syncfusion.Styles
{
	public enum StyleModifyType
	{
		Changes,
	}
}

namespace Syncfusion.Drawing
{
	/// <summary>A cell's background: a solid colour.</summary>
	public class BrushInfo
	{
		public BrushInfo(Color color)
		{
			BackColor = color;
		}

		public Color BackColor { get; }
	}
}

namespace Syncfusion.Windows.Forms.Tools
{
	public enum ClipModes
	{
		IncludeLiterals,
		ExcludeLiterals,
	}

	public enum MaskedUsageMode
	{
		Normal,
		CurrentCulture,
	}
}

// Stand-in for the grid extensions only the setup wizard's employee grid uses: the masked text cell
// and the drop-down column's extra properties.
using System.Linq;
using System.Text;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;

namespace Sage.Windows.Forms.SyncfusionExtensions
{
	/// <summary>
	/// A text cell with the style's MaskEdit.Mask (# 9 0 digits, A a C &amp; ? L letters, the rest
	/// literals; the first of ';'-separated masks): a value of the mask's length shows with the
	/// literals; typed text is stored without them when ClipMode is ExcludeLiterals.
	/// </summary>
	public class FormattedTextBoxGridCellModel : GridTextBoxCellModel
	{
		const string Placeholders = "#90AaC&?L";

		public FormattedTextBoxGridCellModel(GridModel model) : base(model)
		{
		}

		static string Mask(GridStyleInfo style) => style.MaskEdit.Mask?.Split(';')[0] ?? "";

		protected override string FormatValue(object value, GridStyleInfo style)
		{
			string mask = Mask(style), text = value.ToString().Trim();
			if (text.Length != mask.Count(c => Placeholders.IndexOf(c) >= 0))
				return null;
			var shown = new StringBuilder();
			int next = 0;
			foreach (char c in mask)
				shown.Append(Placeholders.IndexOf(c) >= 0 ? text[next++] : c);
			return shown.ToString();
		}

		protected override object ParseText(string text, GridStyleInfo style)
		{
			string literals = new string(Mask(style).Where(c => Placeholders.IndexOf(c) < 0).ToArray());
			return style.MaskEdit.ClipMode == ClipModes.ExcludeLiterals ? new string(text.Where(c => literals.IndexOf(c) < 0).ToArray()) : text;
		}
	}
}

namespace Sage.Windows.Forms.CRE.Controls
{
	/// <summary>Extra properties of a drop-down column (in its Tag): whether the column may be left blank.</summary>
	public class ComboBoxExt1CustomProperties
	{
		public ComboBoxExt1CustomProperties(bool allowBlank)
		{
			AllowBlank = allowBlank;
		}

		public bool AllowBlank { get; }
	}
}

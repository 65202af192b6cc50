// Stand-in for the WinForms agent framework's set-up agents (Sage.Windows.Forms.AOF.STO): the control
// initialisation agent, which sets grid columns up from the metadata of their source table (the value
// lists of coded columns, terminology in headers), and the dynamic style agent with its style filters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Sage.AOF;
using Sage.Data.CRE;
using Syncfusion.Windows.Forms.Grid;

namespace Sage.Windows.Forms.AOF.STO
{
	/// <summary>
	/// Sets controls up from the metadata of their source table. For each grid of the control container
	/// the extender gives a source table: the terminology tokens in its headers become words, and a
	/// drop-down column without a list gets the column's value list from the data dictionary of the
	/// company the session has open.
	/// </summary>
	public class ControlInitializationAgent : IDisposable
	{
		/// <summary>Where metadata is read from; every source reads the company's data files here.</summary>
		public enum MetaDataSource
		{
			DataTable,
			Database,
			Local,
			LocalDatabase,
			File,
			Metadata,
		}

		public string ControlContainer { get; set; }
		public string ControlExtender { get; set; }
		public string InstanceName { get; set; }
		public MetaDataSource MetaDataConnectionType { get; set; }

		public void Activate(WorkingSet workingSet)
		{
			var extender = workingSet.GetValue(ControlExtender ?? "") as AgentControlExtender;
			if (extender == null || !(workingSet.GetValue(ControlContainer ?? "") is IEnumerable controls))
				return;
			var formatting = new Sage.Business.CRE.FormattingService();
			string folder = CRESessionFactory.GetCRESession().CompanyDataFolder;
			CompanyDatabase database = null;
			try
			{
				foreach (GridDataBoundGrid grid in Grids(controls))
				{
					string source = extender.GetSourceTableName(grid);
					if (string.IsNullOrEmpty(source))
						continue;
					foreach (GridBoundColumn column in grid.GridBoundColumns)
						column.HeaderText = formatting.ReplaceDescriptions(column.HeaderText);
					if (database == null && !string.IsNullOrEmpty(folder) && Directory.Exists(folder))
						database = CompanyDatabase.Open(folder);
					if (database == null || !database.TableExists(source))
						continue;
					foreach (GridBoundColumn column in grid.GridBoundColumns)
						if (string.Equals(column.StyleInfo.CellType, "ComboBox", StringComparison.OrdinalIgnoreCase) && column.StyleInfo.DataSource == null)
						{
							DataTable list = database.GetListValues(source, column.MappingName);
							if (list.Rows.Count == 0)
								continue;
							column.StyleInfo.DataSource = list;
							column.StyleInfo.ValueMember = "Id";
							column.StyleInfo.DisplayMember = "Description";
						}
				}
			}
			finally
			{
				database?.Dispose();
			}
		}

		static IEnumerable<GridDataBoundGrid> Grids(IEnumerable controls)
		{
			foreach (Control control in controls.OfType<Control>())
			{
				if (control is GridDataBoundGrid grid)
					yield return grid;
				foreach (GridDataBoundGrid inner in Grids(control.Controls))
					yield return inner;
			}
		}

		public void Dispose()
		{
		}
	}

	/// <summary>A style applied to the cells of the columns in ColumnSet whose row meets Criteria.</summary>
	public class StyleFilter
	{
		public string Criteria { get; set; }
		public GridStyleInfo Style { get; } = new GridStyleInfo();
		public StringCollection ColumnSet { get; } = new StringCollection();
	}

	/// <summary>
	/// Applies the style filters under StyleCriteria each time a cell's style is queried. A criterion
	/// reads RowIndex, a member path from the grid (Grid.Model.RowCount), [COLUMN] (the row's value),
	/// true, false and numbers, with ==, !=, &amp;&amp;, || and parentheses.
	/// </summary>
	public class GridDynamicStyleSetupAgent : GridAgentBase
	{
		public string StyleCriteria { get; set; }

		protected override void OnActivate(GridDataBoundGrid grid)
		{
			if (!(workingSet.GetValue(StyleCriteria ?? "") is IList filters))
				return;
			var rules = filters.OfType<StyleFilter>().Select(f => new { Filter = f, Test = new Criterion(f.Criteria) }).ToList();
			grid.Model.QueryCellInfo += (s, e) =>
			{
				if (e.RowIndex <= 0 || !(grid.ViewColumnAt(e.ColIndex)?.Tag is GridBoundColumn column))
					return;
				foreach (var rule in rules)
					if (rule.Filter.ColumnSet.Contains(column.MappingName) && rule.Test.IsMet(grid, e.RowIndex))
						e.Style.ModifyStyle(rule.Filter.Style, Syncfusion.Styles.StyleModifyType.Changes);
			};
		}

		/// <summary>A parsed criterion.</summary>
		class Criterion
		{
			static readonly Regex token = new Regex(@"\s*(\[[^\]]+\]|\d+(\.\d+)?|==|!=|&&|\|\||[()]|[A-Za-z_][\w.]*)");
			readonly List<string> tokens;
			int at;
			Func<GridDataBoundGrid, int, object> test;

			public Criterion(string text)
			{
				tokens = token.Matches(text ?? "").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
				test = tokens.Count == 0 ? (g, r) => true : Or();
				if (at != tokens.Count)
					throw new FormatException("Cannot read the style criterion " + text);
			}

			public bool IsMet(GridDataBoundGrid grid, int rowIndex) => test(grid, rowIndex) is bool met && met;

			string Peek => at < tokens.Count ? tokens[at] : null;

			Func<GridDataBoundGrid, int, object> Or()
			{
				var left = And();
				while (Peek == "||")
				{
					at++;
					var l = left; var right = And();
					left = (g, r) => l(g, r) is bool a && a || right(g, r) is bool b && b;
				}
				return left;
			}

			Func<GridDataBoundGrid, int, object> And()
			{
				var left = Compare();
				while (Peek == "&&")
				{
					at++;
					var l = left; var right = Compare();
					left = (g, r) => l(g, r) is bool a && a && right(g, r) is bool b && b;
				}
				return left;
			}

			Func<GridDataBoundGrid, int, object> Compare()
			{
				var left = Primary();
				if (Peek == "==" || Peek == "!=")
				{
					bool equal = tokens[at++] == "==";
					var right = Primary();
					return (g, r) => Same(left(g, r), right(g, r)) == equal;
				}
				return left;
			}

			Func<GridDataBoundGrid, int, object> Primary()
			{
				string t = Peek ?? throw new FormatException("The style criterion ends early");
				at++;
				if (t == "(")
				{
					var inner = Or();
					if (Peek != ")")
						throw new FormatException("Missing ) in a style criterion");
					at++;
					return inner;
				}
				if (t.StartsWith("["))
				{
					string name = t.Substring(1, t.Length - 2);
					return (g, r) => g.ValueAt(r, name);
				}
				if (char.IsDigit(t[0]))
				{
					decimal number = decimal.Parse(t, CultureInfo.InvariantCulture);
					return (g, r) => number;
				}
				if (t == "true" || t == "false")
				{
					bool value = t == "true";
					return (g, r) => value;
				}
				if (t == "RowIndex")
					return (g, r) => r;
				string[] path = t.Split('.');
				return (g, r) =>
				{
					object value = path[0] == "Grid" ? g : null;
					foreach (string member in path.Skip(1))
						value = value?.GetType().GetProperty(member)?.GetValue(value, null);
					return value;
				};
			}

			static bool Same(object a, object b)
			{
				if (a == null || a is DBNull || b == null || b is DBNull)
					return (a == null || a is DBNull) && (b == null || b is DBNull);
				if (a is bool || b is bool || a is string || b is string)
					return string.Equals(Convert.ToString(a, CultureInfo.InvariantCulture), Convert.ToString(b, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
				return Convert.ToDecimal(a, CultureInfo.InvariantCulture) == Convert.ToDecimal(b, CultureInfo.InvariantCulture);
			}
		}
	}
}

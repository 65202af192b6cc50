namespace Sage.Windows.Forms.CRE.Payroll
{
	using System;
	using System.Collections;
	using System.Data;
	using System.IO;

	using Sage.Business.CRE.Payroll.Common;
	using Sage.Data.AOF;
	using Sage.Data.CRE;
	using Sage.Windows.Forms.CRE.Controls;

	/// <summary>
	/// A list for the payroll drop-downs, read through a PR_Entity_Commands list command on the company
	/// the session has open. The rows are read on first use and kept until Requery.
	/// </summary>
	public class PRListDataProvider : IListDataProvider
	{
		private readonly string _command;
		private readonly string _resultName;
		private readonly string _filter;
		private readonly string[] _columns;
		private DataTable _list;

		/// <summary>
		/// Creates a provider for a list command.
		/// </summary>
		/// <param name="command">The PR_Entity_Commands command that reads the list.</param>
		/// <param name="resultName">The name of the table the command hands back.</param>
		/// <param name="filter">A row filter on the list, or null for every row.</param>
		/// <param name="columns">The columns kept, the ID first; none for every column.</param>
		public PRListDataProvider(string command, string resultName, string filter, params string[] columns)
		{
			_command = command;
			_resultName = resultName;
			_filter = filter;
			_columns = columns;
		}

		/// <summary>
		/// The list's rows; null while the session has no company folder.
		/// </summary>
		public virtual DataTable GridDataSource
		{
			get
			{
				if (null == _list)
				{
					_list = Read();
				}
				return _list;
			}
		}

		/// <summary>
		/// Reads the rows again on next use.
		/// </summary>
		public void Requery()
		{
			_list = null;
		}

		/// <summary>
		/// Runs the list command on the session's company.
		/// </summary>
		protected DataTable Read()
		{
			string folder = CRESessionFactory.GetCRESession().CompanyDataFolder;
			if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
			{
				return null;
			}
			using (ConnectionInfo connection = new ConnectionInfo(folder))
			{
				Hashtable result = new EntityService(connection).ExecuteAndReturn("PR_Entity_Commands:" + _command, new Hashtable(), new string[] { _resultName });
				DataTable list = result[_resultName] as DataTable;
				if (null != list && (null != _filter || 0 < _columns.Length))
				{
					list.DefaultView.RowFilter = _filter;
					list = 0 < _columns.Length ? list.DefaultView.ToTable(false, _columns) : list.DefaultView.ToTable();
				}
				return list;
			}
		}
	}

	/// <summary>
	/// The filing statuses of one state (the tax statuses of its state withholding tax), for the
	/// filing-status drop-down of a state tax row. Set <see cref="State"/> to the row's state first.
	/// </summary>
	public class PRStateTaxStatusDataProvider : PRListDataProvider
	{
		/// <summary>
		/// Creates the provider over the whole tax status list.
		/// </summary>
		public PRStateTaxStatusDataProvider() : base("GetPRTaxStatusList", "PRTaxStatus", null)
		{
		}

		/// <summary>
		/// The state whose statuses are listed.
		/// </summary>
		public string State { get; set; }

		/// <summary>
		/// The statuses of <see cref="State"/>: status (TSSTAT) and description (TSDESC).
		/// </summary>
		public override DataTable GridDataSource
		{
			get
			{
				DataTable statuses = base.GridDataSource;
				if (null == statuses)
				{
					return null;
				}
				DataView view = new DataView(statuses);
				view.RowFilter = string.Format("TSID = '{0}'", CommonStrings.GetStateTaxStatusID(State ?? string.Empty).Replace("'", "''"));
				return view.ToTable(false, "TSSTAT", "TSDESC");
			}
		}
	}

	/// <summary>
	/// The shared providers of the payroll drop-down lists.
	/// </summary>
	public static class DataProviders
	{
		private static readonly IListDataProvider _deductions = new PRListDataProvider("PRDeductionID_GetListCommand", "PRDeductionIDs", null);
		private static readonly IListDataProvider _fringes = new PRListDataProvider("PRFringeID_GetListCommand", "PRFringeIDs", null);
		private static readonly IListDataProvider _pays = new PRListDataProvider("PRPayID_GetListCommand", "PRPayIDs", null);
		private static readonly IListDataProvider _payGroups = new PRListDataProvider("PRPayGroup_GetListCommand", "PRPayGroups", null);
		private static readonly IListDataProvider _stateTaxGroups = new PRListDataProvider("GetPRStateTaxGroupList", "PRStateTaxGroups", null);
		private static readonly IListDataProvider _localTaxGroups = new PRListDataProvider("GetPRLocalTaxGroupList", "PRLocalTaxGroups", null);
		private static readonly IListDataProvider _federalTaxStatuses = new PRListDataProvider("GetPRTaxStatusList", "PRTaxStatus", "TSID = 'FED'", "TSSTAT", "TSDESC");
		private static readonly IListDataProvider _eicTaxStatuses = new PRListDataProvider("GetPRTaxStatusList", "PRTaxStatus", "TSID = 'EIC'", "TSSTAT", "TSDESC");

		/// <summary>Deductions (MDDEDID, MDDESC, MDTYPE, ...).</summary>
		public static IListDataProvider PRDeductionIDComboDropGridDataProvider { get { return _deductions; } }

		/// <summary>Fringes (FRGID, FDESC, ...).</summary>
		public static IListDataProvider PRFringeIDComboDropGridDataProvider { get { return _fringes; } }

		/// <summary>Pays (PPAYID, PDESC, PTYPE, PCALC, PSAL, PRATE).</summary>
		public static IListDataProvider PRPayIDComboDropGridDataProvider { get { return _pays; } }

		/// <summary>Pay groups (PGID, PGDESC).</summary>
		public static IListDataProvider PRPayGroupDropGridDataProvider { get { return _payGroups; } }

		/// <summary>State tax groups (GPID, GPDESC).</summary>
		public static IListDataProvider PRStateTaxGroupComboDropGridDataProvider { get { return _stateTaxGroups; } }

		/// <summary>Local tax groups (GPID, GPDESC).</summary>
		public static IListDataProvider PRLocalTaxGroupComboDropGridDataProvider { get { return _localTaxGroups; } }

		/// <summary>Federal filing statuses.</summary>
		public static IListDataProvider FederalTaxStatusDropGridDataProvider { get { return _federalTaxStatuses; } }

		/// <summary>Earned income credit statuses.</summary>
		public static IListDataProvider EICTaxStatusDropGridDataProvider { get { return _eicTaxStatuses; } }
	}
}

namespace Sage.Windows.Forms.CRE.Payroll.GenericConstants
{
	/// <summary>
	/// The payroll screens' generic constants; the fringes grid imports this namespace without taking a
	/// name from it.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

/*
 * Hosts a data-bound grid that edits the state tax rows of a single employee. The constructor
 * registers the custom cell models that the column styles name. Initialize, which takes effect
 * once per control, binds the supplied table and trims columns and help to the current culture:
 * en-AU, en-CA, or a US layout for every other culture. It then stores style criteria and other
 * objects in the shared working set and activates the agents that read them. After activation,
 * grid event handlers keep the filing-status provider's State matched to the current row's state
 * and repaint rows when the Same as Federal column becomes current.
 */
using System;
using System.Collections;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Sage.Windows.Forms.AOF;
using Sage.Windows.Forms.AOF.STO;
using Sage.Windows.Forms.CRE.Controls;
using Sage.AOF;
using Sage.Windows.Forms.CRE.Payroll;

namespace Sage.Windows.Forms.CRE.Payroll.Employees {
	public class EmployeeStateTaxesGrid : System.Windows.Forms.UserControl {
		#region Generated Designer -- Do Not Modify OR Move Code!!!
		/// <summary>
		/// Fills the control (Dock Fill). It only gets its DataSource inside Initialize, after the
		/// agents' working set values are in place.
		/// </summary>
		private Syncfusion.Windows.Forms.Grid.GridDataBoundGrid _employeeStateTaxesGrid;
		private System.Data.DataTable _employeeStateTaxesTable;
		/// <summary>
		/// Used as the EMPID2 default for new rows and to fill a blank EMPID2 on column change.
		/// </summary>
		private string _strEmployeeId;
		private DataRow _employeeRow;
		/// <summary>
		/// Nothing in this class resets the flag, so once set, every later Initialize call returns
		/// at once.
		/// </summary>
		private bool _bInitialized = false;
		/// <summary>
		/// A single provider instance is shared by every E2FSTAT cell. Its State therefore holds
		/// the state of the row most recently activated in that column.
		/// </summary>
		private PRStateTaxStatusDataProvider _stateTaxStatusProvider;
		private Hashtable _stateHasFederalStatusCache = new Hashtable();
		private Hashtable _stateTaxStatusCountCache = new Hashtable();
		/// <summary>
		/// Created in InitializeComponent. The agent organizer is constructed with this container.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region Grid Setup -- Not Supported by Designer

		/// <summary>
		/// SetupGridColumnsForCurrentCulture removes some of these columns from the grid. Code that
		/// looks up a column's index must first check that the column is still in GridBoundColumns.
		/// </summary>
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn E2WORK2_GridBoundColumn_for__employeeStateTaxesGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn E2FSTAT_GridBoundColumn_for__employeeStateTaxesGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn E2PEX_GridBoundColumn_for__employeeStateTaxesGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn E2TAXCD_GridBoundColumn_for__employeeStateTaxesGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn E2TXCDA_GridBoundColumn_for__employeeStateTaxesGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn E2TXCD3_GridBoundColumn_for__employeeStateTaxesGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn E2TXDED_GridBoundColumn_for__employeeStateTaxesGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn E2PERCR_GridBoundColumn_for__employeeStateTaxesGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn E2PRCR_GridBoundColumn_for__employeeStateTaxesGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn E2USEFD_GridBoundColumn_for__employeeStateTaxesGrid;
		/// <summary>
		/// Its string properties are working set keys. For example, GridHelp is
		/// "EmployeeStateTaxesGridHelp", the key under which Initialize stores _gridHelp.
		/// </summary>
		private Sage.Windows.Forms.AOF.GridFacilitiesAgent _gridFacilitiesAgent;
		/// <summary>
		/// Holds the ten grid agents in its ActivationPipeline. With DelayActivation set, none of
		/// them start until Initialize calls Activate.
		/// </summary>
		private Sage.Windows.Forms.AOF.Design.GridAgentOrganizer _gridAgentOrganizer;
		private Sage.Windows.Forms.AOF.AgentControlExtender _agentControlExtender;
		/// <summary>
		/// Its InstanceName is also handed to the combo cell models in the constructor. Its
		/// ControlContainer and ControlExtender values are the keys Initialize stores under.
		/// </summary>
		private Sage.Windows.Forms.AOF.STO.ControlInitializationAgent _controlInitializationAgent;
		private Sage.Windows.Forms.AOF.GridColumnIndicatorsAgentSyncfusion _gridColumnIndicatorsAgent;
		private Sage.Windows.Forms.AOF.GridColumnSaverAgentSyncfusion _gridColumnSaverAgent;
		private Sage.Windows.Forms.AOF.GridCutCopyPasteAgentSyncfusion _gridCutCopyPasteAgent;
		private Sage.Windows.Forms.AOF.GridFreezeColumnAgentSyncfusion _gridFreezeColumnAgent;
		private Sage.Windows.Forms.AOF.GridHelp _gridHelp;
		private Sage.Windows.Forms.AOF.GridRowCommandsAgentSyncfusion _gridRowCommandsAgent;
		private Sage.Windows.Forms.AOF.GridShowHideColumnAgent _gridShowHideColumnAgent;
		private Sage.Windows.Forms.AOF.GridUndoAgent _gridUndoAgent;
		private Sage.Windows.Forms.AOF.GridValidationManagerAgentSyncfusion _gridValidationManagerAgent;
		/// <summary>
		/// Each entry is matched to a column by ColumnName. Under en-CA,
		/// SetupGridHelpForCurrentCulture rewrites every entry's MajorID.
		/// </summary>
		private Sage.Windows.Forms.AOF.ColumnHelp E2USEFD_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp E2FSTAT_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp E2PEX_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp E2TXDED_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp E2PERCR_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp E2PRCR_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp E2TAXCD_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp E2TXCDA_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp E2TXCD3_ColumnHelp;
		/// <summary>
		/// A keyed store shared by all the agents. Values must be added before the agents that read
		/// them are activated.
		/// </summary>
		private Sage.AOF.WorkingSet _workingSet;
		/// <summary>
		/// Its StyleCriteria value "EmployeeStateTaxesGridStyleCriteria" is the key
		/// SetupGridDynamicStyles stores its filter list under.
		/// </summary>
		private Sage.Windows.Forms.AOF.STO.GridDynamicStyleSetupAgent _gridDynamicStyleSetupAgent;
		private Sage.Windows.Forms.AOF.ColumnHelp E2WORK2_ColumnHelp;
		#endregion Grid Setup -- Not Supported by Designer

		/// <summary>
		/// InitializeComponent must run first because the cell models below need _workingSet and
		/// _controlInitializationAgent, which it creates. The names registered here are the
		/// CellType strings the column styles use.
		/// </summary>
		public EmployeeStateTaxesGrid() {
			// This call is required by the Windows Forms Designer.
			InitializeComponent();
			// Turn off grid dragging.
			_employeeStateTaxesGrid.Model.Options.AllowDragSelectedCols = false;

			// Add our custom cell models to the grid
			_employeeStateTaxesGrid.Model.CellModels.Add("PRStateTaxGroups",
				new ComboBoxExt1GridCellModel(
				_employeeStateTaxesGrid.Model, _workingSet, _controlInitializationAgent.InstanceName,
				DataProviders.PRStateTaxGroupComboDropGridDataProvider));

			// The provider is kept in a field so the focus handlers can set its State before the
			// drop-down is filled.
			_stateTaxStatusProvider = new PRStateTaxStatusDataProvider();
			_employeeStateTaxesGrid.Model.CellModels.Add("PRStateTaxStatus",
				new ComboBoxExt1GridCellModel(
				_employeeStateTaxesGrid.Model, _workingSet, _controlInitializationAgent.InstanceName,
				_stateTaxStatusProvider));
			// Serves the E2PEX, E2TXDED, E2PERCR, E2PRCR and E2TAXCD columns.
			_employeeStateTaxesGrid.Model.CellModels.Add("NumericEdit", new NumericEditCellModel(_employeeStateTaxesGrid.Model));
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
				// The organizer and the initialization agent are disposed here along with the
				// components container.
				if (_gridAgentOrganizer != null) {
					_gridAgentOrganizer.Dispose();
				}
				if (_controlInitializationAgent != null) {
					_controlInitializationAgent.Dispose();
				}
			}
			// Runs whether or not disposing is true, so the base control always gets its own
			// cleanup.
			base.Dispose(disposing);
		}

		private string EmployeeId {
			get { return _strEmployeeId; }
			set { _strEmployeeId = value; }
		}

		private DataRow EmployeeRow {
			get { return _employeeRow; }
			set { _employeeRow = value; }
		}

		private DataTable EmployeeStateTaxesTable {
			get { return _employeeStateTaxesTable; }
			set { _employeeStateTaxesTable = value; }
		}

		// Public method to Initialize control; pass employeeRow and employeeStateTaxesTable to bind data to grid.
		public void Initialize(string employeeId, DataRow employeeRow, DataTable employeeStateTaxesTable, SettingsCoordinator settingsCoordinator) {
			// Initialize runs once. Each failed check returns silently without setting
			// _bInitialized, so a later call with valid arguments can still succeed.
			if (_bInitialized) {
				// A second call, even for a different employee, leaves the earlier binding in
				// place.
				return;
			}
			// Example: both null and "" end the call here, before any field is set.
			if (employeeId == null || employeeId == String.Empty) {
				return;
			}
			// The employee row must come from a table that has an EFSTAT column. Otherwise nothing
			// is bound.
			if (employeeRow == null || !employeeRow.Table.Columns.Contains("EFSTAT")) {
				return;
			}
			if (employeeStateTaxesTable == null) {
				return;
			}

			EmployeeId = employeeId;
			EmployeeRow = employeeRow;
			EmployeeStateTaxesTable = employeeStateTaxesTable;
			// The flag is set before any agent or working set call. If a later step throws, the
			// control still counts as initialized and a retry returns at once.
			_bInitialized = true;

			_workingSet.AddValue(_gridFacilitiesAgent.GridHelp, _gridHelp);
			_workingSet.AddValue(_controlInitializationAgent.ControlContainer, Controls);
			_workingSet.AddValue(_controlInitializationAgent.ControlExtender, _agentControlExtender);
			// Stored under "SettingsCoordinator". The organizer's BucketName and the column saver
			// agent's SettingsCoordinator property use the same string.
			_workingSet.SetValue(_gridAgentOrganizer.SettingsCoordinatorName, settingsCoordinator);

			// Setup the column properties for the current culture
			SetupGridColumnsForCurrentCulture();

			// Setup the grid help for current culture, since Personal Exemptions is different in USA and Canada
			SetupGridHelpForCurrentCulture();

			// Add our custom dynamic styles to the list of style criteria
			SetupGridDynamicStyles();

			// Replaces the design-time table name "EmployeeStateTaxes" with the supplied table's
			// real name.
			_agentControlExtender.SetTableName(_employeeStateTaxesGrid, EmployeeStateTaxesTable.TableName);
			_agentControlExtender.UseDataTable(this.EmployeeStateTaxesTable);

			// Setup some defaults:
			this.EmployeeStateTaxesTable.Columns["EMPID2"].DefaultValue = EmployeeId;

			_gridAgentOrganizer.workingSet = _workingSet;
			// Agents read the working set values added above, so those values and the table name
			// must be in place before activation.
			_controlInitializationAgent.Activate(_workingSet);
			// The DataSource is bound before the organizer activates its pipeline. DelayActivation
			// is set in InitializeComponent, so the agents wait for this call.
			_employeeStateTaxesGrid.DataSource = EmployeeStateTaxesTable;
			// The dynamic style agent in this pipeline reads the StyleCriteria list stored by
			// SetupGridDynamicStyles. That is why the list has to be built earlier in Initialize.
			_gridAgentOrganizer.Activate();

			// Hook up our custom events after the agents have been activated.
			_employeeStateTaxesGrid.CurrentCellActivating += new Syncfusion.Windows.Forms.Grid.GridCurrentCellActivatingEventHandler(Grid_CurrentCellActivating);
			_employeeStateTaxesGrid.CurrentCellControlGotFocus += new System.Windows.Forms.ControlEventHandler(Grid_CurrentCellControlGotFocus);
			_employeeStateTaxesGrid.CurrentCellChanged += new EventHandler(EmployeeStateTaxesGrid_CurrentCellChanged);

			// Set the alignment for Same as Federal column header since it is bool.
			E2USEFD_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
		}

		/// <summary>
		/// Filling a blank EMPID2 covers rows whose EMPID2 was left blank; rows that took the
		/// column DefaultValue set in Initialize already have the id.
		/// </summary>
		private void EmployeeStateTaxesTable_ColumnChanged(object sender, DataColumnChangeEventArgs e) {
			// This fills in a blank EMPID2 with the current employee id whenever any other column
			// of that row changes.
			if (e.Column.ColumnName != "EMPID2" && e.Row["EMPID2"].ToString().Length == 0) {
				// This assignment raises ColumnChanged again, this time for EMPID2. The first test
				// then skips it, so the handler does not recurse.
				e.Row["EMPID2"] = EmployeeId;
			}
		}

		/// <summary>
		/// Depends on SetupGridColumnsForCurrentCulture having already run, because both the column
		/// loop and the E2USEFD check look at the columns that remain.
		/// </summary>
		private void SetupGridDynamicStyles() {
			ArrayList styleCriteria = new ArrayList();

			// Make the append row read-only.
			StyleFilter appendRowFilter = new StyleFilter();
			// The append row is the one whose index equals RowCount. It is read-only in every
			// column except the state column, so a new row can only be started by picking a state
			// first.
			appendRowFilter.Criteria = "Grid.Model.RowCount == RowIndex";
			appendRowFilter.Style.ReadOnly = true;
			appendRowFilter.Style.BackColor = SystemColors.ControlLight;
			// Only the remaining columns are added. Under en-CA, for example, the read-only set
			// becomes E2PEX, E2TXDED, E2PERCR and E2PRCR.
			foreach (GridBoundColumn column in _employeeStateTaxesGrid.GridBoundColumns) {
				// E2WORK2 stays out of the read-only set so the append row still accepts a state.
				if (column.MappingName != "E2WORK2") {
					// Ignore the read-only logic for the state column.
					appendRowFilter.ColumnSet.Add(column.MappingName);
				}
			}
			styleCriteria.Add(appendRowFilter);

			// Disable the filing status and personal exemptions columns when "Same as Federal" is checked.
			if (this._employeeStateTaxesGrid.GridBoundColumns.Contains(E2USEFD_GridBoundColumn_for__employeeStateTaxesGrid)) {
				// en-AU and en-CA both remove E2USEFD, so this filter is only built for the US
				// layout, where E2FSTAT and E2PEX are both present.
				StyleFilter filter = new StyleFilter();
				// The RowIndex test keeps the append row out of this filter, so it keeps the
				// read-only style set above. On other rows, a checked "Same as Federal" disables
				// filing status and exemptions.
				filter.Criteria = "RowIndex != Grid.Model.RowCount && [E2USEFD] == true";
				filter.Style.Enabled = false;
				filter.Style.BackColor = SystemColors.ControlLight;
				filter.ColumnSet.AddRange(new string[] {
					"E2FSTAT"
					, "E2PEX"
				});
				styleCriteria.Add(filter);
			}

			// Must be added before _gridAgentOrganizer.Activate in Initialize so the style agent
			// finds it under its key.
			_workingSet.AddValue(_gridDynamicStyleSetupAgent.StyleCriteria, styleCriteria);
		}

		private void EmployeeStateTaxesGrid_CurrentCellChanged(object sender, EventArgs e) {
			// Outside the US layout E2USEFD has been removed, so this test is false and no repaint
			// happens.
			if (IndexIsForColumn(_employeeStateTaxesGrid.CurrentCell.ColIndex, E2USEFD_GridBoundColumn_for__employeeStateTaxesGrid)) {
				// The dynamic style filter is evaluated when cells are drawn. Repainting the whole
				// row makes filing status and exemptions change enabled state as soon as the
				// checkbox cell is left or entered.
				_employeeStateTaxesGrid.InvalidateRange(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(_employeeStateTaxesGrid.CurrentCell.RowIndex), GridRangeOptions.None);
			}
		}

		/// <summary>
		/// The culture name must match exactly. Any other culture, for example "fr-CA" or "en-GB",
		/// gets the US layout.
		/// </summary>
		private void SetupGridColumnsForCurrentCulture() {
			// AU
			if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.Equals("en-AU")) {
				// Under en-AU the grid keeps the state, filing status, exemptions and the first
				// two misc tax code columns.
				_employeeStateTaxesGrid.GridBoundColumns.Remove(this.E2USEFD_GridBoundColumn_for__employeeStateTaxesGrid);
				_employeeStateTaxesGrid.GridBoundColumns.Remove(this.E2TXDED_GridBoundColumn_for__employeeStateTaxesGrid);
				_employeeStateTaxesGrid.GridBoundColumns.Remove(this.E2PERCR_GridBoundColumn_for__employeeStateTaxesGrid);
				_employeeStateTaxesGrid.GridBoundColumns.Remove(this.E2PRCR_GridBoundColumn_for__employeeStateTaxesGrid);
				_employeeStateTaxesGrid.GridBoundColumns.Remove(this.E2TXCD3_GridBoundColumn_for__employeeStateTaxesGrid);
			} else if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.Equals("en-CA")) {
			// CA
				this.E2PEX_GridBoundColumn_for__employeeStateTaxesGrid.HeaderText = "Dependents";
				// The header is renamed before the removals. The en-CA grid keeps E2WORK2, E2PEX
				// (shown as "Dependents"), E2TXDED, E2PERCR and E2PRCR.
				_employeeStateTaxesGrid.GridBoundColumns.Remove(this.E2USEFD_GridBoundColumn_for__employeeStateTaxesGrid);
				_employeeStateTaxesGrid.GridBoundColumns.Remove(this.E2FSTAT_GridBoundColumn_for__employeeStateTaxesGrid);
				_employeeStateTaxesGrid.GridBoundColumns.Remove(this.E2TAXCD_GridBoundColumn_for__employeeStateTaxesGrid);
				_employeeStateTaxesGrid.GridBoundColumns.Remove(this.E2TXCDA_GridBoundColumn_for__employeeStateTaxesGrid);
				_employeeStateTaxesGrid.GridBoundColumns.Remove(this.E2TXCD3_GridBoundColumn_for__employeeStateTaxesGrid);
			} else {
			// US
				_employeeStateTaxesGrid.GridBoundColumns.Remove(this.E2TXDED_GridBoundColumn_for__employeeStateTaxesGrid);
				// The US layout keeps E2WORK2, E2USEFD, E2FSTAT, E2PEX, E2TAXCD, E2TXCDA and
				// E2TXCD3.
				_employeeStateTaxesGrid.GridBoundColumns.Remove(this.E2PERCR_GridBoundColumn_for__employeeStateTaxesGrid);
				_employeeStateTaxesGrid.GridBoundColumns.Remove(this.E2PRCR_GridBoundColumn_for__employeeStateTaxesGrid);
			}
		}

		private void SetupGridHelpForCurrentCulture() {
			if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.Equals("en-CA")) {
				// Loops over all ten help entries, including those for columns the culture setup
				// removed.
				foreach (ColumnHelp ch in _gridHelp.ColumnHelp) {
					// Under en-CA every column's help is switched to major id 91, the group the
					// deduction and credit columns already use. Each column keeps its own MinorID.
					ch.MajorID = 91;
				}
			}
		}

		/// <summary>
		/// Runs before the target cell becomes current, so it reads the state from e.RowIndex, the
		/// row being entered, not from the current row.
		/// </summary>
		private void Grid_CurrentCellActivating(object sender, GridCurrentCellActivatingEventArgs e) {
			// The state comes from the E2WORK2 cell of the same row, which is found through its
			// header text. Its CellValue is passed to the provider as a string.
			if (IndexIsForColumn(e.ColIndex, E2FSTAT_GridBoundColumn_for__employeeStateTaxesGrid)) {
				// Make sure the StateTaxStatus cell model knows about the tax state
				_stateTaxStatusProvider.State = _employeeStateTaxesGrid[e.RowIndex, GridUtility.GetColumnIndex(_employeeStateTaxesGrid, E2WORK2_GridBoundColumn_for__employeeStateTaxesGrid.HeaderText)].CellValue.ToString();
			}
		}

		private void Grid_CurrentCellControlGotFocus(object sender, ControlEventArgs e) {
			// This repeats the update for when the cell's editing control gains focus, which can
			// happen without a fresh activation.
			if (IndexIsForColumn(_employeeStateTaxesGrid.CurrentCell.ColIndex, E2FSTAT_GridBoundColumn_for__employeeStateTaxesGrid)) {
				// Make sure the StateTaxStatus cell model knows about the tax state
				_stateTaxStatusProvider.State = _employeeStateTaxesGrid[_employeeStateTaxesGrid.CurrentCell.RowIndex, GridUtility.GetColumnIndex(_employeeStateTaxesGrid, E2WORK2_GridBoundColumn_for__employeeStateTaxesGrid.HeaderText)].CellValue.ToString();
			}
		}

		/// <summary>
		/// Example: under en-CA, E2FSTAT is removed, so Contains is false and the method returns
		/// false without a lookup. The filing-status handlers then never set the provider's State.
		/// </summary>
		private bool IndexIsForColumn(int colIndex, GridBoundColumn column) {
			// Columns removed for a culture no longer have an index. Checking Contains first stops
			// a removed column from being matched by a header text lookup.
			return _employeeStateTaxesGrid.GridBoundColumns.Contains(column) && colIndex == GridUtility.GetColumnIndex(_employeeStateTaxesGrid, column.HeaderText);
		}

		#endregion Generated Designer -- Do Not Modify OR Move Code!!!

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this._employeeStateTaxesGrid = new Syncfusion.Windows.Forms.Grid.GridDataBoundGrid();
			this.E2WORK2_GridBoundColumn_for__employeeStateTaxesGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.E2USEFD_GridBoundColumn_for__employeeStateTaxesGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.E2FSTAT_GridBoundColumn_for__employeeStateTaxesGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.E2PEX_GridBoundColumn_for__employeeStateTaxesGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.E2TXDED_GridBoundColumn_for__employeeStateTaxesGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.E2PERCR_GridBoundColumn_for__employeeStateTaxesGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.E2PRCR_GridBoundColumn_for__employeeStateTaxesGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.E2TAXCD_GridBoundColumn_for__employeeStateTaxesGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.E2TXCDA_GridBoundColumn_for__employeeStateTaxesGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.E2TXCD3_GridBoundColumn_for__employeeStateTaxesGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this._gridFacilitiesAgent = new Sage.Windows.Forms.AOF.GridFacilitiesAgent();
			this._gridAgentOrganizer = new Sage.Windows.Forms.AOF.Design.GridAgentOrganizer(this.components);
			this._gridColumnIndicatorsAgent = new Sage.Windows.Forms.AOF.GridColumnIndicatorsAgentSyncfusion();
			this._gridColumnSaverAgent = new Sage.Windows.Forms.AOF.GridColumnSaverAgentSyncfusion();
			this._gridCutCopyPasteAgent = new Sage.Windows.Forms.AOF.GridCutCopyPasteAgentSyncfusion();
			this._gridFreezeColumnAgent = new Sage.Windows.Forms.AOF.GridFreezeColumnAgentSyncfusion();
			this._gridRowCommandsAgent = new Sage.Windows.Forms.AOF.GridRowCommandsAgentSyncfusion();
			this._gridShowHideColumnAgent = new Sage.Windows.Forms.AOF.GridShowHideColumnAgent();
			this._gridUndoAgent = new Sage.Windows.Forms.AOF.GridUndoAgent();
			this._gridValidationManagerAgent = new Sage.Windows.Forms.AOF.GridValidationManagerAgentSyncfusion();
			this._gridDynamicStyleSetupAgent = new Sage.Windows.Forms.AOF.STO.GridDynamicStyleSetupAgent();
			this._workingSet = new Sage.AOF.WorkingSet();
			this._agentControlExtender = new Sage.Windows.Forms.AOF.AgentControlExtender();
			this._controlInitializationAgent = new Sage.Windows.Forms.AOF.STO.ControlInitializationAgent();
			this._gridHelp = new Sage.Windows.Forms.AOF.GridHelp();
			this.E2WORK2_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.E2USEFD_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.E2FSTAT_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.E2PEX_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.E2TXDED_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.E2PERCR_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.E2PRCR_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.E2TAXCD_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.E2TXCDA_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.E2TXCD3_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			((System.ComponentModel.ISupportInitialize)(this._employeeStateTaxesGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._gridAgentOrganizer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._agentControlExtender)).BeginInit();
			this.SuspendLayout();
			// 
			// _employeeStateTaxesGrid
			// 
			this._employeeStateTaxesGrid.AllowDragSelectedCols = true;
			this._agentControlExtender.SetColumnName(this._employeeStateTaxesGrid, null);
			this._employeeStateTaxesGrid.ControllerOptions = ((Syncfusion.Windows.Forms.Grid.GridControllerOptions)(((((Syncfusion.Windows.Forms.Grid.GridControllerOptions.ClickCells | Syncfusion.Windows.Forms.Grid.GridControllerOptions.DragSelectRowOrColumn) 
            | Syncfusion.Windows.Forms.Grid.GridControllerOptions.OleDataSource) 
            | Syncfusion.Windows.Forms.Grid.GridControllerOptions.OleDropTarget) 
            | Syncfusion.Windows.Forms.Grid.GridControllerOptions.ExcelLikeSelection)));
			this._employeeStateTaxesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this._employeeStateTaxesGrid.GridBoundColumns.AddRange(new Syncfusion.Windows.Forms.Grid.GridBoundColumn[] {
            this.E2WORK2_GridBoundColumn_for__employeeStateTaxesGrid,
            this.E2USEFD_GridBoundColumn_for__employeeStateTaxesGrid,
            this.E2FSTAT_GridBoundColumn_for__employeeStateTaxesGrid,
            this.E2PEX_GridBoundColumn_for__employeeStateTaxesGrid,
            this.E2TXDED_GridBoundColumn_for__employeeStateTaxesGrid,
            this.E2PERCR_GridBoundColumn_for__employeeStateTaxesGrid,
            this.E2PRCR_GridBoundColumn_for__employeeStateTaxesGrid,
            this.E2TAXCD_GridBoundColumn_for__employeeStateTaxesGrid,
            this.E2TXCDA_GridBoundColumn_for__employeeStateTaxesGrid,
            this.E2TXCD3_GridBoundColumn_for__employeeStateTaxesGrid});
			this._employeeStateTaxesGrid.Location = new System.Drawing.Point(0, 0);
			this._agentControlExtender.SetMappingName(this._employeeStateTaxesGrid, null);
			this._employeeStateTaxesGrid.Name = "_employeeStateTaxesGrid";
			this._employeeStateTaxesGrid.OptimizeInsertRemoveCells = true;
			this._employeeStateTaxesGrid.ShowCurrentCellBorderBehavior = Syncfusion.Windows.Forms.Grid.GridShowCurrentCellBorder.HideInActive_ShowInControl;
			this._employeeStateTaxesGrid.Size = new System.Drawing.Size(456, 304);
			this._employeeStateTaxesGrid.SortBehavior = Syncfusion.Windows.Forms.Grid.GridSortBehavior.DoubleClick;
			this._agentControlExtender.SetSourceTableName(this._employeeStateTaxesGrid, "PRM_MASTER_EMPLOYEE_STATE");
			this._employeeStateTaxesGrid.TabIndex = 0;
			this._agentControlExtender.SetTableName(this._employeeStateTaxesGrid, "EmployeeStateTaxes");
			this._employeeStateTaxesGrid.UseListChangedEvent = true;
			// 
			// E2WORK2_GridBoundColumn_for__employeeStateTaxesGrid
			// 
			this.E2WORK2_GridBoundColumn_for__employeeStateTaxesGrid.HeaderText = "%53I";
			this.E2WORK2_GridBoundColumn_for__employeeStateTaxesGrid.MappingName = "E2WORK2";
			this.E2WORK2_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.AutoSize = true;
			this.E2WORK2_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.CellType = "PRStateTaxGroups";
			this.E2WORK2_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.CellValueType = typeof(string);
			this.E2WORK2_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.Exclusive;
			this.E2WORK2_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.ReadOnly = false;
			this.E2WORK2_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.StrictValueType = true;
			this.E2WORK2_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.WrapText = false;
			// 
			// E2USEFD_GridBoundColumn_for__employeeStateTaxesGrid
			// 
			this.E2USEFD_GridBoundColumn_for__employeeStateTaxesGrid.HeaderText = "Same as Federal";
			this.E2USEFD_GridBoundColumn_for__employeeStateTaxesGrid.MappingName = "E2USEFD";
			this.E2USEFD_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.AutoSize = true;
			this.E2USEFD_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.CellType = "CheckBox";
			this.E2USEFD_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.CellValueType = typeof(bool);
			this.E2USEFD_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.ReadOnly = false;
			this.E2USEFD_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.StrictValueType = true;
			this.E2USEFD_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.WrapText = false;
			// 
			// E2FSTAT_GridBoundColumn_for__employeeStateTaxesGrid
			// 
			this.E2FSTAT_GridBoundColumn_for__employeeStateTaxesGrid.HeaderText = "%77I";
			this.E2FSTAT_GridBoundColumn_for__employeeStateTaxesGrid.MappingName = "E2FSTAT";
			this.E2FSTAT_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.AutoSize = true;
			this.E2FSTAT_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.CellType = "PRStateTaxStatus";
			this.E2FSTAT_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.CellValueType = typeof(string);
			this.E2FSTAT_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.Exclusive;
			this.E2FSTAT_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.ReadOnly = false;
			this.E2FSTAT_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.StrictValueType = true;
			this.E2FSTAT_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.WrapText = false;
			// 
			// E2PEX_GridBoundColumn_for__employeeStateTaxesGrid
			// 
			this.E2PEX_GridBoundColumn_for__employeeStateTaxesGrid.HeaderText = "Personal Exemptions";
			this.E2PEX_GridBoundColumn_for__employeeStateTaxesGrid.MappingName = "E2PEX";
			this.E2PEX_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.AutoSize = true;
			this.E2PEX_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.CellType = "NumericEdit";
			this.E2PEX_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.CellValueType = typeof(byte);
			this.E2PEX_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.CurrencyEdit.CurrencySymbol = "";
			this.E2PEX_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.CurrencyEdit.NullString = "";
			this.E2PEX_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.ReadOnly = false;
			this.E2PEX_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.StrictValueType = true;
			this.E2PEX_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.WrapText = false;
			// 
			// E2TXDED_GridBoundColumn_for__employeeStateTaxesGrid
			// 
			this.E2TXDED_GridBoundColumn_for__employeeStateTaxesGrid.HeaderText = "Misc Tax Deduct";
			this.E2TXDED_GridBoundColumn_for__employeeStateTaxesGrid.MappingName = "E2TXDED";
			this.E2TXDED_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.AutoSize = true;
			this.E2TXDED_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.CellType = "NumericEdit";
			this.E2TXDED_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.CellValueType = typeof(double);
			this.E2TXDED_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.CurrencyEdit.CurrencySymbol = "";
			this.E2TXDED_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.CurrencyEdit.NullString = "";
			this.E2TXDED_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.ReadOnly = false;
			this.E2TXDED_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.StrictValueType = true;
			this.E2TXDED_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.ValidateValue.Maximum = double.MaxValue;
			this.E2TXDED_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.ValidateValue.Minimum = double.MinValue;
			this.E2TXDED_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.ValidateValue.NumberRequired = true;
			this.E2TXDED_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.WrapText = false;
			// 
			// E2PERCR_GridBoundColumn_for__employeeStateTaxesGrid
			// 
			this.E2PERCR_GridBoundColumn_for__employeeStateTaxesGrid.HeaderText = "Pers Tax Credit";
			this.E2PERCR_GridBoundColumn_for__employeeStateTaxesGrid.MappingName = "E2PERCR";
			this.E2PERCR_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.AutoSize = true;
			this.E2PERCR_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.CellType = "NumericEdit";
			this.E2PERCR_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.CellValueType = typeof(double);
			this.E2PERCR_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.CurrencyEdit.CurrencySymbol = "";
			this.E2PERCR_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.CurrencyEdit.NullString = "";
			this.E2PERCR_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.ReadOnly = false;
			this.E2PERCR_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.StrictValueType = true;
			this.E2PERCR_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.ValidateValue.Maximum = double.MaxValue;
			this.E2PERCR_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.ValidateValue.Minimum = double.MinValue;
			this.E2PERCR_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.ValidateValue.NumberRequired = true;
			this.E2PERCR_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.WrapText = false;
			// 
			// E2PRCR_GridBoundColumn_for__employeeStateTaxesGrid
			// 
			this.E2PRCR_GridBoundColumn_for__employeeStateTaxesGrid.HeaderText = "Other Credits";
			this.E2PRCR_GridBoundColumn_for__employeeStateTaxesGrid.MappingName = "E2PRCR";
			this.E2PRCR_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.AutoSize = true;
			this.E2PRCR_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.CellType = "NumericEdit";
			this.E2PRCR_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.CellValueType = typeof(double);
			this.E2PRCR_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.CurrencyEdit.CurrencySymbol = "";
			this.E2PRCR_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.CurrencyEdit.NullString = "";
			this.E2PRCR_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.ReadOnly = false;
			this.E2PRCR_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.StrictValueType = true;
			this.E2PRCR_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.ValidateValue.Maximum = double.MaxValue;
			this.E2PRCR_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.ValidateValue.Minimum = double.MinValue;
			this.E2PRCR_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.ValidateValue.NumberRequired = true;
			this.E2PRCR_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.WrapText = false;
			// 
			// E2TAXCD_GridBoundColumn_for__employeeStateTaxesGrid
			// 
			this.E2TAXCD_GridBoundColumn_for__employeeStateTaxesGrid.HeaderText = "Misc Tax Code";
			this.E2TAXCD_GridBoundColumn_for__employeeStateTaxesGrid.MappingName = "E2TAXCD";
			this.E2TAXCD_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.AutoSize = true;
			this.E2TAXCD_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.CellType = "NumericEdit";
			this.E2TAXCD_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.CellValueType = typeof(byte);
			this.E2TAXCD_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.CurrencyEdit.CurrencySymbol = "";
			this.E2TAXCD_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.CurrencyEdit.NullString = "";
			this.E2TAXCD_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.ReadOnly = false;
			this.E2TAXCD_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.StrictValueType = true;
			this.E2TAXCD_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.WrapText = false;
			// 
			// E2TXCDA_GridBoundColumn_for__employeeStateTaxesGrid
			// 
			this.E2TXCDA_GridBoundColumn_for__employeeStateTaxesGrid.HeaderText = "Misc Tax Code 2";
			this.E2TXCDA_GridBoundColumn_for__employeeStateTaxesGrid.MappingName = "E2TXCDA";
			this.E2TXCDA_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.AutoSize = true;
			this.E2TXCDA_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.CellType = "TextBox";
			this.E2TXCDA_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.CellValueType = typeof(string);
			this.E2TXCDA_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.E2TXCDA_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.ReadOnly = false;
			this.E2TXCDA_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.StrictValueType = true;
			this.E2TXCDA_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.WrapText = false;
			// 
			// E2TXCD3_GridBoundColumn_for__employeeStateTaxesGrid
			// 
			this.E2TXCD3_GridBoundColumn_for__employeeStateTaxesGrid.HeaderText = "Misc Tax Code 3";
			this.E2TXCD3_GridBoundColumn_for__employeeStateTaxesGrid.MappingName = "E2TXCD3";
			this.E2TXCD3_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.AutoSize = true;
			this.E2TXCD3_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.CellType = "TextBox";
			this.E2TXCD3_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.CellValueType = typeof(string);
			this.E2TXCD3_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.E2TXCD3_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.ReadOnly = false;
			this.E2TXCD3_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.StrictValueType = true;
			this.E2TXCD3_GridBoundColumn_for__employeeStateTaxesGrid.StyleInfo.WrapText = false;
			// 
			// _gridFacilitiesAgent
			// 
			this._gridFacilitiesAgent.BufferColumn = "";
			this._gridFacilitiesAgent.ControlColumns = "EmployeeStateTaxesGridControlColumns";
			this._gridFacilitiesAgent.FillLastColumn = false;
			this._gridFacilitiesAgent.Grid = "_employeeStateTaxesGrid";
			this._gridFacilitiesAgent.GridHelp = "EmployeeStateTaxesGridHelp";
			this._gridFacilitiesAgent.InstanceName = "EmployeeStateTaxesGridFacilitiesAgent";
			this._gridFacilitiesAgent.RequiredColumns = "EmployeeStateTaxesGridRequiredColumns";
			this._gridFacilitiesAgent.RowHeaderWidth = 20;
			this._gridFacilitiesAgent.SelectAll = true;
			// 
			// _gridAgentOrganizer
			// 
			this._gridAgentOrganizer.ActivationPipeline.Add(this._gridFacilitiesAgent);
			this._gridAgentOrganizer.ActivationPipeline.Add(this._gridColumnIndicatorsAgent);
			this._gridAgentOrganizer.ActivationPipeline.Add(this._gridColumnSaverAgent);
			this._gridAgentOrganizer.ActivationPipeline.Add(this._gridCutCopyPasteAgent);
			this._gridAgentOrganizer.ActivationPipeline.Add(this._gridFreezeColumnAgent);
			this._gridAgentOrganizer.ActivationPipeline.Add(this._gridRowCommandsAgent);
			this._gridAgentOrganizer.ActivationPipeline.Add(this._gridShowHideColumnAgent);
			this._gridAgentOrganizer.ActivationPipeline.Add(this._gridUndoAgent);
			this._gridAgentOrganizer.ActivationPipeline.Add(this._gridValidationManagerAgent);
			this._gridAgentOrganizer.ActivationPipeline.Add(this._gridDynamicStyleSetupAgent);
			this._gridAgentOrganizer.BucketName = "SettingsCoordinator";
			this._gridAgentOrganizer.ControlColumnsName = "EmployeeStateTaxesGridControlColumns";
			this._gridAgentOrganizer.DelayActivation = true;
			this._gridAgentOrganizer.Grid = this._employeeStateTaxesGrid;
			this._gridAgentOrganizer.GridName = "_employeeStateTaxesGrid";
			this._gridAgentOrganizer.RequiredColumns.AddRange(new string[] {
            "E2WORK2"});
			this._gridAgentOrganizer.RequiredColumnsName = "EmployeeStateTaxesGridRequiredColumns";
			this._gridAgentOrganizer.SettingsCoordinatorName = "SettingsCoordinator";
			this._gridAgentOrganizer.workingSet = this._workingSet;
			// 
			// _gridColumnIndicatorsAgent
			// 
			this._gridColumnIndicatorsAgent.ControlColumns = "EmployeeStateTaxesGridControlColumns";
			this._gridColumnIndicatorsAgent.DisplayHiddenColumnIndicator = true;
			this._gridColumnIndicatorsAgent.DisplayLockColumnIndicator = true;
			this._gridColumnIndicatorsAgent.DisplayTip = true;
			this._gridColumnIndicatorsAgent.Grid = "_employeeStateTaxesGrid";
			this._gridColumnIndicatorsAgent.HiddenIndicatorColor = System.Drawing.Color.DarkGreen;
			this._gridColumnIndicatorsAgent.InstanceName = "EmployeeStateTaxesGridColumnIndicatorsAgent";
			this._gridColumnIndicatorsAgent.LockIndicatorColor = System.Drawing.Color.RoyalBlue;
			// 
			// _gridColumnSaverAgent
			// 
			this._gridColumnSaverAgent.Grid = "_employeeStateTaxesGrid";
			this._gridColumnSaverAgent.InstanceName = "EmployeeStateTaxesGridColumnSaverAgent";
			this._gridColumnSaverAgent.SettingsCoordinator = "SettingsCoordinator";
			// 
			// _gridCutCopyPasteAgent
			// 
			this._gridCutCopyPasteAgent.CopyOptions.EnabledOption = Sage.Windows.Forms.AOF.ClipboardEnabledOptions.None;
			this._gridCutCopyPasteAgent.CopyOptions.Show = true;
			this._gridCutCopyPasteAgent.CutOptions.EnabledOption = Sage.Windows.Forms.AOF.ClipboardEnabledOptions.OneOrMore;
			this._gridCutCopyPasteAgent.CutOptions.Show = true;
			this._gridCutCopyPasteAgent.Grid = "_employeeStateTaxesGrid";
			this._gridCutCopyPasteAgent.IncludeHiddenColumns = false;
			this._gridCutCopyPasteAgent.InstanceName = "EmployeeStateTaxesGridCutCopyPasteAgent";
			this._gridCutCopyPasteAgent.PasteOptions.EnabledOption = Sage.Windows.Forms.AOF.ClipboardEnabledOptions.None;
			this._gridCutCopyPasteAgent.PasteOptions.Show = true;
			this._gridCutCopyPasteAgent.PasteWarningRowCountThreshold = 10;
			// 
			// _gridFreezeColumnAgent
			// 
			this._gridFreezeColumnAgent.Grid = "_employeeStateTaxesGrid";
			this._gridFreezeColumnAgent.InstanceName = "EmployeeStateTaxesGridFreezeColumnAgent";
			// 
			// _gridRowCommandsAgent
			// 
			this._gridRowCommandsAgent.Grid = "_employeeStateTaxesGrid";
			this._gridRowCommandsAgent.InstanceName = "EmployeeStateTaxesGridRowCommandsAgent";
			// 
			// _gridShowHideColumnAgent
			// 
			this._gridShowHideColumnAgent.ControlColumns = "EmployeeStateTaxesGridControlColumns";
			this._gridShowHideColumnAgent.Grid = "_employeeStateTaxesGrid";
			this._gridShowHideColumnAgent.InstanceName = "EmployeeStateTaxesGridShowHideColumnAgent";
			this._gridShowHideColumnAgent.RequiredColumns = "EmployeeStateTaxesGridRequiredColumns";
			// 
			// _gridUndoAgent
			// 
			this._gridUndoAgent.EnableRedo = false;
			this._gridUndoAgent.EnableUndo = true;
			this._gridUndoAgent.Grid = "_employeeStateTaxesGrid";
			this._gridUndoAgent.InstanceName = "EmployeeStateTaxesGridUndoAgent";
			// 
			// _gridValidationManagerAgent
			// 
			this._gridValidationManagerAgent.DataTableEventController = "DataTableEventController";
			this._gridValidationManagerAgent.Grid = "_employeeStateTaxesGrid";
			this._gridValidationManagerAgent.InstanceName = "EmployeeStateTaxesGridValidationManagerAgent";
			this._gridValidationManagerAgent.StickMessages = false;
			// 
			// _gridDynamicStyleSetupAgent
			// 
			this._gridDynamicStyleSetupAgent.Grid = "_employeeStateTaxesGrid";
			this._gridDynamicStyleSetupAgent.InstanceName = "EmployeeStateTaxesGridDynamicStyleSetupAgent";
			this._gridDynamicStyleSetupAgent.StyleCriteria = "EmployeeStateTaxesGridStyleCriteria";
			// 
			// _controlInitializationAgent
			// 
			this._controlInitializationAgent.ControlContainer = "EmployeeStateTaxesGridControlContainer";
			this._controlInitializationAgent.ControlExtender = "EmployeeStateTaxesGridControlExtender";
			this._controlInitializationAgent.InstanceName = "EmployeeStateTaxesControlInitializationAgent";
			this._controlInitializationAgent.MetaDataConnectionType = Sage.Windows.Forms.AOF.STO.ControlInitializationAgent.MetaDataSource.File;
			// 
			// _gridHelp
			// 
			this._gridHelp.ColumnHelp.AddRange(new Sage.Windows.Forms.AOF.ColumnHelp[] {
            this.E2WORK2_ColumnHelp,
            this.E2USEFD_ColumnHelp,
            this.E2FSTAT_ColumnHelp,
            this.E2PEX_ColumnHelp,
            this.E2TXDED_ColumnHelp,
            this.E2PERCR_ColumnHelp,
            this.E2PRCR_ColumnHelp,
            this.E2TAXCD_ColumnHelp,
            this.E2TXCDA_ColumnHelp,
            this.E2TXCD3_ColumnHelp});
			this._gridHelp.HelpFile = "PR.chm";
			// 
			// E2WORK2_ColumnHelp
			// 
			this.E2WORK2_ColumnHelp.ColumnName = "E2WORK2";
			this.E2WORK2_ColumnHelp.HelpFile = "PR.chm";
			this.E2WORK2_ColumnHelp.HelpPage = "employee\\90_0.htm#90_3";
			this.E2WORK2_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.HtmlHelp;
			// 
			// E2USEFD_ColumnHelp
			// 
			this.E2USEFD_ColumnHelp.ColumnName = "E2USEFD";
			this.E2USEFD_ColumnHelp.HelpFile = "PR.chm";
			this.E2USEFD_ColumnHelp.HelpPage = "employee\\90_0.htm#90_20";
			this.E2USEFD_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.HtmlHelp;
			// 
			// E2FSTAT_ColumnHelp
			// 
			this.E2FSTAT_ColumnHelp.ColumnName = "E2FSTAT";
			this.E2FSTAT_ColumnHelp.HelpFile = "PR.chm";
			this.E2FSTAT_ColumnHelp.HelpPage = "employee\\90_0.htm#90_5";
			this.E2FSTAT_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.HtmlHelp;
			// 
			// E2PEX_ColumnHelp
			// 
			this.E2PEX_ColumnHelp.ColumnName = "E2PEX";
			this.E2PEX_ColumnHelp.HelpFile = "PR.chm";
			this.E2PEX_ColumnHelp.HelpPage = "employee\\90_0.htm#90_6";
			this.E2PEX_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.HtmlHelp;
			// 
			// E2TXDED_ColumnHelp
			// 
			this.E2TXDED_ColumnHelp.ColumnName = "E2TXDED";
			this.E2TXDED_ColumnHelp.HelpFile = "PR.chm";
			this.E2TXDED_ColumnHelp.HelpPage = "";
			this.E2TXDED_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.HtmlHelp;
			this.E2TXDED_ColumnHelp.MajorID = 91;
			this.E2TXDED_ColumnHelp.MinorID = 9;
			// 
			// E2PERCR_ColumnHelp
			// 
			this.E2PERCR_ColumnHelp.ColumnName = "E2PERCR";
			this.E2PERCR_ColumnHelp.HelpFile = "PR.chm";
			this.E2PERCR_ColumnHelp.HelpPage = "";
			this.E2PERCR_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.HtmlHelp;
			this.E2PERCR_ColumnHelp.MajorID = 91;
			this.E2PERCR_ColumnHelp.MinorID = 10;
			// 
			// E2PRCR_ColumnHelp
			// 
			this.E2PRCR_ColumnHelp.ColumnName = "E2PRCR";
			this.E2PRCR_ColumnHelp.HelpFile = "PR.chm";
			this.E2PRCR_ColumnHelp.HelpPage = "";
			this.E2PRCR_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.HtmlHelp;
			this.E2PRCR_ColumnHelp.MajorID = 91;
			this.E2PRCR_ColumnHelp.MinorID = 11;
			// 
			// E2TAXCD_ColumnHelp
			// 
			this.E2TAXCD_ColumnHelp.ColumnName = "E2TAXCD";
			this.E2TAXCD_ColumnHelp.HelpFile = "PR.chm";
			this.E2TAXCD_ColumnHelp.HelpPage = "employee\\90_0.htm#90_7";
			this.E2TAXCD_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.HtmlHelp;
			// 
			// E2TXCDA_ColumnHelp
			// 
			this.E2TXCDA_ColumnHelp.ColumnName = "E2TXCDA";
			this.E2TXCDA_ColumnHelp.HelpFile = "PR.chm";
			this.E2TXCDA_ColumnHelp.HelpPage = "employee\\90_0.htm#90_8";
			this.E2TXCDA_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.HtmlHelp;
			// 
			// E2TXCD3_ColumnHelp
			// 
			this.E2TXCD3_ColumnHelp.ColumnName = "E2TXCD3";
			this.E2TXCD3_ColumnHelp.HelpFile = "PR.chm";
			this.E2TXCD3_ColumnHelp.HelpPage = "employee\\90_0.htm#90_25";
			this.E2TXCD3_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.HtmlHelp;
			this.E2TXCD3_ColumnHelp.MajorID = 90;
			this.E2TXCD3_ColumnHelp.MinorID = 25;
			// 
			// EmployeeStateTaxesGrid
			// 
			this._agentControlExtender.SetColumnName(this, null);
			this.Controls.Add(this._employeeStateTaxesGrid);
			this._agentControlExtender.SetMappingName(this, null);
			this.Name = "EmployeeStateTaxesGrid";
			this.Size = new System.Drawing.Size(456, 304);
			this._agentControlExtender.SetSourceTableName(this, null);
			this._agentControlExtender.SetTableName(this, null);
			((System.ComponentModel.ISupportInitialize)(this._employeeStateTaxesGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._gridAgentOrganizer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._agentControlExtender)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}

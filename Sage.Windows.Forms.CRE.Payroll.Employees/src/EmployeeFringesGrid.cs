/*
 * A user control that shows and edits a fringe table for one employee in a data-bound grid. The
 * constructor runs the designer setup and registers two custom cell models. Initialize then does
 * the binding: it fills a shared working set with help, controls, extender, settings coordinator
 * and style criteria, activates the initialization agent, binds a sortable view and activates the
 * agent organizer. The agents find their values in the working set by the string names set in
 * InitializeComponent, so those names must match. After binding, a current-cell handler repaints a
 * row when the auto calc column becomes current.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;

using Sage.Windows.Forms.AOF;
using Sage.AOF;
using Sage.Windows.Forms.CRE.Controls;
using Syncfusion.Windows.Forms.Grid;
using Sage.Windows.Forms.AOF.STO;
using Sage.Windows.Forms.AOF.Design;
using Sage.Windows.Forms.CRE.Payroll.GenericConstants;

namespace Sage.Windows.Forms.CRE.Payroll.Employees
{
	/// <summary>
	/// Grid for editing the fringes of an employee.
	/// </summary>
	public class EmployeeFringesGrid : System.Windows.Forms.UserControl
	{
		private DataTable _employeeFringesTable;
		private string _strEmployeeId;
		/// <summary>
		/// Set once Initialize has bound a table; it is never cleared, so the control binds to one
		/// table for its lifetime.
		/// </summary>
		private bool _bInitialized = false;

		private GridDataBoundGrid _employeeFringesGrid;
		private GridFacilitiesAgent _gridFacilitiesAgent;
		private GridBoundColumn EFFRGID_GridBoundColumn_for__employeeFringesGrid;
		private GridBoundColumn EFAMT_GridBoundColumn_for__employeeFringesGrid;
		private GridBoundColumn EFAUTO_GridBoundColumn_for__employeeFringesGrid;
		private GridBoundColumn EFFREQ_GridBoundColumn_for__employeeFringesGrid;
		private GridBoundColumn EFLIMIT_GridBoundColumn_for__employeeFringesGrid;
		private GridBoundColumn EFPER_GridBoundColumn_for__employeeFringesGrid;
		private GridAgentOrganizer _gridAgentOrganizer;
		private AgentControlExtender _agentControlExtender;
		private ControlInitializationAgent _controlInitializationAgent;
		private GridColumnIndicatorsAgentSyncfusion _gridColumnIndicatorsAgent;
		private GridColumnSaverAgentSyncfusion _gridColumnSaverAgent;
		private GridCutCopyPasteAgentSyncfusion _gridCutCopyPasteAgent;
		private GridFreezeColumnAgentSyncfusion _gridFreezeColumnAgent;
		private GridHelp _gridHelp;
		private GridRowCommandsAgentSyncfusion _gridRowCommandsAgent;
		private GridShowHideColumnAgent _gridShowHideColumnAgent;
		private GridUndoAgent _gridUndoAgent;
		private GridValidationManagerAgentSyncfusion _gridValidationManagerAgent;
		private ColumnHelp EFFRGID_ColumnHelp;
		private ColumnHelp EFAMT_ColumnHelp;
		private ColumnHelp EFAUTO_ColumnHelp;
		private ColumnHelp EFFREQ_ColumnHelp;
		private ColumnHelp EFLIMIT_ColumnHelp;
		private ColumnHelp EFPER_ColumnHelp;
		/// <summary>
		/// Keyed store shared by the agents; keys are names such as "EmployeeFringesGridHelp"
		/// configured on the agents in InitializeComponent.
		/// </summary>
		private WorkingSet _workingSet;
		private GridDynamicStyleSetupAgent _gridDynamicStyleSetupAgent;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The cell model names "PRFringeID" and "NumericEdit" must match the CellType strings
		/// given to the bound columns in InitializeComponent. They are added after that call
		/// because they use _workingSet and _controlInitializationAgent, which it creates.
		/// </summary>
		public EmployeeFringesGrid()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Dragging selected columns is turned off again here because the designer code sets it
			// to true.
			_employeeFringesGrid.Model.Options.AllowDragSelectedCols = false;
			
			// add sage cell models
			_employeeFringesGrid.Model.CellModels.Add("PRFringeID", new ComboBoxExt1GridCellModel(_employeeFringesGrid.Model, _workingSet, _controlInitializationAgent.InstanceName,
				DataProviders.PRFringeIDComboDropGridDataProvider));
			// Used by the amount and limit columns.
			_employeeFringesGrid.Model.CellModels.Add("NumericEdit", new NumericEditCellModel(_employeeFringesGrid.Model));
		}

		#region Clean up any resources being used.

		/// <summary>
		/// The organizer and initialization agent are disposed here only on the disposing path; a
		/// finalizer call only reaches the base class.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}

				if (_gridAgentOrganizer != null)
					_gridAgentOrganizer.Dispose();

				if (_controlInitializationAgent != null)
					_controlInitializationAgent.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		/// <summary>
		/// Builds the grid, its six bound columns mapped by column name to the fringe table, the
		/// agents and the column help. The organizer has DelayActivation set, so its ten pipeline
		/// agents wait until Initialize calls Activate. EFFRGID is listed as the only required
		/// column.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._employeeFringesGrid = new Syncfusion.Windows.Forms.Grid.GridDataBoundGrid();
			this.EFFRGID_GridBoundColumn_for__employeeFringesGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EFAMT_GridBoundColumn_for__employeeFringesGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EFAUTO_GridBoundColumn_for__employeeFringesGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EFFREQ_GridBoundColumn_for__employeeFringesGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EFLIMIT_GridBoundColumn_for__employeeFringesGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EFPER_GridBoundColumn_for__employeeFringesGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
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
			this.EFFRGID_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.EFAMT_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.EFAUTO_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.EFFREQ_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.EFLIMIT_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.EFPER_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			((System.ComponentModel.ISupportInitialize)(this._employeeFringesGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._gridAgentOrganizer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._agentControlExtender)).BeginInit();
			this.SuspendLayout();
			// 
			// _employeeFringesGrid
			// 
			this._employeeFringesGrid.AllowDragSelectedCols = true;
			this._agentControlExtender.SetColumnName(this._employeeFringesGrid, null);
			this._employeeFringesGrid.ControllerOptions = ((Syncfusion.Windows.Forms.Grid.GridControllerOptions)((((Syncfusion.Windows.Forms.Grid.GridControllerOptions.ClickCells | Syncfusion.Windows.Forms.Grid.GridControllerOptions.DragSelectRowOrColumn) 
            | Syncfusion.Windows.Forms.Grid.GridControllerOptions.ResizeCells) 
            | Syncfusion.Windows.Forms.Grid.GridControllerOptions.SelectCells) 
            | Syncfusion.Windows.Forms.Grid.GridControllerOptions.DragColumnHeader));
			this._employeeFringesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this._employeeFringesGrid.GridBoundColumns.AddRange(new Syncfusion.Windows.Forms.Grid.GridBoundColumn[] {
            this.EFFRGID_GridBoundColumn_for__employeeFringesGrid,
            this.EFAMT_GridBoundColumn_for__employeeFringesGrid,
            this.EFAUTO_GridBoundColumn_for__employeeFringesGrid,
            this.EFFREQ_GridBoundColumn_for__employeeFringesGrid,
            this.EFLIMIT_GridBoundColumn_for__employeeFringesGrid,
            this.EFPER_GridBoundColumn_for__employeeFringesGrid});
			this._employeeFringesGrid.Location = new System.Drawing.Point(0, 0);
			this._agentControlExtender.SetMappingName(this._employeeFringesGrid, null);
			this._employeeFringesGrid.Name = "_employeeFringesGrid";
			this._employeeFringesGrid.OptimizeInsertRemoveCells = true;
			this._employeeFringesGrid.ShowCurrentCellBorderBehavior = Syncfusion.Windows.Forms.Grid.GridShowCurrentCellBorder.GrayWhenLostFocus;
			this._employeeFringesGrid.Size = new System.Drawing.Size(456, 304);
			this._employeeFringesGrid.SortBehavior = Syncfusion.Windows.Forms.Grid.GridSortBehavior.DoubleClick;
			this._agentControlExtender.SetSourceTableName(this._employeeFringesGrid, "PRM_MASTER_EMPLOYEE_FRINGE");
			this._employeeFringesGrid.TabIndex = 0;
			this._agentControlExtender.SetTableName(this._employeeFringesGrid, "EmployeeFringes");
			this._employeeFringesGrid.UseListChangedEvent = true;
			// 
			// EFFRGID_GridBoundColumn_for__employeeFringesGrid
			// 
			this.EFFRGID_GridBoundColumn_for__employeeFringesGrid.HeaderText = "[40I]";
			this.EFFRGID_GridBoundColumn_for__employeeFringesGrid.MappingName = "EFFRGID";
			this.EFFRGID_GridBoundColumn_for__employeeFringesGrid.StyleInfo.AutoSize = true;
			this.EFFRGID_GridBoundColumn_for__employeeFringesGrid.StyleInfo.CellType = "PRFringeID";
			this.EFFRGID_GridBoundColumn_for__employeeFringesGrid.StyleInfo.CellValueType = typeof(string);
			this.EFFRGID_GridBoundColumn_for__employeeFringesGrid.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.Exclusive;
			this.EFFRGID_GridBoundColumn_for__employeeFringesGrid.StyleInfo.ReadOnly = false;
			this.EFFRGID_GridBoundColumn_for__employeeFringesGrid.StyleInfo.StrictValueType = true;
			this.EFFRGID_GridBoundColumn_for__employeeFringesGrid.StyleInfo.WrapText = false;
			// 
			// EFAMT_GridBoundColumn_for__employeeFringesGrid
			// 
			this.EFAMT_GridBoundColumn_for__employeeFringesGrid.HeaderText = "Amount or Rate";
			this.EFAMT_GridBoundColumn_for__employeeFringesGrid.MappingName = "EFAMT";
			this.EFAMT_GridBoundColumn_for__employeeFringesGrid.StyleInfo.AutoSize = true;
			this.EFAMT_GridBoundColumn_for__employeeFringesGrid.StyleInfo.CellType = "NumericEdit";
			this.EFAMT_GridBoundColumn_for__employeeFringesGrid.StyleInfo.CellValueType = typeof(double);
			this.EFAMT_GridBoundColumn_for__employeeFringesGrid.StyleInfo.CurrencyEdit.CurrencyDecimalDigits = 5;
			this.EFAMT_GridBoundColumn_for__employeeFringesGrid.StyleInfo.CurrencyEdit.CurrencyNumberDigits = 7;
			this.EFAMT_GridBoundColumn_for__employeeFringesGrid.StyleInfo.CurrencyEdit.CurrencySymbol = "";
			this.EFAMT_GridBoundColumn_for__employeeFringesGrid.StyleInfo.CurrencyEdit.NullString = "";
			this.EFAMT_GridBoundColumn_for__employeeFringesGrid.StyleInfo.ReadOnly = false;
			this.EFAMT_GridBoundColumn_for__employeeFringesGrid.StyleInfo.StrictValueType = true;
			this.EFAMT_GridBoundColumn_for__employeeFringesGrid.StyleInfo.ValidateValue.Maximum = double.MaxValue;
			this.EFAMT_GridBoundColumn_for__employeeFringesGrid.StyleInfo.ValidateValue.Minimum = double.MinValue;
			this.EFAMT_GridBoundColumn_for__employeeFringesGrid.StyleInfo.ValidateValue.NumberRequired = true;
			this.EFAMT_GridBoundColumn_for__employeeFringesGrid.StyleInfo.WrapText = false;
			// 
			// EFAUTO_GridBoundColumn_for__employeeFringesGrid
			// 
			this.EFAUTO_GridBoundColumn_for__employeeFringesGrid.HeaderText = "Auto Calc";
			this.EFAUTO_GridBoundColumn_for__employeeFringesGrid.MappingName = "EFAUTO";
			this.EFAUTO_GridBoundColumn_for__employeeFringesGrid.StyleInfo.AutoSize = true;
			this.EFAUTO_GridBoundColumn_for__employeeFringesGrid.StyleInfo.CellType = "CheckBox";
			this.EFAUTO_GridBoundColumn_for__employeeFringesGrid.StyleInfo.CellValueType = typeof(bool);
			this.EFAUTO_GridBoundColumn_for__employeeFringesGrid.StyleInfo.ReadOnly = false;
			this.EFAUTO_GridBoundColumn_for__employeeFringesGrid.StyleInfo.StrictValueType = true;
			this.EFAUTO_GridBoundColumn_for__employeeFringesGrid.StyleInfo.WrapText = false;
			// 
			// EFFREQ_GridBoundColumn_for__employeeFringesGrid
			// 
			this.EFFREQ_GridBoundColumn_for__employeeFringesGrid.HeaderText = "Auto Calc Frequency";
			this.EFFREQ_GridBoundColumn_for__employeeFringesGrid.MappingName = "EFFREQ";
			this.EFFREQ_GridBoundColumn_for__employeeFringesGrid.StyleInfo.AutoSize = true;
			this.EFFREQ_GridBoundColumn_for__employeeFringesGrid.StyleInfo.CellType = "ComboBox";
			this.EFFREQ_GridBoundColumn_for__employeeFringesGrid.StyleInfo.CellValueType = typeof(short);
			this.EFFREQ_GridBoundColumn_for__employeeFringesGrid.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.Exclusive;
			this.EFFREQ_GridBoundColumn_for__employeeFringesGrid.StyleInfo.ReadOnly = false;
			this.EFFREQ_GridBoundColumn_for__employeeFringesGrid.StyleInfo.StrictValueType = true;
			this.EFFREQ_GridBoundColumn_for__employeeFringesGrid.StyleInfo.WrapText = false;
			// 
			// EFLIMIT_GridBoundColumn_for__employeeFringesGrid
			// 
			this.EFLIMIT_GridBoundColumn_for__employeeFringesGrid.HeaderText = "Limit";
			this.EFLIMIT_GridBoundColumn_for__employeeFringesGrid.MappingName = "EFLIMIT";
			this.EFLIMIT_GridBoundColumn_for__employeeFringesGrid.StyleInfo.AutoSize = true;
			this.EFLIMIT_GridBoundColumn_for__employeeFringesGrid.StyleInfo.CellType = "NumericEdit";
			this.EFLIMIT_GridBoundColumn_for__employeeFringesGrid.StyleInfo.CellValueType = typeof(double);
			this.EFLIMIT_GridBoundColumn_for__employeeFringesGrid.StyleInfo.CurrencyEdit.CurrencyNumberDigits = 8;
			this.EFLIMIT_GridBoundColumn_for__employeeFringesGrid.StyleInfo.CurrencyEdit.CurrencySymbol = "";
			this.EFLIMIT_GridBoundColumn_for__employeeFringesGrid.StyleInfo.CurrencyEdit.NullString = "";
			this.EFLIMIT_GridBoundColumn_for__employeeFringesGrid.StyleInfo.ReadOnly = false;
			this.EFLIMIT_GridBoundColumn_for__employeeFringesGrid.StyleInfo.StrictValueType = true;
			this.EFLIMIT_GridBoundColumn_for__employeeFringesGrid.StyleInfo.ValidateValue.Maximum = double.MaxValue;
			this.EFLIMIT_GridBoundColumn_for__employeeFringesGrid.StyleInfo.ValidateValue.Minimum = double.MinValue;
			this.EFLIMIT_GridBoundColumn_for__employeeFringesGrid.StyleInfo.ValidateValue.NumberRequired = true;
			this.EFLIMIT_GridBoundColumn_for__employeeFringesGrid.StyleInfo.WrapText = false;
			// 
			// EFPER_GridBoundColumn_for__employeeFringesGrid
			// 
			this.EFPER_GridBoundColumn_for__employeeFringesGrid.HeaderText = "Limit Period";
			this.EFPER_GridBoundColumn_for__employeeFringesGrid.MappingName = "EFPER";
			this.EFPER_GridBoundColumn_for__employeeFringesGrid.StyleInfo.AutoSize = true;
			this.EFPER_GridBoundColumn_for__employeeFringesGrid.StyleInfo.CellType = "ComboBox";
			this.EFPER_GridBoundColumn_for__employeeFringesGrid.StyleInfo.CellValueType = typeof(short);
			this.EFPER_GridBoundColumn_for__employeeFringesGrid.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.Exclusive;
			this.EFPER_GridBoundColumn_for__employeeFringesGrid.StyleInfo.ReadOnly = false;
			this.EFPER_GridBoundColumn_for__employeeFringesGrid.StyleInfo.StrictValueType = true;
			this.EFPER_GridBoundColumn_for__employeeFringesGrid.StyleInfo.WrapText = false;
			// 
			// _gridFacilitiesAgent
			// 
			this._gridFacilitiesAgent.BufferColumn = "";
			this._gridFacilitiesAgent.ControlColumns = "EmployeeFringesGridControlColumns";
			this._gridFacilitiesAgent.FillLastColumn = false;
			this._gridFacilitiesAgent.Grid = "_employeeFringesGrid";
			this._gridFacilitiesAgent.GridHelp = "EmployeeFringesGridHelp";
			this._gridFacilitiesAgent.InstanceName = "EmployeeFringesGridFacilitiesAgent";
			this._gridFacilitiesAgent.RequiredColumns = "EmployeeFringesGridRequiredColumns";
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
			this._gridAgentOrganizer.ControlColumnsName = "EmployeeFringesGridControlColumns";
			this._gridAgentOrganizer.DelayActivation = true;
			this._gridAgentOrganizer.Grid = this._employeeFringesGrid;
			this._gridAgentOrganizer.GridName = "_employeeFringesGrid";
			this._gridAgentOrganizer.RequiredColumns.AddRange(new string[] {
            "EFFRGID"});
			this._gridAgentOrganizer.RequiredColumnsName = "EmployeeFringesGridRequiredColumns";
			this._gridAgentOrganizer.SettingsCoordinatorName = "SettingsCoordinator";
			this._gridAgentOrganizer.workingSet = this._workingSet;
			// 
			// _gridColumnIndicatorsAgent
			// 
			this._gridColumnIndicatorsAgent.ControlColumns = "EmployeeFringesGridControlColumns";
			this._gridColumnIndicatorsAgent.DisplayHiddenColumnIndicator = true;
			this._gridColumnIndicatorsAgent.DisplayLockColumnIndicator = true;
			this._gridColumnIndicatorsAgent.DisplayTip = true;
			this._gridColumnIndicatorsAgent.Grid = "_employeeFringesGrid";
			this._gridColumnIndicatorsAgent.HiddenIndicatorColor = System.Drawing.Color.DarkGreen;
			this._gridColumnIndicatorsAgent.InstanceName = "EmployeeFringesGridColumnIndicatorsAgent";
			this._gridColumnIndicatorsAgent.LockIndicatorColor = System.Drawing.Color.RoyalBlue;
			// 
			// _gridColumnSaverAgent
			// 
			this._gridColumnSaverAgent.Grid = "_employeeFringesGrid";
			this._gridColumnSaverAgent.InstanceName = "EmployeeFringesGridColumnSaverAgent";
			this._gridColumnSaverAgent.SettingsCoordinator = "SettingsCoordinator";
			// 
			// _gridCutCopyPasteAgent
			// 
			this._gridCutCopyPasteAgent.CopyOptions.EnabledOption = Sage.Windows.Forms.AOF.ClipboardEnabledOptions.Always;
			this._gridCutCopyPasteAgent.CopyOptions.Show = true;
			this._gridCutCopyPasteAgent.CutOptions.EnabledOption = Sage.Windows.Forms.AOF.ClipboardEnabledOptions.OnNotReadOnly;
			this._gridCutCopyPasteAgent.CutOptions.Show = true;
			this._gridCutCopyPasteAgent.Grid = "_employeeFringesGrid";
			this._gridCutCopyPasteAgent.IncludeHiddenColumns = false;
			this._gridCutCopyPasteAgent.InstanceName = "EmployeeFringesGridCutCopyPasteAgent";
			this._gridCutCopyPasteAgent.PasteOptions.EnabledOption = Sage.Windows.Forms.AOF.ClipboardEnabledOptions.Always;
			this._gridCutCopyPasteAgent.PasteOptions.Show = true;
			this._gridCutCopyPasteAgent.PasteWarningRowCountThreshold = 10;
			// 
			// _gridFreezeColumnAgent
			// 
			this._gridFreezeColumnAgent.Grid = "_employeeFringesGrid";
			this._gridFreezeColumnAgent.InstanceName = "EmployeeFringesGridFreezeColumnAgent";
			// 
			// _gridRowCommandsAgent
			// 
			this._gridRowCommandsAgent.Grid = "_employeeFringesGrid";
			this._gridRowCommandsAgent.InstanceName = "EmployeeFringesGridRowCommandsAgent";
			// 
			// _gridShowHideColumnAgent
			// 
			this._gridShowHideColumnAgent.ControlColumns = "EmployeeFringesGridControlColumns";
			this._gridShowHideColumnAgent.Grid = "_employeeFringesGrid";
			this._gridShowHideColumnAgent.InstanceName = "EmployeeFringesGridShowHideColumnAgent";
			this._gridShowHideColumnAgent.RequiredColumns = "EmployeeFringesGridRequiredColumns";
			// 
			// _gridUndoAgent
			// 
			this._gridUndoAgent.EnableRedo = false;
			this._gridUndoAgent.EnableUndo = true;
			this._gridUndoAgent.Grid = "_employeeFringesGrid";
			this._gridUndoAgent.InstanceName = "EmployeeFringesGridUndoAgent";
			// 
			// _gridValidationManagerAgent
			// 
			this._gridValidationManagerAgent.DataTableEventController = "DataTableEventController";
			this._gridValidationManagerAgent.Grid = "_employeeFringesGrid";
			this._gridValidationManagerAgent.InstanceName = "EmployeeFringesGridValidationManagerAgent";
			this._gridValidationManagerAgent.StickMessages = false;
			// 
			// _gridDynamicStyleSetupAgent
			// 
			this._gridDynamicStyleSetupAgent.Grid = "_employeeFringesGrid";
			this._gridDynamicStyleSetupAgent.InstanceName = "EmployeeFringesGridDynamicStyleSetupAgent";
			this._gridDynamicStyleSetupAgent.StyleCriteria = "EmployeeFringesGridStyleCriteria";
			// 
			// _controlInitializationAgent
			// 
			this._controlInitializationAgent.ControlContainer = "EmployeeFringesGridControlContainer";
			this._controlInitializationAgent.ControlExtender = "EmployeeFringesGridControlExtender";
			this._controlInitializationAgent.InstanceName = "EmployeeFringesControlInitializationAgent";
			this._controlInitializationAgent.MetaDataConnectionType = Sage.Windows.Forms.AOF.STO.ControlInitializationAgent.MetaDataSource.Database;
			// 
			// _gridHelp
			// 
			this._gridHelp.ColumnHelp.AddRange(new Sage.Windows.Forms.AOF.ColumnHelp[] {
            this.EFFRGID_ColumnHelp,
            this.EFAMT_ColumnHelp,
            this.EFAUTO_ColumnHelp,
            this.EFFREQ_ColumnHelp,
            this.EFLIMIT_ColumnHelp,
            this.EFPER_ColumnHelp});
			this._gridHelp.HelpFile = "PR.chm";
			// 
			// EFFRGID_ColumnHelp
			// 
			this.EFFRGID_ColumnHelp.ColumnName = "EFFRGID";
			this.EFFRGID_ColumnHelp.HelpFile = "PR.chm";
			this.EFFRGID_ColumnHelp.HelpPage = "employee\\17_0.htm#17_101";
			this.EFFRGID_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.Default;
			// 
			// EFAMT_ColumnHelp
			// 
			this.EFAMT_ColumnHelp.ColumnName = "EFAMT";
			this.EFAMT_ColumnHelp.HelpFile = "PR.chm";
			this.EFAMT_ColumnHelp.HelpPage = "employee\\17_0.htm#17_103";
			this.EFAMT_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.Default;
			// 
			// EFAUTO_ColumnHelp
			// 
			this.EFAUTO_ColumnHelp.ColumnName = "EFAUTO";
			this.EFAUTO_ColumnHelp.HelpFile = "PR.chm";
			this.EFAUTO_ColumnHelp.HelpPage = "employee\\17_0.htm#17_105";
			this.EFAUTO_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.Default;
			// 
			// EFFREQ_ColumnHelp
			// 
			this.EFFREQ_ColumnHelp.ColumnName = "EFFREQ";
			this.EFFREQ_ColumnHelp.HelpFile = "PR.chm";
			this.EFFREQ_ColumnHelp.HelpPage = "employee\\17_0.htm#17_106";
			this.EFFREQ_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.Default;
			// 
			// EFLIMIT_ColumnHelp
			// 
			this.EFLIMIT_ColumnHelp.ColumnName = "EFLIMIT";
			this.EFLIMIT_ColumnHelp.HelpFile = "PR.chm";
			this.EFLIMIT_ColumnHelp.HelpPage = "employee\\17_0.htm#17_107";
			this.EFLIMIT_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.Default;
			// 
			// EFPER_ColumnHelp
			// 
			this.EFPER_ColumnHelp.ColumnName = "EFPER";
			this.EFPER_ColumnHelp.HelpFile = "PR.chm";
			this.EFPER_ColumnHelp.HelpPage = "employee\\17_0.htm#17_108";
			this.EFPER_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.Default;
			// 
			// EmployeeFringesGrid
			// 
			this._agentControlExtender.SetColumnName(this, null);
			this.Controls.Add(this._employeeFringesGrid);
			this._agentControlExtender.SetMappingName(this, null);
			this.Name = "EmployeeFringesGrid";
			this.Size = new System.Drawing.Size(456, 304);
			this._agentControlExtender.SetSourceTableName(this, null);
			this._agentControlExtender.SetTableName(this, null);
			((System.ComponentModel.ISupportInitialize)(this._employeeFringesGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._gridAgentOrganizer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._agentControlExtender)).EndInit();
			this.ResumeLayout(false);

		}

		#region Properties
		/// <summary>
		/// Both properties have no access modifier, so they are private and only Initialize and
		/// ConnectGridToDataSource use them.
		/// </summary>
		string EmployeeId { get { return _strEmployeeId; } set { _strEmployeeId = value; } }
		DataTable EmployeeFringesTable { get { return _employeeFringesTable; } set { _employeeFringesTable = value; } }
		#endregion

		#region Methods
		/// <summary>
		/// Binds the grid to one employee's fringe table and starts the grid agents.
		/// </summary>
		public void Initialize(string employeeId, DataTable employeeFringesTable,
			SettingsCoordinator settingsCoordinator)
		{
			// Only the first call with a non-empty employee id and a table does anything; later
			// calls are ignored, and a call with a null or empty id or a null table leaves the
			// grid unbound so it can be called again.
			if (!_bInitialized)
			{
				if (employeeId != null && employeeId != String.Empty && employeeFringesTable != null)
				{
					EmployeeId = employeeId;
					EmployeeFringesTable = employeeFringesTable;

					_bInitialized = true;

					// These three keys are the names given to the facilities agent's GridHelp and
					// the initialization agent's ControlContainer and ControlExtender in
					// InitializeComponent.
					_workingSet.AddValue(_gridFacilitiesAgent.GridHelp, _gridHelp);
					_workingSet.AddValue(_controlInitializationAgent.ControlContainer, Controls);
					_workingSet.AddValue(_controlInitializationAgent.ControlExtender, _agentControlExtender);

					_workingSet.SetValue(_gridAgentOrganizer.SettingsCoordinatorName, settingsCoordinator);

					// setup style criteria
					SetupGridDynamicStyles();

					// Replaces the designer table name "EmployeeFringes" with the name of the
					// table actually passed in.
					_agentControlExtender.SetTableName(_employeeFringesGrid,  EmployeeFringesTable.TableName);
					_agentControlExtender.UseDataTable(EmployeeFringesTable);
					// New rows take the employee id as their default so rows added in the grid
					// belong to this employee.
					EmployeeFringesTable.Columns["EFEMPID"].DefaultValue = EmployeeId;

					_gridAgentOrganizer.workingSet = _workingSet;
					// The initialization agent reads the control container and extender from the
					// working set, so those values must be added above before this call.
					_controlInitializationAgent.Activate(_workingSet);
					// Binding happens after the initialization agent has run and before the column
					// width and organizer steps that need the bound columns.
					ConnectGridToDataSource();
					// The column is found by header text, so renaming the Limit header changes
					// which column gets the 80 pixel width; it runs after the grid is bound so the
					// index exists, and before the organizer activates.
					_employeeFringesGrid.Model.ColWidths[GridUtility.GetColumnIndex(_employeeFringesGrid, EFLIMIT_GridBoundColumn_for__employeeFringesGrid.HeaderText)] = 80;
					// Runs the delayed pipeline in the order the agents were added, from the
					// facilities agent to the dynamic style agent.
					_gridAgentOrganizer.Activate();

					// set events
					_employeeFringesGrid.CurrentCellChanged += new System.EventHandler(EmployeeFringesGrid_CurrentCellChanged);

					// set column styles
					EFAUTO_GridBoundColumn_for__employeeFringesGrid.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
				}
			}
			
		}

		/// <summary>
		/// Builds two style filters and stores them under the style agent's StyleCriteria key. The
		/// two filters never match the same row, because the frequency filter excludes the row that
		/// the new-row filter covers.
		/// </summary>
		private void SetupGridDynamicStyles()
		{
			// setup style criteria
			ArrayList criteria = new ArrayList();

			// new row
			StyleFilter newRowStyle = new StyleFilter();
			// The row whose index equals the row count is the last grid row; every column but the
			// fringe code is made read only there, so only a fringe code can be typed on it.
			newRowStyle.Criteria = "Grid.Model.RowCount == RowIndex";
			newRowStyle.Style.ReadOnly = true;
			// Together with the ReadOnly setting above, this shades the five non-code columns on
			// that row so they look unavailable.
			newRowStyle.Style.BackColor = SystemColors.ControlLight;
			newRowStyle.ColumnSet.AddRange(
				new string[] {
								 "EFAMT",
							 	 "EFAUTO",
								 "EFFREQ",
							     "EFLIMIT",
								 "EFPER"
							 });
			criteria.Add(newRowStyle);

			// frequency only applies to auto calc rows
			StyleFilter frequencyStyle = new StyleFilter();
			// Rows whose auto calc box is clear get a disabled frequency cell; the row count test
			// keeps the last row under the new row style instead.
			frequencyStyle.Criteria = "RowIndex != Grid.Model.RowCount && [" + EFAUTO_GridBoundColumn_for__employeeFringesGrid.MappingName + "] == false";
			frequencyStyle.Style.Enabled = false;
			frequencyStyle.Style.BackColor = SystemColors.ControlLight;
			frequencyStyle.ColumnSet.Add("EFFREQ");
			criteria.Add(frequencyStyle);

			// The style agent reads this list from the working set when the organizer activates,
			// so this must run before that activation.
			_workingSet.AddValue(_gridDynamicStyleSetupAgent.StyleCriteria, criteria);
		}

		/// <summary>
		/// Runs on every current-cell change, but only a move onto or within the auto calc column
		/// causes a repaint.
		/// </summary>
		private void EmployeeFringesGrid_CurrentCellChanged(object sender, System.EventArgs e)
		{
			// Clicking the auto calc checkbox does not repaint the row by itself, so the row is
			// invalidated to make the style criteria run again and enable or disable the frequency
			// cell.
			if (IndexIsForColumn(_employeeFringesGrid.CurrentCell.ColIndex, EFAUTO_GridBoundColumn_for__employeeFringesGrid))
			{
				// force reevaluation of style criteria
				_employeeFringesGrid.InvalidateRange(GridRangeInfo.Row(_employeeFringesGrid.CurrentCell.RowIndex), GridRangeOptions.None);
			}
		}

		/// <summary>
		/// Returns true only when the column belongs to this grid and colIndex equals the index
		/// looked up from its header text.
		/// </summary>
		private bool IndexIsForColumn(int colIndex, GridBoundColumn column)
		{
			// Both checks are needed: a column not in the grid has no index, and the index comes
			// from the header text, so two columns with the same header would match the same
			// index.
			return _employeeFringesGrid.GridBoundColumns.Contains(column)
				&& colIndex == GridUtility.GetColumnIndex(_employeeFringesGrid, column.HeaderText);
		}

		private void ConnectGridToDataSource()
		{
			// The DataView has no row filter, so the grid shows every row of the table it was
			// given; nothing here limits the rows to EmployeeId.
			SortableDataView dataView = new SortableDataView(new DataView(this.EmployeeFringesTable));
			// The fringe code column sorts with a sectioned comparer instead of plain string
			// order.
			dataView.SetComparer(EFFRGID_GridBoundColumn_for__employeeFringesGrid.MappingName, new Sage.Business.AOF.SectionedComparer());
			_employeeFringesGrid.DataSource = dataView;
		}
		#endregion
	}
}

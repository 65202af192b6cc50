/*
 * A Windows Forms user control that shows one employee's pay rows in a Syncfusion data-bound grid
 * and lets the user edit them. The constructor builds the designer layout and registers the two
 * custom cell types the columns name. Initialize must then be called once with an employee id, the
 * pay table and a settings coordinator. It fills a shared working set, adds the style filters,
 * binds the table through a sortable view and activates the agents. Cell styling comes from two
 * sources: static filters read by the dynamic style agent, and a QueryCellInfo handler that looks
 * each row's pay id up in a lazily fetched pay id table.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Sage.AOF;
using Sage.Business.AOF;
using Sage.CRE.Payroll.Public;
using Sage.Windows.Forms.AOF;
using Sage.Windows.Forms.AOF.Design;
using Sage.Windows.Forms.AOF.STO;
using Sage.Windows.Forms.CRE.Controls;
using Syncfusion.Windows.Forms.Grid;
    
namespace Sage.Windows.Forms.CRE.Payroll.Employees
{
	public class EmployeePaysGrid : UserControl
	{
		/// <summary>
		/// The pay table handed to Initialize. The grid edits it through a view, and new rows get
		/// this employee's id in EPEMPID.
		/// </summary>
		private DataTable _employeePaysTable;
		/// <summary>
		/// A cache of the provider's pay id table. PayIDList fills it on first use and then reuses
		/// it for every later lookup.
		/// </summary>
		private DataTable _payIDTable;
		private string _strEmployeeId;
		/// <summary>
		/// Becomes true on the first Initialize call that gets a usable id and table. After that,
		/// further calls do nothing.
		/// </summary>
		private bool _bInitialized;
		/// <summary>
		/// One provider serves both the pay id combo cell model and the PayIDList lookups.
		/// </summary>
		private IListDataProvider _payIDProvider;
		private GridDataBoundGrid _employeePaysGrid;
		private GridFacilitiesAgent _gridFacilitiesAgent;
		private GridBoundColumn EPPTYPE_GridBoundColumn_for__employeePaysGrid;
		private GridBoundColumn EPPAYID_GridBoundColumn_for__employeePaysGrid;
		private GridBoundColumn EPAMT_GridBoundColumn_for__employeePaysGrid;
		private GridBoundColumn EPAUTO_GridBoundColumn_for__employeePaysGrid;
		private GridBoundColumn EPFREQ_GridBoundColumn_for__employeePaysGrid;
		private GridBoundColumn EPLIMIT_GridBoundColumn_for__employeePaysGrid;
		private GridBoundColumn EPPER_GridBoundColumn_for__employeePaysGrid;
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
		private ColumnHelp EPPAYID_ColumnHelp;
		private ColumnHelp EPPTYPE_ColumnHelp;
		private ColumnHelp EPAMT_ColumnHelp;
		private ColumnHelp EPAUTO_ColumnHelp;
		private ColumnHelp EPFREQ_ColumnHelp;
		private ColumnHelp EPLIMIT_ColumnHelp;
		private ColumnHelp EPPER_ColumnHelp;
		/// <summary>
		/// A named value store shared by the agents. Each agent finds its inputs under the string
		/// names set on it, such as "EmployeePaysGridHelp" or "EmployeePaysGridStyleCriteria".
		/// </summary>
		private WorkingSet _workingSet;
		private GridDynamicStyleSetupAgent _gridDynamicStyleSetupAgent;
		private System.ComponentModel.IContainer components;
		
        /// <summary>
        /// Constructor for the EmployeePaysGrid.
        /// </summary>
		public EmployeePaysGrid()
		{
			// This call is required by the Windows Form Designer.
			this.InitializeComponent();
			
			// This overrides the designer's AllowDragSelectedCols = true, so it must stay after
			// InitializeComponent.
			this._employeePaysGrid.Model.Options.AllowDragSelectedCols = false;
			// The provider must be assigned before the "PRPayID" cell model is created below,
			// because the model receives it.
			this._payIDProvider = DataProviders.PRPayIDComboDropGridDataProvider;

			// The cell type names "PRPayID" and "NumericEdit" must match the CellType strings the
			// columns set in InitializeComponent. This runs after InitializeComponent because it
			// reads the initialization agent's InstanceName, which is assigned there.
			this._employeePaysGrid.Model.CellModels.Add("PRPayID", new ComboBoxExt1GridCellModel(this._employeePaysGrid.Model, this._workingSet, this._controlInitializationAgent.InstanceName, _payIDProvider));
			// The EPAMT and EPLIMIT columns use this cell type.
			this._employeePaysGrid.Model.CellModels.Add("NumericEdit", new NumericEditCellModel(this._employeePaysGrid.Model));
		}
		
		/// <summary>
		/// Set once in Initialize. It becomes the default value of EPEMPID for new rows.
		/// </summary>
		private string EmployeeId
		{
			get { return _strEmployeeId; }
			set { _strEmployeeId = value; }
		}

		private DataTable EmployeePaysTable
		{
			set { _employeePaysTable = value; }
			get { return _employeePaysTable; }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed members are released only on an explicit Dispose. Besides the components
			// container, the organizer and the initialization agent are disposed here directly.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
                if (this._gridAgentOrganizer != null)
                    this._gridAgentOrganizer.Dispose();
                if (this._controlInitializationAgent != null)
                    this._controlInitializationAgent.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The order of the GridBoundColumns AddRange sets the column order on screen. The agents
		/// refer to the grid and to shared settings by string names, which are resolved through the
		/// working set when they are activated.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._employeePaysGrid = new Syncfusion.Windows.Forms.Grid.GridDataBoundGrid();
			this.EPPAYID_GridBoundColumn_for__employeePaysGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EPPTYPE_GridBoundColumn_for__employeePaysGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EPAMT_GridBoundColumn_for__employeePaysGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EPAUTO_GridBoundColumn_for__employeePaysGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EPFREQ_GridBoundColumn_for__employeePaysGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EPLIMIT_GridBoundColumn_for__employeePaysGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EPPER_GridBoundColumn_for__employeePaysGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this._gridFacilitiesAgent = new GridFacilitiesAgent();
			this._gridAgentOrganizer = new GridAgentOrganizer(this.components);
			this._gridColumnIndicatorsAgent = new GridColumnIndicatorsAgentSyncfusion();
			this._gridColumnSaverAgent = new GridColumnSaverAgentSyncfusion();
			this._gridCutCopyPasteAgent = new GridCutCopyPasteAgentSyncfusion();
			this._gridFreezeColumnAgent = new GridFreezeColumnAgentSyncfusion();
			this._gridRowCommandsAgent = new GridRowCommandsAgentSyncfusion();
			this._gridShowHideColumnAgent = new GridShowHideColumnAgent();
			this._gridUndoAgent = new GridUndoAgent();
			this._gridValidationManagerAgent = new GridValidationManagerAgentSyncfusion();
			this._gridDynamicStyleSetupAgent = new GridDynamicStyleSetupAgent();
			this._workingSet = new WorkingSet();
			this._agentControlExtender = new AgentControlExtender();
			this._controlInitializationAgent = new ControlInitializationAgent();
			this._gridHelp = new GridHelp();
			this.EPPAYID_ColumnHelp = new ColumnHelp();
			this.EPPTYPE_ColumnHelp = new ColumnHelp();
			this.EPAMT_ColumnHelp = new ColumnHelp();
			this.EPAUTO_ColumnHelp = new ColumnHelp();
			this.EPFREQ_ColumnHelp = new ColumnHelp();
			this.EPLIMIT_ColumnHelp = new ColumnHelp();
			this.EPPER_ColumnHelp = new ColumnHelp();
			((System.ComponentModel.ISupportInitialize)(this._employeePaysGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._gridAgentOrganizer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._agentControlExtender)).BeginInit();
			this.SuspendLayout();
			// 
			// _employeePaysGrid
			// 
			this._employeePaysGrid.AllowDragSelectedCols = true;
			this._agentControlExtender.SetColumnName(this._employeePaysGrid, null);
			this._employeePaysGrid.ControllerOptions = (Syncfusion.Windows.Forms.Grid.GridControllerOptions.ClickCells | Syncfusion.Windows.Forms.Grid.GridControllerOptions.DragSelectRowOrColumn | Syncfusion.Windows.Forms.Grid.GridControllerOptions.SelectCells | Syncfusion.Windows.Forms.Grid.GridControllerOptions.ResizeCells | Syncfusion.Windows.Forms.Grid.GridControllerOptions.DragColumnHeader);
			this._employeePaysGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this._employeePaysGrid.GridBoundColumns.AddRange(new Syncfusion.Windows.Forms.Grid.GridBoundColumn[] {
																												this.EPPAYID_GridBoundColumn_for__employeePaysGrid,
																												this.EPPTYPE_GridBoundColumn_for__employeePaysGrid,
																												this.EPAMT_GridBoundColumn_for__employeePaysGrid,
																												this.EPAUTO_GridBoundColumn_for__employeePaysGrid,
																												this.EPFREQ_GridBoundColumn_for__employeePaysGrid,
																												this.EPLIMIT_GridBoundColumn_for__employeePaysGrid,
																												this.EPPER_GridBoundColumn_for__employeePaysGrid});
			this._employeePaysGrid.Location = new System.Drawing.Point(0, 0);
			this._agentControlExtender.SetMappingName(this._employeePaysGrid, null);
			this._employeePaysGrid.Name = "_employeePaysGrid";
			this._employeePaysGrid.OptimizeInsertRemoveCells = true;
			this._employeePaysGrid.ShowCurrentCellBorderBehavior = Syncfusion.Windows.Forms.Grid.GridShowCurrentCellBorder.GrayWhenLostFocus;
			this._employeePaysGrid.Size = new System.Drawing.Size(456, 304);
			this._employeePaysGrid.SortBehavior = Syncfusion.Windows.Forms.Grid.GridSortBehavior.DoubleClick;
			this._agentControlExtender.SetSourceTableName(this._employeePaysGrid, "PRM_MASTER_EMPLOYEE_PAY");
			this._employeePaysGrid.TabIndex = 0;
			this._agentControlExtender.SetTableName(this._employeePaysGrid, "EmployeePays");
			this._employeePaysGrid.UseListChangedEvent = true;
			// 
			// EPPAYID_GridBoundColumn_for__employeePaysGrid
			// 
			this.EPPAYID_GridBoundColumn_for__employeePaysGrid.HeaderText = "[43I]";
			this.EPPAYID_GridBoundColumn_for__employeePaysGrid.MappingName = "EPPAYID";
			this.EPPAYID_GridBoundColumn_for__employeePaysGrid.StyleInfo.AutoSize = true;
			this.EPPAYID_GridBoundColumn_for__employeePaysGrid.StyleInfo.CellType = "PRPayID";
			this.EPPAYID_GridBoundColumn_for__employeePaysGrid.StyleInfo.CellValueType = typeof(string);
			this.EPPAYID_GridBoundColumn_for__employeePaysGrid.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.Exclusive;
			this.EPPAYID_GridBoundColumn_for__employeePaysGrid.StyleInfo.ReadOnly = false;
			this.EPPAYID_GridBoundColumn_for__employeePaysGrid.StyleInfo.StrictValueType = true;
			this.EPPAYID_GridBoundColumn_for__employeePaysGrid.StyleInfo.WrapText = false;
			// 
			// EPPTYPE_GridBoundColumn_for__employeePaysGrid
			// 
			this.EPPTYPE_GridBoundColumn_for__employeePaysGrid.HeaderText = "Pay Type";
			this.EPPTYPE_GridBoundColumn_for__employeePaysGrid.MappingName = "EPPTYPE";
			this.EPPTYPE_GridBoundColumn_for__employeePaysGrid.ReadOnly = true;
			this.EPPTYPE_GridBoundColumn_for__employeePaysGrid.StyleInfo.AutoSize = true;
			this.EPPTYPE_GridBoundColumn_for__employeePaysGrid.StyleInfo.CellType = "ComboBox";
			this.EPPTYPE_GridBoundColumn_for__employeePaysGrid.StyleInfo.CellValueType = typeof(short);
			this.EPPTYPE_GridBoundColumn_for__employeePaysGrid.StyleInfo.Clickable = false;
			this.EPPTYPE_GridBoundColumn_for__employeePaysGrid.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.NoButton;
			this.EPPTYPE_GridBoundColumn_for__employeePaysGrid.StyleInfo.Enabled = false;
			this.EPPTYPE_GridBoundColumn_for__employeePaysGrid.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.ControlLight);
			this.EPPTYPE_GridBoundColumn_for__employeePaysGrid.StyleInfo.ReadOnly = true;
			this.EPPTYPE_GridBoundColumn_for__employeePaysGrid.StyleInfo.ShowButtons = Syncfusion.Windows.Forms.Grid.GridShowButtons.Hide;
			this.EPPTYPE_GridBoundColumn_for__employeePaysGrid.StyleInfo.StrictValueType = true;
			this.EPPTYPE_GridBoundColumn_for__employeePaysGrid.StyleInfo.WrapText = false;
			// 
			// EPAMT_GridBoundColumn_for__employeePaysGrid
			// 
			this.EPAMT_GridBoundColumn_for__employeePaysGrid.HeaderText = "Amount or Rate";
			this.EPAMT_GridBoundColumn_for__employeePaysGrid.MappingName = "EPAMT";
			this.EPAMT_GridBoundColumn_for__employeePaysGrid.StyleInfo.AutoSize = true;
			this.EPAMT_GridBoundColumn_for__employeePaysGrid.StyleInfo.CellType = "NumericEdit";
			this.EPAMT_GridBoundColumn_for__employeePaysGrid.StyleInfo.CellValueType = typeof(double);
			this.EPAMT_GridBoundColumn_for__employeePaysGrid.StyleInfo.CurrencyEdit.CurrencyDecimalDigits = 5;
			this.EPAMT_GridBoundColumn_for__employeePaysGrid.StyleInfo.CurrencyEdit.CurrencyNumberDigits = 7;
			this.EPAMT_GridBoundColumn_for__employeePaysGrid.StyleInfo.CurrencyEdit.CurrencySymbol = "";
			this.EPAMT_GridBoundColumn_for__employeePaysGrid.StyleInfo.CurrencyEdit.NullString = "";
			this.EPAMT_GridBoundColumn_for__employeePaysGrid.StyleInfo.ReadOnly = false;
			this.EPAMT_GridBoundColumn_for__employeePaysGrid.StyleInfo.StrictValueType = true;
			this.EPAMT_GridBoundColumn_for__employeePaysGrid.StyleInfo.ValidateValue.Maximum = System.Double.MaxValue;
			this.EPAMT_GridBoundColumn_for__employeePaysGrid.StyleInfo.ValidateValue.Minimum = System.Double.MinValue;
			this.EPAMT_GridBoundColumn_for__employeePaysGrid.StyleInfo.ValidateValue.NumberRequired = true;
			this.EPAMT_GridBoundColumn_for__employeePaysGrid.StyleInfo.WrapText = false;
			// 
			// EPAUTO_GridBoundColumn_for__employeePaysGrid
			// 
			this.EPAUTO_GridBoundColumn_for__employeePaysGrid.HeaderText = "Auto Calc";
			this.EPAUTO_GridBoundColumn_for__employeePaysGrid.MappingName = "EPAUTO";
			this.EPAUTO_GridBoundColumn_for__employeePaysGrid.StyleInfo.AutoSize = true;
			this.EPAUTO_GridBoundColumn_for__employeePaysGrid.StyleInfo.CellType = "CheckBox";
			this.EPAUTO_GridBoundColumn_for__employeePaysGrid.StyleInfo.CellValueType = typeof(bool);
			this.EPAUTO_GridBoundColumn_for__employeePaysGrid.StyleInfo.ReadOnly = false;
			this.EPAUTO_GridBoundColumn_for__employeePaysGrid.StyleInfo.StrictValueType = true;
			this.EPAUTO_GridBoundColumn_for__employeePaysGrid.StyleInfo.WrapText = false;
			// 
			// EPFREQ_GridBoundColumn_for__employeePaysGrid
			// 
			this.EPFREQ_GridBoundColumn_for__employeePaysGrid.HeaderText = "Auto Calc Frequency";
			this.EPFREQ_GridBoundColumn_for__employeePaysGrid.MappingName = "EPFREQ";
			this.EPFREQ_GridBoundColumn_for__employeePaysGrid.StyleInfo.AutoSize = true;
			this.EPFREQ_GridBoundColumn_for__employeePaysGrid.StyleInfo.CellType = "ComboBox";
			this.EPFREQ_GridBoundColumn_for__employeePaysGrid.StyleInfo.CellValueType = typeof(short);
			this.EPFREQ_GridBoundColumn_for__employeePaysGrid.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.Exclusive;
			this.EPFREQ_GridBoundColumn_for__employeePaysGrid.StyleInfo.ReadOnly = false;
			this.EPFREQ_GridBoundColumn_for__employeePaysGrid.StyleInfo.StrictValueType = true;
			this.EPFREQ_GridBoundColumn_for__employeePaysGrid.StyleInfo.WrapText = false;
			// 
			// EPLIMIT_GridBoundColumn_for__employeePaysGrid
			// 
			this.EPLIMIT_GridBoundColumn_for__employeePaysGrid.HeaderText = "Limit";
			this.EPLIMIT_GridBoundColumn_for__employeePaysGrid.MappingName = "EPLIMIT";
			this.EPLIMIT_GridBoundColumn_for__employeePaysGrid.StyleInfo.AutoSize = true;
			this.EPLIMIT_GridBoundColumn_for__employeePaysGrid.StyleInfo.CellType = "NumericEdit";
			this.EPLIMIT_GridBoundColumn_for__employeePaysGrid.StyleInfo.CellValueType = typeof(double);
			this.EPLIMIT_GridBoundColumn_for__employeePaysGrid.StyleInfo.CurrencyEdit.CurrencyNumberDigits = 8;
			this.EPLIMIT_GridBoundColumn_for__employeePaysGrid.StyleInfo.CurrencyEdit.CurrencySymbol = "";
			this.EPLIMIT_GridBoundColumn_for__employeePaysGrid.StyleInfo.CurrencyEdit.NullString = "";
			this.EPLIMIT_GridBoundColumn_for__employeePaysGrid.StyleInfo.ReadOnly = false;
			this.EPLIMIT_GridBoundColumn_for__employeePaysGrid.StyleInfo.StrictValueType = true;
			this.EPLIMIT_GridBoundColumn_for__employeePaysGrid.StyleInfo.ValidateValue.Maximum = System.Double.MaxValue;
			this.EPLIMIT_GridBoundColumn_for__employeePaysGrid.StyleInfo.ValidateValue.Minimum = System.Double.MinValue;
			this.EPLIMIT_GridBoundColumn_for__employeePaysGrid.StyleInfo.ValidateValue.NumberRequired = true;
			this.EPLIMIT_GridBoundColumn_for__employeePaysGrid.StyleInfo.WrapText = false;
			// 
			// EPPER_GridBoundColumn_for__employeePaysGrid
			// 
			this.EPPER_GridBoundColumn_for__employeePaysGrid.HeaderText = "Limit Period";
			this.EPPER_GridBoundColumn_for__employeePaysGrid.MappingName = "EPPER";
			this.EPPER_GridBoundColumn_for__employeePaysGrid.StyleInfo.AutoSize = true;
			this.EPPER_GridBoundColumn_for__employeePaysGrid.StyleInfo.CellType = "ComboBox";
			this.EPPER_GridBoundColumn_for__employeePaysGrid.StyleInfo.CellValueType = typeof(short);
			this.EPPER_GridBoundColumn_for__employeePaysGrid.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.Exclusive;
			this.EPPER_GridBoundColumn_for__employeePaysGrid.StyleInfo.ReadOnly = false;
			this.EPPER_GridBoundColumn_for__employeePaysGrid.StyleInfo.StrictValueType = true;
			this.EPPER_GridBoundColumn_for__employeePaysGrid.StyleInfo.WrapText = false;
			// 
			// _gridFacilitiesAgent
			// 
			this._gridFacilitiesAgent.BufferColumn = "";
			this._gridFacilitiesAgent.ControlColumns = "EmployeePaysGridControlColumns";
			this._gridFacilitiesAgent.FillLastColumn = false;
			this._gridFacilitiesAgent.Grid = "_employeePaysGrid";
			this._gridFacilitiesAgent.GridHelp = "EmployeePaysGridHelp";
			this._gridFacilitiesAgent.InstanceName = "EmployeePaysGridFacilitiesAgent";
			this._gridFacilitiesAgent.RequiredColumns = "EmployeePaysGridRequiredColumns";
			this._gridFacilitiesAgent.RowHeaderWidth = 20;
			this._gridFacilitiesAgent.SelectAll = true;
			// 
			// _gridAgentOrganizer
			// 
			this._gridAgentOrganizer.ActivationPipeline.AddRange(new object[] {
																				  this._gridFacilitiesAgent,
																				  this._gridColumnIndicatorsAgent,
																				  this._gridColumnSaverAgent,
																				  this._gridCutCopyPasteAgent,
																				  this._gridFreezeColumnAgent,
																				  this._gridRowCommandsAgent,
																				  this._gridShowHideColumnAgent,
																				  this._gridUndoAgent,
																				  this._gridValidationManagerAgent,
																				  this._gridDynamicStyleSetupAgent});
			this._gridAgentOrganizer.BucketName = "SettingsCoordinator";
			this._gridAgentOrganizer.ControlColumnsName = "EmployeePaysGridControlColumns";
			this._gridAgentOrganizer.DelayActivation = true;
			this._gridAgentOrganizer.Grid = this._employeePaysGrid;
			this._gridAgentOrganizer.GridName = "_employeePaysGrid";
			this._gridAgentOrganizer.RequiredColumns.AddRange(new string[] {
																			   "EPPAYID"});
			this._gridAgentOrganizer.RequiredColumnsName = "EmployeePaysGridRequiredColumns";
			this._gridAgentOrganizer.SettingsCoordinatorName = "SettingsCoordinator";
			this._gridAgentOrganizer.workingSet = this._workingSet;
			// 
			// _gridColumnIndicatorsAgent
			// 
			this._gridColumnIndicatorsAgent.ControlColumns = "EmployeePaysGridControlColumns";
			this._gridColumnIndicatorsAgent.DisplayHiddenColumnIndicator = true;
			this._gridColumnIndicatorsAgent.DisplayLockColumnIndicator = true;
			this._gridColumnIndicatorsAgent.DisplayTip = true;
			this._gridColumnIndicatorsAgent.Grid = "_employeePaysGrid";
			this._gridColumnIndicatorsAgent.HiddenIndicatorColor = System.Drawing.Color.DarkGreen;
			this._gridColumnIndicatorsAgent.InstanceName = "EmployeePaysGridColumnIndicatorsAgent";
			this._gridColumnIndicatorsAgent.LockIndicatorColor = System.Drawing.Color.RoyalBlue;
			// 
			// _gridColumnSaverAgent
			// 
			this._gridColumnSaverAgent.Grid = "_employeePaysGrid";
			this._gridColumnSaverAgent.InstanceName = "EmployeePaysGridColumnSaverAgent";
			this._gridColumnSaverAgent.SettingsCoordinator = "SettingsCoordinator";
			// 
			// _gridCutCopyPasteAgent
			// 
			this._gridCutCopyPasteAgent.CopyOptions.EnabledOption = Sage.Windows.Forms.AOF.ClipboardEnabledOptions.ReadWrite;
			this._gridCutCopyPasteAgent.CopyOptions.Show = true;
			this._gridCutCopyPasteAgent.CutOptions.EnabledOption = Sage.Windows.Forms.AOF.ClipboardEnabledOptions.ReadOnly;
			this._gridCutCopyPasteAgent.CutOptions.Show = true;
			this._gridCutCopyPasteAgent.Grid = "_employeePaysGrid";
			this._gridCutCopyPasteAgent.IncludeHiddenColumns = false;
			this._gridCutCopyPasteAgent.InstanceName = "EmployeePaysGridCutCopyPasteAgent";
			this._gridCutCopyPasteAgent.PasteOptions.EnabledOption = Sage.Windows.Forms.AOF.ClipboardEnabledOptions.ReadWrite;
			this._gridCutCopyPasteAgent.PasteOptions.Show = true;
			this._gridCutCopyPasteAgent.PasteWarningRowCountThreshold = 10;
			// 
			// _gridFreezeColumnAgent
			// 
			this._gridFreezeColumnAgent.Grid = "_employeePaysGrid";
			this._gridFreezeColumnAgent.InstanceName = "EmployeePaysGridFreezeColumnAgent";
			// 
			// _gridRowCommandsAgent
			// 
			this._gridRowCommandsAgent.Grid = "_employeePaysGrid";
			this._gridRowCommandsAgent.InstanceName = "EmployeePaysGridRowCommandsAgent";
			// 
			// _gridShowHideColumnAgent
			// 
			this._gridShowHideColumnAgent.ControlColumns = "EmployeePaysGridControlColumns";
			this._gridShowHideColumnAgent.Grid = "_employeePaysGrid";
			this._gridShowHideColumnAgent.InstanceName = "EmployeePaysGridShowHideColumnAgent";
			this._gridShowHideColumnAgent.RequiredColumns = "EmployeePaysGridRequiredColumns";
			// 
			// _gridUndoAgent
			// 
			this._gridUndoAgent.EnableRedo = false;
			this._gridUndoAgent.EnableUndo = true;
			this._gridUndoAgent.Grid = "_employeePaysGrid";
			this._gridUndoAgent.InstanceName = "EmployeePaysGridUndoAgent";
			// 
			// _gridValidationManagerAgent
			// 
			this._gridValidationManagerAgent.DataTableEventController = "DataTableEventController";
			this._gridValidationManagerAgent.Grid = "_employeePaysGrid";
			this._gridValidationManagerAgent.InstanceName = "EmployeePaysGridValidationManagerAgent";
			this._gridValidationManagerAgent.StickMessages = false;
			// 
			// _gridDynamicStyleSetupAgent
			// 
			this._gridDynamicStyleSetupAgent.Grid = "_employeePaysGrid";
			this._gridDynamicStyleSetupAgent.InstanceName = "EmployeePaysGridDynamicStyleSetupAgent";
			this._gridDynamicStyleSetupAgent.StyleCriteria = "EmployeePaysGridStyleCriteria";
			// 
			// _controlInitializationAgent
            // 
			this._controlInitializationAgent.ControlContainer = "EmployeePaysGridControlContainer";
			this._controlInitializationAgent.ControlExtender = "EmployeePaysGridControlExtender";
			this._controlInitializationAgent.InstanceName = "EmployeePaysControlInitializationAgent";
			this._controlInitializationAgent.MetaDataConnectionType = Sage.Windows.Forms.AOF.STO.ControlInitializationAgent.MetaDataSource.Local;
			// 
			// _gridHelp
			// 
			this._gridHelp.ColumnHelp.AddRange(new ColumnHelp[] {
                                                                this.EPPAYID_ColumnHelp,
                                                                this.EPPTYPE_ColumnHelp,
                                                                this.EPAMT_ColumnHelp,
                                                                this.EPAUTO_ColumnHelp,
                                                                this.EPFREQ_ColumnHelp,
                                                                this.EPLIMIT_ColumnHelp,
                                                                this.EPPER_ColumnHelp});
			this._gridHelp.HelpFile = "PR.chm";
			// 
			// EPPAYID_ColumnHelp
			// 
			this.EPPAYID_ColumnHelp.ColumnName = "EPPAYID";
			this.EPPAYID_ColumnHelp.HelpFile = "PR.chm";
			this.EPPAYID_ColumnHelp.HelpPage = @"employee\18_0.htm#18_101";
			this.EPPAYID_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.HTML;
			// 
			// EPPTYPE_ColumnHelp
			// 
			this.EPPTYPE_ColumnHelp.ColumnName = "EPPTYPE";
			this.EPPTYPE_ColumnHelp.HelpFile = "PR.chm";
			this.EPPTYPE_ColumnHelp.HelpPage = @"employee\18_0.htm#18_102";
			this.EPPTYPE_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.HTML;
			// 
			// EPAMT_ColumnHelp
			// 
			this.EPAMT_ColumnHelp.ColumnName = "EPAMT";
			this.EPAMT_ColumnHelp.HelpFile = "PR.chm";
			this.EPAMT_ColumnHelp.HelpPage = @"employee\18_0.htm#18_104";
			this.EPAMT_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.HTML;
			// 
			// EPAUTO_ColumnHelp
			// 
			this.EPAUTO_ColumnHelp.ColumnName = "EPAUTO";
			this.EPAUTO_ColumnHelp.HelpFile = "PR.chm";
			this.EPAUTO_ColumnHelp.HelpPage = @"employee\18_0.htm#18_106";
			this.EPAUTO_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.HTML;
			// 
			// EPFREQ_ColumnHelp
			// 
			this.EPFREQ_ColumnHelp.ColumnName = "EPFREQ";
			this.EPFREQ_ColumnHelp.HelpFile = "PR.chm";
			this.EPFREQ_ColumnHelp.HelpPage = @"employee\18_0.htm#18_107";
			this.EPFREQ_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.HTML;
			// 
			// EPLIMIT_ColumnHelp
			// 
			this.EPLIMIT_ColumnHelp.ColumnName = "EPLIMIT";
			this.EPLIMIT_ColumnHelp.HelpFile = "PR.chm";
			this.EPLIMIT_ColumnHelp.HelpPage = @"employee\18_0.htm#18_108";
			this.EPLIMIT_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.HTML;
			// 
			// EPPER_ColumnHelp
			// 
			this.EPPER_ColumnHelp.ColumnName = "EPPER";
			this.EPPER_ColumnHelp.HelpFile = "PR.chm";
			this.EPPER_ColumnHelp.HelpPage = @"employee\18_0.htm#18_109";
			this.EPPER_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.HTML;
			// 
			// EmployeePaysGrid
			// 
			this._agentControlExtender.SetColumnName(this, null);
			this.Controls.Add(this._employeePaysGrid);
			this._agentControlExtender.SetMappingName(this, null);
			this.Name = "EmployeePaysGrid";
			this.Size = new System.Drawing.Size(456, 304);
			this._agentControlExtender.SetSourceTableName(this, null);
			this._agentControlExtender.SetTableName(this, null);
			((System.ComponentModel.ISupportInitialize)(this._employeePaysGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._gridAgentOrganizer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._agentControlExtender)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Initializes the table and links it to the employee.
		/// </summary>
		public void Initialize(string employeeId, DataTable employeePaysTable, SettingsCoordinator settingsCoordinator)
		{
			// Setup happens only once. Later calls are ignored, even when they pass a different
			// employee. A null or empty id, or a null table, leaves the control uninitialized so
			// that a later call can still succeed.
			if (!this._bInitialized && employeeId != null && employeeId != string.Empty &&
				employeePaysTable != null)
			{
				// Both values are stored before any agent is activated, because the steps below
				// read them.
				this.EmployeeId = employeeId;
				this.EmployeePaysTable = employeePaysTable;

				this._bInitialized = true;

				// Define Help Manager
				this._workingSet.AddValue(this._gridFacilitiesAgent.GridHelp, this._gridHelp);
				this._workingSet.AddValue(this._controlInitializationAgent.ControlContainer, this.Controls);
				this._workingSet.AddValue(this._controlInitializationAgent.ControlExtender, this._agentControlExtender);
				this._workingSet.SetValue(this._gridAgentOrganizer.SettingsCoordinatorName, settingsCoordinator);

				SetupGridDynamicStyles();

				// The grid's table name now comes from the table passed in, replacing the designer
				// value "EmployeePays".
				this._agentControlExtender.SetTableName(this._employeePaysGrid, EmployeePaysTable.TableName);
				this._agentControlExtender.UseDataTable(EmployeePaysTable);
				// New rows added through the grid take the current employee's id by default.
				this.EmployeePaysTable.Columns["EPEMPID"].DefaultValue = this.EmployeeId;
				this._gridAgentOrganizer.workingSet = this._workingSet;
				// The working set must already hold the control container and the extender before
				// activation, because the agent is configured to find them under those names.
				this._controlInitializationAgent.Activate(this._workingSet);
				
				ConnectGridToDataSource();

				// The column index is found from the header text, so changing the Limit header
				// text changes which column gets the width of 80.
				this._employeePaysGrid.Model.ColWidths[Sage.Windows.Forms.AOF.GridUtility.GetColumnIndex(this._employeePaysGrid, this.EPLIMIT_GridBoundColumn_for__employeePaysGrid.HeaderText)] = 80;

				// The organizer is set to delay activation. It is activated here, after the style
				// criteria are in the working set and the data source is connected.
				this._gridAgentOrganizer.Activate();

				// These handlers are attached only after the organizer is active. Because
				// Initialize runs its body once, each handler is attached only once.
				this._employeePaysGrid.CurrentCellChanged += new EventHandler(EmployeePaysGrid_CurrentCellChanged);
				this._employeePaysGrid.Model.QueryCellInfo += new GridQueryCellInfoEventHandler(Model_QueryCellInfo);

				// Center auto calc checkbox
				EPAUTO_GridBoundColumn_for__employeePaysGrid.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
			}
		}

		#region Style Management

		/// <summary>
		/// Builds three row filters and stores them under the dynamic style agent's StyleCriteria
		/// name. Initialize calls this before the organizer is activated. Worked cases for an
		/// existing row: EPPTYPE 1 with EPAUTO false disables frequency, limit and period. EPPTYPE
		/// 2 with EPAUTO true leaves frequency enabled but disables limit and period. Any other
		/// type with EPAUTO true leaves all three enabled.
		/// </summary>
		private void SetupGridDynamicStyles()
		{
			ArrayList styleCriteria = new ArrayList();
			
			StyleFilter insertRowFilter = new StyleFilter();
			// The row whose index equals RowCount is the new-record row. Its value cells stay
			// read-only until a row exists.
			insertRowFilter.Criteria = "Grid.Model.RowCount == RowIndex";
			insertRowFilter.Style.ReadOnly = true;
			insertRowFilter.Style.BackColor = System.Drawing.SystemColors.ControlLight;
			insertRowFilter.ColumnSet.AddRange( new string[]{ "EPAMT","EPAUTO","EPFREQ","EPLIMIT","EPPER" } );
			styleCriteria.Add(insertRowFilter);

			StyleFilter frequencyFilter = new StyleFilter();
			// Frequency only applies to pays that are auto-calculated. The new-record row is
			// excluded because the filter above already covers it.
			frequencyFilter.Criteria = "RowIndex != Grid.Model.RowCount && [EPAUTO] == false";
			frequencyFilter.Style.Enabled = false;
			frequencyFilter.Style.BackColor = System.Drawing.SystemColors.ControlLight;
			frequencyFilter.ColumnSet.Add( "EPFREQ" );
			styleCriteria.Add(frequencyFilter);

			StyleFilter limitFilter = new StyleFilter();
			// Limit and limit period are disabled for every EPPTYPE 2 row, and for EPPTYPE 1 rows
			// that are not auto-calculated.
			limitFilter.Criteria = "RowIndex != Grid.Model.RowCount && (" +
				"(([EPPTYPE] == 1) && ([EPAUTO] == false)) || " +
				"([EPPTYPE] == 2))";
			limitFilter.Style.Enabled = false;
			limitFilter.Style.BackColor = System.Drawing.SystemColors.ControlLight;
			limitFilter.ColumnSet.AddRange( new string[]{ "EPLIMIT","EPPER" } );
			styleCriteria.Add(limitFilter);

			this._workingSet.AddValue(this._gridDynamicStyleSetupAgent.StyleCriteria, styleCriteria);
		}

		/// <summary>
		/// The grid raises this for each cell it draws, after the static filters. Only the EPAUTO
		/// and EPFREQ cells are considered, and only for rows whose pay id lookup finds a regular
		/// hourly or overtime pay. If the lookup throws, the cell keeps its current style.
		/// </summary>
		private void Model_QueryCellInfo(object sender, GridQueryCellInfoEventArgs e)
		{
			// Row 0 is the header and the RowCount row is the new-record row, so neither is
			// restyled.
			if (e.RowIndex > 0 && e.RowIndex != this._employeePaysGrid.Model.RowCount)
			{
				try
				{
					if (IndexIsForColumn(e.ColIndex, EPAUTO_GridBoundColumn_for__employeePaysGrid) ||
						IndexIsForColumn(e.ColIndex, EPFREQ_GridBoundColumn_for__employeePaysGrid))
					{
						// Auto calc and frequency are disabled for regular hourly and overtime
						// pays, on top of the static style filters.
						if (IsRegularHourlyOrOvertimePay (e.RowIndex))
						{
							// Disable
							GridStyleInfo disableStyle = new GridStyleInfo(e.Style);
							disableStyle.Enabled = false;
							disableStyle.BackColor = System.Drawing.SystemColors.ControlLight;
							e.Style.ModifyStyle(disableStyle, Syncfusion.Styles.StyleModifyType.Changes);
						}
					}
				}
				catch (System.Exception)
				{}
			}
		}

		private void EmployeePaysGrid_CurrentCellChanged(object sender, System.EventArgs e)
		{
			// Only the pay id, type and auto columns affect the styling, so a change in any other
			// column needs no repaint.
			if (IndexIsForColumn(this._employeePaysGrid.CurrentCell.ColIndex, EPPTYPE_GridBoundColumn_for__employeePaysGrid) ||
				IndexIsForColumn(this._employeePaysGrid.CurrentCell.ColIndex, EPAUTO_GridBoundColumn_for__employeePaysGrid) ||
				IndexIsForColumn(this._employeePaysGrid.CurrentCell.ColIndex, EPPAYID_GridBoundColumn_for__employeePaysGrid))
			{
				// The row is repainted so that QueryCellInfo and the style filters re-evaluate it
				// once the pay id, type or auto flag has changed.
				_employeePaysGrid.InvalidateRange(GridRangeInfo.Row(_employeePaysGrid.CurrentCell.RowIndex), GridRangeOptions.None); 
			}
		}

		/// <summary>
		/// The index is found by header text, so two columns with the same header would both match
		/// the same index.
		/// </summary>
		private bool IndexIsForColumn(int colIndex, GridBoundColumn column)
		{
			// This returns false for a column that is not in the grid, so callers never compare
			// against the index lookup for an absent column.
			return (this._employeePaysGrid.GridBoundColumns.Contains(column) &&
				colIndex == GridUtility.GetColumnIndex(this._employeePaysGrid, column.HeaderText));
		}

		/// <summary>
		/// Worked cases: Regular with PSAL true gives false, because the pay is salaried. Regular
		/// with PSAL DBNull gives true. Overtime gives true whatever PSAL holds. An empty pay id,
		/// or one that is not found, gives false.
		/// </summary>
		private bool IsRegularHourlyOrOvertimePay(int rowIndex)
		{
			bool bIsRegularOrOvertimePay = false;

			// Get current PayID
			string strPayID = GetPayID (rowIndex);

			if (strPayID != null && strPayID != String.Empty)
			{
				// Get PayID information
				DataRow PayIDRow = GetPayIDRow(strPayID);

				if (PayIDRow != null)
				{
					// Determine pay type
					PRConstants.PayTypes ptType = (PRConstants.PayTypes) System.Convert.ChangeType(PayIDRow[ "PTYPE" ],
						System.Enum.GetUnderlyingType(typeof (PRConstants.PayTypes)));

					// A PSAL value that is DBNull or anything other than true counts as not
					// salaried, so that regular pay is treated as hourly.
					if (((PRConstants.PayTypes.Regular == ptType) && (!true.Equals(PayIDRow["PSAL"]))) ||
						(PRConstants.PayTypes.Overtime == ptType))
					{
						bIsRegularOrOvertimePay = true;
					}
				}
			}

			return bIsRegularOrOvertimePay;
		}

		private string GetPayID (int rowIndex)
		{
			int iColIndex = GridUtility.GetColumnIndex (this._employeePaysGrid, this.EPPAYID_GridBoundColumn_for__employeePaysGrid.HeaderText);

			// This is the committed value held by the grid model.
			string strPayID = this._employeePaysGrid.Model[rowIndex, iColIndex].Text;

			// if the value is currently being edited use it's value
			if (this._employeePaysGrid.CurrentCell.HasCurrentCell &&
				this._employeePaysGrid.CurrentCell.RowIndex == rowIndex &&
				this._employeePaysGrid.CurrentCell.ColIndex == iColIndex &&
				this._employeePaysGrid.CurrentCell.IsEditing)
			{
				// While the pay id cell is being edited, the model still holds the old value.
				// Reading the renderer lets the styling follow the id the user is choosing before
				// it is committed.
				strPayID = this._employeePaysGrid.CurrentCell.Renderer.ControlValue.ToString(); 
			}

			return strPayID;
		}

		/// <summary>
		/// Looks up a pay id in PayIDList by PPAYID. It returns null when the list is unavailable.
		/// </summary>
		private DataRow GetPayIDRow(string payID)
		{
			DataRow payIDRow = null;

			if (PayIDList != null)
			{
				// Single quotes are doubled so the pay id cannot break the filter expression. No
				// match or more than one match yields null.
				DataRow[] payIDRows = PayIDList.Select(string.Format("PPAYID='{0}'", payID.Replace("'", "''")));

				if (payIDRows != null && payIDRows.Length == 1)
				{
					payIDRow = payIDRows[0];
				}
			}

			return payIDRow;
		}

		/// <summary>
		/// Reads the pay id table from the provider on first use, so nothing is fetched until a
		/// row's pay type is needed.
		/// </summary>
		private DataTable PayIDList
		{
			get
			{
				if (this._payIDTable == null)
				{
					// The provider's table is fetched once and reused. If it returns null, the
					// fetch is retried on the next access.
					this._payIDTable = this._payIDProvider.GridDataSource;
				}

				return this._payIDTable;
			}
		}
		#endregion

		#region private Methods

		private void ConnectGridToDataSource ()
		{
			// The grid is bound to a view rather than to the table itself, so sorting in the grid
			// changes only the view's order. Rows stay in their original order in
			// EmployeePaysTable.
			SortableDataView view = new SortableDataView(new DataView (this.EmployeePaysTable));
			// Sorting by pay id uses the sectioned comparer rather than plain ordering.
			view.SetComparer (this.EPPAYID_GridBoundColumn_for__employeePaysGrid.MappingName, new Sage.Business.AOF.SectionedComparer());
			this._employeePaysGrid.DataSource = view;
		}
		#endregion
	}
}

/*
 * A user control that shows one employee's deduction rows in a Syncfusion data-bound grid and
 * greys out or locks cells according to each row's deduction type. The designer code builds the
 * columns, column help and a set of grid agents, and it ties these together through string keys in
 * a shared working set. Initialize then runs once. It fills the working set, trims columns for the
 * current culture, binds a sortable view of the caller's table, activates the agents and hooks two
 * grid events. From then on, QueryCellInfo decides each cell's state. It looks up the row's
 * deduction ID in a cached deduction list from the data provider and reads that deduction's
 * MDTYPE.
 */
namespace Sage.Windows.Forms.CRE.Payroll.Employees
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Threading;
	using System.Windows.Forms;

	using Sage.AOF;
	using Sage.CRE.Payroll.Public;
	using Sage.Windows.Forms.AOF;
	using Sage.Windows.Forms.AOF.STO;
	using Sage.Windows.Forms.CRE.Controls;
	using Sage.Windows.Forms.CRE.Payroll;

	using Syncfusion.Windows.Forms.Grid;
		
	/// <summary>
	/// This user control display's all of an employees deductions and eventually allows the user to update these deductions.
	/// </summary>
	public class EmployeeDeductionsGrid : UserControl
	{
		#region Constructors

		/// <summary>
		/// Constructor for EmployeeDeductionsGrid.
		/// </summary>
		public EmployeeDeductionsGrid()
		{


			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The provider has to be set before the next line, because the combo cell model
			// receives it. `_workingSet` and `_controlInitializationAgent.InstanceName` can be
			// read here only because InitializeComponent has already created and configured them.
			_deductionProvider = DataProviders.PRDeductionIDComboDropGridDataProvider;

			// Turn off the grid's Drag Selected Cols
			this._employeeDeductionsGrid.Model.Options.AllowDragSelectedCols = false;

			// Add a ComboBoxExt1GridCellModel to the grid for the deduction IDs.
			_employeeDeductionsGrid.Model.CellModels.Add("PRDeductionID", new ComboBoxExt1GridCellModel(this._employeeDeductionsGrid.Model, _workingSet, _controlInitializationAgent.InstanceName, _deductionProvider));
			// These registration names are matched against the CellType strings set in
			// InitializeComponent: "PRDeductionID" for the EDDEDID column and "NumericEdit" for
			// the EDAMT and EDLIMIT columns.
			_employeeDeductionsGrid.Model.CellModels.Add("NumericEdit", new NumericEditCellModel(this._employeeDeductionsGrid.Model));
		}


		#endregion		
	
		#region IDisposable Members
	
		/// <summary>
		/// Managed parts are released only when disposing is true. The base class is disposed last
		/// in both cases.
		/// </summary>
		protected override void Dispose ( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}

				if(_gridAgentOrganizer != null)
				{
					_gridAgentOrganizer.Dispose();
				}
					
				if(_controlInitializationAgent != null)
				{
					_controlInitializationAgent.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion
	
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._employeeDeductionsGrid = new Syncfusion.Windows.Forms.Grid.GridDataBoundGrid();
			this.EDDEDID_GridBoundColumn_for__employeeDeductionsGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EDAMT_GridBoundColumn_for__employeeDeductionsGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EDAUTO_GridBoundColumn_for__employeeDeductionsGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EDFREQ_GridBoundColumn_for__employeeDeductionsGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EDLIMIT_GridBoundColumn_for__employeeDeductionsGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EDPER_GridBoundColumn_for__employeeDeductionsGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EDBNKI_GridBoundColumn_for__employeeDeductionsGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EDBNKA_GridBoundColumn_for__employeeDeductionsGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EDATYPE_GridBoundColumn_for__employeeDeductionsGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EDTITLE_GridBoundColumn_for__employeeDeductionsGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EDPNOTE_GridBoundColumn_for__employeeDeductionsGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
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
			this.EDDEDID_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.EDAMT_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.EDAUTO_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.EDFREQ_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.EDLIMIT_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.EDPER_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.EDBNKI_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.EDBNKA_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.EDATYPE_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.EDTITLE_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.EDPNOTE_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			((System.ComponentModel.ISupportInitialize)(this._employeeDeductionsGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._gridAgentOrganizer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._agentControlExtender)).BeginInit();
			this.SuspendLayout();
			// 
			// _employeeDeductionsGrid
			// 
			this._employeeDeductionsGrid.AllowDragSelectedCols = true;
			this._agentControlExtender.SetColumnName(this._employeeDeductionsGrid, null);
			this._employeeDeductionsGrid.ControllerOptions = Syncfusion.Windows.Forms.Grid.GridControllerOptions.ClickCells | 
			Syncfusion.Windows.Forms.Grid.GridControllerOptions.DragSelectRowOrColumn | 
			Syncfusion.Windows.Forms.Grid.GridControllerOptions.SelectCells | 
			Syncfusion.Windows.Forms.Grid.GridControllerOptions.ResizeCells | 
			Syncfusion.Windows.Forms.Grid.GridControllerOptions.DragColumnHeader;
			this._employeeDeductionsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this._employeeDeductionsGrid.GridBoundColumns.AddRange(new Syncfusion.Windows.Forms.Grid.GridBoundColumn[] {
																							this.EDDEDID_GridBoundColumn_for__employeeDeductionsGrid,
																							this.EDAMT_GridBoundColumn_for__employeeDeductionsGrid,
																							this.EDAUTO_GridBoundColumn_for__employeeDeductionsGrid,
																							this.EDFREQ_GridBoundColumn_for__employeeDeductionsGrid,
																							this.EDLIMIT_GridBoundColumn_for__employeeDeductionsGrid,
																							this.EDPER_GridBoundColumn_for__employeeDeductionsGrid,
																							this.EDBNKI_GridBoundColumn_for__employeeDeductionsGrid,
																							this.EDBNKA_GridBoundColumn_for__employeeDeductionsGrid,
																							this.EDATYPE_GridBoundColumn_for__employeeDeductionsGrid,
																							this.EDTITLE_GridBoundColumn_for__employeeDeductionsGrid,
																							this.EDPNOTE_GridBoundColumn_for__employeeDeductionsGrid});
			this._employeeDeductionsGrid.Location = new System.Drawing.Point(0, 0);
			this._agentControlExtender.SetMappingName(this._employeeDeductionsGrid, null);
			this._employeeDeductionsGrid.Name = "_employeeDeductionsGrid";
			this._employeeDeductionsGrid.OptimizeInsertRemoveCells = true;
			this._employeeDeductionsGrid.ShowCurrentCellBorderBehavior = Syncfusion.Windows.Forms.Grid.GridShowCurrentCellBorder.GrayWhenLostFocus;
			this._employeeDeductionsGrid.Size = new System.Drawing.Size(456, 304);
			this._employeeDeductionsGrid.SortBehavior = Syncfusion.Windows.Forms.Grid.GridSortBehavior.DoubleClick;
			this._agentControlExtender.SetSourceTableName(this._employeeDeductionsGrid, "PRM_MASTER_EMPLOYEE_DEDUCT");
			this._employeeDeductionsGrid.TabIndex = 0;
			this._agentControlExtender.SetTableName(this._employeeDeductionsGrid, "EmployeeDeductions");
			this._employeeDeductionsGrid.UseListChangedEvent = true;
			// 
			// EDDEDID_GridBoundColumn_for__employeeDeductionsGrid
			// 
			this.EDDEDID_GridBoundColumn_for__employeeDeductionsGrid.HeaderText = "[30I]";
			this.EDDEDID_GridBoundColumn_for__employeeDeductionsGrid.MappingName = "EDDEDID";
			this.EDDEDID_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.AutoSize = true;
			this.EDDEDID_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.CellType = "PRDeductionID";
			this.EDDEDID_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.CellValueType = typeof(string);
			this.EDDEDID_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.Exclusive;
			this.EDDEDID_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.ReadOnly = false;
			this.EDDEDID_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.StrictValueType = true;
			this.EDDEDID_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.WrapText = false;
			// 
			// EDAMT_GridBoundColumn_for__employeeDeductionsGrid
			// 
			this.EDAMT_GridBoundColumn_for__employeeDeductionsGrid.HeaderText = "Amount or Rate";
			this.EDAMT_GridBoundColumn_for__employeeDeductionsGrid.MappingName = "EDAMT";
			this.EDAMT_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.AutoSize = true;
			this.EDAMT_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.CellType = "NumericEdit";
			this.EDAMT_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.CellValueType = typeof(double);
			this.EDAMT_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.CurrencyEdit.CurrencyDecimalDigits = 5;
			this.EDAMT_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.CurrencyEdit.CurrencyNumberDigits = 7;
			this.EDAMT_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.CurrencyEdit.CurrencySymbol = "";
			this.EDAMT_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.CurrencyEdit.NullString = "";
			this.EDAMT_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.ReadOnly = false;
			this.EDAMT_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.StrictValueType = true;
			this.EDAMT_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.ValidateValue.Maximum = double.MaxValue;
			this.EDAMT_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.ValidateValue.Minimum = double.MinValue;
			this.EDAMT_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.ValidateValue.NumberRequired = true;
			this.EDAMT_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.WrapText = false;
			// 
			// EDAUTO_GridBoundColumn_for__employeeDeductionsGrid
			// 
			this.EDAUTO_GridBoundColumn_for__employeeDeductionsGrid.HeaderText = "Auto Calc";
			this.EDAUTO_GridBoundColumn_for__employeeDeductionsGrid.MappingName = "EDAUTO";
			this.EDAUTO_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.AutoSize = true;
			this.EDAUTO_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.CellType = "CheckBox";
			this.EDAUTO_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.CellValueType = typeof(bool);
			this.EDAUTO_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.ReadOnly = false;
			this.EDAUTO_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.StrictValueType = true;
			this.EDAUTO_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.WrapText = false;
			// 
			// EDFREQ_GridBoundColumn_for__employeeDeductionsGrid
			// 
			this.EDFREQ_GridBoundColumn_for__employeeDeductionsGrid.HeaderText = "Auto Calc Frequency";
			this.EDFREQ_GridBoundColumn_for__employeeDeductionsGrid.MappingName = "EDFREQ";
			this.EDFREQ_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.AutoSize = true;
			this.EDFREQ_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.CellType = "ComboBox";
			this.EDFREQ_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.CellValueType = typeof(short);
			this.EDFREQ_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.Exclusive;
			this.EDFREQ_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.ReadOnly = false;
			this.EDFREQ_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.StrictValueType = true;
			this.EDFREQ_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.WrapText = false;
			// 
			// EDLIMIT_GridBoundColumn_for__employeeDeductionsGrid
			// 
			this.EDLIMIT_GridBoundColumn_for__employeeDeductionsGrid.HeaderText = "Limit";
			this.EDLIMIT_GridBoundColumn_for__employeeDeductionsGrid.MappingName = "EDLIMIT";
			this.EDLIMIT_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.AutoSize = true;
			this.EDLIMIT_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.CellType = "NumericEdit";
			this.EDLIMIT_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.CellValueType = typeof(double);
			this.EDLIMIT_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.CurrencyEdit.CurrencyNumberDigits = 8;
			this.EDLIMIT_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.CurrencyEdit.CurrencySymbol = "";
			this.EDLIMIT_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.CurrencyEdit.NullString = "";
			this.EDLIMIT_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.ReadOnly = false;
			this.EDLIMIT_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.StrictValueType = true;
			this.EDLIMIT_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.ValidateValue.Maximum = double.MaxValue;
			this.EDLIMIT_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.ValidateValue.Minimum = double.MinValue;
			this.EDLIMIT_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.ValidateValue.NumberRequired = true;
			this.EDLIMIT_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.WrapText = false;
			// 
			// EDPER_GridBoundColumn_for__employeeDeductionsGrid
			// 
			this.EDPER_GridBoundColumn_for__employeeDeductionsGrid.HeaderText = "Limit Period";
			this.EDPER_GridBoundColumn_for__employeeDeductionsGrid.MappingName = "EDPER";
			this.EDPER_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.AutoSize = true;
			this.EDPER_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.CellType = "ComboBox";
			this.EDPER_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.CellValueType = typeof(short);
			this.EDPER_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.Exclusive;
			this.EDPER_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.ReadOnly = false;
			this.EDPER_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.StrictValueType = true;
			this.EDPER_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.WrapText = false;
			// 
			// EDBNKI_GridBoundColumn_for__employeeDeductionsGrid
			// 
			this.EDBNKI_GridBoundColumn_for__employeeDeductionsGrid.HeaderText = "Bank Routing Number";
			this.EDBNKI_GridBoundColumn_for__employeeDeductionsGrid.MappingName = "EDBNKI";
			this.EDBNKI_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.CellValueType = typeof(uint);
			// 
			// EDBNKA_GridBoundColumn_for__employeeDeductionsGrid
			// 
			this.EDBNKA_GridBoundColumn_for__employeeDeductionsGrid.HeaderText = "Bank Account";
			this.EDBNKA_GridBoundColumn_for__employeeDeductionsGrid.MappingName = "EDBNKA";
			this.EDBNKA_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.CellValueType = typeof(string);
			// 
			// EDATYPE_GridBoundColumn_for__employeeDeductionsGrid
			// 
			this.EDATYPE_GridBoundColumn_for__employeeDeductionsGrid.HeaderText = "Account Type";
			this.EDATYPE_GridBoundColumn_for__employeeDeductionsGrid.MappingName = "EDATYPE";
			this.EDATYPE_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.CellType = "ComboBox";
			this.EDATYPE_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.CellValueType = typeof(short);
			this.EDATYPE_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.Exclusive;
			// 
			// EDTITLE_GridBoundColumn_for__employeeDeductionsGrid
			// 
			this.EDTITLE_GridBoundColumn_for__employeeDeductionsGrid.HeaderText = "Title of Account";
			this.EDTITLE_GridBoundColumn_for__employeeDeductionsGrid.MappingName = "EDTITLE";
			this.EDTITLE_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.CellValueType = typeof(string);
			// 
			// EDPNOTE_GridBoundColumn_for__employeeDeductionsGrid
			// 
			this.EDPNOTE_GridBoundColumn_for__employeeDeductionsGrid.HeaderText = "Prenote Only";
			this.EDPNOTE_GridBoundColumn_for__employeeDeductionsGrid.MappingName = "EDPNOTE";
			this.EDPNOTE_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.CellType = "CheckBox";
			this.EDPNOTE_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.CellValueType = typeof(bool);
			// 
			// _gridFacilitiesAgent
			// 
			this._gridFacilitiesAgent.BufferColumn = "";
			this._gridFacilitiesAgent.ControlColumns = "EmployeeDeductionsGridControlColumns";
			this._gridFacilitiesAgent.FillLastColumn = false;
			this._gridFacilitiesAgent.Grid = "_employeeDeductionsGrid";
			this._gridFacilitiesAgent.GridHelp = "EmployeeDeductionsGridHelp";
			this._gridFacilitiesAgent.InstanceName = "EmployeeDeductionsGridFacilitiesAgent";
			this._gridFacilitiesAgent.RequiredColumns = "EmployeeDeductionsGridRequiredColumns";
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
			this._gridAgentOrganizer.ControlColumnsName = "EmployeeDeductionsGridControlColumns";
			this._gridAgentOrganizer.DelayActivation = true;
			this._gridAgentOrganizer.Grid = this._employeeDeductionsGrid;
			this._gridAgentOrganizer.GridName = "_employeeDeductionsGrid";
			this._gridAgentOrganizer.RequiredColumns.AddRange(new string[] {
																				"EDDEDID"});
			this._gridAgentOrganizer.RequiredColumnsName = "EmployeeDeductionsGridRequiredColumns";
			this._gridAgentOrganizer.SettingsCoordinatorName = "SettingsCoordinator";
			this._gridAgentOrganizer.workingSet = this._workingSet;
			// 
			// _gridColumnIndicatorsAgent
			// 
			this._gridColumnIndicatorsAgent.ControlColumns = "EmployeeDeductionsGridControlColumns";
			this._gridColumnIndicatorsAgent.DisplayHiddenColumnIndicator = true;
			this._gridColumnIndicatorsAgent.DisplayLockColumnIndicator = true;
			this._gridColumnIndicatorsAgent.DisplayTip = true;
			this._gridColumnIndicatorsAgent.Grid = "_employeeDeductionsGrid";
			this._gridColumnIndicatorsAgent.HiddenIndicatorColor = System.Drawing.Color.DarkGreen;
			this._gridColumnIndicatorsAgent.InstanceName = "EmployeeDeductionsGridColumnIndicatorsAgent";
			this._gridColumnIndicatorsAgent.LockIndicatorColor = System.Drawing.Color.RoyalBlue;
			// 
			// _gridColumnSaverAgent
			// 
			this._gridColumnSaverAgent.Grid = "_employeeDeductionsGrid";
			this._gridColumnSaverAgent.InstanceName = "EmployeeDeductionsGridColumnSaverAgent";
			this._gridColumnSaverAgent.SettingsCoordinator = "SettingsCoordinator";
			// 
			// _gridCutCopyPasteAgent
			// 
			this._gridCutCopyPasteAgent.CopyOptions.EnabledOption = Sage.Windows.Forms.AOF.ClipboardEnabledOptions.HiddenColumnsIgnored;
			this._gridCutCopyPasteAgent.CopyOptions.Show = true;
			this._gridCutCopyPasteAgent.CutOptions.EnabledOption = Sage.Windows.Forms.AOF.ClipboardEnabledOptions.HiddenColumnsDisabled;
			this._gridCutCopyPasteAgent.CutOptions.Show = true;
			this._gridCutCopyPasteAgent.Grid = "_employeeDeductionsGrid";
			this._gridCutCopyPasteAgent.IncludeHiddenColumns = false;
			this._gridCutCopyPasteAgent.InstanceName = "EmployeeDeductionsGridCutCopyPasteAgent";
			this._gridCutCopyPasteAgent.PasteOptions.EnabledOption = Sage.Windows.Forms.AOF.ClipboardEnabledOptions.HiddenColumnsIgnored;
			this._gridCutCopyPasteAgent.PasteOptions.Show = true;
			this._gridCutCopyPasteAgent.PasteWarningRowCountThreshold = 10;
			// 
			// _gridFreezeColumnAgent
			// 
			this._gridFreezeColumnAgent.Grid = "_employeeDeductionsGrid";
			this._gridFreezeColumnAgent.InstanceName = "EmployeeDeductionsGridFreezeColumnAgent";
			// 
			// _gridRowCommandsAgent
			// 
			this._gridRowCommandsAgent.Grid = "_employeeDeductionsGrid";
			this._gridRowCommandsAgent.InstanceName = "EmployeeDeductionsGridRowCommandsAgent";
			// 
			// _gridShowHideColumnAgent
			// 
			this._gridShowHideColumnAgent.ControlColumns = "EmployeeDeductionsGridControlColumns";
			this._gridShowHideColumnAgent.Grid = "_employeeDeductionsGrid";
			this._gridShowHideColumnAgent.InstanceName = "EmployeeDeductionsGridShowHideColumnAgent";
			this._gridShowHideColumnAgent.RequiredColumns = "EmployeeDeductionsGridRequiredColumns";
			// 
			// _gridUndoAgent
			// 
			this._gridUndoAgent.EnableRedo = false;
			this._gridUndoAgent.EnableUndo = true;
			this._gridUndoAgent.Grid = "_employeeDeductionsGrid";
			this._gridUndoAgent.InstanceName = "EmployeeDeductionsGridUndoAgent";
			// 
			// _gridValidationManagerAgent
			// 
			this._gridValidationManagerAgent.DataTableEventController = "DataTableEventController";
			this._gridValidationManagerAgent.Grid = "_employeeDeductionsGrid";
			this._gridValidationManagerAgent.InstanceName = "EmployeeDeductionsGridValidationManagerAgent";
			this._gridValidationManagerAgent.StickMessages = false;
			// 
			// _gridDynamicStyleSetupAgent
			// 
			this._gridDynamicStyleSetupAgent.Grid = "_employeeDeductionsGrid";
			this._gridDynamicStyleSetupAgent.InstanceName = "EmployeeDeductionsGridDynamicStyleSetupAgent";
			this._gridDynamicStyleSetupAgent.StyleCriteria = "EmployeeDeductionsGridStyleCriteria";
			// 
			// _controlInitializationAgent
			// 
			this._controlInitializationAgent.ControlContainer = "EmployeeDeductionsGridControlContainer";
			this._controlInitializationAgent.ControlExtender = "EmployeeDeductionsGridControlExtender";
			this._controlInitializationAgent.InstanceName = "EmployeeDeductionsControlInitializationAgent";
			this._controlInitializationAgent.MetaDataConnectionType = Sage.Windows.Forms.AOF.STO.ControlInitializationAgent.MetaDataSource.DataTable;
			// 
			// _gridHelp
			// 
			this._gridHelp.ColumnHelp.AddRange(new Sage.Windows.Forms.AOF.ColumnHelp[] {
																							this.EDDEDID_ColumnHelp,
																							this.EDAMT_ColumnHelp,
																							this.EDAUTO_ColumnHelp,
																							this.EDFREQ_ColumnHelp,
																							this.EDLIMIT_ColumnHelp,
																							this.EDPER_ColumnHelp,
																							this.EDBNKI_ColumnHelp,
																							this.EDBNKA_ColumnHelp,
																							this.EDATYPE_ColumnHelp,
																							this.EDTITLE_ColumnHelp,
																							this.EDPNOTE_ColumnHelp});
			this._gridHelp.HelpFile = "PR.chm";
			// 
			// EDDEDID_ColumnHelp
			// 
			this.EDDEDID_ColumnHelp.ColumnName = "EDDEDID";
			this.EDDEDID_ColumnHelp.HelpFile = "PR.chm";
			this.EDDEDID_ColumnHelp.HelpPage = "employee\\16_0.htm#16_101";
			this.EDDEDID_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.WebIntelligentHelp;
			// 
			// EDAMT_ColumnHelp
			// 
			this.EDAMT_ColumnHelp.ColumnName = "EDAMT";
			this.EDAMT_ColumnHelp.HelpFile = "PR.chm";
			this.EDAMT_ColumnHelp.HelpPage = "employee\\16_0.htm#16_103";
			this.EDAMT_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.WebIntelligentHelp;
			// 
			// EDAUTO_ColumnHelp
			// 
			this.EDAUTO_ColumnHelp.ColumnName = "EDAUTO";
			this.EDAUTO_ColumnHelp.HelpFile = "PR.chm";
			this.EDAUTO_ColumnHelp.HelpPage = "employee\\16_0.htm#16_105";
			this.EDAUTO_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.WebIntelligentHelp;
			// 
			// EDFREQ_ColumnHelp
			// 
			this.EDFREQ_ColumnHelp.ColumnName = "EDFREQ";
			this.EDFREQ_ColumnHelp.HelpFile = "PR.chm";
			this.EDFREQ_ColumnHelp.HelpPage = "employee\\16_0.htm#16_106";
			this.EDFREQ_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.WebIntelligentHelp;
			// 
			// EDLIMIT_ColumnHelp
			// 
			this.EDLIMIT_ColumnHelp.ColumnName = "EDLIMIT";
			this.EDLIMIT_ColumnHelp.HelpFile = "PR.chm";
			this.EDLIMIT_ColumnHelp.HelpPage = "employee\\16_0.htm#16_107";
			this.EDLIMIT_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.WebIntelligentHelp;
			// 
			// EDPER_ColumnHelp
			// 
			this.EDPER_ColumnHelp.ColumnName = "EDPER";
			this.EDPER_ColumnHelp.HelpFile = "PR.chm";
			this.EDPER_ColumnHelp.HelpPage = "employee\\16_0.htm#16_108";
			this.EDPER_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.WebIntelligentHelp;
			// 
			// EDBNKI_ColumnHelp
			// 
			this.EDBNKI_ColumnHelp.ColumnName = "EDBNKI";
			this.EDBNKI_ColumnHelp.HelpFile = "PR.chm";
			this.EDBNKI_ColumnHelp.HelpPage = "employee\\14_0.htm#15_1";
			this.EDBNKI_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.WebIntelligentHelp;
			// 
			// EDBNKA_ColumnHelp
			// 
			this.EDBNKA_ColumnHelp.ColumnName = "EDBNKA";
			this.EDBNKA_ColumnHelp.HelpFile = "PR.chm";
			this.EDBNKA_ColumnHelp.HelpPage = "employee\\14_0.htm#14_2";
			this.EDBNKA_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.WebIntelligentHelp;
			// 
			// EDATYPE_ColumnHelp
			// 
			this.EDATYPE_ColumnHelp.ColumnName = "EDATYPE";
			this.EDATYPE_ColumnHelp.HelpFile = "PR.chm";
			this.EDATYPE_ColumnHelp.HelpPage = "employee\\14_0.htm#14_3";
			this.EDATYPE_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.WebIntelligentHelp;
			// 
			// EDTITLE_ColumnHelp
			// 
			this.EDTITLE_ColumnHelp.ColumnName = "EDTITLE";
			this.EDTITLE_ColumnHelp.HelpFile = "PR.chm";
			this.EDTITLE_ColumnHelp.HelpPage = "employee\\14_0.htm#14_3";
			this.EDTITLE_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.WebIntelligentHelp;
			// 
			// EDPNOTE_ColumnHelp
			// 
			this.EDPNOTE_ColumnHelp.ColumnName = "EDPNOTE";
			this.EDPNOTE_ColumnHelp.HelpFile = "PR.chm";
			this.EDPNOTE_ColumnHelp.HelpPage = "employee\\14_0.htm#14_4";
			this.EDPNOTE_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.WebIntelligentHelp;
			// 
			// EmployeeDeductionsGrid
			// 
			this._agentControlExtender.SetColumnName(this, null);
			this.Controls.Add(this._employeeDeductionsGrid);
			this._agentControlExtender.SetMappingName(this, null);
			this.Name = "EmployeeDeductionsGrid";
			this.Size = new System.Drawing.Size(456, 304);
			this._agentControlExtender.SetSourceTableName(this, null);
			this._agentControlExtender.SetTableName(this, null);
			((System.ComponentModel.ISupportInitialize)(this._employeeDeductionsGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._gridAgentOrganizer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._agentControlExtender)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	
		#region Member Variables

		/// <summary>
		/// Private datatable for the employee deductions.
		/// </summary>
		private DataTable _employeeDeductionsTable = null;

		/// <summary>
		/// Private EmployeeId variable.
		/// </summary>
		private string _strEmployeeId = null;

		/// <summary>
		/// Indicates whether or not this UserControl has been initialized yet.
		/// </summary>
		private bool _bInitialized = false;

		/// <summary>
		/// DataTable of Deduction ID values.
		/// </summary>
		private DataTable _deductionIDTable;

		/// <summary>
		/// Allows us to get the DataTable of Deduction ID values.
		/// </summary>
		private IListDataProvider _deductionProvider = null;	

		/// <summary>
		/// Several methods find the grid position of these column fields through their HeaderText,
		/// using GridUtility.GetColumnIndex. A header change, such as the en-AU rename of EDBNKI,
		/// therefore changes which text those lookups search for.
		/// </summary>
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn EDDEDID_GridBoundColumn_for__employeeDeductionsGrid;
		private Syncfusion.Windows.Forms.Grid.GridDataBoundGrid _employeeDeductionsGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn EDAMT_GridBoundColumn_for__employeeDeductionsGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn EDAUTO_GridBoundColumn_for__employeeDeductionsGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn EDFREQ_GridBoundColumn_for__employeeDeductionsGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn EDLIMIT_GridBoundColumn_for__employeeDeductionsGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn EDPER_GridBoundColumn_for__employeeDeductionsGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn EDBNKI_GridBoundColumn_for__employeeDeductionsGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn EDBNKA_GridBoundColumn_for__employeeDeductionsGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn EDATYPE_GridBoundColumn_for__employeeDeductionsGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn EDTITLE_GridBoundColumn_for__employeeDeductionsGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn EDPNOTE_GridBoundColumn_for__employeeDeductionsGrid;
		private Sage.Windows.Forms.AOF.GridFacilitiesAgent _gridFacilitiesAgent;
		/// <summary>
		/// Holds the ten agents in ActivationPipeline order and activates them when Activate is
		/// called in Initialize. DelayActivation is set, so nothing runs while the designer code
		/// executes.
		/// </summary>
		private Sage.Windows.Forms.AOF.Design.GridAgentOrganizer _gridAgentOrganizer;
		private Sage.Windows.Forms.AOF.AgentControlExtender _agentControlExtender;
		private Sage.Windows.Forms.AOF.STO.ControlInitializationAgent _controlInitializationAgent;
		private Sage.Windows.Forms.AOF.ColumnHelp EDDEDID_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp EDBNKI_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp EDAMT_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp EDAUTO_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp EDFREQ_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp EDLIMIT_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp EDPER_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp EDBNKA_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp EDATYPE_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp EDTITLE_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp EDPNOTE_ColumnHelp;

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
		/// A shared key/value store. The keys are the string names set on the agents, such as
		/// "EmployeeDeductionsGridHelp" and "SettingsCoordinator", and each agent finds its input
		/// by that name when activated.
		/// </summary>
		private Sage.AOF.WorkingSet _workingSet;
        private Sage.Windows.Forms.AOF.STO.GridDynamicStyleSetupAgent _gridDynamicStyleSetupAgent;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion
	
		#region Properties

		/// <summary>
		/// The value of EmployeeID for this grid.
		/// </summary>
		private string EmployeeId
		{
			get{ return this._strEmployeeId;}
			set{ this._strEmployeeId = value;}
		}

		/// <summary>
		/// A DataTable of the employee's deductions.
		/// </summary>
		private DataTable EmployeeDeductionsTable
		{
			get{ return this._employeeDeductionsTable;}
			set{ this._employeeDeductionsTable = value;}
		}

		#endregion
	
		#region Public Methods

		/// <summary>
		/// Initializes a new instance of the EmployeeDeductionsGrid class for
		/// the given employee with the given DataTable.
		/// </summary>
		/// <param name="employeeId">Id of the employee.</param>
		/// <param name="employeeDeductionsTable">The employee deductions table.</param>
		/// <param name="settingsCoordinator">Warnings considerations.</param>
		public void Initialize(string employeeId, DataTable employeeDeductionsTable, SettingsCoordinator settingsCoordinator)
		{
			// Only the first call that has a non-empty ID and a non-null table does anything. Any
			// later call, and any call with a null or empty ID or a null table, returns silently.
			// Nothing in the class resets `_bInitialized`.
			if (!this._bInitialized && null != employeeId && string.Empty != employeeId && null != employeeDeductionsTable)
			{
				this.EmployeeId = employeeId;
				this.EmployeeDeductionsTable = employeeDeductionsTable;
				this._bInitialized = true;

                // Each object is stored under the key named by the agent that will read it. This
                // must happen before `_controlInitializationAgent.Activate` and
                // `_gridAgentOrganizer.Activate` below.
                this._workingSet.AddValue(_gridFacilitiesAgent.GridHelp, this._gridHelp);
				this._workingSet.AddValue(_controlInitializationAgent.ControlContainer, this.Controls);
				this._workingSet.AddValue(_controlInitializationAgent.ControlExtender, this._agentControlExtender);
				// The coordinator goes under "SettingsCoordinator", which is also the name the
				// column saver agent was configured with.
				this._workingSet.SetValue(_gridAgentOrganizer.SettingsCoordinatorName, settingsCoordinator);

				// The column removal runs before any header-text lookup or binding, so the columns
				// dropped for the culture are never bound. SetupGridDynamicStyles makes the same
				// culture test so that its locked column set matches.
				SetupGridColumnsForCurrentCulture();
                SetupGridHelpForCurrentCulture();
                SetupGridDynamicStyles();

				// Replaces the designer's placeholder table name "EmployeeDeductions" with the
				// name of the table actually passed in.
				this._agentControlExtender.SetTableName(this._employeeDeductionsGrid, this.EmployeeDeductionsTable.TableName);
				this._agentControlExtender.UseDataTable(this.EmployeeDeductionsTable);
				// Rows added through the grid get this employee's ID in EDEMPID by default. The
				// caller's table must contain an EDEMPID column, or the indexer returns null and
				// this line throws.
				this.EmployeeDeductionsTable.Columns["EDEMPID"].DefaultValue = this.EmployeeId;


				this._gridAgentOrganizer.workingSet = this._workingSet;
				// The control initialization agent is activated with the filled working set before
				// the grid gets its data source.
				this._controlInitializationAgent.Activate(this._workingSet);
				ConnectGridToDataSource();
				// Sets the Limit column to 80 pixels wide. It has to run after
				// ConnectGridToDataSource, because the column index is looked up from the bound
				// grid by its header text.
				this._employeeDeductionsGrid.Model.ColWidths[GridUtility.GetColumnIndex(this._employeeDeductionsGrid, this.EDLIMIT_GridBoundColumn_for__employeeDeductionsGrid.HeaderText)] = 80;
				this._gridAgentOrganizer.Activate();
				// QueryCellInfo runs each time the grid asks for a cell's style.
				// CurrentCellChanged invalidates a row so that those styles are worked out again.
				this._employeeDeductionsGrid.Model.QueryCellInfo += new Syncfusion.Windows.Forms.Grid.GridQueryCellInfoEventHandler(Model_QueryCellInfo);
				this._employeeDeductionsGrid.CurrentCellChanged += new EventHandler(EmployeeDeductionsGrid_CurrentCellChanged);

				//Make boolean data and columns in the program have the same alignment as the Payroll Setup program
				this.EDAUTO_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
				// Centres both check-box columns. Which columns are check boxes is set by their
				// CellType in InitializeComponent.
				this.EDPNOTE_GridBoundColumn_for__employeeDeductionsGrid.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
			}	
		}
        #endregion

        #region Private Methods

        /// <summary>
        /// Active the grid dynamic style setup agent and sets up the style criteria for it.
        /// </summary>
        private void SetupGridDynamicStyles()
        {
            // Declare an arraylist and a style filter that will be added to the working set.
            ArrayList gridDynamicStyleSetupInputList = new ArrayList();
            // The filter matches the grid's last row, where RowIndex equals RowCount. For example,
            // if rows 1 to 3 hold data and row 4 is the buffer row, RowCount is 4, so only row 4
            // is affected.
            StyleFilter bufferRowStyleFilter = new StyleFilter();

            // Build the filter's criteria.
            bufferRowStyleFilter.Criteria = "Grid.Model.RowCount == RowIndex";
            // In the buffer row, every listed column is read-only and greyed. EDDEDID is left out
            // of every list, so the deduction ID is the only one of these columns that stays
            // editable in a new row.
            bufferRowStyleFilter.Style.ReadOnly = true;
            bufferRowStyleFilter.Style.BackColor = System.Drawing.SystemColors.ControlLight;
            bufferRowStyleFilter.ColumnSet.AddRange(new string[] { "EDAMT", "EDAUTO", "EDFREQ", "EDLIMIT", "EDPER" });

            // The set of bank columns locked in the buffer row follows the same culture split as
            // SetupGridColumnsForCurrentCulture: cultures other than en-AU and en-CA take the en-US
            // set. For en-CA no bank columns are added because they are removed from the grid.
            if (!Thread.CurrentThread.CurrentCulture.Name.Equals("en-AU") && !Thread.CurrentThread.CurrentCulture.Name.Equals("en-CA"))
            {
                // Applies to every culture except en-AU and en-CA, including en-US. EDTITLE is not
                // listed because SetupGridColumnsForCurrentCulture removes it for these cultures.
                bufferRowStyleFilter.ColumnSet.AddRange(new string[] { "EDBNKI", "EDBNKA", "EDATYPE", "EDPNOTE" });
            }
            else if (Thread.CurrentThread.CurrentCulture.Name.Equals("en-AU"))
            {
                // EDATYPE and EDPNOTE are not listed for en-AU because that culture removes them
                // from the grid.
                bufferRowStyleFilter.ColumnSet.AddRange(new string[] { "EDBNKI", "EDBNKA", "EDTITLE" });
            }

            // Add it to the arraylist.
            gridDynamicStyleSetupInputList.Add(bufferRowStyleFilter);

            // Put the arraylist in the working vset.
            this._workingSet.AddValue(this._gridDynamicStyleSetupAgent.StyleCriteria, gridDynamicStyleSetupInputList);
        }

        /// <summary>
        /// Enables or disables certain cells based on which deduction type they're in.
        /// </summary>
        /// <param name="sender">Object that is firing this event handler.</param>
        /// <param name="e">Event arguments.</param>
        private void Model_QueryCellInfo(object sender, Syncfusion.Windows.Forms.Grid.GridQueryCellInfoEventArgs e)
        {
            // Don't work on cells in the buffer row.
            if ( 0 < e.RowIndex && e.RowIndex != this._employeeDeductionsGrid.Model.RowCount )
            {
                // Any exception from the lookups or conversions below is swallowed, and the cell
                // keeps its unmodified style. For example, an empty Auto Calc cell makes the bool
                // conversion throw FormatException, so the frequency cell stays enabled.
                try
                {
                    // Amount, auto calc, limit and limit period are disabled only for net direct
                    // deductions. Other types, and rows whose ID is empty or unknown, leave them
                    // enabled.
                    if (IndexIsForColumn(e.ColIndex, this.EDAMT_GridBoundColumn_for__employeeDeductionsGrid) ||
                        IndexIsForColumn(e.ColIndex, this.EDAUTO_GridBoundColumn_for__employeeDeductionsGrid) ||
                        IndexIsForColumn(e.ColIndex, this.EDLIMIT_GridBoundColumn_for__employeeDeductionsGrid) ||
                        IndexIsForColumn(e.ColIndex, this.EDPER_GridBoundColumn_for__employeeDeductionsGrid))
                    {
                        if (IsNetDirectDeduction(e.RowIndex))
                        {
                            // Copies the current style, changes only Enabled and BackColor, and
                            // merges those changes back into e.Style with StyleModifyType.Changes.
                            // The cell's other style settings are kept.
                            GridStyleInfo disabledStyleInfo = new GridStyleInfo(e.Style);
                            disabledStyleInfo.Enabled = false;
                            disabledStyleInfo.BackColor = System.Drawing.SystemColors.ControlLight;
                            e.Style.ModifyStyle(disabledStyleInfo, Syncfusion.Styles.StyleModifyType.Changes);
                        }
                    }
                    else if (IndexIsForColumn(e.ColIndex, this.EDBNKI_GridBoundColumn_for__employeeDeductionsGrid) ||
                        IndexIsForColumn(e.ColIndex, this.EDBNKA_GridBoundColumn_for__employeeDeductionsGrid) ||
                        IndexIsForColumn(e.ColIndex, this.EDATYPE_GridBoundColumn_for__employeeDeductionsGrid) ||
                        IndexIsForColumn(e.ColIndex, this.EDTITLE_GridBoundColumn_for__employeeDeductionsGrid) ||
                        IndexIsForColumn(e.ColIndex, this.EDPNOTE_GridBoundColumn_for__employeeDeductionsGrid))
                    {
                        // The bank columns stay enabled only when IsDirectDeduction is true, which
                        // covers both Direct and NetDirect. An empty or unknown ID disables them.
                        if (!IsDirectDeduction(e.RowIndex))
                        {
                            GridStyleInfo disabledStyleInfo = new GridStyleInfo(e.Style);
                            disabledStyleInfo.Enabled = false;
                            disabledStyleInfo.BackColor = System.Drawing.SystemColors.ControlLight;
                            e.Style.ModifyStyle(disabledStyleInfo, Syncfusion.Styles.StyleModifyType.Changes);
                        }
                    }
                    else if (IndexIsForColumn(e.ColIndex, this.EDFREQ_GridBoundColumn_for__employeeDeductionsGrid))
                    {
                        // The frequency column is locked or disabled if the 'Auto Calc' bit is not checked.
                        if (!(bool)Convert.ChangeType(this._employeeDeductionsGrid.Model[e.RowIndex, GridUtility.GetColumnIndex(this._employeeDeductionsGrid, this.EDAUTO_GridBoundColumn_for__employeeDeductionsGrid.HeaderText)].Text, typeof(bool)))
                        {
                            // Execution reaches this point only when the Auto Calc text converted
                            // to false.
                            GridStyleInfo disabledStyleInfo = new GridStyleInfo(e.Style);

                            // Both branches grey the cell, but a net direct row gets ReadOnly
                            // while every other row gets Enabled = false.
                            if (IsNetDirectDeduction(e.RowIndex))
                            {
                                disabledStyleInfo.ReadOnly = true;
                            }
                            else
                            {
                                disabledStyleInfo.Enabled = false;
                            }

                            disabledStyleInfo.BackColor = System.Drawing.SystemColors.ControlLight;
                            e.Style.ModifyStyle(disabledStyleInfo, Syncfusion.Styles.StyleModifyType.Changes);
                        }
                    }
                }
                catch (Exception)
                {
                    // Nothing really needs to be done here.
                }
            }
        }

        /// <summary>
        /// If the deduction id or the 'Auto Calc' bit is changed, re-draw the row.
        /// </summary>
        /// <param name="sender">Object that is firing this event handler.</param>
        /// <param name="e">Event arguments.</param>
        private void EmployeeDeductionsGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            // When the current cell is in the deduction ID or Auto Calc column, the whole row is
            // invalidated. The grid then queries every cell in that row again, and
            // Model_QueryCellInfo recomputes each one's disabled state.
            if (IndexIsForColumn(this._employeeDeductionsGrid.CurrentCell.ColIndex, this.EDDEDID_GridBoundColumn_for__employeeDeductionsGrid) ||
                IndexIsForColumn(this._employeeDeductionsGrid.CurrentCell.ColIndex, this.EDAUTO_GridBoundColumn_for__employeeDeductionsGrid))
            {
                this._employeeDeductionsGrid.InvalidateRange(GridRangeInfo.Row(this._employeeDeductionsGrid.CurrentCell.RowIndex), GridRangeOptions.None);
            }
        }

        /// <summary>
        /// Returns true if the given col index is for the given column. Otherwise, returns false.
        /// </summary>
        /// <param name="colIndex"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        private bool IndexIsForColumn(int colIndex, Syncfusion.Windows.Forms.Grid.GridBoundColumn column)
        {
            // The Contains check makes a column removed for the culture return false. Because
            // matching is by header text, a column with the same header as another would match
            // that other column's index too.
            return this._employeeDeductionsGrid.GridBoundColumns.Contains(column) && colIndex == GridUtility.GetColumnIndex(this._employeeDeductionsGrid, column.HeaderText);
        }

        /// <summary>
        /// Get rid of columns that aren't relavent to the current culture.
        /// </summary>
        private void SetupGridColumnsForCurrentCulture()
        {
            // en-AU renames the bank ID header and removes account type and prenote. The rename
            // happens before any header-text lookup, because Initialize calls this method first.
            if (Thread.CurrentThread.CurrentCulture.Name.Equals("en-AU"))
            {
                this.EDBNKI_GridBoundColumn_for__employeeDeductionsGrid.HeaderText = "Bank/State/Branch Number";
                this._employeeDeductionsGrid.GridBoundColumns.Remove(this.EDATYPE_GridBoundColumn_for__employeeDeductionsGrid);
                this._employeeDeductionsGrid.GridBoundColumns.Remove(this.EDPNOTE_GridBoundColumn_for__employeeDeductionsGrid);
            }
            else if (Thread.CurrentThread.CurrentCulture.Name.Equals("en-CA"))
            {
                // en-CA removes all five bank columns, so the bank branch in Model_QueryCellInfo
                // never matches there.
                this._employeeDeductionsGrid.GridBoundColumns.Remove(this.EDBNKI_GridBoundColumn_for__employeeDeductionsGrid);
                this._employeeDeductionsGrid.GridBoundColumns.Remove(this.EDBNKA_GridBoundColumn_for__employeeDeductionsGrid);
                this._employeeDeductionsGrid.GridBoundColumns.Remove(this.EDATYPE_GridBoundColumn_for__employeeDeductionsGrid);
                this._employeeDeductionsGrid.GridBoundColumns.Remove(this.EDTITLE_GridBoundColumn_for__employeeDeductionsGrid);
                this._employeeDeductionsGrid.GridBoundColumns.Remove(this.EDPNOTE_GridBoundColumn_for__employeeDeductionsGrid);
            }
            else // en-US
            {
                // This branch handles every culture other than en-AU and en-CA, not only en-US,
                // and removes only EDTITLE.
                this._employeeDeductionsGrid.GridBoundColumns.Remove(this.EDTITLE_GridBoundColumn_for__employeeDeductionsGrid);
            }
        }

        /// <summary>
        /// Modify the help ids of the bank columns for the current culture.
        /// </summary>
        private void SetupGridHelpForCurrentCulture()
        {
            if (Thread.CurrentThread.CurrentCulture.Name.Equals("en-AU"))
            {
                // Only en-AU changes the bank help MajorID. No other culture changes the help
                // settings from the designer code.
                this.EDBNKI_ColumnHelp.MajorID = 15;
                this.EDBNKA_ColumnHelp.MajorID = 15;
            }
        }

        /// <summary>
        /// Returns true if the deduction id in the row at the given row index is a direct deduction. Otherwise, returns false.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        private bool IsDirectDeduction(int rowIndex)
        {
            // Guilty until proven innocent.
            bool isDirectDeduction = false;

            // Get the value of the deduction id in the current row.
            string deductionID = GetDeductionID(rowIndex);

            // A null or empty ID, as in a new row before an ID is chosen, returns false without a
            // lookup.
            if (null != deductionID && string.Empty != deductionID)
            {
                // Get the row in the deduction id list for the deduction id in the current grid row.
                DataRow deductionIDRow = GetDeductionIDRow(deductionID);
                // If we found the deduction...
                if (null != deductionIDRow)
                {
                    // Determine if the deduction is a direct deduction or a net direct deduction.
                    PRConstants.DeductionType deductionType = (PRConstants.DeductionType)Convert.ChangeType(deductionIDRow["MDTYPE"], System.Enum.GetUnderlyingType(typeof(PRConstants.DeductionType)));
                    // MDTYPE is converted to the enum's underlying type and then cast. Both Direct
                    // and NetDirect count as direct here, so every row where IsNetDirectDeduction
                    // is true is also true here.
                    isDirectDeduction = (PRConstants.DeductionType.NetDirect == deductionType) || (PRConstants.DeductionType.Direct == deductionType);
                }
            }

            return isDirectDeduction;
        }

        /// <summary>
        /// Returns true if the deduction id in the row at the given row index is a net direct deduction. Otherwise, returns false.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        private bool IsNetDirectDeduction(int rowIndex)
        {
            // Guilty until proven innocent.
            bool isNetDirectDeduction = false;

            // Get the value of the deduction id in the current row.
            string deductionID = GetDeductionID(rowIndex);

            if (null != deductionID && string.Empty != deductionID)
            {
                // Get the row in the deduction id list for the deduction id in the current grid row.
                DataRow deductionIDRow = GetDeductionIDRow(deductionID);
                // If we found the deduction...
                if (null != deductionIDRow)
                {
                    // Determine if the deduction is a net direct deduction.
                    PRConstants.DeductionType deductionType = (PRConstants.DeductionType)Convert.ChangeType(deductionIDRow["MDTYPE"], System.Enum.GetUnderlyingType(typeof(PRConstants.DeductionType)));
                    // Only NetDirect counts here. A plain Direct deduction returns false.
                    isNetDirectDeduction = (PRConstants.DeductionType.NetDirect == deductionType);
                }
            }

            return isNetDirectDeduction;
        }

        /// <summary>
        /// A helper method that returns the deduction id in the deduction id column of the row at the given row index.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        private string GetDeductionID(int rowIndex)
        {
            // Get the value in the deduction id column of the given row.
            int deductionIDColumnIndex = GridUtility.GetColumnIndex(this._employeeDeductionsGrid, this.EDDEDID_GridBoundColumn_for__employeeDeductionsGrid.HeaderText);
            // Reads the committed cell text through the grid model at the EDDEDID column position
            // found by its header text.
            string deductionID = this._employeeDeductionsGrid.Model[rowIndex, deductionIDColumnIndex].Text;

            // While the user is editing this row's ID cell, the renderer's uncommitted value
            // replaces the stored text. This lets the disabled states follow a new ID before it is
            // committed.
            if (this._employeeDeductionsGrid.CurrentCell.HasCurrentCell &&
                this._employeeDeductionsGrid.CurrentCell.RowIndex == rowIndex &&
                this._employeeDeductionsGrid.CurrentCell.ColIndex == deductionIDColumnIndex &&
                this._employeeDeductionsGrid.CurrentCell.IsEditing)
            {
                deductionID = this._employeeDeductionsGrid.CurrentCell.Renderer.ControlValue.ToString();
            }

            return deductionID;
        }

        /// <summary>
        /// Finds the deduction list row for an ID. Single quotes are doubled for the filter syntax,
        /// so the ID AB'C becomes MDDEDID='AB''C'. A row is returned only when exactly one row
        /// matches. No match, or duplicate matches, give null.
        /// </summary>
        private DataRow GetDeductionIDRow(string deductionID)
        {
            DataRow deductionIDRow = null;

            // If the provider supplies no list, every lookup gives null, so both type checks
            // return false.
            if (null != DeductionIDList)
            {
                // Then get the row that contains that value in the deduction id list.
                DataRow[] deductionIDRows = DeductionIDList.Select(string.Format("MDDEDID='{0}'", deductionID.Replace("'", "''")));

                if (null != deductionIDRows && 1 == deductionIDRows.Length)
                {
                    deductionIDRow = deductionIDRows[0];
                }
            }

            return deductionIDRow;
        }

        /// <summary>
        /// Loads the list from the provider on first use and caches it, and later changes in the
        /// provider are not picked up. A null result is not cached, so the provider is asked again
        /// on the next read.
        /// </summary>
        private DataTable DeductionIDList
        {
            get
            {
                if (null == this._deductionIDTable)
                {
                    this._deductionIDTable = this._deductionProvider.GridDataSource;
                }

                return this._deductionIDTable;
            }
        }

        /// <summary>
        /// Sorts the data in the EmployeeDeductionsTable and ConnectGridToDataSource.
        /// </summary>
        private void ConnectGridToDataSource()
        {
            // The grid is bound to a SortableDataView over a new DataView of the caller's table,
            // rather than to the table itself. Edits made in the grid still reach that table
            // through the view.
            SortableDataView employeeDeductionSortableDataView = new SortableDataView(new DataView(this.EmployeeDeductionsTable));

            // Sorting the deduction ID column uses a SectionedComparer. The grid sorts on a
            // double-click, as set by its SortBehavior.
            employeeDeductionSortableDataView.SetComparer(this.EDDEDID_GridBoundColumn_for__employeeDeductionsGrid.MappingName, new Sage.Business.AOF.SectionedComparer());

            // Assigning DataSource binds the columns that remain after the culture setup, each
            // matched to the data by its MappingName.
            this._employeeDeductionsGrid.DataSource = employeeDeductionSortableDataView;
        }

        #endregion
	}
}

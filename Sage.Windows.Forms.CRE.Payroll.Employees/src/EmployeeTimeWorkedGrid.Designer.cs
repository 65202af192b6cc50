using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace Sage.Windows.Forms.CRE.Payroll.Employees
{
	public partial class EmployeeTimeWorkedGrid : System.Windows.Forms.UserControl
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._employeeTimeWorkedGrid = new Syncfusion.Windows.Forms.Grid.GridDataBoundGrid();
			this.EMPID2_GridBoundColumn_for__employeeTimeWorkedGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.ENAME_GridBoundColumn_for__employeeTimeWorkedGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.E2WORK2_GridBoundColumn_for__employeeTimeWorkedGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.E2QREGH_GridBoundColumn_for__employeeTimeWorkedGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.E2QOTH_GridBoundColumn_for__employeeTimeWorkedGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.E2QDAYS_GridBoundColumn_for__employeeTimeWorkedGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.E2QWKS_GridBoundColumn_for__employeeTimeWorkedGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this._gridFacilitiesAgent = new Sage.Windows.Forms.AOF.GridFacilitiesAgent();
			this._gridAgentOrganizer = new Sage.Windows.Forms.AOF.Design.GridAgentOrganizer(this.components);
			this._gridColumnIndicatorsAgent = new Sage.Windows.Forms.AOF.GridColumnIndicatorsAgentSyncfusion();
			this._gridColumnSaverAgent = new Sage.Windows.Forms.AOF.GridColumnSaverAgentSyncfusion();
			this._gridCutCopyPasteAgent = new Sage.Windows.Forms.AOF.GridCutCopyPasteAgentSyncfusion();
			this._gridFreezeColumnAgent = new Sage.Windows.Forms.AOF.GridFreezeColumnAgentSyncfusion();
			this._gridUndoAgent = new Sage.Windows.Forms.AOF.GridUndoAgent();
			this._gridValidationManagerAgent = new Sage.Windows.Forms.AOF.GridValidationManagerAgentSyncfusion();
			this._workingSet = new Sage.AOF.WorkingSet();
			this._agentControlExtender = new Sage.Windows.Forms.AOF.AgentControlExtender();
			this._controlInitializationAgent = new Sage.Windows.Forms.AOF.STO.ControlInitializationAgent();
			this._gridHelp = new Sage.Windows.Forms.AOF.GridHelp();
			this.E2QREGH_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.E2QOTH_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.E2QDAYS_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.E2QWKS_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			((System.ComponentModel.ISupportInitialize)(this._employeeTimeWorkedGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._gridAgentOrganizer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._agentControlExtender)).BeginInit();
			this.SuspendLayout();
			// 
			// _employeeTimeWorkedGrid
			// 
			this._employeeTimeWorkedGrid.AllowDragSelectedCols = true;
			this._agentControlExtender.SetColumnName(this._employeeTimeWorkedGrid, null);
			this._employeeTimeWorkedGrid.ControllerOptions = ((Syncfusion.Windows.Forms.Grid.GridControllerOptions)(((((Syncfusion.Windows.Forms.Grid.GridControllerOptions.ClickCells | Syncfusion.Windows.Forms.Grid.GridControllerOptions.DragSelectRowOrColumn)
						| Syncfusion.Windows.Forms.Grid.GridControllerOptions.ResizeCells)
						| Syncfusion.Windows.Forms.Grid.GridControllerOptions.SelectCells)
						| Syncfusion.Windows.Forms.Grid.GridControllerOptions.ExcelLikeSelection)));
			this._employeeTimeWorkedGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this._employeeTimeWorkedGrid.GridBoundColumns.AddRange(new Syncfusion.Windows.Forms.Grid.GridBoundColumn[] {
            this.EMPID2_GridBoundColumn_for__employeeTimeWorkedGrid,
            this.ENAME_GridBoundColumn_for__employeeTimeWorkedGrid,
            this.E2WORK2_GridBoundColumn_for__employeeTimeWorkedGrid,
            this.E2QREGH_GridBoundColumn_for__employeeTimeWorkedGrid,
            this.E2QOTH_GridBoundColumn_for__employeeTimeWorkedGrid,
            this.E2QDAYS_GridBoundColumn_for__employeeTimeWorkedGrid,
            this.E2QWKS_GridBoundColumn_for__employeeTimeWorkedGrid});
			this._employeeTimeWorkedGrid.Location = new System.Drawing.Point(0, 0);
			this._agentControlExtender.SetMappingName(this._employeeTimeWorkedGrid, null);
			this._employeeTimeWorkedGrid.Name = "_employeeTimeWorkedGrid";
			this._employeeTimeWorkedGrid.OptimizeInsertRemoveCells = true;
			this._employeeTimeWorkedGrid.ShowCurrentCellBorderBehavior = Syncfusion.Windows.Forms.Grid.GridShowCurrentCellBorder.GrayWhenLostFocus;
			this._employeeTimeWorkedGrid.Size = new System.Drawing.Size(456, 304);
			this._employeeTimeWorkedGrid.SortBehavior = Syncfusion.Windows.Forms.Grid.GridSortBehavior.DoubleClick;
			this._agentControlExtender.SetSourceTableName(this._employeeTimeWorkedGrid, "PRM_MASTER_EMPLOYEE_STATE");
			this._employeeTimeWorkedGrid.TabIndex = 0;
			this._agentControlExtender.SetTableName(this._employeeTimeWorkedGrid, "EmployeeStates");
			this._employeeTimeWorkedGrid.UseListChangedEvent = true;
			// 
			// EMPID2_GridBoundColumn_for__employeeTimeWorkedGrid
			// 
			this.EMPID2_GridBoundColumn_for__employeeTimeWorkedGrid.HeaderText = "%28I ID";
			this.EMPID2_GridBoundColumn_for__employeeTimeWorkedGrid.MappingName = "EMPID2";
			this.EMPID2_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.AutoSize = true;
			this.EMPID2_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.CellType = "TextBox";
			this.EMPID2_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.CellValueType = typeof(string);
			this.EMPID2_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.ControlLight);
			this.EMPID2_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.ReadOnly = true;
			this.EMPID2_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.StrictValueType = true;
			this.EMPID2_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.WrapText = false;
			// 
			// ENAME_GridBoundColumn_for__employeeTimeWorkedGrid
			// 
			this.ENAME_GridBoundColumn_for__employeeTimeWorkedGrid.HeaderText = "Name";
			this.ENAME_GridBoundColumn_for__employeeTimeWorkedGrid.MappingName = "ENAME";
			this.ENAME_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.ControlLight);
			this.ENAME_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.ReadOnly = true;
			// 
			// E2WORK2_GridBoundColumn_for__employeeTimeWorkedGrid
			// 
			this.E2WORK2_GridBoundColumn_for__employeeTimeWorkedGrid.HeaderText = "Work %53I";
			this.E2WORK2_GridBoundColumn_for__employeeTimeWorkedGrid.MappingName = "E2WORK2";
			this.E2WORK2_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.AutoSize = true;
			this.E2WORK2_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.CellType = "TextBox";
			this.E2WORK2_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.CellValueType = typeof(string);
			this.E2WORK2_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.ControlLight);
			this.E2WORK2_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.ReadOnly = true;
			this.E2WORK2_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.StrictValueType = true;
			this.E2WORK2_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.WrapText = false;
			// 
			// E2QREGH_GridBoundColumn_for__employeeTimeWorkedGrid
			// 
			this.E2QREGH_GridBoundColumn_for__employeeTimeWorkedGrid.HeaderText = "Regular Hours Worked";
			this.E2QREGH_GridBoundColumn_for__employeeTimeWorkedGrid.MappingName = "E2QREGH";
			this.E2QREGH_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.AutoSize = true;
			this.E2QREGH_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.CellType = "NumericEdit";
			this.E2QREGH_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.CellValueType = typeof(double);
			this.E2QREGH_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.ReadOnly = false;
			this.E2QREGH_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.StrictValueType = true;
			this.E2QREGH_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.ValidateValue.Maximum = double.MaxValue;
			this.E2QREGH_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.ValidateValue.Minimum = double.MinValue;
			this.E2QREGH_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.ValidateValue.NumberRequired = true;
			this.E2QREGH_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.WrapText = false;
			// 
			// E2QOTH_GridBoundColumn_for__employeeTimeWorkedGrid
			// 
			this.E2QOTH_GridBoundColumn_for__employeeTimeWorkedGrid.HeaderText = "Overtime Hours Worked";
			this.E2QOTH_GridBoundColumn_for__employeeTimeWorkedGrid.MappingName = "E2QOTH";
			this.E2QOTH_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.AutoSize = true;
			this.E2QOTH_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.CellType = "NumericEdit";
			this.E2QOTH_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.CellValueType = typeof(double);
			this.E2QOTH_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.ReadOnly = false;
			this.E2QOTH_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.StrictValueType = true;
			this.E2QOTH_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.ValidateValue.Maximum = double.MaxValue;
			this.E2QOTH_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.ValidateValue.Minimum = double.MinValue;
			this.E2QOTH_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.ValidateValue.NumberRequired = true;
			this.E2QOTH_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.WrapText = false;
			// 
			// E2QDAYS_GridBoundColumn_for__employeeTimeWorkedGrid
			// 
			this.E2QDAYS_GridBoundColumn_for__employeeTimeWorkedGrid.HeaderText = "Days Worked";
			this.E2QDAYS_GridBoundColumn_for__employeeTimeWorkedGrid.MappingName = "E2QDAYS";
			this.E2QDAYS_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.AutoSize = true;
			this.E2QDAYS_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.CellType = "NumericEdit";
			this.E2QDAYS_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.CellValueType = typeof(short);
			this.E2QDAYS_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.ReadOnly = false;
			this.E2QDAYS_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.StrictValueType = true;
			this.E2QDAYS_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.ValidateValue.Maximum = short.MaxValue;
			this.E2QDAYS_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.ValidateValue.Minimum = short.MinValue;
			this.E2QDAYS_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.ValidateValue.NumberRequired = true;
			this.E2QDAYS_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.WrapText = false;
			// 
			// E2QWKS_GridBoundColumn_for__employeeTimeWorkedGrid
			// 
			this.E2QWKS_GridBoundColumn_for__employeeTimeWorkedGrid.HeaderText = "Weeks Worked";
			this.E2QWKS_GridBoundColumn_for__employeeTimeWorkedGrid.MappingName = "E2QWKS";
			this.E2QWKS_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.AutoSize = true;
			this.E2QWKS_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.CellType = "NumericEdit";
			this.E2QWKS_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.CellValueType = typeof(double);
			this.E2QWKS_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.ReadOnly = false;
			this.E2QWKS_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.StrictValueType = true;
			this.E2QWKS_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.ValidateValue.Maximum = double.MaxValue;
			this.E2QWKS_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.ValidateValue.Minimum = double.MinValue;
			this.E2QWKS_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.ValidateValue.NumberRequired = true;
			this.E2QWKS_GridBoundColumn_for__employeeTimeWorkedGrid.StyleInfo.WrapText = false;
			// 
			// _gridFacilitiesAgent
			// 
			this._gridFacilitiesAgent.BufferColumn = "";
			this._gridFacilitiesAgent.ControlColumns = "EmployeeTimeWorkedGridControlColumns";
			this._gridFacilitiesAgent.FillLastColumn = false;
			this._gridFacilitiesAgent.Grid = "_employeeTimeWorkedGrid";
			this._gridFacilitiesAgent.GridHelp = "EmployeeTimeWorkedGridHelp";
			this._gridFacilitiesAgent.InstanceName = "EmployeeTimeWorkedGridFacilitiesAgent";
			this._gridFacilitiesAgent.RequiredColumns = "EmployeeTimeWorkedGridRequiredColumns";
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
			this._gridAgentOrganizer.ActivationPipeline.Add(this._gridUndoAgent);
			this._gridAgentOrganizer.ActivationPipeline.Add(this._gridValidationManagerAgent);
			this._gridAgentOrganizer.BucketName = "SettingsCoordinator";
			this._gridAgentOrganizer.ControlColumnsName = "EmployeeTimeWorkedGridControlColumns";
			this._gridAgentOrganizer.DelayActivation = true;
			this._gridAgentOrganizer.Grid = this._employeeTimeWorkedGrid;
			this._gridAgentOrganizer.GridName = "_employeeTimeWorkedGrid";
			this._gridAgentOrganizer.RequiredColumns.AddRange(new string[] {
            "EMPID2",
            "ENAME",
            "E2WORK2",
            "E2QREGH",
            "E2QOTH",
            "E2QDAYS",
            "E2QWKS"});
			this._gridAgentOrganizer.RequiredColumnsName = "EmployeeTimeWorkedGridRequiredColumns";
			this._gridAgentOrganizer.SettingsCoordinatorName = "SettingsCoordinator";
			this._gridAgentOrganizer.workingSet = this._workingSet;
			// 
			// _gridColumnIndicatorsAgent
			// 
			this._gridColumnIndicatorsAgent.ControlColumns = "EmployeeTimeWorkedGridControlColumns";
			this._gridColumnIndicatorsAgent.DisplayHiddenColumnIndicator = true;
			this._gridColumnIndicatorsAgent.DisplayLockColumnIndicator = true;
			this._gridColumnIndicatorsAgent.DisplayTip = true;
			this._gridColumnIndicatorsAgent.Grid = "_employeeTimeWorkedGrid";
			this._gridColumnIndicatorsAgent.HiddenIndicatorColor = System.Drawing.Color.DarkGreen;
			this._gridColumnIndicatorsAgent.InstanceName = "EmployeeTimeWorkedGridColumnIndicatorsAgent";
			this._gridColumnIndicatorsAgent.LockIndicatorColor = System.Drawing.Color.RoyalBlue;
			// 
			// _gridColumnSaverAgent
			// 
			this._gridColumnSaverAgent.Grid = "_employeeTimeWorkedGrid";
			this._gridColumnSaverAgent.InstanceName = "EmployeeTimeWorkedGridColumnSaverAgent";
			this._gridColumnSaverAgent.SettingsCoordinator = "SettingsCoordinator";
			// 
			// _gridCutCopyPasteAgent
			// 
			this._gridCutCopyPasteAgent.CopyOptions.EnabledOption = Sage.Windows.Forms.AOF.ClipboardEnabledOptions.MultipleAndSingle;
			this._gridCutCopyPasteAgent.CopyOptions.Show = true;
			this._gridCutCopyPasteAgent.CutOptions.EnabledOption = Sage.Windows.Forms.AOF.ClipboardEnabledOptions.MultipleAndSingle;
			this._gridCutCopyPasteAgent.CutOptions.Show = true;
			this._gridCutCopyPasteAgent.Grid = "_employeeTimeWorkedGrid";
			this._gridCutCopyPasteAgent.IncludeHiddenColumns = false;
			this._gridCutCopyPasteAgent.InstanceName = "EmployeeTimeWorkedGridCutCopyPasteAgent";
			this._gridCutCopyPasteAgent.PasteOptions.EnabledOption = Sage.Windows.Forms.AOF.ClipboardEnabledOptions.MultipleAndSingle;
			this._gridCutCopyPasteAgent.PasteOptions.Show = true;
			this._gridCutCopyPasteAgent.PasteWarningRowCountThreshold = 10;
			// 
			// _gridFreezeColumnAgent
			// 
			this._gridFreezeColumnAgent.Grid = "_employeeTimeWorkedGrid";
			this._gridFreezeColumnAgent.InstanceName = "EmployeeTimeWorkedGridFreezeColumnAgent";
			// 
			// _gridUndoAgent
			// 
			this._gridUndoAgent.EnableRedo = false;
			this._gridUndoAgent.EnableUndo = true;
			this._gridUndoAgent.Grid = "_employeeTimeWorkedGrid";
			this._gridUndoAgent.InstanceName = "EmployeeTimeWorkedGridUndoAgent";
			// 
			// _gridValidationManagerAgent
			// 
			this._gridValidationManagerAgent.DataTableEventController = "DataTableEventController";
			this._gridValidationManagerAgent.Grid = "_employeeTimeWorkedGrid";
			this._gridValidationManagerAgent.InstanceName = "EmployeeTimeWorkedGridValidationManagerAgent";
			this._gridValidationManagerAgent.StickMessages = false;
			// 
			// _controlInitializationAgent
			// 
			this._controlInitializationAgent.ControlContainer = "EmployeeTimeWorkedGridControlContainer";
			this._controlInitializationAgent.ControlExtender = "EmployeeTimeWorkedGridControlExtender";
			this._controlInitializationAgent.InstanceName = "EmployeeTimeWorkedControlInitializationAgent";
			this._controlInitializationAgent.MetaDataConnectionType = Sage.Windows.Forms.AOF.STO.ControlInitializationAgent.MetaDataSource.Metadata;
			// 
			// _gridHelp
			// 
			this._gridHelp.ColumnHelp.AddRange(new Sage.Windows.Forms.AOF.ColumnHelp[] {
            this.E2QREGH_ColumnHelp,
            this.E2QOTH_ColumnHelp,
            this.E2QDAYS_ColumnHelp,
            this.E2QWKS_ColumnHelp});
			this._gridHelp.HelpFile = "PR.chm";
			// 
			// E2QREGH_ColumnHelp
			// 
			this.E2QREGH_ColumnHelp.ColumnName = "E2QREGH";
			this.E2QREGH_ColumnHelp.HelpFile = "PR.chm";
			this.E2QREGH_ColumnHelp.HelpPage = "employee\\90_0.htm#90_16";
			this.E2QREGH_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.Compensation;
			// 
			// E2QOTH_ColumnHelp
			// 
			this.E2QOTH_ColumnHelp.ColumnName = "E2QOTH";
			this.E2QOTH_ColumnHelp.HelpFile = "PR.chm";
			this.E2QOTH_ColumnHelp.HelpPage = "employee\\90_0.htm#90_17";
			this.E2QOTH_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.Compensation;
			// 
			// E2QDAYS_ColumnHelp
			// 
			this.E2QDAYS_ColumnHelp.ColumnName = "E2QDAYS";
			this.E2QDAYS_ColumnHelp.HelpFile = "PR.chm";
			this.E2QDAYS_ColumnHelp.HelpPage = "employee\\90_0.htm#90_18";
			this.E2QDAYS_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.Compensation;
			// 
			// E2QWKS_ColumnHelp
			// 
			this.E2QWKS_ColumnHelp.ColumnName = "E2QWKS";
			this.E2QWKS_ColumnHelp.HelpFile = "PR.chm";
			this.E2QWKS_ColumnHelp.HelpPage = "employee\\90_0.htm#90_19";
			this.E2QWKS_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.Compensation;
			// 
			// EmployeeTimeWorkedGrid
			// 
			this._agentControlExtender.SetColumnName(this, null);
			this.Controls.Add(this._employeeTimeWorkedGrid);
			this._agentControlExtender.SetMappingName(this, null);
			this.Name = "EmployeeTimeWorkedGrid";
			this.Size = new System.Drawing.Size(456, 304);
			this._agentControlExtender.SetSourceTableName(this, null);
			this._agentControlExtender.SetTableName(this, null);
			((System.ComponentModel.ISupportInitialize)(this._employeeTimeWorkedGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._gridAgentOrganizer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._agentControlExtender)).EndInit();
			this.ResumeLayout(false);

		}

	}
}

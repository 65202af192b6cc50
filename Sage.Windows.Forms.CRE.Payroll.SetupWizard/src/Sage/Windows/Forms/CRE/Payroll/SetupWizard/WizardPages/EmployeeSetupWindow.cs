/*
 * Presents payroll employees as an editable grid inside a setup wizard page, loading every payroll
 * table in one service call and writing the whole set back when the page is left.
 * OnOneTimePreActivate first trims columns by culture, then loads the data, activates the control
 * initialization agent, binds the grid and only then activates the grid agent organizer; later
 * visits reload and rebind in OnElementActivate, and OnElementDeactivate saves. The loaded DataSet
 * in _prData is the shared state: the grid edits its PREmployee table, the details dialog's
 * changes are merged into its pay, deduction, fringe and state tables, and deleted grid rows
 * remove the matching child rows. Each service call runs as a worker under a modal WaitProgress
 * dialog.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Sage.AOF;
using Sage.AOF.TextServices;
using Sage.AOF.FormattingServices;
using Sage.Business.AOF;
using Sage.Business.CRE;
using Sage.Business.CRE.AppDataServices;
using Sage.Business.CRE.SetupCentral;
using Sage.Business.Shared;
using Sage.Data.AOF;
using Sage.Data.CRE;
using Sage.Windows.Forms.AOF;
using Sage.Windows.Forms.AOF.STO;
using Sage.Windows.Forms.AOF.Design;
using Sage.Windows.Forms.CRE.Controls;
using Sage.Windows.Forms.CRE.SetupCentral;
using Sage.Windows.Forms.CRE.Shared;
using Sage.Windows.Forms.CompositeControls;
using Sage.Windows.Forms.Controls.Elements;
using Sage.Windows.Forms.SyncfusionExtensions;
using Sage.Windows.Forms.CRE.Payroll.SetupWizard.EmployeeDetailsWizard;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using Sage.Formatting;

namespace Sage.Windows.Forms.CRE.Payroll.SetupWizard.WizardPages
{
	public class EmployeeSetupWindow : PRWizardBaseElement
	{
		/// <summary>
		/// Appended to a key column name to find the column holding that row's earlier key value,
		/// for example EPPAYID becomes EPPAYID_ORIGINAL; used when locating target rows during the
		/// details merge.
		/// </summary>
		private const string ORIGINAL_SUFFIX = "_ORIGINAL";

		/// <summary>
		/// Entire payroll DataSet from the service; null until loaded, and set back to null on a
		/// repeat activation so GetPRData fetches it again.
		/// </summary>
		private DataSet _prData;
		/// <summary>
		/// False until the first OnElementActivate finishes; only later activations cancel grid
		/// updates and reload the data.
		/// </summary>
		private bool _bActivated = false;
		/// <summary>
		/// Set once the details dialog has been shown and cleared when the binder leaves edit mode,
		/// so OnGridRowLeave opens the dialog at most once for a new row.
		/// </summary>
		private bool _bAlreadySeenDetails  = false; 
		
		/// <summary>
		/// Combo list providers, each filled lazily by the matching property on first access.
		/// </summary>
		private IListDataProvider _prStateProvider;
		private IListDataProvider _prLocalProvider;
		private IListDataProvider _prPayIDProvider;
		private IListDataProvider _prPayGroupProvider;
		private IListDataProvider _prFederalTaxStatusProvider;
		private IListDataProvider _prEICTaxStatusProvider;
		/// <summary>
		/// Employee IDs captured in RowsDeleting and consumed in RowsDeleted, because once the rows
		/// are gone their cells no longer hold the IDs.
		/// </summary>
		private StringCollection _deletedEmployeesCollection = null;
		/// <summary>
		/// Mapping names checked by EnforceRequiredFields, built lazily by the RequiredFields
		/// property.
		/// </summary>
		private StringCollection _requiredFields = null;

		private Sage.Windows.Forms.AOF.Design.GridAgentOrganizer _gridAgentOrganizer;
		private Sage.Windows.Forms.AOF.GridFacilitiesAgent _gridFacilitiesAgent;
		private Sage.Windows.Forms.AOF.GridHelp _gridHelpAgent;
		private Sage.Windows.Forms.AOF.AgentControlExtender _agentControlExtender;
		private Sage.Windows.Forms.AOF.GridValidationManagerAgentSyncfusion _gridValidationManagerAgent;
		private Sage.Windows.Forms.AOF.STO.ControlInitializationAgent _controlInitializationAgent;
		private Sage.Windows.Forms.AOF.GridCutCopyPasteAgentSyncfusion _cutCopyPasteAgent;
		private Sage.Windows.Forms.AOF.GridFillDownAgentSyncfusion _fillDownAgent;
		private Sage.Windows.Forms.AOF.GridFreezeColumnAgentSyncfusion _freezeColumnAgent;
		private Sage.Windows.Forms.AOF.GridShowHideColumnAgent _showHideColumnAgent;
		private Sage.Windows.Forms.AOF.GridUndoAgent _undoAgent;
		private Sage.Windows.Forms.AOF.GridColumnSaverAgentSyncfusion _columnSaverAgent;
		private Sage.Windows.Forms.AOF.GridColumnIndicatorsAgentSyncfusion _columnIndicatorsAgent;
		/// <summary>
		/// Bound to a SortableDataView over the PREmployee table in ConnectGridToDataSource.
		/// </summary>
		private Syncfusion.Windows.Forms.Grid.GridDataBoundGrid _employeeGrid;
		/// <summary>
		/// Shared name-to-object bag through which the agents find their settings and collaborators
		/// by string keys such as "RequiredColumns" or "EmployeeGridHelp".
		/// </summary>
		private Sage.AOF.WorkingSet _workingSet;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn EMPID_GridBoundColumn_for__employeeGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn ESSN_GridBoundColumn_for__employeeGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn EGID_GridBoundColumn_for__employeeGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn ESIN_GridBoundColumn_for__employeeGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn EGEND_GridBoundColumn_for__employeeGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn ERES2_GridBoundColumn_for__employeeGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn EWORK2_GridBoundColumn_for__employeeGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn ERES3_GridBoundColumn_for__employeeGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn EWORK3_GridBoundColumn_for__employeeGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn EUSEEMP_GridBoundColumn_for__employeeGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn EWCST_GridBoundColumn_for__employeeGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn EWCCD_GridBoundColumn_for__employeeGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn EFSTAT_GridBoundColumn_for__employeeGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn EEICST_GridBoundColumn_for__employeeGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn EPEX_GridBoundColumn_for__employeeGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn EPAY_GridBoundColumn_for__employeeGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn EPEN_GridBoundColumn_for__employeeGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn EHIRE_GridBoundColumn_for__employeeGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn LASTNAME_GridBoundColumn_for__employeeGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn FIRSTNAME_GridBoundColumn_for__employeeGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn SUFFIX_GridBoundColumn_for__employeeGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn EPGID_GridBoundColumn_for__employeeGrid;
		private Sage.Windows.Forms.AOF.ColumnHelp EMPID_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp ESSN_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp EGEND_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp ERES2_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp EWORK2_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp ERES3_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp EWORK3_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp EUSEEMP_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp EWCST_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp EWCCD_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp EFSTAT_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp EEICST_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp EPEX_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp EPAY_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp EPEN_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp EHIRE_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp EPGID_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp EGID_ColumnHelp;
		private Sage.Windows.Forms.AOF.ColumnHelp ESIN_ColumnHelp;
		private Sage.Windows.Forms.AOF.GridRowCommandsAgentSyncfusion _gridRowCommandsAgent;
		private Sage.Windows.Forms.CompositeControls.DataEntryTipControl _informationTipControl;
		private System.Windows.Forms.Button _employeeDetailsButton;
		private Sage.Windows.Forms.CRE.Shared.CustomDescriptionReplacer _customDescriptionReplacer;
		private Sage.Windows.Forms.CRE.SetupCentral.CutCopyPasteInfoControl _cutCopyPasteInfoControl;
		private System.Windows.Forms.Label _instructions;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The cell models and working set entries below depend on the components that
		/// InitializeComponent creates, so it must run first.
		/// </summary>
		public EmployeeSetupWindow( object oWorkingSet): base(oWorkingSet) 
		{
			InitializeComponent();

			// Disables dragging of selected columns on the grid model, although
			// InitializeComponent enabled AllowDragSelectedCols on the grid itself.
			_employeeGrid.Model.Options.AllowDragSelectedCols = false;

			#region Intialize base properties

			Description = TextService.GetText("//TextResources/EmployeesPage/Description");

			#endregion

			#region Set up additional cell models

			// The names registered here must match the CellType strings the columns use in
			// InitializeComponent; "PRState" serves ERES2, EWORK2 and EWCST, and "PRLocal" serves
			// ERES3 and EWORK3. An unregistered name leaves a column without its drop list.
			_employeeGrid.Model.CellModels.Add("PRState", new ComboBoxExt1GridCellModel(this._employeeGrid.Model, this._workingSet, _controlInitializationAgent.InstanceName, this.PRStateProvider ));
			_employeeGrid.Model.CellModels.Add("PRLocal", new ComboBoxExt1GridCellModel(this._employeeGrid.Model, this._workingSet, _controlInitializationAgent.InstanceName, this.PRLocalProvider ));

			// Add the four new cells here.
			_employeeGrid.Model.CellModels.Add("PRPayGroup", new ComboBoxExt1GridCellModel(this._employeeGrid.Model, this._workingSet, _controlInitializationAgent.InstanceName, this.PRPayGroupProvider));
			// Pay ID serves EPAY; the two tax status models serve EFSTAT and EEICST. Reading each
			// provider property here creates and caches its provider.
			_employeeGrid.Model.CellModels.Add("PRPayID", new ComboBoxExt1GridCellModel(this._employeeGrid.Model, this._workingSet, _controlInitializationAgent.InstanceName, this.PRPayIDProvider));
			_employeeGrid.Model.CellModels.Add("FederalTaxStatus", new ComboBoxExt1GridCellModel(this._employeeGrid.Model, this._workingSet, _controlInitializationAgent.InstanceName, this.PRFederalTaxStatusProvider));
			_employeeGrid.Model.CellModels.Add("EICTaxStatus", new ComboBoxExt1GridCellModel(this._employeeGrid.Model, this._workingSet, _controlInitializationAgent.InstanceName, this.PREICTaxStatusProvider));
			
			// Used by the masked ESSN and ESIN columns.
			_employeeGrid.Model.CellModels.Add("FormattedTextBox", new FormattedTextBoxGridCellModel(this._employeeGrid.Model));

			// Used by EPEX, whose currency settings leave no decimals, symbol or group separator.
			_employeeGrid.Model.CellModels.Add("NumericEdit", new NumericEditCellModel(this._employeeGrid.Model));

			#endregion

			#region Additional column info

			// Each of these six combo columns gets a ComboBoxExt1CustomProperties object in its
			// Tag; EWORK2, EPGID and EFSTAT get none.
			ERES2_GridBoundColumn_for__employeeGrid.Tag = new ComboBoxExt1CustomProperties(true);
			ERES3_GridBoundColumn_for__employeeGrid.Tag = new ComboBoxExt1CustomProperties(true);
			EWORK3_GridBoundColumn_for__employeeGrid.Tag = new ComboBoxExt1CustomProperties(true);
			EWCST_GridBoundColumn_for__employeeGrid.Tag = new ComboBoxExt1CustomProperties(true);
			EEICST_GridBoundColumn_for__employeeGrid.Tag = new ComboBoxExt1CustomProperties(true);
			EPAY_GridBoundColumn_for__employeeGrid.Tag = new ComboBoxExt1CustomProperties(true);
			
			#endregion
			
			#region Add the objects required for the GridHelp and Current Selection Help.

			// The facilities agent is configured with GridHelp = "EmployeeGridHelp", so this key
			// is how it finds the column help.
			_workingSet.AddValue("EmployeeGridHelp", _gridHelpAgent);
			_workingSet.AddValue("SettingsCoordinator", this.SettingsCoordinator);

			#endregion

			// Pass TextService thru WorkingSet
			_workingSet.AddValue("TextService", this.TextService);
			// Custom tokens in the hover text are replaced before it is shown.
			_informationTipControl.SetHoverTipText(GlobalUtilities.ReplaceCustomTokens(TextService.GetText("//TextResources/EmployeesPage/ShowMeHowHoverTip")));
			// The tip window opens a page inside PRSetup.chm in the setup support folder, with the
			// page name chosen for the current culture.
			_informationTipControl.TipWindowFilePath = System.IO.Path.Combine(ConfigurationService.SetupCentralSupportingFilesFolder, "PRSetup.chm");
			_informationTipControl.TipWindowHelpPage = this.GetCHMCustomDescriptionReplacementURL(this.GetCultureSpecificFileName("EmployeeSetupTips.htm"));

			// The designer leaves a resource key in the label text, and it is swapped here for the
			// looked-up text.
			_instructions.Text = TextService.GetText(_instructions.Text);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Agents are disposed only on an explicit Dispose; the finalizer path goes straight to
			// the base class.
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

		#region Code to deal with the specifics of the configuration of the views

		#region Window Designer generated code
		/// <summary>
		/// Builds the grid with 22 bound columns mapped to the PREmployee table, wires the grid and
		/// button events, and sets up the organizer. DelayActivation on the organizer means its ten
		/// agents do nothing until Activate is called in OnOneTimePreActivate. RequiredColumns,
		/// fill-down columns and per-column help topics are declared here, and culture handling
		/// later removes some of these columns.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._employeeGrid = new Syncfusion.Windows.Forms.Grid.GridDataBoundGrid();
			this.EMPID_GridBoundColumn_for__employeeGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.LASTNAME_GridBoundColumn_for__employeeGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.FIRSTNAME_GridBoundColumn_for__employeeGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.SUFFIX_GridBoundColumn_for__employeeGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EGEND_GridBoundColumn_for__employeeGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.ESSN_GridBoundColumn_for__employeeGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EGID_GridBoundColumn_for__employeeGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.ESIN_GridBoundColumn_for__employeeGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EPGID_GridBoundColumn_for__employeeGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.ERES2_GridBoundColumn_for__employeeGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.ERES3_GridBoundColumn_for__employeeGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EWORK2_GridBoundColumn_for__employeeGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EWORK3_GridBoundColumn_for__employeeGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EUSEEMP_GridBoundColumn_for__employeeGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EWCST_GridBoundColumn_for__employeeGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EWCCD_GridBoundColumn_for__employeeGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EFSTAT_GridBoundColumn_for__employeeGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EEICST_GridBoundColumn_for__employeeGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EPEX_GridBoundColumn_for__employeeGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EPAY_GridBoundColumn_for__employeeGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EPEN_GridBoundColumn_for__employeeGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.EHIRE_GridBoundColumn_for__employeeGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this._gridAgentOrganizer = new Sage.Windows.Forms.AOF.Design.GridAgentOrganizer(this.components);
			this._gridFacilitiesAgent = new Sage.Windows.Forms.AOF.GridFacilitiesAgent();
			this._cutCopyPasteAgent = new Sage.Windows.Forms.AOF.GridCutCopyPasteAgentSyncfusion();
			this._fillDownAgent = new Sage.Windows.Forms.AOF.GridFillDownAgentSyncfusion();
			this._undoAgent = new Sage.Windows.Forms.AOF.GridUndoAgent();
			this._freezeColumnAgent = new Sage.Windows.Forms.AOF.GridFreezeColumnAgentSyncfusion();
			this._showHideColumnAgent = new Sage.Windows.Forms.AOF.GridShowHideColumnAgent();
			this._gridRowCommandsAgent = new Sage.Windows.Forms.AOF.GridRowCommandsAgentSyncfusion();
			this._columnSaverAgent = new Sage.Windows.Forms.AOF.GridColumnSaverAgentSyncfusion();
			this._columnIndicatorsAgent = new Sage.Windows.Forms.AOF.GridColumnIndicatorsAgentSyncfusion();
			this._gridValidationManagerAgent = new Sage.Windows.Forms.AOF.GridValidationManagerAgentSyncfusion();
			this._workingSet = new Sage.AOF.WorkingSet();
			this._gridHelpAgent = new Sage.Windows.Forms.AOF.GridHelp();
			this.EMPID_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.ESSN_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.EGID_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.ESIN_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.EGEND_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.ERES2_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.EWORK2_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.ERES3_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.EWORK3_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.EUSEEMP_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.EWCST_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.EWCCD_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.EFSTAT_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.EEICST_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.EPEX_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.EPAY_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.EPEN_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.EHIRE_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this.EPGID_ColumnHelp = new Sage.Windows.Forms.AOF.ColumnHelp();
			this._agentControlExtender = new Sage.Windows.Forms.AOF.AgentControlExtender();
			this._informationTipControl = new Sage.Windows.Forms.CompositeControls.DataEntryTipControl();
			this._employeeDetailsButton = new System.Windows.Forms.Button();
			this._cutCopyPasteInfoControl = new Sage.Windows.Forms.CRE.SetupCentral.CutCopyPasteInfoControl();
			this._instructions = new System.Windows.Forms.Label();
			this._controlInitializationAgent = new Sage.Windows.Forms.AOF.STO.ControlInitializationAgent();
			this._customDescriptionReplacer = new Sage.Windows.Forms.CRE.Shared.CustomDescriptionReplacer(this.components);
			((System.ComponentModel.ISupportInitialize)(this._employeeGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._gridAgentOrganizer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._agentControlExtender)).BeginInit();
			this.SuspendLayout();
			// 
			// _employeeGrid
			// 
			this._employeeGrid.AllowDragSelectedCols = true;
			this._employeeGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._agentControlExtender.SetColumnName(this._employeeGrid, null);
			this._employeeGrid.ControllerOptions = ((Syncfusion.Windows.Forms.Grid.GridControllerOptions)((((Syncfusion.Windows.Forms.Grid.GridControllerOptions.ClickCells | Syncfusion.Windows.Forms.Grid.GridControllerOptions.DragSelectRowOrColumn) 
				| Syncfusion.Windows.Forms.Grid.GridControllerOptions.SelectCells) 
				| Syncfusion.Windows.Forms.Grid.GridControllerOptions.ExcelLikeSelection) 
				| Syncfusion.Windows.Forms.Grid.GridControllerOptions.ResizeCells));
			this._employeeGrid.GridBoundColumns.AddRange(new Syncfusion.Windows.Forms.Grid.GridBoundColumn[] {
																												 this.EMPID_GridBoundColumn_for__employeeGrid,
																												 this.LASTNAME_GridBoundColumn_for__employeeGrid,
																												 this.FIRSTNAME_GridBoundColumn_for__employeeGrid,
																												 this.SUFFIX_GridBoundColumn_for__employeeGrid,
																												 this.EGEND_GridBoundColumn_for__employeeGrid,
																												 this.ESSN_GridBoundColumn_for__employeeGrid,
																												 this.EGID_GridBoundColumn_for__employeeGrid,
																												 this.ESIN_GridBoundColumn_for__employeeGrid,
																												 this.EPGID_GridBoundColumn_for__employeeGrid,
																												 this.ERES2_GridBoundColumn_for__employeeGrid,
																												 this.ERES3_GridBoundColumn_for__employeeGrid,
																												 this.EWORK2_GridBoundColumn_for__employeeGrid,
																												 this.EWORK3_GridBoundColumn_for__employeeGrid,
																												 this.EUSEEMP_GridBoundColumn_for__employeeGrid,
																												 this.EWCST_GridBoundColumn_for__employeeGrid,
																												 this.EWCCD_GridBoundColumn_for__employeeGrid,
																												 this.EFSTAT_GridBoundColumn_for__employeeGrid,
																												 this.EEICST_GridBoundColumn_for__employeeGrid,
																												 this.EPEX_GridBoundColumn_for__employeeGrid,
																												 this.EPAY_GridBoundColumn_for__employeeGrid,
																												 this.EPEN_GridBoundColumn_for__employeeGrid,
																												 this.EHIRE_GridBoundColumn_for__employeeGrid});
			this._employeeGrid.Location = new System.Drawing.Point(0, 72);
			this._agentControlExtender.SetMappingName(this._employeeGrid, null);
			this._employeeGrid.Name = "_employeeGrid";
			this._employeeGrid.OptimizeInsertRemoveCells = true;
			this._employeeGrid.ShowCurrentCellBorderBehavior = Syncfusion.Windows.Forms.Grid.GridShowCurrentCellBorder.DrawBorderRowsExtended;
			this._employeeGrid.Size = new System.Drawing.Size(504, 232);
			this._employeeGrid.SortBehavior = Syncfusion.Windows.Forms.Grid.GridSortBehavior.DoubleClick;
			this._agentControlExtender.SetSourceTableName(this._employeeGrid, "PRM_MASTER_EMPLOYEE");
			this._employeeGrid.TabIndex = 0;
			this._agentControlExtender.SetTableName(this._employeeGrid, "PREmployee");
			this._employeeGrid.Text = "gridDataBoundGrid1";
			this._employeeGrid.UseListChangedEvent = true;
			this._employeeGrid.CurrentCellMoved += new Syncfusion.Windows.Forms.Grid.GridCurrentCellMovedEventHandler(this.GridCurrentCellMoved);
			this._employeeGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GridMouseUp);
			this._employeeGrid.RowLeave += new Syncfusion.Windows.Forms.Grid.GridRowEventHandler(this.OnGridRowLeave);
			this._employeeGrid.RowsDeleting += new Syncfusion.Windows.Forms.Grid.GridRowRangeEventHandler(this.OnGridRowsDeleting);
			this._employeeGrid.RowsDeleted += new Syncfusion.Windows.Forms.Grid.GridRowRangeEventHandler(this.OnGridRowsDeleted);
			// 
			// EMPID_GridBoundColumn_for__employeeGrid
			// 
			this.EMPID_GridBoundColumn_for__employeeGrid.HeaderText = "%28I";
			this.EMPID_GridBoundColumn_for__employeeGrid.MappingName = "EMPID";
			this.EMPID_GridBoundColumn_for__employeeGrid.StyleInfo.AutoSize = true;
			this.EMPID_GridBoundColumn_for__employeeGrid.StyleInfo.CellType = "TextBox";
			this.EMPID_GridBoundColumn_for__employeeGrid.StyleInfo.CellValueType = typeof(string);
			this.EMPID_GridBoundColumn_for__employeeGrid.StyleInfo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.EMPID_GridBoundColumn_for__employeeGrid.StyleInfo.ReadOnly = false;
			this.EMPID_GridBoundColumn_for__employeeGrid.StyleInfo.StrictValueType = true;
			this.EMPID_GridBoundColumn_for__employeeGrid.StyleInfo.WrapText = false;
			// 
			// LASTNAME_GridBoundColumn_for__employeeGrid
			// 
			this.LASTNAME_GridBoundColumn_for__employeeGrid.HeaderText = "Last Name";
			this.LASTNAME_GridBoundColumn_for__employeeGrid.MappingName = "LASTNAME";
			// 
			// FIRSTNAME_GridBoundColumn_for__employeeGrid
			// 
			this.FIRSTNAME_GridBoundColumn_for__employeeGrid.HeaderText = "First Name";
			this.FIRSTNAME_GridBoundColumn_for__employeeGrid.MappingName = "FIRSTNAME";
			// 
			// SUFFIX_GridBoundColumn_for__employeeGrid
			// 
			this.SUFFIX_GridBoundColumn_for__employeeGrid.HeaderText = "Suffix";
			this.SUFFIX_GridBoundColumn_for__employeeGrid.MappingName = "SUFFIX";
			// 
			// EGEND_GridBoundColumn_for__employeeGrid
			// 
			this.EGEND_GridBoundColumn_for__employeeGrid.HeaderText = "Gender";
			this.EGEND_GridBoundColumn_for__employeeGrid.MappingName = "EGEND";
			this.EGEND_GridBoundColumn_for__employeeGrid.StyleInfo.AutoSize = true;
			this.EGEND_GridBoundColumn_for__employeeGrid.StyleInfo.CellType = "ComboBox";
			this.EGEND_GridBoundColumn_for__employeeGrid.StyleInfo.CellValueType = typeof(short);
			this.EGEND_GridBoundColumn_for__employeeGrid.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.Exclusive;
			this.EGEND_GridBoundColumn_for__employeeGrid.StyleInfo.ReadOnly = false;
			this.EGEND_GridBoundColumn_for__employeeGrid.StyleInfo.StrictValueType = true;
			this.EGEND_GridBoundColumn_for__employeeGrid.StyleInfo.WrapText = false;
			// 
			// ESSN_GridBoundColumn_for__employeeGrid
			// 
			this.ESSN_GridBoundColumn_for__employeeGrid.HeaderText = "Social Security Number";
			this.ESSN_GridBoundColumn_for__employeeGrid.MappingName = "ESSN";
			this.ESSN_GridBoundColumn_for__employeeGrid.StyleInfo.AutoSize = true;
			this.ESSN_GridBoundColumn_for__employeeGrid.StyleInfo.CellType = "FormattedTextBox";
			this.ESSN_GridBoundColumn_for__employeeGrid.StyleInfo.CellValueType = null;
			this.ESSN_GridBoundColumn_for__employeeGrid.StyleInfo.Description = "social security number";
			this.ESSN_GridBoundColumn_for__employeeGrid.StyleInfo.Format = "";
			this.ESSN_GridBoundColumn_for__employeeGrid.StyleInfo.MaskEdit.ClipMode = Syncfusion.Windows.Forms.Tools.ClipModes.ExcludeLiterals;
			this.ESSN_GridBoundColumn_for__employeeGrid.StyleInfo.MaskEdit.Mask = "###-##-####";
			this.ESSN_GridBoundColumn_for__employeeGrid.StyleInfo.MaskEdit.UsageMode = Syncfusion.Windows.Forms.Tools.MaskedUsageMode.CurrentCulture;
			this.ESSN_GridBoundColumn_for__employeeGrid.StyleInfo.ReadOnly = false;
			this.ESSN_GridBoundColumn_for__employeeGrid.StyleInfo.StrictValueType = false;
			this.ESSN_GridBoundColumn_for__employeeGrid.StyleInfo.WrapText = false;
			// 
			// EGID_GridBoundColumn_for__employeeGrid
			// 
			this.EGID_GridBoundColumn_for__employeeGrid.HeaderText = "Tax File Number";
			this.EGID_GridBoundColumn_for__employeeGrid.MappingName = "EGID";
			this.EGID_GridBoundColumn_for__employeeGrid.StyleInfo.AutoSize = true;
			this.EGID_GridBoundColumn_for__employeeGrid.StyleInfo.CellType = "TextBox";
			this.EGID_GridBoundColumn_for__employeeGrid.StyleInfo.CellValueType = typeof(string);
			this.EGID_GridBoundColumn_for__employeeGrid.StyleInfo.ReadOnly = false;
			this.EGID_GridBoundColumn_for__employeeGrid.StyleInfo.StrictValueType = true;
			this.EGID_GridBoundColumn_for__employeeGrid.StyleInfo.WrapText = false;
			// 
			// ESIN_GridBoundColumn_for__employeeGrid
			// 
			this.ESIN_GridBoundColumn_for__employeeGrid.HeaderText = "Social Insurance No.";
			this.ESIN_GridBoundColumn_for__employeeGrid.MappingName = "ESIN";
			this.ESIN_GridBoundColumn_for__employeeGrid.StyleInfo.AutoSize = true;
			this.ESIN_GridBoundColumn_for__employeeGrid.StyleInfo.CellType = "FormattedTextBox";
			this.ESIN_GridBoundColumn_for__employeeGrid.StyleInfo.CellValueType = null;
			this.ESIN_GridBoundColumn_for__employeeGrid.StyleInfo.Description = "social insurance number";
			this.ESIN_GridBoundColumn_for__employeeGrid.StyleInfo.Format = "";
			this.ESIN_GridBoundColumn_for__employeeGrid.StyleInfo.MaskEdit.Mask = "### ### ###;###-###-###";
			this.ESIN_GridBoundColumn_for__employeeGrid.StyleInfo.ReadOnly = false;
			this.ESIN_GridBoundColumn_for__employeeGrid.StyleInfo.StrictValueType = true;
			this.ESIN_GridBoundColumn_for__employeeGrid.StyleInfo.WrapText = false;
			// 
			// EPGID_GridBoundColumn_for__employeeGrid
			// 
			this.EPGID_GridBoundColumn_for__employeeGrid.HeaderText = "Pay Group";
			this.EPGID_GridBoundColumn_for__employeeGrid.MappingName = "EPGID";
			this.EPGID_GridBoundColumn_for__employeeGrid.StyleInfo.CellType = "PRPayGroup";
			this.EPGID_GridBoundColumn_for__employeeGrid.StyleInfo.CellValueType = typeof(string);
			this.EPGID_GridBoundColumn_for__employeeGrid.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.Exclusive;
			// 
			// ERES2_GridBoundColumn_for__employeeGrid
			// 
			this.ERES2_GridBoundColumn_for__employeeGrid.HeaderText = "Resident %53";
			this.ERES2_GridBoundColumn_for__employeeGrid.MappingName = "ERES2";
			this.ERES2_GridBoundColumn_for__employeeGrid.StyleInfo.AutoSize = true;
			this.ERES2_GridBoundColumn_for__employeeGrid.StyleInfo.CellType = "PRState";
			this.ERES2_GridBoundColumn_for__employeeGrid.StyleInfo.CellValueType = typeof(string);
			this.ERES2_GridBoundColumn_for__employeeGrid.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.Exclusive;
			this.ERES2_GridBoundColumn_for__employeeGrid.StyleInfo.ReadOnly = false;
			this.ERES2_GridBoundColumn_for__employeeGrid.StyleInfo.StrictValueType = true;
			this.ERES2_GridBoundColumn_for__employeeGrid.StyleInfo.WrapText = false;
			// 
			// ERES3_GridBoundColumn_for__employeeGrid
			// 
			this.ERES3_GridBoundColumn_for__employeeGrid.HeaderText = "Resident %49";
			this.ERES3_GridBoundColumn_for__employeeGrid.MappingName = "ERES3";
			this.ERES3_GridBoundColumn_for__employeeGrid.StyleInfo.AutoSize = true;
			this.ERES3_GridBoundColumn_for__employeeGrid.StyleInfo.CellType = "PRLocal";
			this.ERES3_GridBoundColumn_for__employeeGrid.StyleInfo.CellValueType = typeof(string);
			this.ERES3_GridBoundColumn_for__employeeGrid.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.Exclusive;
			this.ERES3_GridBoundColumn_for__employeeGrid.StyleInfo.ReadOnly = false;
			this.ERES3_GridBoundColumn_for__employeeGrid.StyleInfo.StrictValueType = true;
			this.ERES3_GridBoundColumn_for__employeeGrid.StyleInfo.WrapText = false;
			// 
			// EWORK2_GridBoundColumn_for__employeeGrid
			// 
			this.EWORK2_GridBoundColumn_for__employeeGrid.HeaderText = "Work %53";
			this.EWORK2_GridBoundColumn_for__employeeGrid.MappingName = "EWORK2";
			this.EWORK2_GridBoundColumn_for__employeeGrid.StyleInfo.AutoSize = true;
			this.EWORK2_GridBoundColumn_for__employeeGrid.StyleInfo.CellType = "PRState";
			this.EWORK2_GridBoundColumn_for__employeeGrid.StyleInfo.CellValueType = typeof(string);
			this.EWORK2_GridBoundColumn_for__employeeGrid.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.Exclusive;
			this.EWORK2_GridBoundColumn_for__employeeGrid.StyleInfo.ReadOnly = false;
			this.EWORK2_GridBoundColumn_for__employeeGrid.StyleInfo.StrictValueType = true;
			this.EWORK2_GridBoundColumn_for__employeeGrid.StyleInfo.WrapText = false;
			// 
			// EWORK3_GridBoundColumn_for__employeeGrid
			// 
			this.EWORK3_GridBoundColumn_for__employeeGrid.HeaderText = "Work %49";
			this.EWORK3_GridBoundColumn_for__employeeGrid.MappingName = "EWORK3";
			this.EWORK3_GridBoundColumn_for__employeeGrid.StyleInfo.AutoSize = true;
			this.EWORK3_GridBoundColumn_for__employeeGrid.StyleInfo.CellType = "PRLocal";
			this.EWORK3_GridBoundColumn_for__employeeGrid.StyleInfo.CellValueType = typeof(string);
			this.EWORK3_GridBoundColumn_for__employeeGrid.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.Exclusive;
			this.EWORK3_GridBoundColumn_for__employeeGrid.StyleInfo.ReadOnly = false;
			this.EWORK3_GridBoundColumn_for__employeeGrid.StyleInfo.StrictValueType = true;
			this.EWORK3_GridBoundColumn_for__employeeGrid.StyleInfo.WrapText = false;
			// 
			// EUSEEMP_GridBoundColumn_for__employeeGrid
			// 
			this.EUSEEMP_GridBoundColumn_for__employeeGrid.HeaderText = "Use Employee Work %53I / %49I";
			this.EUSEEMP_GridBoundColumn_for__employeeGrid.MappingName = "EUSEEMP";
			this.EUSEEMP_GridBoundColumn_for__employeeGrid.StyleInfo.AutoSize = true;
			this.EUSEEMP_GridBoundColumn_for__employeeGrid.StyleInfo.CellType = "CheckBox";
			this.EUSEEMP_GridBoundColumn_for__employeeGrid.StyleInfo.CellValueType = typeof(bool);
			this.EUSEEMP_GridBoundColumn_for__employeeGrid.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
			this.EUSEEMP_GridBoundColumn_for__employeeGrid.StyleInfo.ReadOnly = false;
			this.EUSEEMP_GridBoundColumn_for__employeeGrid.StyleInfo.StrictValueType = true;
			this.EUSEEMP_GridBoundColumn_for__employeeGrid.StyleInfo.WrapText = false;
			// 
			// EWCST_GridBoundColumn_for__employeeGrid
			// 
			this.EWCST_GridBoundColumn_for__employeeGrid.HeaderText = "Workers\' Comp %53";
			this.EWCST_GridBoundColumn_for__employeeGrid.MappingName = "EWCST";
			this.EWCST_GridBoundColumn_for__employeeGrid.StyleInfo.AutoSize = true;
			this.EWCST_GridBoundColumn_for__employeeGrid.StyleInfo.CellType = "PRState";
			this.EWCST_GridBoundColumn_for__employeeGrid.StyleInfo.CellValueType = typeof(string);
			this.EWCST_GridBoundColumn_for__employeeGrid.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.Exclusive;
			this.EWCST_GridBoundColumn_for__employeeGrid.StyleInfo.ReadOnly = false;
			this.EWCST_GridBoundColumn_for__employeeGrid.StyleInfo.StrictValueType = true;
			this.EWCST_GridBoundColumn_for__employeeGrid.StyleInfo.WrapText = false;
			// 
			// EWCCD_GridBoundColumn_for__employeeGrid
			// 
			this.EWCCD_GridBoundColumn_for__employeeGrid.HeaderText = "WC Code";
			this.EWCCD_GridBoundColumn_for__employeeGrid.MappingName = "EWCCD";
			this.EWCCD_GridBoundColumn_for__employeeGrid.StyleInfo.AutoSize = true;
			this.EWCCD_GridBoundColumn_for__employeeGrid.StyleInfo.CellType = "TextBox";
			this.EWCCD_GridBoundColumn_for__employeeGrid.StyleInfo.CellValueType = typeof(string);
			this.EWCCD_GridBoundColumn_for__employeeGrid.StyleInfo.ReadOnly = false;
			this.EWCCD_GridBoundColumn_for__employeeGrid.StyleInfo.StrictValueType = true;
			this.EWCCD_GridBoundColumn_for__employeeGrid.StyleInfo.WrapText = false;
			// 
			// EFSTAT_GridBoundColumn_for__employeeGrid
			// 
			this.EFSTAT_GridBoundColumn_for__employeeGrid.HeaderText = "Filing %77";
			this.EFSTAT_GridBoundColumn_for__employeeGrid.MappingName = "EFSTAT";
			this.EFSTAT_GridBoundColumn_for__employeeGrid.StyleInfo.AutoSize = true;
			this.EFSTAT_GridBoundColumn_for__employeeGrid.StyleInfo.CellType = "FederalTaxStatus";
			this.EFSTAT_GridBoundColumn_for__employeeGrid.StyleInfo.CellValueType = typeof(string);
			this.EFSTAT_GridBoundColumn_for__employeeGrid.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.Exclusive;
			this.EFSTAT_GridBoundColumn_for__employeeGrid.StyleInfo.ReadOnly = false;
			this.EFSTAT_GridBoundColumn_for__employeeGrid.StyleInfo.StrictValueType = true;
			this.EFSTAT_GridBoundColumn_for__employeeGrid.StyleInfo.WrapText = false;
			// 
			// EEICST_GridBoundColumn_for__employeeGrid
			// 
			this.EEICST_GridBoundColumn_for__employeeGrid.HeaderText = "EIC %77";
			this.EEICST_GridBoundColumn_for__employeeGrid.MappingName = "EEICST";
			this.EEICST_GridBoundColumn_for__employeeGrid.StyleInfo.AutoSize = true;
			this.EEICST_GridBoundColumn_for__employeeGrid.StyleInfo.CellType = "EICTaxStatus";
			this.EEICST_GridBoundColumn_for__employeeGrid.StyleInfo.CellValueType = typeof(string);
			this.EEICST_GridBoundColumn_for__employeeGrid.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.Exclusive;
			this.EEICST_GridBoundColumn_for__employeeGrid.StyleInfo.ReadOnly = false;
			this.EEICST_GridBoundColumn_for__employeeGrid.StyleInfo.StrictValueType = true;
			this.EEICST_GridBoundColumn_for__employeeGrid.StyleInfo.WrapText = false;
			// 
			// EPEX_GridBoundColumn_for__employeeGrid
			// 
			this.EPEX_GridBoundColumn_for__employeeGrid.HeaderText = "Personal Exemptions";
			this.EPEX_GridBoundColumn_for__employeeGrid.MappingName = "EPEX";
			this.EPEX_GridBoundColumn_for__employeeGrid.StyleInfo.AutoSize = true;
			this.EPEX_GridBoundColumn_for__employeeGrid.StyleInfo.CellType = "NumericEdit";
			this.EPEX_GridBoundColumn_for__employeeGrid.StyleInfo.CellValueType = typeof(byte);
			this.EPEX_GridBoundColumn_for__employeeGrid.StyleInfo.CurrencyEdit.CurrencyDecimalDigits = 0;
			this.EPEX_GridBoundColumn_for__employeeGrid.StyleInfo.CurrencyEdit.CurrencyGroupSeparator = "";
			this.EPEX_GridBoundColumn_for__employeeGrid.StyleInfo.CurrencyEdit.CurrencySymbol = "";
			this.EPEX_GridBoundColumn_for__employeeGrid.StyleInfo.CurrencyEdit.NullString = "";
			this.EPEX_GridBoundColumn_for__employeeGrid.StyleInfo.ReadOnly = false;
			this.EPEX_GridBoundColumn_for__employeeGrid.StyleInfo.StrictValueType = true;
			this.EPEX_GridBoundColumn_for__employeeGrid.StyleInfo.WrapText = false;
			// 
			// EPAY_GridBoundColumn_for__employeeGrid
			// 
			this.EPAY_GridBoundColumn_for__employeeGrid.HeaderText = "Pay ID";
			this.EPAY_GridBoundColumn_for__employeeGrid.MappingName = "EPAY";
			this.EPAY_GridBoundColumn_for__employeeGrid.StyleInfo.AutoSize = true;
			this.EPAY_GridBoundColumn_for__employeeGrid.StyleInfo.CellType = "PRPayID";
			this.EPAY_GridBoundColumn_for__employeeGrid.StyleInfo.CellValueType = typeof(string);
			this.EPAY_GridBoundColumn_for__employeeGrid.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.Exclusive;
			this.EPAY_GridBoundColumn_for__employeeGrid.StyleInfo.ReadOnly = false;
			this.EPAY_GridBoundColumn_for__employeeGrid.StyleInfo.StrictValueType = true;
			this.EPAY_GridBoundColumn_for__employeeGrid.StyleInfo.WrapText = false;
			// 
			// EPEN_GridBoundColumn_for__employeeGrid
			// 
			this.EPEN_GridBoundColumn_for__employeeGrid.HeaderText = "Retirement Plan";
			this.EPEN_GridBoundColumn_for__employeeGrid.MappingName = "EPEN";
			this.EPEN_GridBoundColumn_for__employeeGrid.StyleInfo.AutoSize = true;
			this.EPEN_GridBoundColumn_for__employeeGrid.StyleInfo.CellType = "CheckBox";
			this.EPEN_GridBoundColumn_for__employeeGrid.StyleInfo.CellValueType = typeof(bool);
			this.EPEN_GridBoundColumn_for__employeeGrid.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
			this.EPEN_GridBoundColumn_for__employeeGrid.StyleInfo.ReadOnly = false;
			this.EPEN_GridBoundColumn_for__employeeGrid.StyleInfo.StrictValueType = true;
			this.EPEN_GridBoundColumn_for__employeeGrid.StyleInfo.WrapText = false;
			// 
			// EHIRE_GridBoundColumn_for__employeeGrid
			// 
			this.EHIRE_GridBoundColumn_for__employeeGrid.HeaderText = "Hire Date";
			this.EHIRE_GridBoundColumn_for__employeeGrid.MappingName = "EHIRE";
			this.EHIRE_GridBoundColumn_for__employeeGrid.StyleInfo.AutoSize = true;
			this.EHIRE_GridBoundColumn_for__employeeGrid.StyleInfo.CellType = "MonthCalendar";
			this.EHIRE_GridBoundColumn_for__employeeGrid.StyleInfo.CellValueType = typeof(System.DateTime);
			this.EHIRE_GridBoundColumn_for__employeeGrid.StyleInfo.Format = "d";
			this.EHIRE_GridBoundColumn_for__employeeGrid.StyleInfo.ReadOnly = false;
			this.EHIRE_GridBoundColumn_for__employeeGrid.StyleInfo.StrictValueType = true;
			this.EHIRE_GridBoundColumn_for__employeeGrid.StyleInfo.WrapText = false;
			// 
			// _gridAgentOrganizer
			// 
			this._gridAgentOrganizer.ActivationPipeline.Add(this._gridFacilitiesAgent);
			this._gridAgentOrganizer.ActivationPipeline.Add(this._cutCopyPasteAgent);
			this._gridAgentOrganizer.ActivationPipeline.Add(this._fillDownAgent);
			this._gridAgentOrganizer.ActivationPipeline.Add(this._undoAgent);
			this._gridAgentOrganizer.ActivationPipeline.Add(this._freezeColumnAgent);
			this._gridAgentOrganizer.ActivationPipeline.Add(this._showHideColumnAgent);
			this._gridAgentOrganizer.ActivationPipeline.Add(this._gridRowCommandsAgent);
			this._gridAgentOrganizer.ActivationPipeline.Add(this._columnSaverAgent);
			this._gridAgentOrganizer.ActivationPipeline.Add(this._columnIndicatorsAgent);
			this._gridAgentOrganizer.ActivationPipeline.Add(this._gridValidationManagerAgent);
			this._gridAgentOrganizer.BucketName = "String";
			this._gridAgentOrganizer.ControlColumnsName = "ControlColumns";
			this._gridAgentOrganizer.DelayActivation = true;
			this._gridAgentOrganizer.Grid = this._employeeGrid;
			this._gridAgentOrganizer.GridName = "_employeeGrid";
			this._gridAgentOrganizer.RequiredColumns.AddRange(new string[] {
																			   "EMPID",
																			   "LASTNAME",
																			   "FIRSTNAME",
																			   "ESSN",
																			   "EPGID",
																			   "EWORK2",
																			   "EFSTAT"});
			this._gridAgentOrganizer.RequiredColumnsName = "RequiredColumns";
			this._gridAgentOrganizer.SettingsCoordinatorName = "String";
			this._gridAgentOrganizer.workingSet = this._workingSet;
			// 
			// _gridFacilitiesAgent
			// 
			this._gridFacilitiesAgent.BufferColumn = "";
			this._gridFacilitiesAgent.ControlColumns = "ControlColumns";
			this._gridFacilitiesAgent.FillLastColumn = false;
			this._gridFacilitiesAgent.GridHelp = "EmployeeGridHelp";
			this._gridFacilitiesAgent.InstanceName = "EmployeeGridFacilitiesAgent";
			this._gridFacilitiesAgent.RequiredColumns = "RequiredColumns";
			this._gridFacilitiesAgent.RowHeaderWidth = 20;
			this._gridFacilitiesAgent.SelectAll = true;
			// 
			// _cutCopyPasteAgent
			// 
			this._cutCopyPasteAgent.CopyOptions.EnabledOption = Sage.Windows.Forms.AOF.ClipboardEnabledOptions.Always;
			this._cutCopyPasteAgent.CopyOptions.Show = true;
			this._cutCopyPasteAgent.CutOptions.EnabledOption = Sage.Windows.Forms.AOF.ClipboardEnabledOptions.WhenEditable;
			this._cutCopyPasteAgent.CutOptions.Show = true;
			this._cutCopyPasteAgent.IncludeHiddenColumns = false;
			this._cutCopyPasteAgent.InstanceName = "EmployeeGridCutCopyPasteAgent";
			this._cutCopyPasteAgent.PasteOptions.EnabledOption = Sage.Windows.Forms.AOF.ClipboardEnabledOptions.Always;
			this._cutCopyPasteAgent.PasteOptions.Show = true;
			this._cutCopyPasteAgent.PasteWarningRowCountThreshold = 10;
			// 
			// _fillDownAgent
			// 
			this._fillDownAgent.EnabledForColumns.AddRange(new string[] {
																			"EGEND",
																			"EPGID",
																			"ERES2",
																			"ERES3",
																			"EWORK2",
																			"EWORK3",
																			"EUSEEMP",
																			"EWCST",
																			"EWCCD",
																			"EFSTAT",
																			"EEICST",
																			"EPEX",
																			"EPAY",
																			"EPEN"});
			this._fillDownAgent.InstanceName = "EmployeeGridFillDownAgent";
			// 
			// _undoAgent
			// 
			this._undoAgent.EnableRedo = false;
			this._undoAgent.EnableUndo = true;
			this._undoAgent.InstanceName = "EmployeeGridUndoAgent";
			// 
			// _freezeColumnAgent
			// 
			this._freezeColumnAgent.InstanceName = "EmployeeGridFreezeColumnAgent";
			// 
			// _showHideColumnAgent
			// 
			this._showHideColumnAgent.ControlColumns = "ControlColumns";
			this._showHideColumnAgent.InstanceName = "EmployeeGridShowHideColumnAgent";
			this._showHideColumnAgent.RequiredColumns = "RequiredColumns";
			// 
			// _gridRowCommandsAgent
			// 
			this._gridRowCommandsAgent.InstanceName = "GridRowCommandsAgent";
			// 
			// _columnSaverAgent
			// 
			this._columnSaverAgent.InstanceName = "EmployeeGridColumnSaverAgent";
			this._columnSaverAgent.SettingsCoordinator = "String";
			// 
			// _columnIndicatorsAgent
			// 
			this._columnIndicatorsAgent.ControlColumns = "ControlColumns";
			this._columnIndicatorsAgent.DisplayHiddenColumnIndicator = true;
			this._columnIndicatorsAgent.DisplayLockColumnIndicator = true;
			this._columnIndicatorsAgent.DisplayTip = true;
			this._columnIndicatorsAgent.HiddenIndicatorColor = System.Drawing.Color.DarkGreen;
			this._columnIndicatorsAgent.InstanceName = "EmployeeGridColumnIndicatorsAgent";
			this._columnIndicatorsAgent.LockIndicatorColor = System.Drawing.Color.RoyalBlue;
			// 
			// _gridValidationManagerAgent
			// 
			this._gridValidationManagerAgent.DataTableEventController = "DataTableEventController";
			this._gridValidationManagerAgent.InstanceName = "EmployeeGridValidationManagerAgent";
			this._gridValidationManagerAgent.StickMessages = false;
			// 
			// _gridHelpAgent
			// 
			this._gridHelpAgent.ColumnHelp.AddRange(new Sage.Windows.Forms.AOF.ColumnHelp[] {
																								 this.EMPID_ColumnHelp,
																								 this.ESSN_ColumnHelp,
																								 this.EGID_ColumnHelp,
																								 this.ESIN_ColumnHelp,
																								 this.EGEND_ColumnHelp,
																								 this.ERES2_ColumnHelp,
																								 this.EWORK2_ColumnHelp,
																								 this.ERES3_ColumnHelp,
																								 this.EWORK3_ColumnHelp,
																								 this.EUSEEMP_ColumnHelp,
																								 this.EWCST_ColumnHelp,
																								 this.EWCCD_ColumnHelp,
																								 this.EFSTAT_ColumnHelp,
																								 this.EEICST_ColumnHelp,
																								 this.EPEX_ColumnHelp,
																								 this.EPAY_ColumnHelp,
																								 this.EPEN_ColumnHelp,
																								 this.EHIRE_ColumnHelp,
																								 this.EPGID_ColumnHelp});
			this._gridHelpAgent.HelpFile = "PR.chm";
			// 
			// EMPID_ColumnHelp
			// 
			this.EMPID_ColumnHelp.ColumnName = "EMPID";
			this.EMPID_ColumnHelp.HelpFile = "PR.chm";
			this.EMPID_ColumnHelp.HelpPage = "employee\\general_tab_employee_setup_window.htm#89_1";
			this.EMPID_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.TopicID;
			// 
			// ESSN_ColumnHelp
			// 
			this.ESSN_ColumnHelp.ColumnName = "ESSN";
			this.ESSN_ColumnHelp.HelpFile = "PR.chm";
			this.ESSN_ColumnHelp.HelpPage = "employee\\general_tab_employee_setup_window.htm#89_109";
			this.ESSN_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.TopicID;
			// 
			// EGID_ColumnHelp
			// 
			this.EGID_ColumnHelp.ColumnName = "EGID";
			this.EGID_ColumnHelp.HelpFile = "PR.chm";
			this.EGID_ColumnHelp.HelpPage = "";
			this.EGID_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.TopicID;
			this.EGID_ColumnHelp.MajorID = 89;
			this.EGID_ColumnHelp.MinorID = 110;
			// 
			// ESIN_ColumnHelp
			// 
			this.ESIN_ColumnHelp.ColumnName = "ESIN";
			this.ESIN_ColumnHelp.HelpFile = "PR.chm";
			this.ESIN_ColumnHelp.HelpPage = "";
			this.ESIN_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.TopicID;
			this.ESIN_ColumnHelp.MajorID = 89;
			this.ESIN_ColumnHelp.MinorID = 111;
			// 
			// EGEND_ColumnHelp
			// 
			this.EGEND_ColumnHelp.ColumnName = "EGEND";
			this.EGEND_ColumnHelp.HelpFile = "PR.chm";
			this.EGEND_ColumnHelp.HelpPage = "employee\\general_tab_employee_setup_window.htm#89_114";
			this.EGEND_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.TopicID;
			// 
			// ERES2_ColumnHelp
			// 
			this.ERES2_ColumnHelp.ColumnName = "ERES2";
			this.ERES2_ColumnHelp.HelpFile = "PR.chm";
			this.ERES2_ColumnHelp.HelpPage = "employee\\entry_info_tab_employee_setup_window.htm#89_703";
			this.ERES2_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.TopicID;
			// 
			// EWORK2_ColumnHelp
			// 
			this.EWORK2_ColumnHelp.ColumnName = "EWORK2";
			this.EWORK2_ColumnHelp.HelpFile = "PR.chm";
			this.EWORK2_ColumnHelp.HelpPage = "employee\\entry_info_tab_employee_setup_window.htm#89_704";
			this.EWORK2_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.TopicID;
			// 
			// ERES3_ColumnHelp
			// 
			this.ERES3_ColumnHelp.ColumnName = "ERES3";
			this.ERES3_ColumnHelp.HelpFile = "PR.chm";
			this.ERES3_ColumnHelp.HelpPage = "employee\\entry_info_tab_employee_setup_window.htm#89_705";
			this.ERES3_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.TopicID;
			// 
			// EWORK3_ColumnHelp
			// 
			this.EWORK3_ColumnHelp.ColumnName = "EWORK3";
			this.EWORK3_ColumnHelp.HelpFile = "PR.chm";
			this.EWORK3_ColumnHelp.HelpPage = "employee\\entry_info_tab_employee_setup_window.htm#89_706";
			this.EWORK3_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.TopicID;
			// 
			// EUSEEMP_ColumnHelp
			// 
			this.EUSEEMP_ColumnHelp.ColumnName = "EUSEEMP";
			this.EUSEEMP_ColumnHelp.HelpFile = "PR.chm";
			this.EUSEEMP_ColumnHelp.HelpPage = "employee\\entry_info_tab_employee_setup_window.htm#89_738";
			this.EUSEEMP_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.TopicID;
			// 
			// EWCST_ColumnHelp
			// 
			this.EWCST_ColumnHelp.ColumnName = "EWCST";
			this.EWCST_ColumnHelp.HelpFile = "PR.chm";
			this.EWCST_ColumnHelp.HelpPage = "employee\\entry_info_tab_employee_setup_window.htm#89_707";
			this.EWCST_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.TopicID;
			// 
			// EWCCD_ColumnHelp
			// 
			this.EWCCD_ColumnHelp.ColumnName = "EWCCD";
			this.EWCCD_ColumnHelp.HelpFile = "PR.chm";
			this.EWCCD_ColumnHelp.HelpPage = "employee\\entry_info_tab_employee_setup_window.htm#89_708";
			this.EWCCD_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.TopicID;
			// 
			// EFSTAT_ColumnHelp
			// 
			this.EFSTAT_ColumnHelp.ColumnName = "EFSTAT";
			this.EFSTAT_ColumnHelp.HelpFile = "PR.chm";
			this.EFSTAT_ColumnHelp.HelpPage = "employee\\entry_info_tab_employee_setup_window.htm#89_709";
			this.EFSTAT_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.TopicID;
			// 
			// EEICST_ColumnHelp
			// 
			this.EEICST_ColumnHelp.ColumnName = "EEICST";
			this.EEICST_ColumnHelp.HelpFile = "PR.chm";
			this.EEICST_ColumnHelp.HelpPage = "employee\\entry_info_tab_employee_setup_window.htm#89_710";
			this.EEICST_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.TopicID;
			// 
			// EPEX_ColumnHelp
			// 
			this.EPEX_ColumnHelp.ColumnName = "EPEX";
			this.EPEX_ColumnHelp.HelpFile = "PR.chm";
			this.EPEX_ColumnHelp.HelpPage = "employee\\entry_info_tab_employee_setup_window.htm#89_711";
			this.EPEX_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.TopicID;
			// 
			// EPAY_ColumnHelp
			// 
			this.EPAY_ColumnHelp.ColumnName = "EPAY";
			this.EPAY_ColumnHelp.HelpFile = "PR.chm";
			this.EPAY_ColumnHelp.HelpPage = "employee\\entry_info_tab_employee_setup_window.htm#89_724";
			this.EPAY_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.TopicID;
			// 
			// EPEN_ColumnHelp
			// 
			this.EPEN_ColumnHelp.ColumnName = "EPEN";
			this.EPEN_ColumnHelp.HelpFile = "PR.chm";
			this.EPEN_ColumnHelp.HelpPage = "employee\\entry_info_tab_employee_setup_window.htm#89_901";
			this.EPEN_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.TopicID;
			// 
			// EHIRE_ColumnHelp
			// 
			this.EHIRE_ColumnHelp.ColumnName = "EHIRE";
			this.EHIRE_ColumnHelp.HelpFile = "PR.chm";
			this.EHIRE_ColumnHelp.HelpPage = "employee\\entry_info_tab_employee_setup_window.htm#89_904";
			this.EHIRE_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.TopicID;
			// 
			// EPGID_ColumnHelp
			// 
			this.EPGID_ColumnHelp.ColumnName = "EPGID";
			this.EPGID_ColumnHelp.HelpFile = "PR.chm";
			this.EPGID_ColumnHelp.HelpPage = "employee\\general_tab_employee_setup_window.htm#89_112";
			this.EPGID_ColumnHelp.HelpType = Sage.Windows.Forms.AOF.ColumnHelpType.TopicID;
			// 
			// _informationTipControl
			// 
			this._informationTipControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._informationTipControl.BackColor = System.Drawing.SystemColors.Window;
			this._agentControlExtender.SetColumnName(this._informationTipControl, null);
			this._informationTipControl.Cursor = System.Windows.Forms.Cursors.Default;
			this._informationTipControl.Location = new System.Drawing.Point(440, 32);
			this._agentControlExtender.SetMappingName(this._informationTipControl, null);
			this._informationTipControl.Name = "_informationTipControl";
			this._informationTipControl.Size = new System.Drawing.Size(32, 32);
			this._agentControlExtender.SetSourceTableName(this._informationTipControl, null);
			this._informationTipControl.TabIndex = 2;
			this._agentControlExtender.SetTableName(this._informationTipControl, null);
			this._informationTipControl.TipType = Sage.Windows.Forms.CompositeControls.DataEntryTipType.TipWindow;
			this._informationTipControl.TipWindowFilePath = "";
			this._informationTipControl.TipWindowHelpPage = "";
			// 
			// _employeeDetailsButton
			// 
			this._employeeDetailsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._agentControlExtender.SetColumnName(this._employeeDetailsButton, null);
			this._employeeDetailsButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._employeeDetailsButton.Location = new System.Drawing.Point(368, 312);
			this._agentControlExtender.SetMappingName(this._employeeDetailsButton, null);
			this._employeeDetailsButton.Name = "_employeeDetailsButton";
			this._employeeDetailsButton.Size = new System.Drawing.Size(128, 24);
			this._agentControlExtender.SetSourceTableName(this._employeeDetailsButton, null);
			this._employeeDetailsButton.TabIndex = 3;
			this._agentControlExtender.SetTableName(this._employeeDetailsButton, null);
			this._employeeDetailsButton.Text = "[28I] &Details";
			this._employeeDetailsButton.Click += new System.EventHandler(this.EmployeeDetailsClicked);
			// 
			// _cutCopyPasteInfoControl
			// 
			this._cutCopyPasteInfoControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._agentControlExtender.SetColumnName(this._cutCopyPasteInfoControl, null);
			this._cutCopyPasteInfoControl.Location = new System.Drawing.Point(472, 32);
			this._agentControlExtender.SetMappingName(this._cutCopyPasteInfoControl, null);
			this._cutCopyPasteInfoControl.Name = "_cutCopyPasteInfoControl";
			this._cutCopyPasteInfoControl.Size = new System.Drawing.Size(32, 32);
			this._agentControlExtender.SetSourceTableName(this._cutCopyPasteInfoControl, null);
			this._cutCopyPasteInfoControl.TabIndex = 4;
			this._agentControlExtender.SetTableName(this._cutCopyPasteInfoControl, null);
			// 
			// _instructions
			// 
			this._instructions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this._agentControlExtender.SetColumnName(this._instructions, null);
			this._instructions.Location = new System.Drawing.Point(0, 0);
			this._agentControlExtender.SetMappingName(this._instructions, null);
			this._instructions.Name = "_instructions";
			this._instructions.Size = new System.Drawing.Size(440, 72);
			this._agentControlExtender.SetSourceTableName(this._instructions, null);
			this._instructions.TabIndex = 5;
			this._agentControlExtender.SetTableName(this._instructions, null);
			this._instructions.Text = "//EmployeesPage/Instructions";
			// 
			// _controlInitializationAgent
			// 
			this._controlInitializationAgent.ControlContainer = "ControlContainer";
			this._controlInitializationAgent.ControlExtender = "ControlExtender";
			this._controlInitializationAgent.InstanceName = "ControlInitializationAgent";
			this._controlInitializationAgent.MetaDataConnectionType = Sage.Windows.Forms.AOF.STO.ControlInitializationAgent.MetaDataSource.LocalDatabase;
			// 
			// _customDescriptionReplacer
			// 
			this._customDescriptionReplacer.Parent = this;
			// 
			// EmployeeSetupWindow
			// 
			this._agentControlExtender.SetColumnName(this, null);
			this.Controls.Add(this._instructions);
			this.Controls.Add(this._cutCopyPasteInfoControl);
			this.Controls.Add(this._employeeDetailsButton);
			this.Controls.Add(this._informationTipControl);
			this.Controls.Add(this._employeeGrid);
			this._agentControlExtender.SetMappingName(this, null);
			this.Name = "EmployeeSetupWindow";
			this.Size = new System.Drawing.Size(504, 344);
			this._agentControlExtender.SetSourceTableName(this, null);
			this._agentControlExtender.SetTableName(this, null);
			((System.ComponentModel.ISupportInitialize)(this._employeeGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._gridAgentOrganizer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._agentControlExtender)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion  // Window Designer generated code

		/// <summary>
		/// Runs once before the first activation. Column removal happens first, so binding and
		/// agent activation see only the columns kept for the culture.
		/// </summary>
		public override bool OnOneTimePreActivate()
		{
			AdjustColumnsForCulture();

			// Preview mode only initializes the controls: no data is loaded, no grid is bound, and
			// neither the organizer nor the Details-button handler is set up.
			if (this.PreviewMode)
			{
				_workingSet.SetValue(_controlInitializationAgent.ControlExtender, _agentControlExtender);
				_workingSet.SetValue(_controlInitializationAgent.ControlContainer, base.Controls);
				_workingSet.SetValue(_columnSaverAgent.SettingsCoordinator, this.SettingsCoordinator);
				_controlInitializationAgent.Activate(_workingSet);				
			}
			else
			{
				// Data is loaded before agent activation so the binding that follows has a source.
				GetPRData();

				// The working set keys are the names configured on the agents ("ControlExtender",
				// "ControlContainer", and "String" for the settings coordinator), which is how
				// Activate finds these objects.
				_workingSet.SetValue(_controlInitializationAgent.ControlExtender, _agentControlExtender);
				_workingSet.SetValue(_controlInitializationAgent.ControlContainer, base.Controls);
				_workingSet.SetValue(_columnSaverAgent.SettingsCoordinator, this.SettingsCoordinator);
				_controlInitializationAgent.Activate(_workingSet);

				// The grid must be bound before the Hire Date width is set and before the
				// organizer activates; the width lookup finds the column by its header text.
				ConnectGridToDataSource();

				//Set Width of the 'Hire Date' column to 100.
				_employeeGrid.Model.ColWidths[GridUtility.GetColumnIndex(_employeeGrid, EHIRE_GridBoundColumn_for__employeeGrid.HeaderText)] = 100;
			
				//Activate the grid organizer after the Culture specific features have been taken care of. 
				_gridAgentOrganizer.Activate();
		
				// For the "Details" button
				_employeeGrid.Binder.EditModeChanged += new EventHandler(this.Binder_EditModeChanged);
	
				// Repeats the centered alignment of the two check box columns that
				// InitializeComponent already set, now after the organizer has been activated.
				EPEN_GridBoundColumn_for__employeeGrid.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
				EUSEEMP_GridBoundColumn_for__employeeGrid.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
			}
			return base.OnOneTimePreActivate();
		}

		/// <summary>
		/// Every activation after the first discards the in-memory data and reloads it from the
		/// service before rebinding.
		/// </summary>
		public override bool OnElementActivate()
		{
			if (this.PreviewMode == false)
			{
				if (_bActivated)
				{
					try
					{
						// Pending grid updates are cancelled before the data source is replaced;
						// any exception while cancelling is ignored.
						if (_employeeGrid.Model.Updating)
						{
							_employeeGrid.Model.CancelUpdate();
						}
						if (_employeeGrid.Updating)
						{
							_employeeGrid.CancelUpdate();
						}
					}
					catch
					{
						// do nothing
					}

					// get the new source (changed by the employee name window)
					_prData = null;
					// Reloads only because _prData was cleared just above; GetPRData does nothing
					// when data is present.
					GetPRData();

					ConnectGridToDataSource();
					// Only the state, local, pay ID and pay group providers are requeried; the two
					// tax status providers keep their data.
					RefreshComboDataProviders();
				}

				// Runs on every non-preview activation, including the first, so the Details button
				// matches the current cell.
				EnableEmployeeDetails();
			}

			// Set in preview mode too, so any later activation follows the reload path.
			_bActivated = true;

			return base.OnElementActivate();
		}

		/// <summary>
		/// Leaving the page in either direction sends the entire DataSet back through UpdatePRData.
		/// </summary>
		public override bool OnElementDeactivate(ElementDeactivationDirection eDirection)
		{
			if (this.PreviewMode == false)
			{
				UpdatePRData();
			}
			return base.OnElementDeactivate(eDirection);
		}

		/// <summary>
		/// Does nothing when data is already loaded; otherwise DoGetPRData runs in an STA worker
		/// while a wait dialog with the load message is shown.
		/// </summary>
		private void GetPRData()
		{
			if (this._prData == null)
			{
				WaitProgress.ShowDialog(new WorkerDelegate(this.DoGetPRData), TextService.GetText("//TextResources/EmployeesPage/DataLoadMessage"), System.Threading.ApartmentState.STA);
			}
		}

		/// <summary>
		/// When the service returns nothing or lacks the "PRData" key, _prData stays null and
		/// ConnectGridToDataSource later binds nothing.
		/// </summary>
		private void DoGetPRData(Object sender, WorkerEventArgs args)
		{
			ServiceProxy service = new ServiceProxy(SharedStaticHelpers.GetAccountingConnection(this.WorkingSetReference()), this.MessageBoxCaption);

			Hashtable dataRequested = service.ExecuteAndReturn("PR_Entity_Commands:GetAllEmployeeData", new string[] { "PRData" });
			if ((dataRequested != null) && (dataRequested.Contains("PRData")))
			{
				_prData = (DataSet) dataRequested["PRData"];
			}
		}

		/// <summary>
		/// Runs DoUpdatePRData in an STA worker behind a modal wait dialog, whether or not anything
		/// changed.
		/// </summary>
		private void UpdatePRData()
		{
			WaitProgress.ShowDialog(new WorkerDelegate(this.DoUpdatePRData), TextService.GetText("//TextResources/EmployeesPage/DataUpdateMessage"), System.Threading.ApartmentState.STA);
		}

		private void DoUpdatePRData(Object sender, WorkerEventArgs args)
		{
			// Sends nothing if the data was never loaded.
			if (_prData != null)
			{
				ServiceProxy service = new ServiceProxy(SharedStaticHelpers.GetAccountingConnection(this.WorkingSetReference()), this.MessageBoxCaption);

				Hashtable dataToPass	= new Hashtable();
				dataToPass.Add("PRData", _prData);
				
				service.Execute("PR_Entity_Commands:UpdateAllEmployeeData", dataToPass);
			}
		}

		#region Grid-related
		/// <summary>
		/// Deal with connecting the grid to the source of data
		/// </summary>
		private void ConnectGridToDataSource()
		{
			// Without the PREmployee table the grid keeps its previous source.
			if (_prData != null && _prData.Tables.Contains("PREmployee"))
			{
				DataTable dtEmployees = _prData.Tables["PREmployee"];
				// The view wraps the table so the three ID columns sort with SectionedComparer;
				// other columns keep the view's default comparison, and sorting is started by
				// double-click.
				SortableDataView dvEmployees = new SortableDataView(new DataView(dtEmployees));

				dvEmployees.SetComparer(this.EMPID_GridBoundColumn_for__employeeGrid.MappingName, new SectionedComparer());
				dvEmployees.SetComparer(this.EGID_GridBoundColumn_for__employeeGrid.MappingName, new SectionedComparer());
				dvEmployees.SetComparer(this.EPAY_GridBoundColumn_for__employeeGrid.MappingName, new SectionedComparer());

				this._employeeGrid.DataSource = dvEmployees;
			}
		}
		#endregion    // Grid-related

		/// <summary>
		/// Reloads the cached providers after new data is fetched, so the combo lists are rebuilt
		/// together with the grid.
		/// </summary>
		private void RefreshComboDataProviders()
		{
			PRStateProvider.Requery();
			PRLocalProvider.Requery();
			PRPayIDProvider.Requery();
			PRPayGroupProvider.Requery();
		}

		#region Properties

		/// <summary>
		/// Each provider property fetches its provider from DataProviders on first access and
		/// returns the cached one afterwards; the constructor reads all six.
		/// </summary>
		private IListDataProvider PRStateProvider
		{
            get
            {
				if (_prStateProvider == null)
					_prStateProvider = DataProviders.PRStateTaxGroupComboDropGridDataProvider;

				return _prStateProvider;
            }
		}

		private IListDataProvider PRLocalProvider
		{
            get
            {
				if (_prLocalProvider == null)
					_prLocalProvider = DataProviders.PRLocalTaxGroupComboDropGridDataProvider;

				return _prLocalProvider;
            }
		}

		private IListDataProvider PRPayIDProvider
		{
            get
            {
				if (_prPayIDProvider == null)
					_prPayIDProvider = DataProviders.PRPayIDComboDropGridDataProvider;

				return _prPayIDProvider;
            }
		}

		private IListDataProvider PRPayGroupProvider
		{
            get
            {
				if (_prPayGroupProvider == null)
					_prPayGroupProvider = DataProviders.PRPayGroupDropGridDataProvider;

				return _prPayGroupProvider;
            }
		}

		private IListDataProvider PRFederalTaxStatusProvider
		{
            get
            {
				if (_prFederalTaxStatusProvider == null)
					_prFederalTaxStatusProvider = DataProviders.FederalTaxStatusDropGridDataProvider;

				return _prFederalTaxStatusProvider;
            }
		}

		private IListDataProvider PREICTaxStatusProvider
		{
            get
            {
				if (_prEICTaxStatusProvider == null)
					_prEICTaxStatusProvider = DataProviders.EICTaxStatusDropGridDataProvider;

				return _prEICTaxStatusProvider;
            }
		}

		/// <summary>
		/// Remove and set the display of these columns depending upon the locale
		/// </summary>
		private void AdjustColumnsForCulture()
		{
			// Matched by exact culture name: "en-AU" gets the Australian layout and "en-CA" the
			// Canadian one, while any other name, such as "en-US" or "fr-CA", keeps the default
			// layout.
			if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.Equals("en-AU"))
			{
				// Set WITHOLDING TAX COLUMN to "%77" for Australia.
				RemoveUSOnlyColumns();
				// Australia drops the US-only columns, the SIN column and both workers' comp
				// columns, keeps EGID, and relabels three headers. EnforceRequiredFields finds
				// columns by header text, so the relabel happens before any lookup.
				RemoveCanadaOnlyColumns();
				_employeeGrid.GridBoundColumns.Remove(EWCST_GridBoundColumn_for__employeeGrid);
				_employeeGrid.GridBoundColumns.Remove(EWCCD_GridBoundColumn_for__employeeGrid);
				EFSTAT_GridBoundColumn_for__employeeGrid.HeaderText = "%77";
				EPEX_GridBoundColumn_for__employeeGrid.HeaderText = "Dependants";
				EUSEEMP_GridBoundColumn_for__employeeGrid.HeaderText = "Use Employee Work %53I";
				UpdateColumnHelpIdsForAustralia();
			}
			else if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.Equals("en-CA"))
			{
				// Canada keeps ESIN and the workers' comp columns, but drops EGID and the EFSTAT
				// and EPEX columns.
				RemoveUSOnlyColumns();
				RemoveAustraliaOnlyColumns();
				// Remove EFSTAT and EPEX columns for Canada.
				_employeeGrid.GridBoundColumns.Remove(EFSTAT_GridBoundColumn_for__employeeGrid);
				_employeeGrid.GridBoundColumns.Remove(EPEX_GridBoundColumn_for__employeeGrid);
				EUSEEMP_GridBoundColumn_for__employeeGrid.HeaderText = "Use Employee Work %53I";
				UpdateColumnHelpIdsForCanada();
			}
			else
			{
				// The default layout keeps the US columns and removes EGID and ESIN.
				RemoveAustraliaOnlyColumns();
				RemoveCanadaOnlyColumns();
			}
		}

		/// <summary>
		/// For Canada and Australia
		/// </summary>
		private void RemoveUSOnlyColumns()
		{
			// These columns are gone from the grid, so EnforceRequiredFields no longer checks ESSN
			// outside the default layout.
			_employeeGrid.GridBoundColumns.Remove(ESSN_GridBoundColumn_for__employeeGrid);
			_employeeGrid.GridBoundColumns.Remove(ERES3_GridBoundColumn_for__employeeGrid);
			_employeeGrid.GridBoundColumns.Remove(EWORK3_GridBoundColumn_for__employeeGrid);
			_employeeGrid.GridBoundColumns.Remove(EEICST_GridBoundColumn_for__employeeGrid);
			_employeeGrid.GridBoundColumns.Remove(EPEN_GridBoundColumn_for__employeeGrid);
		}

		/// <summary>
		/// For the United States and Australia, we need to hide the Social Insurance Number column.
		/// </summary>
		private void RemoveCanadaOnlyColumns()
		{
			// Removes the ESIN column from the grid.
			_employeeGrid.GridBoundColumns.Remove(ESIN_GridBoundColumn_for__employeeGrid);
		}

		/// <summary>
		/// For the United States and Canada.
		/// </summary>
		private void RemoveAustraliaOnlyColumns()
		{
			// Removes the EGID column from the grid.
			_employeeGrid.GridBoundColumns.Remove(EGID_GridBoundColumn_for__employeeGrid);
		}

		/// <summary>
		/// Called when running in the Australian locale
		/// </summary>
		private void UpdateColumnHelpIdsForAustralia()
		{
			// Points six column help entries at the Australian topics in place of the ones set in
			// InitializeComponent.
			ERES2_ColumnHelp.HelpPage = "employee\\entry_info_tab_employee_setup_window.htm#89_303";
			EWORK2_ColumnHelp.HelpPage = "employee\\entry_info_tab_employee_setup_window.htm#89_304";
			EUSEEMP_ColumnHelp.HelpPage = "employee\\entry_info_tab_employee_setup_window.htm#89_308";
			EFSTAT_ColumnHelp.HelpPage = "employee\\entry_info_tab_employee_setup_window.htm#89_309";
			EPEX_ColumnHelp.HelpPage = "employee\\entry_info_tab_employee_setup_window.htm#89_311";
			EPAY_ColumnHelp.HelpPage = "employee\\entry_info_tab_employee_setup_window.htm#89_324";
		}

		/// <summary>
		/// Called when running in the Canadian locale
		/// </summary>
		private void UpdateColumnHelpIdsForCanada()
		{
			// Points six column help entries at the Canadian topics, including both workers' comp
			// columns that this layout keeps.
			ERES2_ColumnHelp.HelpPage = "employee\\entry_info_tab_employee_setup_window.htm#89_503";
			EWORK2_ColumnHelp.HelpPage = "employee\\entry_info_tab_employee_setup_window.htm#89_504";
			EUSEEMP_ColumnHelp.HelpPage = "employee\\entry_info_tab_employee_setup_window.htm#89_538";
			EWCST_ColumnHelp.HelpPage = "employee\\entry_info_tab_employee_setup_window.htm#89_507";
			EWCCD_ColumnHelp.HelpPage = "employee\\entry_info_tab_employee_setup_window.htm#89_508";
			EPAY_ColumnHelp.HelpPage = "employee\\entry_info_tab_employee_setup_window.htm#89_524";
 		}

		/// <summary>
		/// Created on first use and cleared at the start of each RowsDeleting, so it only ever
		/// holds the IDs from the latest deletion.
		/// </summary>
		private StringCollection DeletedEmployees
		{
			get
			{
				if (_deletedEmployeesCollection == null)
				{
					_deletedEmployeesCollection = new StringCollection();
				}
				return _deletedEmployeesCollection;
			}
		}

		/// <summary>
		/// Six mapping names; FIRSTNAME is in the organizer's RequiredColumns but not here, so this
		/// check does not block an empty first name.
		/// </summary>
		private StringCollection RequiredFields
		{
			get
			{
				if (_requiredFields == null)
				{
					_requiredFields = new StringCollection();
					_requiredFields.AddRange(new string[]{EMPID_GridBoundColumn_for__employeeGrid.MappingName,
															 LASTNAME_GridBoundColumn_for__employeeGrid.MappingName,
															 ESSN_GridBoundColumn_for__employeeGrid.MappingName,
															 EPGID_GridBoundColumn_for__employeeGrid.MappingName,
															 EWORK2_GridBoundColumn_for__employeeGrid.MappingName,
															 EFSTAT_GridBoundColumn_for__employeeGrid.MappingName});
				}
				return _requiredFields;
			}
		}

		/// <summary>
		/// Checks only while the binder is editing, and only columns still in the grid, so required
		/// columns removed for the culture are skipped. Throwing a GridRowColumnException stops the
		/// row from being committed and reports the cell at that row and column.
		/// </summary>
		private void EnforceRequiredFields( GridRowEventArgs e )
		{
			if( _employeeGrid.Binder.IsEditing )
			{
				//run through the grid columns looking for required fields.
				foreach (GridBoundColumn gridBoundColumn in _employeeGrid.GridBoundColumns)
				{
					// Walking the grid's columns and testing membership keeps the check limited to
					// the columns currently shown.
					if (RequiredFields.Contains(gridBoundColumn.MappingName))          
					{
						// The cell is located by row index and by the column index found from the
						// header text.
						GridStyleInfo styleInfo = _employeeGrid.Model[e.RowIndex, GridUtility.GetColumnIndex(_employeeGrid, gridBoundColumn.HeaderText)];

						//if the column is required and its value is still empty, stop the cell's commit process.
						if (gridBoundColumn.MappingName == ESSN_GridBoundColumn_for__employeeGrid.MappingName)  //need to protect against non-string condition in cell value (number)
						{
							// The SSN value may arrive as a number, so it is rejected when it is
							// empty or converts to zero; for example "000000000" converts to 0 and
							// is refused, while "123456789" passes.
							if (styleInfo.CellValue.ToString().Length == 0 || Convert.ToInt32(styleInfo.CellValue) == 0)
							{
								throw new GridRowColumnException(e.RowIndex, GridUtility.GetColumnIndex(_employeeGrid, gridBoundColumn.HeaderText), "This is a required entry.", RowColumnException.MessageType.SaveToDataBase);
							}
						}
						else if (styleInfo.CellValue.ToString().Length == 0)
						{
							throw new GridRowColumnException(e.RowIndex, GridUtility.GetColumnIndex(_employeeGrid, gridBoundColumn.HeaderText), "This is a required entry.", RowColumnException.MessageType.SaveToDataBase);
						}
					}
				}
			}
		}

		/// <summary>
		/// Leaving edit mode ends the current row's edit, so the next new row will open the details
		/// dialog again.
		/// </summary>
		private void Binder_EditModeChanged(object sender, EventArgs e)
		{
			if (!_employeeGrid.Binder.IsEditing)
				_bAlreadySeenDetails = false;
		}

		private void EmployeeDetailsClicked(object sender, EventArgs e)
		{
			ShowEmployeeDetails();
		}

		/// <summary>
		/// Returns Cancel only when there is no current cell. It returns OK when the dialog is
		/// never shown (empty ID, no details data or no bound row); otherwise it returns the
		/// dialog's own result, which OnGridRowLeave uses to decide whether to cancel.
		/// </summary>
		private DialogResult ShowEmployeeDetails()
		{
			if (!_employeeGrid.CurrentCell.HasCurrentCell)
			{
				MessageBox.Show("Please select a valid row from the table above.");
				return DialogResult.Cancel;
			}

			DialogResult result = DialogResult.OK;
			// The employee ID is read from the current row's EMPID cell, found by its header text.
			string strEmployeeId = _employeeGrid[_employeeGrid.CurrentCell.RowIndex, GridUtility.GetColumnIndex(_employeeGrid, this.EMPID_GridBoundColumn_for__employeeGrid.HeaderText)].CellValue.ToString();
			if (strEmployeeId.Length > 0)
			{
				// Get the detail data
				DataSet detailsData = PrepareEmployeeDetailsData(strEmployeeId);	
				// Null when the details service call returned nothing, in which case no dialog is
				// shown.
				if (detailsData != null)
				{
					// Get the current row
					CurrencyManager cmEmployee = (CurrencyManager) this._employeeGrid.BindingContext[_employeeGrid.DataSource, _employeeGrid.DataMember];
					// The binder's current position indexes the bound list, giving the DataRow
					// that is passed to the dialog together with the working set and the details
					// data.
					DataRowView drvCurrentRow = (cmEmployee.List[_employeeGrid.Binder.CurrentPosition] as DataRowView);
					if (drvCurrentRow != null)
					{
						EmployeeDetailsWizardDialog empDlg = new EmployeeDetailsWizardDialog(drvCurrentRow.Row, this._workingSet, detailsData);
					
						try
						{
							// display the employee details modal dialog
							result = empDlg.ShowDialog();

							// Recorded whether the dialog was accepted or cancelled, so leaving
							// this row does not reopen it during the same edit.
							_bAlreadySeenDetails = true;

							// Only an OK result merges the dialog's changes into the four child
							// tables of _prData.
							if (result == DialogResult.OK)
							{
								SyncEmployeeDetailsData(strEmployeeId, detailsData);
							}
						}
						finally 
						{
							// The dialog is disposed and focus returns to the grid even if showing
							// or merging throws.
							empDlg.Dispose();
							this._employeeGrid.Focus();
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Required fields are enforced first; if one is missing, the thrown exception stops the
		/// row leave before the details dialog can open.
		/// </summary>
		private void OnGridRowLeave(object sender, GridRowEventArgs e)
		{
			//If the user clicks thru the tabs without specifying the required values in
			//the grid then do not allow the operation.
			EnforceRequiredFields(e);

			//Get the value in the employee grid in the current row.
			string strEmployeeId = _employeeGrid[_employeeGrid.CurrentCell.RowIndex, GridUtility.GetColumnIndex(_employeeGrid, this.EMPID_GridBoundColumn_for__employeeGrid.HeaderText)].CellValue.ToString();

			// Only a newly added row gets the dialog, and not while a paste is running or when it
			// was already shown for this edit; cancelling the dialog cancels the row leave.
			if (e.IsAddNew && this._cutCopyPasteAgent.IsPasting == false && _bAlreadySeenDetails == false)
			{
				DialogResult result = ShowEmployeeDetails();

				if (result == DialogResult.Cancel)
					e.Cancel = true;											
			}

		}

		/// <summary>
		/// Refreshes the Details button after a mouse click may have changed the selection.
		/// </summary>
		private void GridMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			EnableEmployeeDetails();
		}

		/// <summary>
		/// Refreshes the Details button whenever the current cell moves.
		/// </summary>
		private void GridCurrentCellMoved(object sender, GridCurrentCellMovedEventArgs e)
		{
			EnableEmployeeDetails();
		}

		/// <summary>
		/// The button is enabled only for a real current cell that is not the append row and whose
		/// index differs from the model's RowCount. The selection must also be a whole row, a whole
		/// column or nothing, so dragging across a block of cells disables it.
		/// </summary>
		private void EnableEmployeeDetails()
		{
			GridSelectionState gridCheckState = GridUtility.CheckState(_employeeGrid);
			bool bEnable = _employeeGrid.CurrentCell.HasCurrentCell && !(_employeeGrid.Binder.IsAppendRow) && !(_employeeGrid.CurrentCell.RowIndex == _employeeGrid.Model.RowCount);
			if (bEnable)
			{
				bEnable = (gridCheckState == GridSelectionState.RowSelected ||
					gridCheckState == GridSelectionState.ColumnSelected ||
					gridCheckState == GridSelectionState.NoSelection);
			}
			
			_employeeDetailsButton.Enabled = bEnable;
		}

		/// <summary>
		/// The Hashtable passed to the worker carries the result back; if the worker stored
		/// nothing, the indexer yields null and the method returns null.
		/// </summary>
		private DataSet PrepareEmployeeDetailsData(string strEmployeeId)
		{
			Hashtable internalHashtable = new Hashtable();
			WaitProgress.ShowDialog(new WorkerDelegate(this.DoPrepareEmployeeDetailsData), new object[]{strEmployeeId, internalHashtable}, TextService.GetText("//TextResources/EmployeesPage/DataLoadMessage"), System.Threading.ApartmentState.STA);

			return (DataSet) internalHashtable["PREmployeeDetailsData"];
		}

		/// <summary>
		/// Parameters arrive as an object array holding the employee ID and then the result
		/// Hashtable, in that order.
		/// </summary>
		private void DoPrepareEmployeeDetailsData(Object sender, WorkerEventArgs args)
		{
			string strEmployeeId = ((object[])args.Parameters)[0].ToString();
			Hashtable htInternal = (Hashtable) ((object[])args.Parameters)[1];

			Hashtable dataToPass = new Hashtable();
			dataToPass.Add("@employeeID", strEmployeeId);
			// The current in-memory DataSet is sent along with the ID, so the details include
			// edits not yet saved.
			dataToPass.Add("PRData", _prData);

			ServiceProxy service = new ServiceProxy(SharedStaticHelpers.GetAccountingConnection(this.WorkingSetReference()), this.MessageBoxCaption);
			Hashtable dataRequested = service.ExecuteAndReturn("PR_Entity_Commands:PRGetEmployeeDetailsDataFromPRData", dataToPass, new string[] { "PREmployeeDetailsData" });
			if ((dataRequested != null) && (dataRequested.Contains("PREmployeeDetailsData")))
			{
				htInternal.Add("PREmployeeDetailsData", dataRequested["PREmployeeDetailsData"]);
			}	
		}


		/// <summary>
		/// Runs the merge in an STA worker behind the update wait dialog.
		/// </summary>
		private void SyncEmployeeDetailsData(string strEmployeeId, DataSet detailsData)
		{
			WaitProgress.ShowDialog(new WorkerDelegate(this.DoSyncEmployeeDetailsData), new object[]{strEmployeeId, detailsData}, TextService.GetText("//TextResources/EmployeesPage/DataUpdateMessage"), System.Threading.ApartmentState.STA);
		}

		/// <summary>
		/// Each child table is merged with its key column pair and its employee ID column, for
		/// example EPEMPID plus EPPAYID for pays.
		/// </summary>
		private void DoSyncEmployeeDetailsData(Object sender, WorkerEventArgs args)
		{
			string strEmployeeId = ((object[])args.Parameters)[0].ToString();
			DataSet detailsData = (DataSet) ((object[])args.Parameters)[1];

			SyncEmployeeDetailsTableToPRData(_prData, detailsData, "PREmployeePays", new string[]{ "EPEMPID", "EPPAYID" }, "EPEMPID", strEmployeeId);
			SyncEmployeeDetailsTableToPRData(_prData, detailsData, "PREmployeeDeductions", new string[]{ "EDEMPID", "EDDEDID" }, "EDEMPID", strEmployeeId);
			SyncEmployeeDetailsTableToPRData(_prData, detailsData, "PREmployeeFringes", new string[]{ "EFEMPID", "EFFRGID" }, "EFEMPID", strEmployeeId);
			SyncEmployeeDetailsTableToPRData(_prData, detailsData, "PREmployeeStates", new string[]{ "EMPID2", "E2WORK2" }, "EMPID2", strEmployeeId);
		}

		/// <summary>
		/// Merges one details table into the same-named table of prData according to each details
		/// row's state. An Added row that has _ORIGINAL key values updates its existing target row,
		/// and one without them is added; Modified rows update and Deleted rows delete, while
		/// Unchanged rows are skipped. Nothing happens unless both tables exist and at least one
		/// key is given.
		/// </summary>
		private void SyncEmployeeDetailsTableToPRData(DataSet prData, DataSet detailsData, string strTableName, string[] keyFields, string strEMPIDCol, string strEmployeeId)
		{
			if (prData != null && detailsData != null && prData.Tables.Contains(strTableName) && detailsData.Tables.Contains(strTableName) && keyFields.Length > 0)
			{
				DataTable dtDetails = detailsData.Tables[strTableName];
				DataTable dt = prData.Tables[strTableName];

				if (dtDetails != null && dt != null)
				{
					// iterate through rows updating/adding/deleting the rows in the table
					foreach (DataRow row in dtDetails.Rows)
					{
						switch (row.RowState)
						{
							case DataRowState.Added :
								if (RowHasOriginalValues(row, keyFields))
								{
									// this has originals values - so it must exist in the source data
									UpdateRow(dt, row, keyFields);
								}
								else
								{
									// new
									AddRow(dt, row);
								}
								break;
							case DataRowState.Modified :
								UpdateRow(dt, row, keyFields);
								break;
							case DataRowState.Deleted :
								DeleteRow(dt, row, keyFields);
								break;
						}
					}

					// See if the details data contains any rows 
					// that have been deleted at the source
					DataRow[] addedRows = dt.Select(String.Format("{0}='{1}'", strEMPIDCol, strEmployeeId.Replace("'", "''")), String.Format("{0} ASC", strEMPIDCol), DataViewRowState.Added);
					if (addedRows != null)
					{
						// Walks backward through the snapshot array while removing rows from the
						// table.
						for (int i = addedRows.Length - 1; i >= 0; i--)
						{
							DataRow srcRow = addedRows[i];

							// Matches on current key values. Select on the details table skips
							// deleted rows, so a target row whose partner was deleted in the
							// dialog finds no match; deleting an Added row removes it from the
							// table outright.
							string strFilter = BuildWhereClause(srcRow, keyFields, false);
							DataRow[] targetRows = dtDetails.Select(strFilter);
							if (targetRows.Length == 0)
							{
								srcRow.Delete();
							}
						}
					}
				}
			}
		}

		#region Sync-related
		/// <summary>
		/// True as soon as any key has a non-empty _ORIGINAL column. For keys EPEMPID and EPPAYID
		/// it checks EPEMPID_ORIGINAL, then EPPAYID_ORIGINAL, and a table without these columns
		/// yields false.
		/// </summary>
		private bool RowHasOriginalValues(DataRow row, string[] keyFields)
		{
			bool bRowHasOriginalValues = false;
			foreach (string key in keyFields)
			{
				string oKey = key + ORIGINAL_SUFFIX;
				if (row.Table.Columns.Contains(oKey) && 
					row[oKey] != System.DBNull.Value &&
					row[oKey] != null &&
					row[oKey].ToString() != string.Empty)
				{
					// found one
					bRowHasOriginalValues = true;
					break;
				}
			}

			return bRowHasOriginalValues;
		}

		/// <summary>
		/// Builds an AND filter that always uses the plain key names, with values read from the
		/// _ORIGINAL columns when requested. For example, originals E1 and SAL give "EPEMPID='E1'
		/// and EPPAYID='SAL'". Deleted rows read their Original version because their current
		/// values cannot be read.
		/// </summary>
		private string BuildWhereClause(DataRow row, string[] keyFields, bool bUseOriginalValues)
		{
			System.Text.StringBuilder where = new System.Text.StringBuilder();

			int index = 0;
			foreach (string key in keyFields)
			{
				string keyField = key;
				if (bUseOriginalValues)
				{
					keyField = keyField + ORIGINAL_SUFFIX;
				}

				if (index > 0)
				{
					where.Append(" and ");
				}

				where.AppendFormat("{0}='{1}'", key, row[keyField, row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Default].ToString().Replace("'", "''"));

				index ++;
			}

			return where.ToString();
		}

		/// <summary>
		/// Locates the target row by the details row's original key values and changes it only when
		/// exactly one row matches, so zero or several matches leave the table unchanged.
		/// </summary>
		private void UpdateRow(DataTable dt, DataRow row, string[] keyFields)
		{
			// select the row
			string strFilter = BuildWhereClause(row, keyFields, true);
			DataRow[] rows = dt.Select(strFilter);

			if (rows.Length == 1)
			{
				// move the data
				DataRow targetRow = rows[0];

				targetRow.BeginEdit();
				try
				{
					foreach (DataColumn column in dt.Columns)
					{
						// Only columns present in both tables and holding different values are
						// copied, so extra details columns such as the _ORIGINAL ones are ignored.
						// An exception stops the remaining copies, but EndEdit still commits what
						// was copied.
						if (row.Table.Columns.Contains(column.ColumnName) && !Object.Equals(targetRow[column], row[column.ColumnName]))
						{
							targetRow[column] = row[column.ColumnName];
						}
					}
				}
				catch
				{
					// unable to move data
				}
				targetRow.EndEdit();
			}
		}

		/// <summary>
		/// Copies every same-named column into a fresh row and appends it; a copy failure leaves
		/// the rest of the columns at their defaults, and the row is still added.
		/// </summary>
		private void AddRow(DataTable dt, DataRow row)
		{
			// create new row and fill it
			DataRow newRow = dt.NewRow();
			newRow.BeginEdit();
			try
			{
				foreach (DataColumn column in dt.Columns)
				{
					if (row.Table.Columns.Contains(column.ColumnName) && !Object.Equals(newRow[column], row[column.ColumnName]))
					{
						newRow[column] = row[column.ColumnName];
					}
				}
			}
			catch
			{
				// unable to move data
			}
			newRow.EndEdit();
			dt.Rows.Add(newRow);
		}

		/// <summary>
		/// Removes the single target row matching the original key values; when none or several
		/// match, nothing is deleted.
		/// </summary>
		private void DeleteRow(DataTable dt, DataRow row, string[] keyFields)
		{
			// select the row
			string strFilter = BuildWhereClause(row, keyFields, true);
			DataRow[] rows = dt.Select(strFilter);

			if (rows.Length == 1)
			{
				rows[0].Delete();
			}
		}
		#endregion    // Sync-related

		/// <summary>
		/// Runs before the rows are removed so the EMPID of each row from From through To,
		/// inclusive, can still be read.
		/// </summary>
		private void OnGridRowsDeleting(object sender, GridRowRangeEventArgs e)
		{
			DeletedEmployees.Clear();
			int iEMPIDIndex = GridUtility.GetColumnIndex(_employeeGrid, this.EMPID_GridBoundColumn_for__employeeGrid.HeaderText);
			for (int i = e.From; i <= e.To; i++)
			{
				DeletedEmployees.Add(this._employeeGrid[i, iEMPIDIndex].CellValue.ToString());
			}
		}

		/// <summary>
		/// Removes all pay, deduction, fringe and state rows for each captured ID from the
		/// in-memory data, which is saved when the page is left.
		/// </summary>
		private void OnGridRowsDeleted(object sender, GridRowRangeEventArgs e)
		{
			foreach (string empID in DeletedEmployees)
			{
				DeleteEmployeeDetails(_prData.Tables["PREmployeePays"], "EPEMPID", empID);
				DeleteEmployeeDetails(_prData.Tables["PREmployeeDeductions"], "EDEMPID", empID);
				DeleteEmployeeDetails(_prData.Tables["PREmployeeFringes"], "EFEMPID", empID);
				DeleteEmployeeDetails(_prData.Tables["PREmployeeStates"], "EMPID2", empID);
			}
		}

		/// <summary>
		/// Deletes every row whose employee column equals the ID, escaping quotes and walking
		/// backward through the matches.
		/// </summary>
		private void DeleteEmployeeDetails(DataTable dt, string employeeIdColumn, string employeeId)
		{
			DataRow[] rows = dt.Select(String.Format("{0}='{1}'", employeeIdColumn, employeeId.Replace("'", "''")));
			if (rows != null)
			{
				for (int i = rows.Length -1; i >= 0; i--)
				{
					DataRow row = rows[i];
					row.Delete();
				}
			}
		}
		#endregion    // Properties
	}
	#endregion
}

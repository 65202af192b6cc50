/*
 * A user control that shows employee state rows from a DataTable in a bound Syncfusion grid, with
 * read-only ID, name and work columns and editable numeric hours, days and weeks columns. The
 * constructor builds the designer components and registers the NumericEdit cell model those
 * editable columns use. Initialize runs once with a non-null table. It places help, controls, the
 * extender and the settings coordinator in the shared working set, activates the control
 * initialization agent, binds the grid, and then activates the agent organizer. Assigning
 * EmployeeStatesTable after that rebinds the grid.
 */
using System;
using System.Windows.Forms;
using Sage.Windows.Forms.AOF;
using Syncfusion.Windows.Forms.Grid;
using System.Data;
using Sage.AOF;

namespace Sage.Windows.Forms.CRE.Payroll.Employees
{
    public partial class EmployeeTimeWorkedGrid : System.Windows.Forms.UserControl
    {
        public EmployeeTimeWorkedGrid()
        {
            // Must come first, because the grid and its Model only exist after this call and the
            // registration below dereferences them.
            InitializeComponent();

            // Register NumericEdit grid cell model for Syncfusion grid - unregistered CellModel exception.
            this._employeeTimeWorkedGrid.Model.CellModels.Add("NumericEdit", new NumericEditCellModel(this._employeeTimeWorkedGrid.Model));
        }

        /// <summary>
        /// Later calls, or a null table, do nothing. Because _bInitialized is set only at the end,
        /// a call with null leaves the control free to be initialized later.
        /// </summary>
        public void Initialize(DataTable employeeStatesTable, SettingsCoordinator settingsCoordinator)
        {
            if (!this._bInitialized && employeeStatesTable != null)
            {
                // Set through the property while _bInitialized is still false, so the setter only
                // stores the table and binding waits until the agents are prepared below.
                this.EmployeeStatesTable = employeeStatesTable;

                ConfigureGridHelpForCurrentCulture();
                // Keys are the string names the designer gave the agents, such as
                // "EmployeeTimeWorkedGridHelp", so agents that look up those names get these
                // objects.
                this._workingSet.AddValue(this._gridFacilitiesAgent.GridHelp, this._gridHelp);
                this._workingSet.AddValue(this._controlInitializationAgent.ControlContainer, this.Controls);
                this._workingSet.AddValue(this._controlInitializationAgent.ControlExtender, this._agentControlExtender);
                this._workingSet.SetValue(this._gridAgentOrganizer.SettingsCoordinatorName, settingsCoordinator);
                // Replaces the designer's placeholder table name "EmployeeStates" with the real
                // table's name.
                this._agentControlExtender.SetTableName(this._employeeTimeWorkedGrid, this.EmployeeStatesTable.TableName);
                this._agentControlExtender.UseDataTable(this.EmployeeStatesTable);
                this._gridAgentOrganizer.workingSet = this._workingSet;
                this._controlInitializationAgent.Activate(this._workingSet);

                ConnectGridToDataSource();
                // The designer sets DelayActivation to true, so the seven agents in the
                // organizer's ActivationPipeline are activated here, after the grid has a data
                // source.
                this._gridAgentOrganizer.Activate();
                this._bInitialized = true;
            }
        }

        private void ConfigureGridHelpForCurrentCulture()
        {
            // Compares the culture name exactly. Names such as "en-US" or "fr-CA" leave MajorID
            // unchanged.
            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.Equals("en-CA"))
            {
                foreach (ColumnHelp colHelp in this._gridHelp.ColumnHelp)
                {
                    colHelp.MajorID = 91;
                }
            }
        }

        private void ConnectGridToDataSource()
        {
            // Each call builds a new view over the current table and replaces the grid's previous
            // data source.
            SortableDataView employeeStatesView = new SortableDataView(new DataView(EmployeeStatesTable));
            // AllowNew is false, so the grid offers no new-row line.
            employeeStatesView.UnderlyingDataView.AllowNew = false;
            // Only the EMPID2 column sorts with SectionedComparer. Other columns keep the view's
            // default comparison.
            employeeStatesView.SetComparer(EMPID2_GridBoundColumn_for__employeeTimeWorkedGrid.MappingName,
                                           new Sage.Business.AOF.SectionedComparer());
            this._employeeTimeWorkedGrid.DataSource = employeeStatesView;
        }

        private bool _bInitialized = false;
        private DataTable _employeeStatesTable;
        private Syncfusion.Windows.Forms.Grid.GridDataBoundGrid _employeeTimeWorkedGrid;
        private Sage.Windows.Forms.AOF.GridFacilitiesAgent _gridFacilitiesAgent;
        private Sage.Windows.Forms.AOF.Design.GridAgentOrganizer _gridAgentOrganizer;
        private Sage.Windows.Forms.AOF.AgentControlExtender _agentControlExtender;
        private Sage.Windows.Forms.AOF.STO.ControlInitializationAgent _controlInitializationAgent;
        private Sage.Windows.Forms.AOF.GridColumnIndicatorsAgentSyncfusion _gridColumnIndicatorsAgent;
        private Sage.Windows.Forms.AOF.GridColumnSaverAgentSyncfusion _gridColumnSaverAgent;
        private Sage.Windows.Forms.AOF.GridCutCopyPasteAgentSyncfusion _gridCutCopyPasteAgent;
        private Sage.Windows.Forms.AOF.GridFreezeColumnAgentSyncfusion _gridFreezeColumnAgent;
        private Sage.Windows.Forms.AOF.GridHelp _gridHelp;
        private Sage.Windows.Forms.AOF.GridUndoAgent _gridUndoAgent;
        private Sage.Windows.Forms.AOF.GridValidationManagerAgentSyncfusion _gridValidationManagerAgent;
        private Sage.AOF.WorkingSet _workingSet;
        private Syncfusion.Windows.Forms.Grid.GridBoundColumn EMPID2_GridBoundColumn_for__employeeTimeWorkedGrid;
        private Syncfusion.Windows.Forms.Grid.GridBoundColumn E2WORK2_GridBoundColumn_for__employeeTimeWorkedGrid;
        private Syncfusion.Windows.Forms.Grid.GridBoundColumn E2QREGH_GridBoundColumn_for__employeeTimeWorkedGrid;
        private Syncfusion.Windows.Forms.Grid.GridBoundColumn E2QOTH_GridBoundColumn_for__employeeTimeWorkedGrid;
        private Syncfusion.Windows.Forms.Grid.GridBoundColumn E2QDAYS_GridBoundColumn_for__employeeTimeWorkedGrid;
        private Syncfusion.Windows.Forms.Grid.GridBoundColumn E2QWKS_GridBoundColumn_for__employeeTimeWorkedGrid;
        private Syncfusion.Windows.Forms.Grid.GridBoundColumn ENAME_GridBoundColumn_for__employeeTimeWorkedGrid;
        private Sage.Windows.Forms.AOF.ColumnHelp E2QREGH_ColumnHelp;
        private Sage.Windows.Forms.AOF.ColumnHelp E2QOTH_ColumnHelp;
        private Sage.Windows.Forms.AOF.ColumnHelp E2QDAYS_ColumnHelp;
        private Sage.Windows.Forms.AOF.ColumnHelp E2QWKS_ColumnHelp;
        private System.ComponentModel.IContainer components;

        public DataTable EmployeeStatesTable
        {
            get { return _employeeStatesTable; }
            // Before Initialize this only stores the table. Afterwards, every assignment rebinds
            // the grid, including assigning the same table again.
            set
            {
                this._employeeStatesTable = value;
                if (this._bInitialized)
                {
                    this.ConnectGridToDataSource();
                }
            }
        }

        /// <summary>
        /// Runs only when disposing is true. It releases the designer container, then the organizer
        /// and initialization agent directly, and then lets the base class dispose the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (this._gridAgentOrganizer != null)
                {
                    this._gridAgentOrganizer.Dispose();
                }
                if (this._controlInitializationAgent != null)
                {
                    this._controlInitializationAgent.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}

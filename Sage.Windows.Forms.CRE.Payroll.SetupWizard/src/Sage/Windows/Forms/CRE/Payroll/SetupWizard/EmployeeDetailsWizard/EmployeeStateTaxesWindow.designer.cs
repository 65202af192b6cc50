using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Sage.Windows.Forms.CRE.Payroll.Employees;
using System.Data;

namespace Sage.Windows.Forms.CRE.Payroll.SetupWizard.EmployeeDetailsWizard
{
    public class EmployeeStateTaxesWindow : EmployeeDetailsWindowBaseElement
    {
        private EmployeeStateTaxesGrid _employeeStateTaxesGrid;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        public EmployeeStateTaxesWindow( object oWorkingSet ) : base(oWorkingSet)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            Description = TextService.GetText("//TextResources/EmployeeDetailsSubWizard/EmployeeStateTaxesPage/Description");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._employeeStateTaxesGrid = new Sage.Windows.Forms.CRE.Payroll.Employees.EmployeeStateTaxesGrid();
            this.SuspendLayout();
            // 
            // _employeeStateTaxesGrid
            // 
            this._employeeStateTaxesGrid.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this._employeeStateTaxesGrid.Location = new System.Drawing.Point(0, 16);
            this._employeeStateTaxesGrid.Name = "_employeeStateTaxesGrid";
            this._employeeStateTaxesGrid.Size = new System.Drawing.Size(480, 304);
            this._employeeStateTaxesGrid.TabIndex = 0;
            // 
            // EmployeeStateTaxesWindow
            // 
            this.Controls.Add(this._employeeStateTaxesGrid);
            this.Name = "EmployeeStateTaxesWindow";
            this.Size = new System.Drawing.Size(480, 336);
            this.ResumeLayout(false);

        }
        #endregion

        #region Overrides

        /// <summary>
        /// Called when element is activated the first time.
        /// </summary>
        public override Boolean OnOneTimePreActivate()
        {
            if (EmployeeDetailsData != null && EmployeeDetailsData.Tables.Contains("PREmployeeStates"))
            {
                DataTable dtPREmployeeTaxes = EmployeeDetailsData.Tables["PREmployeeStates"];
                _employeeStateTaxesGrid.Initialize(EmployeeId, EmployeeRow, dtPREmployeeTaxes, SettingsCoordinator);
            }
            return base.OnOneTimePreActivate();
        }

        /// <summary>
        /// Called every time the element is going to get activated.
        /// </summary>
        public override Boolean OnElementActivate()
        {
            _employeeStateTaxesGrid.Focus();
            return base.OnElementActivate();
        }
        #endregion
    }
}

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Sage.Windows.Forms.CRE.Payroll.Employees;
using System.Data;

namespace Sage.Windows.Forms.CRE.Payroll.SetupWizard.EmployeeDetailsWizard
{
    public class EmployeeDeductionsWindow : EmployeeDetailsWindowBaseElement
    {
        private EmployeeDeductionsGrid _employeeDeductionsGrid;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        public EmployeeDeductionsWindow( object oWorkingSet ) : base(oWorkingSet)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            Description = TextService.GetText("//TextResources/EmployeeDetailsSubWizard/EmployeeDeductionsPage/Description");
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
            this._employeeDeductionsGrid = new Sage.Windows.Forms.CRE.Payroll.Employees.EmployeeDeductionsGrid();
            this.SuspendLayout();
            //
            // _employeeDeductionsGrid
            //
            this._employeeDeductionsGrid.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this._employeeDeductionsGrid.Location = new System.Drawing.Point(0, 8);
            this._employeeDeductionsGrid.Name = "_employeeDeductionsGrid";
            this._employeeDeductionsGrid.Size = new System.Drawing.Size(456, 304);
            this._employeeDeductionsGrid.TabIndex = 0;
            //
            // EmployeeDeductionsWindow
            //
            this.Controls.Add(this._employeeDeductionsGrid);
            this.Name = "EmployeeDeductionsWindow";
            this.Size = new System.Drawing.Size(456, 320);
            this.ResumeLayout(false);

        }
        #endregion

        #region Overrides

        /// <summary>
        /// Called when element is activated the first time.
        /// </summary>
        public override Boolean OnOneTimePreActivate()
        {
            if (EmployeeDetailsData != null && EmployeeDetailsData.Tables.Contains("PREmployeeDeductions"))
            {
                DataTable dtPREmployeeDeductions = EmployeeDetailsData.Tables["PREmployeeDeductions"];
                _employeeDeductionsGrid.Initialize(EmployeeId,dtPREmployeeDeductions, SettingsCoordinator);
            }
            return base.OnOneTimePreActivate();
        }

        /// <summary>
        /// Called every time the element is going to get activated.
        /// </summary>
        public override Boolean OnElementActivate()
        {
            _employeeDeductionsGrid.Focus();
            return base.OnElementActivate();
        }
        #endregion
    }
}

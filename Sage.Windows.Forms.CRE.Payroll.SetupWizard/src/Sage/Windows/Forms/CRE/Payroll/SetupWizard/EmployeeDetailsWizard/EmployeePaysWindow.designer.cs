using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Sage.Windows.Forms.CRE.Payroll.Employees;
using System.Data;

namespace Sage.Windows.Forms.CRE.Payroll.SetupWizard.EmployeeDetailsWizard
{
    public class EmployeePaysWindow : EmployeeDetailsWindowBaseElement
    {
        private EmployeePaysGrid _employeePaysGrid;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        public EmployeePaysWindow( object oWorkingSet ) : base(oWorkingSet)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            Description = TextService.GetText("//TextResources/EmployeeDetailsSubWizard/EmployeePaysPage/Description");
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
            this._employeePaysGrid = new Sage.Windows.Forms.CRE.Payroll.Employees.EmployeePaysGrid();
            this.SuspendLayout();
            //
            // _employeePaysGrid
            //
            this._employeePaysGrid.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this._employeePaysGrid.Location = new System.Drawing.Point(0, 16);
            this._employeePaysGrid.Name = "_employeePaysGrid";
            this._employeePaysGrid.Size = new System.Drawing.Size(400, 272);
            this._employeePaysGrid.TabIndex = 0;
            //
            // EmployeePaysWindow
            //
            this.Controls.Add(this._employeePaysGrid);
            this.Name = "EmployeePaysWindow";
            this.Size = new System.Drawing.Size(400, 312);
            this.ResumeLayout(false);

        }
        #endregion

        #region Overrides

        /// <summary>
        /// Called when element is activated the first time.
        /// </summary>
        public override Boolean OnOneTimePreActivate()
        {
            if (EmployeeDetailsData != null && EmployeeDetailsData.Tables.Contains("PREmployeePays"))
            {
                DataTable dtPREmployeePays = EmployeeDetailsData.Tables["PREmployeePays"];
                _employeePaysGrid.Initialize(EmployeeId,dtPREmployeePays, SettingsCoordinator);
            }
            return base.OnOneTimePreActivate();
        }

        /// <summary>
        /// Called every time the element is going to get activated.
        /// </summary>
        public override Boolean OnElementActivate()
        {
            _employeePaysGrid.Focus();
            return base.OnElementActivate();
        }
        #endregion
    }
}

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Sage.Windows.Forms.CRE.Payroll.Employees;
using System.Data;

namespace Sage.Windows.Forms.CRE.Payroll.SetupWizard.EmployeeDetailsWizard
{
    public class EmployeeFringesWindow : EmployeeDetailsWindowBaseElement
    {
        private EmployeeFringesGrid _employeeFringesGrid;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        public EmployeeFringesWindow( object oWorkingSet ) : base(oWorkingSet)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            Description = TextService.GetText("//TextResources/EmployeeDetailsSubWizard/EmployeeFringesPage/Description");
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
            this._employeeFringesGrid = new Sage.Windows.Forms.CRE.Payroll.Employees.EmployeeFringesGrid();
            this.SuspendLayout();
            //
            // _employeeFringesGrid
            //
            this._employeeFringesGrid.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this._employeeFringesGrid.Location = new System.Drawing.Point(0, 8);
            this._employeeFringesGrid.Name = "_employeeFringesGrid";
            this._employeeFringesGrid.Size = new System.Drawing.Size(456, 304);
            this._employeeFringesGrid.TabIndex = 0;
            //
            // EmployeeFringesWindow
            //
            this.Controls.Add(this._employeeFringesGrid);
            this.Name = "EmployeeFringesWindow";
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
            if (EmployeeDetailsData != null && EmployeeDetailsData.Tables.Contains("PREmployeeFringes"))
            {
                DataTable dtPREmployeeFringes = EmployeeDetailsData.Tables["PREmployeeFringes"];
                _employeeFringesGrid.Initialize(EmployeeId,dtPREmployeeFringes, SettingsCoordinator);
            }
            return base.OnOneTimePreActivate();
        }

        /// <summary>
        /// Called every time the element is going to get activated.
        /// </summary>
        public override Boolean OnElementActivate()
        {
            _employeeFringesGrid.Focus();
            return base.OnElementActivate();
        }
        #endregion
    }
}

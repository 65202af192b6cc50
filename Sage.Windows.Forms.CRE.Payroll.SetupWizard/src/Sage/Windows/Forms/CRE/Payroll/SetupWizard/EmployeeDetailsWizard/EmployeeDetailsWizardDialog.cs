using System;
using System.Data;
using System.Windows.Forms;
using Sage.AOF;
using Sage.Business.CRE;

namespace Sage.Windows.Forms.CRE.Payroll.SetupWizard.EmployeeDetailsWizard
{
    /// <summary>
    /// The modal Employee Details dialog: hosts the details sub-wizard for one employee and closes
    /// with OK when the host raises Close (Accept) and with Cancel when it raises Cancel.
    /// </summary>
    public class EmployeeDetailsWizardDialog : Form
    {
        private EmployeeDetailsWizardHostControl _hostControl;

        public EmployeeDetailsWizardDialog(DataRow employeeRow, WorkingSet sharedWorkingSet, DataSet employeeDetailsData)
        {
            _hostControl = new EmployeeDetailsWizardHostControl(employeeRow, sharedWorkingSet, employeeDetailsData);
            _hostControl.Dock = DockStyle.Fill;
            _hostControl.Close += new EventHandler(HostControl_Close);
            _hostControl.Cancel += new EventHandler(HostControl_Cancel);

            this.ClientSize = _hostControl.Size;
            this.Controls.Add(_hostControl);
            this.ShowInTaskbar = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = new FormattingService().ReplaceDescriptions("[28I] Details");
        }

        private void HostControl_Close(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void HostControl_Cancel(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}

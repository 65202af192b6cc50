using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Sage.Windows.Forms.CommonLayoutControls;
using Sage.Windows.Forms.Controls.WizardComponent;
using Sage.AOF;
using Sage.Formatting;
using Sage.Business.CRE;

namespace Sage.Windows.Forms.CRE.Payroll.SetupWizard.EmployeeDetailsWizard
{
    public class EmployeeDetailsWizardHostControl : System.Windows.Forms.UserControl
    {
        //values to place on the working set
        private WorkingSet                  _workingSet = new WorkingSet();
        private WorkingSet                  _sharedWorkingSet;
        private DataRow                     _employeeRow;
        private DataSet                     _employeeDetailsData;
        private SettingsCoordinator         _settingsCoordinator;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Sage.Windows.Forms.CommonLayoutControls.FrameLayoutControl _frameLayoutControl;
        private Sage.Windows.Forms.Controls.WizardComponent.WizardConfigurationComponent _wizardConfig;
        private Sage.Windows.Forms.Controls.WizardComponent.WizardElementProperties _employeePaysPage;
        private Sage.Windows.Forms.Controls.WizardComponent.WizardElementProperties _employeeDeductsPage;
        private Sage.Windows.Forms.Controls.WizardComponent.WizardElementProperties _employeeFringesPage;
        private Sage.Windows.Forms.Controls.WizardComponent.WizardElementProperties _employeeStateTaxPage;
        private System.ComponentModel.IContainer components;

        public EmployeeDetailsWizardHostControl()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        public EmployeeDetailsWizardHostControl(DataRow employeeRow, WorkingSet sharedWorkingSet, DataSet employeeDetailsData)
        {
            _sharedWorkingSet = sharedWorkingSet;
            _employeeRow = employeeRow;
            _employeeDetailsData = employeeDetailsData;
            ConfigureLocalWorkingSet();

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            _wizardConfig.CancelClicked += new FrameControlsCancelEventHandler(Wizard_CancelClicked);
            _wizardConfig.FinishClicked += new FrameControlsCancelEventHandler(Wizard_FinishClicked);
            _wizardConfig.UpdateFrameControlsStatus += new FrameControlsUpdateEventHandler(Wizard_UpdateFrameControlsStatus);

            _wizardConfig.ImageforLayoutImage = Sage.Business.CRE.AppDataServices.PresentationElements.ApplicationImage;

            _wizardConfig.FrameControls.AlternateTextForFinishButton = "&Accept";

            //Set up the Working Set we are going to use
            _wizardConfig.WorkingSetAsObjectReference = _workingSet;

            // Add the Token Replacer
            _wizardConfig.SetCustomTokenReplacer(new Sage.Business.CRE.FormattingService());

            if (_sharedWorkingSet != null && _employeeRow != null && _employeeDetailsData != null)
            {
                //Setup the Configuration file/elements
                _wizardConfig.InitializeElements();

                //Set the title
                _wizardConfig.ApplicationTitle = GetTitle();
            }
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
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EmployeeDetailsWizardHostControl));
            this._frameLayoutControl = new Sage.Windows.Forms.CommonLayoutControls.FrameLayoutControl();
            this._wizardConfig = new Sage.Windows.Forms.Controls.WizardComponent.WizardConfigurationComponent(this.components);
            this._employeePaysPage = new Sage.Windows.Forms.Controls.WizardComponent.WizardElementProperties();
            this._employeeDeductsPage = new Sage.Windows.Forms.Controls.WizardComponent.WizardElementProperties();
            this._employeeFringesPage = new Sage.Windows.Forms.Controls.WizardComponent.WizardElementProperties();
            this._employeeStateTaxPage = new Sage.Windows.Forms.Controls.WizardComponent.WizardElementProperties();
            ((System.ComponentModel.ISupportInitialize)(this._wizardConfig)).BeginInit();
            this.SuspendLayout();
            //
            // _frameLayoutControl
            //
            this._frameLayoutControl.AutoScroll = true;
            this._frameLayoutControl.AutoScrollMinSize = new System.Drawing.Size(700, 500);
            this._frameLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._frameLayoutControl.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this._frameLayoutControl.Location = new System.Drawing.Point(0, 0);
            this._frameLayoutControl.Name = "_frameLayoutControl";
            this._frameLayoutControl.ShowApplicationHeaderBar = true;
            this._frameLayoutControl.ShowContentDescriptionArea = true;
            this._frameLayoutControl.ShowFrameControlArea = true;
            this._frameLayoutControl.ShowImageArea = true;
            this._frameLayoutControl.ShowNavigationBar = true;
            this._frameLayoutControl.ShowNavigationImageArea = true;
            this._frameLayoutControl.ShowStatusBarArea = false;
            this._frameLayoutControl.Size = new System.Drawing.Size(700, 560);
            this._frameLayoutControl.StatusBarAreaControl = null;
            this._frameLayoutControl.TabIndex = 0;
            //
            // _wizardConfig
            //
            this._wizardConfig.AlwaysShowFirstPage = false;
            this._wizardConfig.ApplicationTitle = "<Employee Details>";
            this._wizardConfig.CurrentElementIndex = 0;
            this._wizardConfig.DelayInitialization = true;
            this._wizardConfig.ElementPropertyCollection.AddRange(new Sage.Windows.Forms.Controls.WizardComponent.WizardElementProperties[] {
																																					  this._employeePaysPage,
																																					  this._employeeDeductsPage,
																																					  this._employeeFringesPage,
																																					  this._employeeStateTaxPage});
            this._wizardConfig.ImageforLayoutImage = ((System.Drawing.Image)(resources.GetObject("_wizardConfig.ImageforLayoutImage")));
            this._wizardConfig.PreviewMode = false;
            this._wizardConfig.WizardCompleted = false;
            this._wizardConfig.WizardHost = this._frameLayoutControl;
            this._wizardConfig.WorkingSetAsObjectReference = null;
            //
            // _employeePaysPage
            //
            this._employeePaysPage.ActiveElement = Sage.Windows.Forms.Controls.WizardComponent.GlobalEnums.ActiveElementEnum.Yes;
            this._employeePaysPage.AssemblyName = "Sage.Windows.Forms.CRE.Payroll.SetupWizard.dll";
            this._employeePaysPage.ElementDescription = "";
            this._employeePaysPage.ElementFullClassName = "Sage.Windows.Forms.CRE.Payroll.SetupWizard.EmployeeDetailsWizard.EmployeePaysWindo" +
                "w";
            this._employeePaysPage.ElementTitle = "[28I] Pays";
            this._employeePaysPage.LinkText = "Pays";
            this._employeePaysPage.ParentLinkText = "Pays";
            this._employeePaysPage.SubLevelElement = false;
            //
            // _employeeDeductsPage
            //
            this._employeeDeductsPage.ActiveElement = Sage.Windows.Forms.Controls.WizardComponent.GlobalEnums.ActiveElementEnum.Yes;
            this._employeeDeductsPage.AssemblyName = "Sage.Windows.Forms.CRE.Payroll.SetupWizard.dll";
            this._employeeDeductsPage.ElementDescription = "";
            this._employeeDeductsPage.ElementFullClassName = "Sage.Windows.Forms.CRE.Payroll.SetupWizard.EmployeeDetailsWizard.EmployeeDeductions" +
                "Window";
            this._employeeDeductsPage.ElementTitle = "[28I] Deductions";
            this._employeeDeductsPage.LinkText = "Deductions";
            this._employeeDeductsPage.ParentLinkText = "Deductions";
            this._employeeDeductsPage.SubLevelElement = false;
            //
            // _employeeFringesPage
            //
            this._employeeFringesPage.ActiveElement = Sage.Windows.Forms.Controls.WizardComponent.GlobalEnums.ActiveElementEnum.Yes;
            this._employeeFringesPage.AssemblyName = "Sage.Windows.Forms.CRE.Payroll.SetupWizard.dll";
            this._employeeFringesPage.ElementDescription = "";
            this._employeeFringesPage.ElementFullClassName = "Sage.Windows.Forms.CRE.Payroll.SetupWizard.EmployeeDetailsWizard.EmployeeFringesWi" +
                "ndow";
            this._employeeFringesPage.ElementTitle = "[28I] Fringes";
            this._employeeFringesPage.LinkText = "Fringes";
            this._employeeFringesPage.ParentLinkText = "Fringes";
            this._employeeFringesPage.SubLevelElement = false;
            //
            // _employeeStateTaxPage
            //
            this._employeeStateTaxPage.ActiveElement = Sage.Windows.Forms.Controls.WizardComponent.GlobalEnums.ActiveElementEnum.Yes;
            this._employeeStateTaxPage.AssemblyName = "Sage.Windows.Forms.CRE.Payroll.SetupWizard.dll";
            this._employeeStateTaxPage.ElementDescription = "";
            this._employeeStateTaxPage.ElementFullClassName = "Sage.Windows.Forms.CRE.Payroll.SetupWizard.EmployeeDetailsWizard.EmployeeStateTaxes" +
                "Window";
            this._employeeStateTaxPage.ElementTitle = "[28I] [53IP]";
            this._employeeStateTaxPage.LinkText = "[53I] Taxes";
            this._employeeStateTaxPage.ParentLinkText = "[53I] Taxes";
            this._employeeStateTaxPage.SubLevelElement = false;
            //
            // EmployeeDetailsWizardHostControl
            //
            this.Controls.Add(this._frameLayoutControl);
            this.Name = "EmployeeDetailsWizardHostControl";
            this.Size = new System.Drawing.Size(700, 560);
            ((System.ComponentModel.ISupportInitialize)(this._wizardConfig)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Local events
        /// <summary>
        /// This event is raised when the Save Changes And Close button is clicked.
        /// </summary>
        public event EventHandler Close;

        /// <summary>
        /// This event is raised when the Cancel button is clicked.
        /// </summary>
        public event EventHandler Cancel;
        #endregion //Local Events


        private void Wizard_CancelClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //persist settings
            PersistSettings();

            //notify hosting control
            if (Cancel != null)
            {
                Cancel(this, EventArgs.Empty);
            }
        }


        /// <summary>
        /// Handles the wizard's FinishClicked event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        private void Wizard_FinishClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //persist settings
            PersistSettings();

            //notify hosting control
            if ( this.Close != null )
            {
                Close(this, EventArgs.Empty);
            }
        }

        #region Properties
        /// <summary>
        /// Lazy Initialization for _settingsCoordinator.
        /// </summary>
        private SettingsCoordinator SettingsCoordinator
        {
            get
            {
                if (_settingsCoordinator == null)
                {
                    _settingsCoordinator = new Sage.AOF.SettingsCoordinator();
                    _settingsCoordinator.BucketName = "PRSetupWizard_" + 
                        "EmployeeDetailsSubWizard";
                }
                return _settingsCoordinator;
            }
		}
        #endregion //Properties



        private void ConfigureLocalWorkingSet()
        {
            if (_employeeRow != null && _sharedWorkingSet != null)
            {
                _workingSet.AddValue(EmployeeDetailsWorkingSetKeys.EmployeeId, _employeeRow["EMPID"]);
                _workingSet.AddValue(EmployeeDetailsWorkingSetKeys.EmployeeRow, _employeeRow);

                _workingSet.AddValue(EmployeeDetailsWorkingSetKeys.SettingsCoordinator, SettingsCoordinator);
                _workingSet.AddValue(EmployeeDetailsWorkingSetKeys.EmployeeDetailsData, _employeeDetailsData);
                _workingSet.AddValue("TextService", _sharedWorkingSet.GetValue("TextService"));
            }
        }


        private void PersistSettings()
        {
            SettingsCoordinator.SaveSettings();
        }


        private string GetTitle()
        {
            string title;

            //Set title
            title = _employeeRow["EMPID"].ToString();
            string empName = _employeeRow["ENAME"].ToString();
            if (empName.Length > 0)
            {
                title = string.Format("{0} - {1}", title, empName);
            }

            return title;
        }


        #region Update Controls
        private void Wizard_UpdateFrameControlsStatus()
        {
            _wizardConfig.FrameControls.FinishLaterButtonContainer.Visible = false;
            _wizardConfig.FrameControls.FinishButtonContainer.Visible = true;
            _wizardConfig.FrameControls.FinishButtonContainer.Enabled = true;
            _wizardConfig.FrameControls.CancelButtonContainer.Visible = true;
        }
        #endregion //Update Controls
    }
}

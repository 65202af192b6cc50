/*
 * Adapts a payroll setup wizard to the checklist's wizard contract. The caller hands in a shared
 * working set through WorkingSet, and the first read of HostControl builds a WizardHostControl
 * seeded from it with the shell, accounting connection, task launcher, wizard ID and preview flag.
 * The host's Close and Finish events are passed outward as WizardEventArgs carrying this wizard's
 * ID, and the PreviewMode and WizardID setters push their changes into the host once it exists.
 * CheckPreconditions runs three service checks in order and shows an error for the first one that
 * fails. WorkingSet must be set before HostControl or any check is used, because all of them read
 * from it.
 */
#region using statements

using System;
using System.Collections;
using System.Windows.Forms;

using Sage.Business.CRE;
using Sage.Business.CRE.SetupCentral;
using Sage.Windows.Forms.CRE.SetupCentral;
using Sage.Windows.Forms.CRE.Shared;

#endregion

namespace Sage.Windows.Forms.CRE.Payroll.SetupWizard
{
	#region PRSetupWizard
    /// <summary>
    /// This class is required by Checklist so it can open the wizard.
    /// </summary>
    [System.CLSCompliant(false)]
    // Sage.AOF written in full: inside this namespace a bare AOF. names Sage.Windows.Forms.AOF.
    public class PRSetupWizard : IWizard, Sage.AOF.IRequireWorkingSet
    {

      #region Private Members

      /// <summary>
      /// Set by the caller through WorkingSet and null until then; it supplies the connection and
      /// shell values used by the host and by the service checks.
      /// </summary>
      Sage.AOF.WorkingSet _sharedSetupCentralWorkingSet;
        /// <summary>
        /// Created lazily by HostControl; while it is null, CanClose, PreviewMode, WizardID and
        /// OnContentWindowClose skip it.
        /// </summary>
        WizardHostControl _wizardHost;
        bool _bPreviewMode = false;
        string _wizardID = "";

      #endregion

      #region Constructor

      public PRSetupWizard()
      {
      }

      #endregion

      #region Events
      public event WizardEvent Finish;
      #endregion

      #region Interface Members

      #region IWizard Members

      #region CanClose
      public bool CanClose()
      {
        // With no host there is no wizard UI open, so closing is allowed.
        bool bCanClose = true;
        if (_wizardHost != null)
        {
            bCanClose = _wizardHost.CanClose();
        }
        return bCanClose;
      }
      #endregion
      #region HostControl
      public Control HostControl
      {
        get
        {
            if (_wizardHost == null)
            {
                // Built only once; later reads return the same instance, so the handlers below are
                // attached a single time and each host event is passed on once.
                _wizardHost = new WizardHostControl();
                // this.WorkingSet must already be set here, or reading it throws.
                _wizardHost.WorkingSet.AddValue("AppShell", this.WorkingSet.GetValue("AppShell"));
                _wizardHost.WorkingSet.AddValue("WizTaskID", WizardID);
                _wizardHost.WorkingSet.AddValue("ChecklistTaskLauncher", this.WorkingSet.GetValue("ChecklistTaskLauncher"));
                _wizardHost.WorkingSet.AddValue("AccountingConnection", this.WorkingSet.GetValue("AccountingConnection"));
                _wizardHost.Close += new EventHandler(WizardHost_Close);
                _wizardHost.Finish += new System.EventHandler(WizardHost_Finish);
                _wizardHost.WizardID = this.WizardID;
                // The preview flag is copied here because the PreviewMode setter skips the host
                // while it is null.
                if (_wizardHost.WorkingSet != null)
                    _wizardHost.WorkingSet.SetValue("PreviewMode", PreviewMode);
            }
            return _wizardHost;
        }
      }
      #endregion
      #region HasPreviewMode
        public bool HasPreviewMode
        {
            get
            {
                return true;
            }
        }
      #endregion
      #region Events
        public event WizardEvent Close;
      #endregion

      #endregion

      #region PreviewMode
      public bool PreviewMode
      {
          get { return _bPreviewMode; }
          set
          {
              // Stored so that a host created later still picks the value up at creation.
              _bPreviewMode = value;

              if (_wizardHost != null)
              {
                  if (_wizardHost.WorkingSet != null)
                      _wizardHost.WorkingSet.SetValue("PreviewMode", value);
              }
          }
      }
      #endregion


      #region WizardID
      public string WizardID
      {
        get
        {
            return _wizardID;
        }
        set
        {
            // Kept so that a host created later receives it; an existing host is updated at once.
            _wizardID = value;
            if (_wizardHost != null)
            {
                _wizardHost.WizardID = value;
            }
        }
      }
      #endregion

      #region OnContentWindowClose
      public void OnContentWindowClose()
      {
        if (_wizardHost != null)
        {
            _wizardHost.OnContentWindowClose();
        }
      }
      #endregion

      #region CheckPreconditions
      public bool CheckPreconditions()
      {
          // Message texts come from the configuration file found by WizardID, so WizardID should
          // be set before the checks run.
          TextService textService = new TextService(new ConfigurationService().GetConfigFilePath(WizardID));
          string title = "Payroll Setup";

          // First, make sure the user isn't using unnamed files
          if (FileIsNamed("PRM") || FileIsNamed("PRS"))
          {
              // Either payroll file being named fails the check; the message is looked up by its
              // resource path.
              if (textService != null)
                  System.Windows.Forms.MessageBox.Show(textService.GetText("//TextResources/ErrorsAndWarnings/Errors/NamedFilesEnabled"), title, MessageBoxButtons.OK, MessageBoxIcon.Error);

              return false;
          }

          // Next, verify we can create the files if we need to
          if (!VerifyAndCreateFile("PRM") || !VerifyAndCreateFile("PRS"))
          {
              if (textService != null)
                  System.Windows.Forms.MessageBox.Show(textService.GetText("//TextResources/ErrorsAndWarnings/Errors/FileCreationFailed"), title, MessageBoxButtons.OK, MessageBoxIcon.Error);

              return false;
          }

          // Lastly, find out if there are missing required fields
          if (MissingRequiredFields())
          {
              if (textService != null)
                  System.Windows.Forms.MessageBox.Show(textService.GetText("//TextResources/ErrorsAndWarnings/Errors/MissingRequiredFields"), title, MessageBoxButtons.OK, MessageBoxIcon.Error);

              return false;
          }


          return true;
      }
      #endregion

      #region SharedAOFWorkingSet
      public Sage.AOF.WorkingSet WorkingSet
      {
          get
          {
              return _sharedSetupCentralWorkingSet;
          }
          set
          {
              _sharedSetupCentralWorkingSet = value;
          }
      }
      #endregion

      #endregion

      #region WizardHost_Close
      private void WizardHost_Close(object sender, EventArgs e)
      {
        // Without subscribers the host's close is dropped.
        if (Close != null)
        {
          Close(this, new WizardEventArgs(WizardID));
        }
      }
      #endregion
      #region WizardHost_Finish
      private void WizardHost_Finish(object sender, EventArgs e)
      {
        if (Finish != null)
        {
          Finish(this, new WizardEventArgs(this.WizardID));
        }
      }
      #endregion

      # region FileIsNamed

      /// <summary>
      /// Returns false when the service gives no result or no FileIsNamed key, so a missing answer
      /// counts as not named; for example a returned 2 gives true and 0 gives false.
      /// </summary>
      internal bool FileIsNamed(string fileExtension)
      {
          bool fileIsNamed = false;

          Hashtable args = new Hashtable();
          args.Add("@fileAbbreviation", fileExtension);
          ServiceProxy service = new ServiceProxy(SharedStaticHelpers.GetAccountingConnection(this.WorkingSet), "Payroll Setup");
          Hashtable ht = service.ExecuteAndReturn("DataFolderConfigurationService:FileIsNamed", args, new string[] { "FileIsNamed" });

          if ((ht != null) && (ht.Contains("FileIsNamed")))
          {
              fileIsNamed = Convert.ToInt32(ht["FileIsNamed"]) != 0;  // anything but zero is considered true
          }
          
          return fileIsNamed;
      }

      # endregion

      # region VerifyAndCreateFile

      internal bool VerifyAndCreateFile(string fileExtension)
      {
          try
          {

              // Any exception in this block, including a missing working set or a failed cast of
              // the connection, is caught and reported as false.
              FileCreationService creationService = new FileCreationService((Data.AOF.IConnectionInfo)this.WorkingSet.GetValue("AccountingConnection"));

              creationService.CreateFile(fileExtension);       // This will take care of ensuring the file exists already or being created if it doesn't exist
          }
          catch
          {
              return false;
          }

          return true;
      }

      # endregion

      #region MissingRequiredFields

      /// <summary>
      /// Asks the payroll entity service for a count; for example 3 gives true, while 0, a null
      /// result or a missing key gives false.
      /// </summary>
      internal bool MissingRequiredFields()
      {
          bool missingRequiredFields = false;
          ServiceProxy service = new ServiceProxy(SharedStaticHelpers.GetAccountingConnection(this.WorkingSet), "Payroll Setup");
          Hashtable ht = service.ExecuteAndReturn("PR_Entity_Commands:MissingRequiredFields", new string[] { "MissingRequiredFieldsCount" });

          if ((ht != null) && (ht.Contains("MissingRequiredFieldsCount")))
              {
                  missingRequiredFields = Convert.ToInt32(ht["MissingRequiredFieldsCount"]) > 0;
              }
          
          return missingRequiredFields;
      }

      #endregion
    }
	#endregion
}

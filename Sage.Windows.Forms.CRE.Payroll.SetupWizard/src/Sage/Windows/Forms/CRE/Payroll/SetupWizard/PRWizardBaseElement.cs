using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Sage.AOF;
using Sage.Business.CRE;
using Sage.Business.CRE.SetupCentral;
using Sage.Windows.Forms.Controls.Elements;

namespace Sage.Windows.Forms.CRE.Payroll.SetupWizard
{
	#region PRWizardBaseElement
	/// <summary>
	/// Base of the payroll setup wizard's pages. The wizard hands each page its host's working set,
	/// which holds AccountingConnection, WizTaskID and PreviewMode; the texts come from the
	/// configuration file of the wizard named by WizTaskID.
	/// </summary>
	public class PRWizardBaseElement : WizardElement
	{
		private WorkingSet _wizardWorkingSet;
		private TextService _textService;
		private SettingsCoordinator _settingsCoordinator;

		public PRWizardBaseElement(object oWorkingSet)
		{
			_wizardWorkingSet = (WorkingSet) oWorkingSet;
		}

		/// <summary>
		/// The wizard's working set.
		/// </summary>
		public WorkingSet WorkingSetReference()
		{
			return _wizardWorkingSet;
		}

		public TextService TextService
		{
			get
			{
				if (_textService == null)
				{
					_textService = new TextService(new ConfigurationService().GetConfigFilePath(Convert.ToString(_wizardWorkingSet.GetValue("WizTaskID"))));
				}
				return _textService;
			}
		}

		/// <summary>
		/// In preview mode the pages show their layout without loading or saving data.
		/// </summary>
		public bool PreviewMode
		{
			get { return Convert.ToBoolean(_wizardWorkingSet.GetValue("PreviewMode")); }
		}

		public string MessageBoxCaption
		{
			get { return "Payroll Setup"; }
		}

		/// <summary>
		/// The page's user settings, kept under the wizard's name and the page's class name.
		/// </summary>
		public SettingsCoordinator SettingsCoordinator
		{
			get
			{
				if (_settingsCoordinator == null)
				{
					_settingsCoordinator = new SettingsCoordinator();
					_settingsCoordinator.BucketName = "PRSetupWizard_" + GetType().Name;
				}
				return _settingsCoordinator;
			}
		}

		/// <summary>
		/// The help page of the culture's layout: "Page.htm" for the US layout, "Page_CA.htm" and
		/// "Page_AU.htm" for Canada and Australia (the cultures the pages lay out differently).
		/// </summary>
		public string GetCultureSpecificFileName(string fileName)
		{
			string cultureName = Thread.CurrentThread.CurrentCulture.Name;
			if (cultureName.Equals("en-CA") || cultureName.Equals("en-AU"))
			{
				fileName = Path.GetFileNameWithoutExtension(fileName) + "_" + new RegionInfo(cultureName).TwoLetterISORegionName + Path.GetExtension(fileName);
			}
			return fileName;
		}

		/// <summary>
		/// The help page address with its terminology tokens replaced by the company's words.
		/// </summary>
		public string GetCHMCustomDescriptionReplacementURL(string helpPage)
		{
			return new FormattingService().ReplaceDescriptions(helpPage);
		}
	}
	#endregion
}

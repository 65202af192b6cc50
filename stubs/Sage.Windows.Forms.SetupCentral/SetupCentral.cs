// Stand-in for the Setup Central checklist's side of a setup wizard: the wizard contract the
// checklist calls, the working-set contract, and the host control that runs a wizard's pages as
// its configuration file lists them.
using System;
using System.Windows.Forms;
using System.Xml;
using Sage.AOF;
using Sage.Business.CRE;
using Sage.Business.CRE.AppDataServices;
using Sage.Business.CRE.SetupCentral;
using Sage.Windows.Forms.CommonLayoutControls;
using Sage.Windows.Forms.Controls.Elements;
using Sage.Windows.Forms.Controls.WizardComponent;

namespace Sage.AOF
{
	/// <summary>An object the checklist hands its shared working set to.</summary>
	public interface IRequireWorkingSet
	{
		WorkingSet WorkingSet { get; set; }
	}
}

namespace Sage.Windows.Forms.CRE.SetupCentral
{
	public delegate void WizardEvent(object sender, WizardEventArgs e);

	/// <summary>Names the wizard that closed or finished.</summary>
	public class WizardEventArgs : EventArgs
	{
		public WizardEventArgs(string wizardId)
		{
			WizardID = wizardId;
		}

		public string WizardID { get; }
	}

	/// <summary>What the checklist asks of a setup wizard it opens.</summary>
	public interface IWizard
	{
		bool CanClose();
		Control HostControl { get; }
		bool HasPreviewMode { get; }
		event WizardEvent Close;
	}

	/// <summary>
	/// Runs the wizard named by WizardID: its configuration file (ConfigurationService) gives the
	/// title and the pages (Elements/Element with AssemblyName, ClassName, Title, LinkText), which are
	/// created with this control's working set when the control is first shown. Finish raises Finish;
	/// Finish Later and Cancel raise Close; after any of them the wizard counts as closed.
	/// </summary>
	public class WizardHostControl : UserControl
	{
		readonly FrameLayoutControl frame = new FrameLayoutControl { Dock = DockStyle.Fill };
		readonly WizardConfigurationComponent wizard = new WizardConfigurationComponent(null);
		bool started;
		bool closed;

		public WizardHostControl()
		{
			Size = new System.Drawing.Size(800, 600);
			Controls.Add(frame);
			wizard.DelayInitialization = true;
			wizard.WizardHost = frame;
			wizard.SetCustomTokenReplacer(new FormattingService());
			wizard.FinishClicked += (sender, e) => { closed = true; Finish?.Invoke(this, EventArgs.Empty); };
			wizard.FinishLaterClicked += (sender, e) => { closed = true; Close?.Invoke(this, EventArgs.Empty); };
			wizard.CancelClicked += (sender, e) => { closed = true; Close?.Invoke(this, EventArgs.Empty); };
		}

		public event EventHandler Close;
		public event EventHandler Finish;

		public WorkingSet WorkingSet { get; } = new WorkingSet();

		public string WizardID { get; set; }

		/// <summary>The wizard component running the pages.</summary>
		public WizardConfigurationComponent Wizard => wizard;

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (started)
				return;
			started = true;
			var configuration = new XmlDocument();
			configuration.Load(new ConfigurationService().GetConfigFilePath(WizardID));
			foreach (XmlElement element in configuration.SelectNodes("//Elements/Element"))
				wizard.ElementPropertyCollection.Add(new WizardElementProperties
				{
					ActiveElement = GlobalEnums.ActiveElementEnum.Yes,
					AssemblyName = element.GetAttribute("AssemblyName"),
					ElementFullClassName = element.GetAttribute("ClassName"),
					ElementTitle = element.GetAttribute("Title"),
					LinkText = element.GetAttribute("LinkText"),
				});
			wizard.ApplicationTitle = configuration.DocumentElement.GetAttribute("Title");
			wizard.ImageforLayoutImage = PresentationElements.ApplicationImage;
			wizard.PreviewMode = WorkingSet.GetValue("PreviewMode") as bool? ?? false;
			wizard.WorkingSetAsObjectReference = WorkingSet;
			wizard.InitializeElements();
		}

		/// <summary>A close is refused while the current page refuses validation (a grid row that breaks its checks).</summary>
		public bool CanClose()
		{
			return closed || wizard.ValidateCurrentElement();
		}

		/// <summary>
		/// The checklist's window closes: the current page is left, so it keeps its changes, unless the
		/// wizard was closed (Finish and Finish Later have left it already; Cancel keeps nothing).
		/// </summary>
		public void OnContentWindowClose()
		{
			if (!closed)
				wizard.DeactivateCurrentElement(ElementDeactivationDirection.Forward);
		}
	}

	/// <summary>An information icon telling how rows and cells are cut, copied and pasted.</summary>
	public class CutCopyPasteInfoControl : Label
	{
		public CutCopyPasteInfoControl()
		{
			Text = "i";
			TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSerif, 14, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
			ForeColor = System.Drawing.Color.RoyalBlue;
			new ToolTip().SetToolTip(this, "Select cells or rows, then Ctrl+C copies, Ctrl+X cuts and Ctrl+V pastes them (also in other programs).");
		}
	}
}

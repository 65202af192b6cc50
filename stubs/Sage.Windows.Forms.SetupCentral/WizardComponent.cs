// Stand-in for the host's wizard component (Sage.Windows.Forms.Controls.WizardComponent) and its
// page base (Sage.Windows.Forms.Controls.Elements): creates the pages a wizard lists, by class name
// from their assembly with the wizard's working set, shows them in a frame layout with links and
// Back / Next / Finish Later / Finish / Cancel, and calls each page's activation steps.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Sage.Business.CRE;
using Sage.Windows.Forms.CommonLayoutControls;
using Sage.Windows.Forms.Controls.Elements;

namespace Sage.Windows.Forms.Controls.Elements
{
	/// <summary>The direction in which a page is left.</summary>
	public enum ElementDeactivationDirection
	{
		Forward,
		Backward,
	}

	/// <summary>A wizard page: its description and the steps the wizard calls as it is shown and left.</summary>
	public class WizardElement : UserControl
	{
		/// <summary>The text shown under the page's title.</summary>
		public string Description { get; set; }

		/// <summary>Called once, before the page is first shown.</summary>
		public virtual bool OnOneTimePreActivate() { return true; }

		/// <summary>Called each time the page is shown.</summary>
		public virtual bool OnElementActivate() { return true; }

		/// <summary>Called each time the page is left; false keeps the wizard on the page.</summary>
		public virtual bool OnElementDeactivate(ElementDeactivationDirection eDirection) { return true; }
	}
}

namespace Sage.Windows.Forms.Controls.WizardComponent
{
	public delegate void FrameControlsCancelEventHandler(object sender, CancelEventArgs e);
	public delegate void FrameControlsUpdateEventHandler();

	public class GlobalEnums
	{
		public enum ActiveElementEnum
		{
			No,
			Yes,
		}
	}

	/// <summary>One page of a wizard: the class to create and the texts of its title and link.</summary>
	public class WizardElementProperties
	{
		public GlobalEnums.ActiveElementEnum ActiveElement { get; set; }
		public string AssemblyName { get; set; }
		public string ElementDescription { get; set; }
		public string ElementFullClassName { get; set; }
		public string ElementTitle { get; set; }
		public string LinkText { get; set; }
		public string ParentLinkText { get; set; }
		public bool SubLevelElement { get; set; }
	}

	/// <summary>
	/// A frame button the host may show, hide, enable or disable. Taking the focus validates nothing (nor
	/// does the frame's button area, which Mono also asks): the wizard validates the page when it leaves
	/// it, and Cancel does not.
	/// </summary>
	public class ButtonContainer
	{
		internal readonly Button Button = new Button { AutoSize = true, MinimumSize = new Size(80, 24), CausesValidation = false };

		public bool Visible { get => Button.Visible; set => Button.Visible = value; }
		public bool Enabled { get => Button.Enabled; set => Button.Enabled = value; }
	}

	public class FrameControls
	{
		public ButtonContainer BackButtonContainer { get; } = new ButtonContainer();
		public ButtonContainer NextButtonContainer { get; } = new ButtonContainer();
		public ButtonContainer FinishLaterButtonContainer { get; } = new ButtonContainer();
		public ButtonContainer FinishButtonContainer { get; } = new ButtonContainer();
		public ButtonContainer CancelButtonContainer { get; } = new ButtonContainer();

		/// <summary>The Finish button's text instead of "&amp;Finish".</summary>
		public string AlternateTextForFinishButton
		{
			get => FinishButtonContainer.Button.Text;
			set => FinishButtonContainer.Button.Text = string.IsNullOrEmpty(value) ? "&Finish" : value;
		}
	}

	/// <summary>
	/// Builds and runs a wizard in its WizardHost. The pages are created by InitializeElements (at
	/// EndInit unless DelayInitialization) with WorkingSetAsObjectReference; the wizard starts at
	/// CurrentElementIndex. Leaving a page validates it, then calls its OnElementDeactivate (a refusal
	/// keeps it); showing one calls OnOneTimePreActivate the first time, then OnElementActivate. Finish
	/// and Finish Later leave the current page before they are raised; Cancel does not.
	/// </summary>
	public class WizardConfigurationComponent : Component, ISupportInitialize
	{
		readonly List<WizardElementProperties> properties = new List<WizardElementProperties>();
		readonly List<WizardElement> elements = new List<WizardElement>();
		readonly HashSet<WizardElement> prepared = new HashSet<WizardElement>();
		FrameLayoutControl host;
		FormattingService replacer;
		string applicationTitle;
		Image layoutImage;
		int current = -1;

		public WizardConfigurationComponent(IContainer container)
		{
			container?.Add(this);
			FrameControls.BackButtonContainer.Button.Text = "< &Back";
			FrameControls.NextButtonContainer.Button.Text = "&Next >";
			FrameControls.FinishLaterButtonContainer.Button.Text = "Finish &Later";
			FrameControls.AlternateTextForFinishButton = null;
			FrameControls.CancelButtonContainer.Button.Text = "Cancel";
			FrameControls.BackButtonContainer.Button.Click += (sender, e) => GoTo(current - 1, ElementDeactivationDirection.Backward);
			FrameControls.NextButtonContainer.Button.Click += (sender, e) => GoTo(current + 1, ElementDeactivationDirection.Forward);
			FrameControls.FinishLaterButtonContainer.Button.Click += (sender, e) => Leave(FinishLaterClicked);
			FrameControls.FinishButtonContainer.Button.Click += (sender, e) => Leave(FinishClicked);
			FrameControls.CancelButtonContainer.Button.Click += (sender, e) => CancelClicked?.Invoke(this, new CancelEventArgs());
		}

		public event FrameControlsCancelEventHandler CancelClicked;
		public event FrameControlsCancelEventHandler FinishClicked;
		public event FrameControlsCancelEventHandler FinishLaterClicked;
		/// <summary>Raised after the wizard has set its buttons' state, so the host can change it.</summary>
		public event FrameControlsUpdateEventHandler UpdateFrameControlsStatus;

		public bool AlwaysShowFirstPage { get; set; }
		public int CurrentElementIndex { get; set; }
		public bool DelayInitialization { get; set; }
		public List<WizardElementProperties> ElementPropertyCollection => properties;
		public FrameControls FrameControls { get; } = new FrameControls();
		public bool PreviewMode { get; set; }
		public bool WizardCompleted { get; set; }
		public object WorkingSetAsObjectReference { get; set; }

		public string ApplicationTitle
		{
			get => applicationTitle;
			set { applicationTitle = value; ShowHeader(); }
		}

		public Image ImageforLayoutImage
		{
			get => layoutImage;
			set { layoutImage = value; ShowHeader(); }
		}

		public FrameLayoutControl WizardHost
		{
			get => host;
			set
			{
				host = value;
				if (host != null)
					foreach (ButtonContainer button in new[] { FrameControls.CancelButtonContainer, FrameControls.FinishButtonContainer, FrameControls.FinishLaterButtonContainer, FrameControls.NextButtonContainer, FrameControls.BackButtonContainer })
						host.FrameControlArea.Controls.Add(button.Button);
				ShowHeader();
			}
		}

		/// <summary>The page shown; null before the wizard starts.</summary>
		public WizardElement CurrentElement => current >= 0 && current < elements.Count ? elements[current] : null;

		/// <summary>Replaces terminology tokens in the titles and links.</summary>
		public void SetCustomTokenReplacer(FormattingService tokenReplacer)
		{
			replacer = tokenReplacer;
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			if (!DelayInitialization && host != null)
				InitializeElements();
		}

		/// <summary>Creates the active pages and shows the one at CurrentElementIndex.</summary>
		public void InitializeElements()
		{
			foreach (WizardElementProperties page in properties.Where(p => p.ActiveElement == GlobalEnums.ActiveElementEnum.Yes))
			{
				Assembly assembly = Assembly.Load(Path.GetFileNameWithoutExtension(page.AssemblyName));
				Type type = assembly.GetType(page.ElementFullClassName, true);
				elements.Add((WizardElement)Activator.CreateInstance(type, WorkingSetAsObjectReference));
			}
			properties.RemoveAll(p => p.ActiveElement != GlobalEnums.ActiveElementEnum.Yes);
			GoTo(Math.Max(0, Math.Min(CurrentElementIndex, elements.Count - 1)), ElementDeactivationDirection.Forward);
		}

		/// <summary>Leaves the current page (validated, then its OnElementDeactivate); false when it refuses.</summary>
		public bool DeactivateCurrentElement(ElementDeactivationDirection direction)
		{
			return CurrentElement == null || ValidateCurrentElement() && CurrentElement.OnElementDeactivate(direction);
		}

		/// <summary>
		/// Validates the current page's controls, as the form's Validate does on Windows (Mono's does
		/// nothing), so a grid ends its cell and row edit; false when one refuses.
		/// </summary>
		internal bool ValidateCurrentElement()
		{
			return CurrentElement?.ValidateChildren() != false;
		}

		void GoTo(int index, ElementDeactivationDirection direction)
		{
			if (index < 0 || index >= elements.Count || index == current)
				return;
			if (!DeactivateCurrentElement(direction))
				return;
			current = index;
			CurrentElementIndex = index;
			WizardElement page = elements[index];
			host.ShowPage(page, Replace(properties[index].ElementTitle), Replace(page.Description ?? properties[index].ElementDescription));
			if (prepared.Add(page))
				page.OnOneTimePreActivate();
			page.OnElementActivate();
			host.ShowLinks(properties.Select(p => Replace(p.LinkText)).ToArray(), current, i => GoTo(i, i < current ? ElementDeactivationDirection.Backward : ElementDeactivationDirection.Forward));
			UpdateButtons();
		}

		void Leave(FrameControlsCancelEventHandler handler)
		{
			if (DeactivateCurrentElement(ElementDeactivationDirection.Forward))
				handler?.Invoke(this, new CancelEventArgs());
		}

		void UpdateButtons()
		{
			FrameControls.BackButtonContainer.Enabled = current > 0;
			FrameControls.NextButtonContainer.Enabled = current < elements.Count - 1;
			UpdateFrameControlsStatus?.Invoke();
		}

		void ShowHeader()
		{
			host?.ShowHeader(Replace(applicationTitle), layoutImage);
		}

		string Replace(string text)
		{
			return replacer == null ? text : replacer.ReplaceDescriptions(text);
		}
	}
}

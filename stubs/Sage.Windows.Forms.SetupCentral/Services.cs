// Stand-in for the Setup Central services and helpers a setup wizard calls: its configuration and
// text files, file creation, the accounting connection of a working set, the "please wait" window
// shown while work runs, terminology tokens in texts, the help tip and the application image.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Sage.AOF;
using Sage.Business.CRE;
using Sage.Data.AOF;

namespace Sage.AOF.TextServices { internal static class NamespaceMarker { } }
namespace Sage.AOF.FormattingServices { internal static class NamespaceMarker { } }
namespace Sage.Formatting { internal static class NamespaceMarker { } }

namespace Sage.Business.CRE.AppDataServices
{
	public static class PresentationElements
	{
		/// <summary>The application's logo: a blank placeholder.</summary>
		public static Image ApplicationImage => new Bitmap(48, 48);
	}
}

namespace Sage.Business.CRE.SetupCentral
{
	/// <summary>The texts of a wizard's configuration file, each found by an XPath expression.</summary>
	public class TextService
	{
		readonly XmlDocument document = new XmlDocument();

		public TextService(string configFilePath)
		{
			document.Load(configFilePath);
		}

		/// <summary>The text of the first node the expression finds; empty when it finds none.</summary>
		public string GetText(string xpath)
		{
			return document.SelectSingleNode(xpath)?.InnerText.Trim() ?? string.Empty;
		}
	}

	/// <summary>Where Setup Central keeps its supporting files (beside the program) and each wizard's configuration file (WizardID.xml there).</summary>
	public class ConfigurationService
	{
		public static string SetupCentralSupportingFilesFolder => AppDomain.CurrentDomain.BaseDirectory;

		public string GetConfigFilePath(string wizardId)
		{
			return Path.Combine(SetupCentralSupportingFilesFolder, wizardId + ".xml");
		}
	}

	/// <summary>
	/// Makes sure a data file of the company exists: when the folder holds no file with the
	/// abbreviation as extension, runs the application's creation command (PRM → PR_Entity_Commands:CreatePRM).
	/// Throws when the file cannot be made.
	/// </summary>
	public class FileCreationService
	{
		readonly IConnectionInfo connection;

		public FileCreationService(IConnectionInfo connection)
		{
			this.connection = connection ?? throw new ArgumentNullException(nameof(connection));
		}

		public void CreateFile(string fileAbbreviation)
		{
			if (Exists(fileAbbreviation))
				return;
			new EntityService(connection).ExecuteAndReturn(fileAbbreviation.Substring(0, 2) + "_Entity_Commands:Create" + fileAbbreviation, new Hashtable(), new string[0]);
			if (!Exists(fileAbbreviation))
				throw new IOException("The " + fileAbbreviation + " file was not created in " + connection.CompanyDataFolder + ".");
		}

		bool Exists(string fileAbbreviation)
		{
			return Directory.GetFiles(connection.CompanyDataFolder).Any(f => string.Equals(Path.GetExtension(f), "." + fileAbbreviation, StringComparison.OrdinalIgnoreCase));
		}
	}
}

namespace Sage.Windows.Forms.CRE.Shared
{
	public static class SharedStaticHelpers
	{
		/// <summary>The working set's AccountingConnection.</summary>
		public static IConnectionInfo GetAccountingConnection(WorkingSet workingSet)
		{
			return workingSet.GetValue("AccountingConnection") as IConnectionInfo;
		}
	}

	public static class GlobalUtilities
	{
		/// <summary>The text with its terminology tokens ([28I], %53 ...) replaced by words.</summary>
		public static string ReplaceCustomTokens(string text)
		{
			return new FormattingService().ReplaceDescriptions(text);
		}
	}

	public delegate void WorkerDelegate(object sender, WorkerEventArgs args);

	public class WorkerEventArgs : EventArgs
	{
		public WorkerEventArgs(object parameters)
		{
			Parameters = parameters;
		}

		public object Parameters { get; }
	}

	/// <summary>
	/// Shows a "please wait" window with the message while the work runs; returns when the work has
	/// finished, throwing what the work threw. The work runs on the calling thread (of the apartment
	/// given), since it changes data bound to that thread's controls.
	/// </summary>
	public static class WaitProgress
	{
		public static void ShowDialog(WorkerDelegate work, string message, ApartmentState apartmentState)
		{
			ShowDialog(work, null, message, apartmentState);
		}

		public static void ShowDialog(WorkerDelegate work, object parameters, string message, ApartmentState apartmentState)
		{
			using (var window = new Form { Text = Application.ProductName, FormBorderStyle = FormBorderStyle.FixedDialog, ControlBox = false, ShowInTaskbar = false, StartPosition = FormStartPosition.CenterScreen, ClientSize = new Size(320, 80) })
			{
				window.Controls.Add(new Label { Text = message, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
				window.Show();
				window.Refresh();
				work(window, new WorkerEventArgs(parameters));
			}
		}
	}

	/// <summary>Replaces terminology tokens in the texts of its parent's controls when the parent is shown.</summary>
	public class CustomDescriptionReplacer : Component
	{
		readonly FormattingService formatting = new FormattingService();
		Control parent;

		public CustomDescriptionReplacer(IContainer container)
		{
			container?.Add(this);
		}

		public Control Parent
		{
			get => parent;
			set
			{
				parent = value;
				if (parent != null)
					parent.HandleCreated += (sender, e) => Replace(parent);
			}
		}

		void Replace(Control control)
		{
			foreach (Control child in control.Controls)
			{
				child.Text = formatting.ReplaceDescriptions(child.Text);
				Replace(child);
			}
		}
	}
}

namespace Sage.Windows.Forms.CompositeControls
{
	public enum DataEntryTipType
	{
		HoverTip,
		TipWindow,
	}

	/// <summary>A tip icon: hovering shows the tip text; a click opens the tip page of the help file.</summary>
	public class DataEntryTipControl : Label
	{
		readonly ToolTip tip = new ToolTip();

		public DataEntryTipControl()
		{
			Text = "?";
			TextAlign = ContentAlignment.MiddleCenter;
			Font = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold);
			ForeColor = Color.DarkGoldenrod;
		}

		public DataEntryTipType TipType { get; set; }
		public string TipWindowFilePath { get; set; }
		public string TipWindowHelpPage { get; set; }

		public void SetHoverTipText(string text)
		{
			tip.SetToolTip(this, text);
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (TipType == DataEntryTipType.TipWindow && File.Exists(TipWindowFilePath))
				Help.ShowHelp(this, TipWindowFilePath, HelpNavigator.Topic, TipWindowHelpPage);
		}
	}
}

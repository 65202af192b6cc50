// Stand-in for the host's setup and UI infrastructure: namespaces the payroll imports, the
// setup library's texts, the end-of-task signal and the help viewer.
using System.Diagnostics;

namespace Sage.CRE300.SetupInfrastructure.Navigation { internal static class NamespaceMarker { } }
namespace Sage.CRE300.SetupInfrastructure.Utility { internal static class NamespaceMarker { } }
namespace Sage.CRE300.SetupInfrastructure.Services { internal static class NamespaceMarker { } }
namespace Sage.CRE300.AccountingUI.Interfaces { internal static class NamespaceMarker { } }
namespace Sage.CRE300.AppData { internal static class NamespaceMarker { } }
namespace Sage.CRE300.AppDataInfrastructure.Specification { internal static class NamespaceMarker { } }
namespace Sage.CRE300.Infrastructure.Helpers { internal static class NamespaceMarker { } }
namespace Sage.CRE300.AccountingUI.Interfaces.Controls.DataEntryInterface { internal static class NamespaceMarker { } }

namespace Sage.CRE300.SetupInfrastructure.Properties
{
	public static class Resources
	{
		public static string IDS_LOAD_DATA_FAILED => "Failed to load data.";
	}
}

namespace Sage.CRE300.AccountingUI
{
	/// <summary>Tells the host that a task it started has ended.</summary>
	public interface IEndTaskNotifier
	{
		void EndTask();
	}

	/// <summary>Opens a help file at a topic.</summary>
	public class WindowsHelp
	{
		public void ShowHelp(string helpFile, string topic)
		{
			Process.Start("hh.exe", helpFile + "::/" + topic);
		}
	}
}

// Stand-in for the host's setup-screen infrastructure: what a setup window needs of a tab page.
using System;
using System.Threading.Tasks;

namespace Sage.CRE300.SetupInfrastructure.Setup.ViewModel
{
	public interface ISetupPageViewModel
	{
		string HelpFile { get; set; }
		string HelpTopic { get; set; }
		bool HasModifiableFields { get; }
		bool IsInitialized { get; }
		string Name { get; set; }
		Task InitializeViewModelAsync();
		Tuple<string, string> FormatValueForAudit(string propertyname, object value);
	}
}

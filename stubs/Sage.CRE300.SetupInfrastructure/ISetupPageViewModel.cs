// Stand-in for the host's setup-screen infrastructure: what a setup window needs of a tab page.
namespace Sage.CRE300.SetupInfrastructure.Setup.ViewModel
{
	public interface ISetupPageViewModel
	{
		/// <summary>The caption of the page's tab.</summary>
		string Name { get; set; }
	}
}

// Stand-in for the host's setup-screen infrastructure: the content area that shows the pages.
namespace Sage.CRE300.SetupInfrastructure.Setup.ViewModel
{
	public class SetupContentViewModel
	{
		public SetupContentViewModel(SetupViewModel owner)
		{
		}

		/// <summary>The layout of the pages ("Tabbed").</summary>
		public string Name { get; set; }
	}
}

// Stand-in for the host's company session: the company the host has open. Whoever starts the
// program (the desktop host, an example, a test) sets its data folder:
// CRESessionFactory.GetCRESession().CompanyDataFolder = folder;
namespace Sage.Data.CRE
{
	/// <summary>The current company session of the host.</summary>
	public class CRESession
	{
		/// <summary>The folder that holds the company's data files (master.prm, system.prs, ...).</summary>
		public string CompanyDataFolder { get; set; }
	}

	public static class CRESessionFactory
	{
		static readonly CRESession session = new CRESession();

		/// <summary>The session of the company the host has open.</summary>
		public static CRESession GetCRESession() => session;
	}
}

// The launchers import this namespace of the host's data layer; nothing in it is used.
namespace Sage.Data.CRE.Transactional { internal static class NamespaceMarker { } }

using Sage.Business.Shared;
using Sage.AOF;

namespace Sage.Business.CRE.Payroll.AgentFactories
{
	/// <summary>
	/// Agent for creating a PR company
	/// </summary>
	public class FileCreationAgentFactory : PRBaseAgentFactory
	{
		/// <summary>
		/// Agent for creating the PR master file
		/// </summary>
		/// <returns>an IAgent</returns>
		[AgentId("CreatePRM")]
		public IAgent CreatePRM()
		{
			return NewNonQueryCommandAgent("CreatePRM");
		}

		/// <summary>
		/// Agent for creating a PR setup file
		/// </summary>
		/// <returns>an IAgent</returns>
		[AgentId("CreatePRS")]
		public IAgent CreatePRS()
		{
			return NewNonQueryCommandAgent("CreatePRS");
		}

		/// <summary>
		/// Returns an agent that checks whether the Bill and Labour application has been installed. That is the default company's
		/// BL property is true.
		/// <remarks>Used to apply database overrides during initial PR Company setup</remarks>
		/// </summary>
		/// <returns>an IAgent</returns>
		[AgentId("ApplyPRSOverridesIfBLInstalled")]
		public IAgent ApplyPRSOverridesIfBLInstalled()
		{
			// Returns a service call, not the overrides themselves; the caller reads the exported
			// ApplicationInstalled result and decides whether to apply the overrides.
			return NewCheckForInstalledAppAgent("BL");
		}

		/// <summary>
		/// Returns an agent that checks whether Job Costing has been installed. That is the default company's
		/// JC property is true.
		/// </summary>
		/// <returns>an IAgent</returns>
		[AgentId("ApplyPRSOverridesIfJCInstalled")]
		public IAgent ApplyPRSOverridesIfJCInstalled()
		{
			return NewCheckForInstalledAppAgent("JC");
		}

		/// <summary>
		/// Builds a call to DataFolderConfigurationService.ApplicationInstalled for the given
		/// application abbreviation, for example "BL" or "JC".
		/// </summary>
		private static IAgent NewCheckForInstalledAppAgent(string appAbbr)
		{
			ServiceCallerAgent appInstalledAgent = new ServiceCallerAgent();
			appInstalledAgent.Service = "DataFolderConfigurationService";
			appInstalledAgent.Command = "ApplicationInstalled";
			appInstalledAgent.ReturnParams.Add("ApplicationInstalled");
			appInstalledAgent.InputParams.Add("@abbr", appAbbr);
			// Exporting the return parameter makes ApplicationInstalled visible to agents that run
			// after this one.
			appInstalledAgent.ExportReturnParams = true;
			return appInstalledAgent;
		}
	}
}

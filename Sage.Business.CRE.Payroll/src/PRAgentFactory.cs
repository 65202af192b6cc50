using System;

using Sage.AOF;
using Sage.Business.CRE.Payroll;
using Sage.Data;
using Sage.Data.AOF;
using Sage.Data.MetaData;

namespace Sage.Business.CRE.Payroll
{
	/// <summary>
	/// Action Agent Factory for Payroll
	/// </summary>
	public class PRAgentFactory: IAgentFactory
	{
		private ReflectionAgentFactory _factory = new ReflectionAgentFactory();

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the PRAgentFactory class.
		/// </summary>
		public PRAgentFactory(): base()
		{}

		#endregion

		#region IAgentFactory Members

		/// <summary>
		/// Returns an instance of the Agent that is identified by the specified
		/// Agent Id.
		/// </summary>
		/// <remarks>
		/// The internal ReflectionAgentFactory, will parse the agentId to locate the type of agent.
		/// </remarks>
		/// <param name="agentId">Agent Id for the requested Agent.</param>
		/// <returns>An IAgent implementation.</returns>
		public IAgent GetAgent(string agentId)
		{
			// The agent id is passed to the reflection factory unchanged.
			return( _factory.GetAgent(agentId) );
		}

		#endregion
	}
}

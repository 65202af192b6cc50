/*
 * Registers two lookups for fringe IDs, a full list and a single fringe, both filling table
 * PRFringeIDs with no validation.
 */
using Sage.AOF;
using Sage.AOF.AgentInterfaces;
using Sage.Business.Shared;
using Sage.Business.Shared.Agents;
using System.ComponentModel;

namespace Sage.Business.CRE.Payroll.AgentFactories
{
    /// <summary>
    /// AgentFactory handling Commands for PR Fringe ID Lookups
    /// </summary>
    public class PRS_FringeAgentFactory : PRBaseAgentFactory
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public PRS_FringeAgentFactory()
        {
        }

        #endregion

        #region Commands

        [AgentId("PRFringeID_GetListCommand")]
        [Description("Retrieves a list of PR Fringe IDs")]
        public IAgent PRFringeID_GetListCommand()
        {              
            // The list is read through command GetFringeIDList of service CRE_PR_DbCommands, with
            // an empty final argument.
            return NewGetDataAgent("CRE_PR_DbCommands", "GetFringeIDList", "PRFringeIDs", "");
        }

        [AgentId("PRFringeID_GetCommand")]
        [Description("")]
        public IAgent PRFringeID_GetCommand()
        {
            // The single lookup uses command GetFringeByFringeID and the same PRFringeIDs table as
            // the list.
            return NewGetDataAgent("GetFringeByFringeID", "PRFringeIDs");
        }
        #endregion

    }
}

using Sage.CRE300.PRSetup.Tasks.EEO.Reporting;
using System.Collections.Generic;

namespace Sage.CRE300.PRSetup.Tasks.EEO.Model
{
    /// <summary>
    /// Object used to hold a new EEO object.
    /// </summary>
    public class Eeo
    {
        /// <summary>
        /// The user who submitted the EEO report.
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// List of <see cref="EeoEstablishment"/> for this report.
        /// </summary>
        public List<EeoEstablishment> Establishments { get; set; } = new List<EeoEstablishment>();
    }
}

using System.Reflection;
using System.Resources;

namespace Sage.Business.CRE.Payroll
{
    /// <summary>
    /// Contains strings used within Payroll's business logic.
    /// </summary>
    public sealed class StringTable
    {
        /// <summary>
        /// Retrieves a string from the Resource file and formats it with the appropriate
        /// culture information.
        /// </summary>
        /// <param name="stringId">id of the string</param>
        public static string GetString(string stringId)
        {
            // A new resource manager is built on every call; a missing id passes null on for
            // formatting.
            ResourceManager resourceManager =
                new ResourceManager("Sage.Business.CRE.Payroll.Resources.StringTable",
                                    Assembly.GetExecutingAssembly());

            // Description placeholders in the resource text are replaced before the string is
            // returned.
            return new FormattingService().ReplaceDescriptions(resourceManager.GetString(stringId));
        }

        #region Constructors
        // prevents instantiation, only the static method is used.
        private StringTable()
        {
        }

        #endregion
    }
}

/*
 * The registry key and value names that Config reads the data and system folders from, plus the
 * data subfolder.
 */
namespace Sage.CRE300.PRSetup.Tasks.EEO.Configuration
{
    public class RegistryPaths
    {
        public const string TIMBERLINE_REG_PATH = @"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\Fabrikam\General";
        public const string TIMBERLINE_APP_DATA_KEY_NAME = @"Application Data Directory";
        /// <summary>
        /// Starts with a backslash because Config appends it directly to the registry folder path.
        /// </summary>
        public const string TIMBERLINE_MISC_DATA_SUBFOLDER = @"\Accounting\Misc";
        public const string TIMBERLINE_SYSTEM_DIRECTORY_KEY_NAME = "System Directory";
    }
}

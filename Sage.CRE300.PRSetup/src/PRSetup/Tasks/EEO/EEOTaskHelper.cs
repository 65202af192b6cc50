/*
 * Prepares shared EEO settings and reads the employer's federal EIN. EeoSetDataFolderPath must run
 * before EeoSetupLog, because the log path is built by appending to the folder it stores in
 * EeoOptions.Current.
 */
using System.Windows;
using Sage.CRE300.PRSetup.Tasks.EEO.Logging;
using Sage.CRE300.PRSetup.Tasks.EEO.DataAccess;
using Sage.CRE300.DatabaseConnection.Pervasive;
using Sage.CRE300.PRSetup.Properties;

namespace Sage.CRE300.PRSetup.Tasks.EEO
{
    public class EeoTaskHelper
    {

        #region EEO Specific Methods
        public static void EeoSetDataFolderPath (PervasiveConnect pervConnect)
        {
            string dataFolder = pervConnect.dataFolder;
            // dataFolder must not be empty. A trailing backslash is added when missing, so "D:\Co"
            // becomes "D:\Co\".
            if (dataFolder[dataFolder.Length - 1] != '\\')
            {
                dataFolder = dataFolder + @"\";
            }
            // sets EEO.Options data path
            EeoOptions.Current.DataFolder = dataFolder;
        }
        public static void EeoSetupLog ()
        {
            string logPath = EeoOptions.Current.DataFolder;
            // Relies on that trailing backslash: "D:\Co\" gives "D:\Co\EEO\EEOC Log.log".
            logPath = logPath + @"EEO\EEOC Log.log";

            EeoOptions.Current.LogPath = logPath;
            EeoOptions.Current.LoggingMethod = LogMethods.Text;

        }


        public static string GetFein()
        {
            try
            {
                // Hyphens are stripped, so "12-3456789" becomes "123456789".
                return EmployerData.GetFein().Replace("-", "");
            }
            catch
            {
                LogFactory.Write(LogTypes.Error, "EeoTaskHelper", "EEO", Resources.Eeo_ErrorFeinBlank);
                MessageBox.Show(Resources.Eeo_ErrorFeinBlank ?? "", "Federal EIN Empty or Blank", MessageBoxButton.OK, MessageBoxImage.Error);
                // Any failure is logged and shown to the user, then rethrown to the caller.
                throw;
            }
        }
        #endregion
    }
}

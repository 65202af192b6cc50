/*
 * Loads the Norc and Naics code lists from .conf files in a folder whose location is read from the
 * registry, and exposes both lists through one lazily created instance. The first read of Instance
 * builds the object and loads both lists, so a missing registry value or an unreadable file
 * surfaces as an exception on that first access. GetAccountingMiscPath caches the registry folder
 * in a static field and appends the Accounting\Misc subfolder; each load method builds its file
 * path from that folder and hands it to SerializerFactory. Each failure is logged through
 * LogFactory before the exception is thrown.
 */
using System;
using System.Configuration;
using System.IO;
using Microsoft.Win32;
using Norc = Sage.CRE300.PRSetup.Tasks.EEO.Configuration.Coding.Norc;
using Naics = Sage.CRE300.PRSetup.Tasks.EEO.Configuration.Coding.Naics;
using Sage.CRE300.PRSetup.Tasks.EEO.Logging;
using Sage.CRE300.PRSetup.Tasks.EEO.Serialization;

namespace Sage.CRE300.PRSetup.Tasks.EEO.Configuration
{
    /// <summary>
    /// Reads the registry to locate where the Eeo info is in ProgramData folder.
    /// </summary>
    public class Config
    {
        /// <summary>
        /// The registry folder, cached for all callers after the first read. A blank value is not
        /// kept, so the next call reads the registry again.
        /// </summary>
        private static string _appDataPath;
        /// <summary>
        /// Null until LoadNorcCodes stores a deserialized result.
        /// </summary>
        private Norc.NorcCodes _norcCodes;
        private Naics.NaicsCodeCollection _naicsCodeList;
        /// <summary>
        /// The factory loads Naics first, then Norc, so an exception from either escapes through
        /// Instance. Lazy&lt;T&gt; built this way caches an exception thrown by its factory, so
        /// every later read of Instance rethrows that same exception.
        /// </summary>
        private static Lazy<Config> _instance = new Lazy<Config>(
            () => {
                var instance = new Config();
                instance.LoadNaicsCodeList();
                instance.LoadNorcCodes();
                return instance;
            }
        );

        /// <summary>
        /// Private, so Instance is the only way to get a Config.
        /// </summary>
        private Config()
        {
        }

        public static Config Instance
        {
            get
            {
                return _instance.Value;
            }
        }


        public Norc.NorcCodes NorcCodes
        {
            get
            {
                // The load runs again only when the field is null, such as after a deserialization
                // that produced null. A load that fails throws out of this getter.
                if (this._norcCodes == null) { LoadNorcCodes(); }          
                return _norcCodes;
            }
            private set
            {
                _norcCodes = value;
            }
        }

        public Naics.NaicsCodeCollection NaicsCodeList
        {
            get
            {
                if (this._naicsCodeList == null) { LoadNaicsCodeList(); }
                return _naicsCodeList;
            }
            private set
            {
                _naicsCodeList = value;
            }
        }

        /// <summary>
        /// Public, so callers can reload the list. If the registry gives folder D, the file read is
        /// D\Accounting\Misc\norccodes.conf.
        /// </summary>
        public void LoadNorcCodes()
        {
            // Runs outside the try, so a registry failure reaches the caller as the exception from
            // GetAppDataFolderPath, not as the config-unreadable one.
            string pathToMisc = GetAccountingMiscPath();

            // A null or blank folder means the registry value was present but blank; that case is
            // reported as FileNotFoundException.
            if (!string.IsNullOrWhiteSpace(pathToMisc))
            {
                try
                {
                    NorcCodes = SerializerFactory.Deserialize<Norc.NorcCodes>(pathToMisc + @"\" + "norccodes.conf");
                }
                catch (Exception ex)
                {
                    // Wraps any deserialization error in a message naming the file, and keeps the
                    // original as the inner exception.
                    Exception configException = new Exception(
                        string.Format(Properties.Resources.Eeo_ErrorConfigFileUnreadable, "norccodes.conf")
                        , ex);
                    LogFactory.Write(
                        LogTypes.Error
                        , "Config", "LoadNorcCodes",
                        configException.ToString());
                    throw configException;
                }
            }
            else
            {
                var failedToLoadNorcCodeList = new FileNotFoundException(
                    string.Format(Properties.Resources.Eeo_ErrorPathNotFound, "Fabrikam Accounting Misc"));

                LogFactory.Write(
                    LogTypes.Error,
                    "Config", "LoadNorcCodes",
                    failedToLoadNorcCodeList.ToString());

                throw failedToLoadNorcCodeList;
            }
        }

        /// <summary>
        /// Mirrors LoadNorcCodes for naicscodes.conf. It writes the backing field directly, which
        /// has the same effect as the private setter.
        /// </summary>
        public void LoadNaicsCodeList()
        {
            string pathToMisc = GetAccountingMiscPath();

            if (!string.IsNullOrWhiteSpace(pathToMisc))
            {
                try
                {
                    _naicsCodeList = SerializerFactory.Deserialize<Naics.NaicsCodeCollection>(pathToMisc + @"\" + "naicscodes.conf");
                }
                catch (Exception ex)
                {
                    var configException = new Exception(
                        string.Format(Properties.Resources.Eeo_ErrorConfigFileUnreadable, "naicscodes.conf")
                        , ex);
                    LogFactory.Write(
                        LogTypes.Error
                        , "Config", "LoadNaicsCodeList",
                        configException.ToString());
                    throw configException;
                }
            }
            else
            {
                var failedToLoadNaicsCodeList = new FileNotFoundException(
                    string.Format(Properties.Resources.Eeo_ErrorPathNotFound, "Fabrikam Accounting Misc"));

                LogFactory.Write(
                    LogTypes.Error,
                    "Config", "LoadNaicsCodeList",
                    failedToLoadNaicsCodeList.ToString());

                throw failedToLoadNaicsCodeList;
            }
        }

        /// <summary>
        /// Returns the cached registry folder plus "\Accounting\Misc", or null when the folder is
        /// blank. It does not catch the exception that GetAppDataFolderPath throws.
        /// </summary>
        private static string GetAccountingMiscPath()
        {
            if (string.IsNullOrWhiteSpace(_appDataPath))
            {
                _appDataPath = GetAppDataFolderPath();
            }

            if (!string.IsNullOrWhiteSpace(_appDataPath))
            {
                return _appDataPath + RegistryPaths.TIMBERLINE_MISC_DATA_SUBFOLDER;
            }
            return null;
        }

        /// <summary>
        /// Registry.GetValue returns null when the key or value is missing, and calling ToString on
        /// null throws. The catch wraps that error, and any other, in the "registry key missing"
        /// message, logs it, and throws the wrapper.
        /// </summary>
        public static string GetAppDataFolderPath()
        {
            try
            {
                return Registry.GetValue(RegistryPaths.TIMBERLINE_REG_PATH,
                    RegistryPaths.TIMBERLINE_APP_DATA_KEY_NAME, null).ToString();
            }
            catch (Exception ex)
            {
                var readingPathException = new Exception(
                    string.Format(
                        Properties.Resources.Eeo_ErrorRegistryKeyMissing, "Application Data") + " folder path", ex);
                LogFactory.Write(LogTypes.Error, "Config", "GetAppDataFolderPath", readingPathException.ToString());
                throw readingPathException;
            }
        }

        /// <summary>
        /// Reads the system directory path from the registry
        /// </summary>
        public static string GetSystemDirectory()
        {
            // Reads the "System Directory" value from the same registry key as the data folder. It
            // fails in the same way, with "Application" named in the message.
            try
            {
                return Registry.GetValue(RegistryPaths.TIMBERLINE_REG_PATH,
                    RegistryPaths.TIMBERLINE_SYSTEM_DIRECTORY_KEY_NAME, null).ToString();
            }
            catch (Exception ex)
            {
                var readingPathException = new Exception(
                    string.Format(
                        Properties.Resources.Eeo_ErrorRegistryKeyMissing, "Application") + " folder path", ex);
                LogFactory.Write(LogTypes.Error, "Config", "GetAppDataFolderPath", readingPathException.ToString());
                throw readingPathException;
            }
        }

    }
}

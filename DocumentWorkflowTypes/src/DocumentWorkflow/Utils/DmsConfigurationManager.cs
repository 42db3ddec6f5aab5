/*
 * Reads application settings by key. It prefers a per-user config file, kept under APPDATA and
 * named after AppAssemblyName, over the application's own config. The choice is made on the first
 * GetSetting call and cached in static fields for the life of the process.
 */
using System;
using System.Configuration;
using System.Linq;

namespace DocumentWorkflow.Utils
{
    public static class DmsConfigurationManager
    {
        private static bool? _useUserAppSettings;
        private static AppSettingsSection _userAppSettings;
        private static System.Collections.Specialized.NameValueCollection _appSettings;

        /// <summary>
        /// Must be set before the first GetSetting call; later changes do not affect the file
        /// already chosen.
        /// </summary>
        public static string AppAssemblyName
        { get; set; }

        private static string GetUserAppSettingsFilePath()
        {
            // Example: with AppAssemblyName "Client" the path is
            // %APPDATA%\DalnerixDMS\Client.config.
            return System.IO.Path.Combine(
                    System.IO.Path.Combine(Environment.GetEnvironmentVariable("APPDATA"), "DalnerixDMS"),
                    String.Format("{0}.config", AppAssemblyName)
                );
        }

        public static string GetSetting(String key)
        {
            // The file check runs only once, so a user file created or removed afterwards is not
            // noticed.
            if (!_useUserAppSettings.HasValue)
            {
                var uasp = GetUserAppSettingsFilePath();
                if (System.IO.File.Exists(uasp))
                {
                    _userAppSettings = (AppSettingsSection)ConfigurationManager.OpenMappedExeConfiguration(
                            new ExeConfigurationFileMap()
                            {
                                ExeConfigFilename = uasp
                            },
                            ConfigurationUserLevel.None
                        ).GetSection("appSettings");

                    _useUserAppSettings = true;
                }
                else
                {
                    _appSettings = ConfigurationManager.AppSettings;
                    _useUserAppSettings = false;
                }
            }

            if (!_useUserAppSettings.Value)
            {
                return _appSettings[key];
            }
            else
            {
                // A key missing from the user file yields String.Empty, whereas the application
                // config's AppSettings yields null for a missing key.
                return _userAppSettings.Settings.AllKeys.Contains(key) ? _userAppSettings.Settings[key].Value : String.Empty;
            }
        }
    }
}

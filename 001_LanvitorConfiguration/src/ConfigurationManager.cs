using System;
using System.Configuration;

namespace Lanvitor.Configuration
{
    /// <summary>
    /// Handles getting settings either from a file
    /// </summary>
    public static class ConfigurationManager
    {
        /// <summary>
        /// Holds the raw LANVITOR_Environment app setting; null when the key is absent, and nothing
        /// here validates it.
        /// </summary>
        private static string m_lanvitorEnvironment;

        public static string LanvitorEnvironment
        {
            get { return m_lanvitorEnvironment; }
            set { m_lanvitorEnvironment = value; }
        }

        // populates the static members of our class
        static ConfigurationManager()
        {
			// Runs once before first use, so LanvitorEnvironment is loaded before
			// GetSettingForEnvironment builds a key.
			ReadFileSetting();
        }

		// Get a setting from the single app settings file (may or may not be a dlls file)
		public static void  ReadFileSetting() 
		{
			LanvitorEnvironment = System.Configuration.ConfigurationManager.AppSettings["LANVITOR_Environment"];
		}

        // Helper method to get an application setting
        public static string GetSetting(string settingName)
        {
            if (string.IsNullOrEmpty(settingName))
            {
                throw new ArgumentNullException("settingName", "A settingName must be supplied");
            }
                
            // Missing keys and empty values both land on the same exception below.
            string setting = System.Configuration.ConfigurationManager.AppSettings[settingName];
            if (string.IsNullOrEmpty(setting))
            {
                throw new SettingsPropertyNotFoundException(string.Format("A value for setting = {0} cannot be found.", settingName));
            }

            return setting;
        }

        /// <summary>
        /// Gets the setting for a given environment.
        /// Settings are named settingName_env
        /// E.g SML_P or SML_D
        /// </summary>
		public static string GetSettingForEnvironment(string settingName) 
		{
			// Whitespace-only names are rejected here, unlike GetSetting, which only rejects null
			// or empty.
			if(string.IsNullOrWhiteSpace(settingName))
			{
				throw new ArgumentNullException("settingName", "A settingName must be supplied");
			}
			// With environment "P", "SML" becomes "SML_P"; a null environment gives "SML_".
			string lanvitorEnvironmentSetting = settingName + "_" +  LanvitorEnvironment;
			string setting = GetSetting(lanvitorEnvironmentSetting);
			return setting;
		}

    }
}

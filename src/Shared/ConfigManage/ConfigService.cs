using System;
using System.Configuration;
using System.IO;
using GarveRel.LocationManagement;

namespace GarveRel.Shared.ConfigManage
{
    /// <summary>
    /// The settings of the user: LocalApplicationData\GarveRel\GarveRel.config, made on first use as
    /// a copy of the program's configuration file beside its assembly (GarveRel.exe.config, or
    /// GarveRel.dll.config when the assembly is loaded as a library); changes are saved to the
    /// user's file. Sections are registered under their type's name.
    /// </summary>
    public sealed class ConfigService : IFileConfig
    {
        public static readonly ConfigService Instance = new ConfigService();

        private readonly object syncObject = new object();

        private Configuration configuration;

        private ConfigService()
        {
        }

        /// <summary>
        /// The configuration service of type T, or null when this service is no T.
        /// </summary>
        public static T GetConfigService<T>() where T : class
        {
            return Instance as T;
        }

        private Configuration Configuration
        {
            get
            {
                lock (syncObject)
                {
                    if (configuration == null)
                    {
                        // The user's file starts as a copy of the program's configuration file.
                        string userConfigFile = Path.Combine(LocationInstance.PathCustomerSetting, LocationInstance.ConfigFileName);
                        if (!File.Exists(userConfigFile))
                        {
                            File.Copy(typeof(ConfigService).Assembly.Location + ".config", userConfigFile);
                        }
                        ExeConfigurationFileMap map = new ExeConfigurationFileMap();
                        map.ExeConfigFilename = userConfigFile;
                        configuration = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                    }
                    return configuration;
                }
            }
        }

        public string this[string key]
        {
            get
            {
                return GetAppSetting(key);
            }
            set
            {
                KeyValueConfigurationCollection settings = Configuration.AppSettings.Settings;
                if (settings[key] == null)
                {
                    settings.Add(key, value);
                }
                else
                {
                    settings[key].Value = value;
                }
            }
        }

        public string GetAppSetting(string key)
        {
            KeyValueConfigurationElement setting = Configuration.AppSettings.Settings[key];
            return setting == null ? null : setting.Value;
        }

        public T GetUserConfig<T>() where T : ConfigurationSection
        {
            return (T)Configuration.GetSection(typeof(T).Name);
        }

        public void Save(bool forceSaveAll)
        {
            try
            {
                lock (syncObject)
                {
                    // Full writes every section, so one read but not changed stays in the file.
                    Configuration.Save(ConfigurationSaveMode.Full, forceSaveAll);
                }
            }
            catch (ConfigurationErrorsException e)
            {
                throw new ConfigException(e.Message, e);
            }
        }
    }
}

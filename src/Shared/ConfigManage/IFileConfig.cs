using System.Configuration;

namespace GarveRel.Shared.ConfigManage
{
    /// <summary>
    /// The program's file settings: appSettings values by key, and the configuration sections that
    /// the user may change, saved back to the user's own settings file.
    /// </summary>
    public interface IFileConfig
    {
        /// <summary>The appSettings value of key, or null when there is none; set adds or changes it (Save keeps it).</summary>
        string this[string key] { get; set; }

        string GetAppSetting(string key);

        /// <summary>The section of type T, registered under the type's name.</summary>
        T GetUserConfig<T>() where T : ConfigurationSection;

        /// <summary>Saves the changed user sections; a failure is thrown as ConfigException.</summary>
        void Save(bool forceSaveAll);
    }
}

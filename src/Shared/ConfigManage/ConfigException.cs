using System;

namespace GarveRel.Shared.ConfigManage
{
    /// <summary>
    /// Thrown when the settings cannot be read or saved.
    /// </summary>
    public class ConfigException : Exception
    {
        public ConfigException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}

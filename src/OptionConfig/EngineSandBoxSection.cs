/*
 * Wraps an EngineSandBoxElementCollection as the section's unnamed default collection, so entries
 * appear directly inside the section element. The property is created once in the static
 * constructor and returned through the Properties override.
 */
using System.Configuration;

namespace GarveRel.OptionConfig
{
    public class EngineSandBoxSection : ConfigurationSection
    {
        private static ConfigurationPropertyCollection properties;

        private static ConfigurationProperty enginesProp;

        static EngineSandBoxSection()
        {
            //initialize properties. And add all of them to the collection.
            enginesProp = new ConfigurationProperty(null, typeof(EngineSandBoxElementCollection), null, ConfigurationPropertyOptions.IsDefaultCollection);

            properties = new ConfigurationPropertyCollection();
            properties.Add(enginesProp);
        }
        public EngineSandBoxSection()
            : base()
        {
        }

        [ConfigurationProperty("", Options = ConfigurationPropertyOptions.IsDefaultCollection, IsRequired = false)]
        public EngineSandBoxElementCollection AllMappings
        {
            // Read-only: the section hands back the collection stored under enginesProp, and
            // changes are made on that object.
            get { return (EngineSandBoxElementCollection)base[enginesProp]; }

        }

        protected override ConfigurationPropertyCollection Properties
        {
            get
            {
                return properties;
            }
        }
    }

}

/*
 * Exposes a section whose only content is a CurrentAccountElementCollection registered as the
 * default collection, so its items are written straight inside the section element without a
 * wrapping tag.
 */
using System.Configuration;

namespace GarveRel.OptionConfig
{
    public class CurrentAccountSection : ConfigurationSection
    {
        private static ConfigurationPropertyCollection properties;

        private static ConfigurationProperty accountsProp;

        static CurrentAccountSection()
        {
            //initialize properties. And add all of them to the collection.
            accountsProp = new ConfigurationProperty(null, typeof(CurrentAccountElementCollection), null, ConfigurationPropertyOptions.IsDefaultCollection);

            properties = new ConfigurationPropertyCollection();
            properties.Add(accountsProp);
        }
        public CurrentAccountSection()
            : base()
        {
        }

        [ConfigurationProperty("", Options = ConfigurationPropertyOptions.IsDefaultCollection, IsRequired = false)]
        public CurrentAccountElementCollection AllMappings
        {
            // AllMappings has no setter; entries are reached only through the collection object
            // the base indexer holds for accountsProp.
            get { return (CurrentAccountElementCollection)base[accountsProp]; }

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

/*
 * Maps a section with one ShowDeleted attribute, stored as a string and exposed as the boolean
 * IsShowDeleted; the static constructor defines it and the Properties override returns the shared
 * collection.
 */
using System.Configuration;

namespace GarveRel.OptionConfig
{
    public class ShowDataSection : ConfigurationSection
    {
        private static ConfigurationPropertyCollection properties;

        private static ConfigurationProperty isShowDeleted;

        static ShowDataSection()
        {
            //initialize properties. And add all of them to the collection.
            isShowDeleted = new ConfigurationProperty("ShowDeleted", typeof(string), null);

            properties = new ConfigurationPropertyCollection();
            properties.Add(isShowDeleted);
        }

        public ShowDataSection()
            : base()
        {
        }

        public bool IsShowDeleted
        {
            get
            {
                // bool.Parse accepts only True or False text, in any letter case and with
                // surrounding spaces, so any other text makes the getter throw a FormatException.
                return bool.Parse(base["ShowDeleted"].ToString());
            }
            set
            {
                base["ShowDeleted"] = value;
            }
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

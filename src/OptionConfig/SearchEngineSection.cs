/*
 * Reads one string attribute named type and exposes it, split on commas, as SearchEngines; the
 * property is declared in the static constructor and returned by the Properties override.
 */
using System;
using System.Configuration;
using GarveRel.SEMObjects;

namespace GarveRel.OptionConfig
{
    public class SearchEngineSection : ConfigurationSection
    {
        private static ConfigurationPropertyCollection properties;

        private static ConfigurationProperty searchEngines;

        static SearchEngineSection()
        {
            //initialize properties. And add all of them to the collection.
            searchEngines = new ConfigurationProperty("type", typeof(string), null);

            properties = new ConfigurationPropertyCollection();
            properties.Add(searchEngines);
        }
        public SearchEngineSection()
            : base()
        {
        }

        public string[] SearchEngines
        {
            get
            {
                // Split keeps empty and padded pieces: "1,,2" gives "1", "" and "2", and an empty
                // value gives a single empty string.
                return base["type"].ToString().Split(',');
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

/*
 * Defines a configuration section holding four integer limits, read from the attributes
 * maxKeywordsNumber, maxAdsNumber, maxAdGroupsNumber and maxCampaignsNumber. The static
 * constructor builds each ConfigurationProperty once and registers it in a collection shared by
 * every instance. The Properties override hands that collection to the configuration runtime,
 * which uses it to read and save the section. Each public property reads or writes its value by
 * attribute name through the base indexer.
 */
using System.Configuration;

namespace GarveRel.OptionConfig
{
    public class BaiduObjectDownloadSection : ConfigurationSection
    {
        /// <summary>
        /// Static, so every instance of the section shares one schema; attributes outside this
        /// collection are not mapped to any property.
        /// </summary>
        private static ConfigurationPropertyCollection properties;

        private static ConfigurationProperty maxKeywordsNumber;

        private static ConfigurationProperty maxAdsNumber;

        private static ConfigurationProperty maxAdGroupsNumber;

        private static ConfigurationProperty maxCampaignsNumber;


        /// <summary>
        /// Runs once before first use, so the schema is fixed before the runtime reads any section;
        /// none of the four limits is given a default value here.
        /// </summary>
        static BaiduObjectDownloadSection()
        {
            //initialize properties. And add all of them to the collection.
            maxKeywordsNumber = new ConfigurationProperty("maxKeywordsNumber", typeof(int), null);
            maxAdsNumber = new ConfigurationProperty("maxAdsNumber", typeof(int), null);
            maxAdGroupsNumber = new ConfigurationProperty("maxAdGroupsNumber", typeof(int), null);
            maxCampaignsNumber = new ConfigurationProperty("maxCampaignsNumber", typeof(int), null);

            properties = new ConfigurationPropertyCollection();
            properties.Add(maxKeywordsNumber);
            properties.Add(maxAdsNumber);
            properties.Add(maxAdGroupsNumber);
            properties.Add(maxCampaignsNumber);
        }

        public BaiduObjectDownloadSection()
            : base()
        {
        }

        public int MaxKeywordsNumber
        {
            get
            {
                // The cast to int works because the property was declared with typeof(int), so the
                // runtime stores a converted value rather than the raw attribute text.
                return (int)base["maxKeywordsNumber"];
            }
            set
            {
                base["maxKeywordsNumber"] = value;
            }
        }

        public int MaxAdsNumber
        {
            get
            {
                return (int)base["maxAdsNumber"];
            }
            set
            {
                base["maxAdsNumber"] = value;
            }
        }

        public int MaxAdGroupsNumber
        {
            get
            {
                return (int)base["maxAdGroupsNumber"];
            }
            set
            {
                base["maxAdGroupsNumber"] = value;
            }
        }

        public int MaxCampaignsNumber
        {
            get
            {
                return (int)base["maxCampaignsNumber"];
            }
            set
            {
                base["maxCampaignsNumber"] = value;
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

/*
 * Holds three integer settings for a section: retryTimes, waitOnTimeOut and threadCount. They are
 * declared once in the static constructor without defaults and registered in a shared property
 * collection, which the Properties override exposes. Each public accessor goes through the base
 * indexer by attribute name.
 */
using System.Configuration;

namespace GarveRel.OptionConfig
{
    public class OnlineManagerSection : ConfigurationSection
    {
        private static ConfigurationPropertyCollection properties;

        private static ConfigurationProperty retryTimes;

        private static ConfigurationProperty waitOnTimeOut;

        private static ConfigurationProperty threadCount;

        static OnlineManagerSection()
        {
            // These strings must match the names used in the accessors below, because the indexer
            // looks properties up by name.
            retryTimes = new ConfigurationProperty("retryTimes", typeof(int), null);
            waitOnTimeOut = new ConfigurationProperty("waitOnTimeOut", typeof(int), null);
            threadCount = new ConfigurationProperty("threadCount", typeof(int), null);

            properties = new ConfigurationPropertyCollection();
            properties.Add(retryTimes);
            properties.Add(waitOnTimeOut);
            properties.Add(threadCount);
        }

        public OnlineManagerSection() : base()
        {
        }

        public int RetryTimes
        {
            get
            {
                // The runtime has already converted the attribute text to int, so the cast only
                // unboxes; units and ranges are not checked in this class.
                return (int)base["retryTimes"];
            }
            set
            {
                base["retryTimes"] = value;
            }
        }

        public int WaitOnTimeOut
        {
            get
            {
                return (int)base["waitOnTimeOut"];
            }
            set
            {
                base["waitOnTimeOut"] = value;
            }
        }

        public int ThreadCount
        {
            get
            {
                return (int)base["threadCount"];
            }
            set
            {
                base["threadCount"] = value;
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

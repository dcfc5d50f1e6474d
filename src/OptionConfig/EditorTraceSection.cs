/*
 * Maps a section with a serialNumber string and a ceip flag, declared once in the static
 * constructor and served through the Properties override. Both getters normalise what they read:
 * an absent or empty serial number becomes null, and anything other than true or false text
 * becomes false.
 */
using System;
using System.Configuration;

namespace GarveRel.OptionConfig
{
    public class EditorTraceSection : ConfigurationSection
    {
        private static ConfigurationPropertyCollection properties;

        private static ConfigurationProperty serialNumber;

        private static ConfigurationProperty ceip;

        static EditorTraceSection()
        {
            //initialize properties. And add all of them to the collection.
            serialNumber = new ConfigurationProperty("serialNumber", typeof(string), null);
            ceip = new ConfigurationProperty("ceip", typeof(bool), null);

            properties = new ConfigurationPropertyCollection();
            properties.Add(serialNumber);
            properties.Add(ceip);
        }

        public EditorTraceSection()
            : base()
        {
        }

        public string SerialNumber
        {
            get
            {
                // Empty text is folded into null so callers test a single case; a set serial
                // number is returned as stored.
                if (base["serialNumber"] == null || string.IsNullOrEmpty(base["serialNumber"].ToString()))
                    return null;

                return (string)base["serialNumber"];
            }
            set
            {
                base["serialNumber"] = value;
            }
        }

        public bool CEIP
        {
            get
            {
                // The flag is compared as text against True and False ignoring case, so "TRUE"
                // reads as true while "1" or a missing value reads as false; bool.Parse runs only
                // after that check has passed.
                if (base["ceip"] == null ||
                    (!bool.FalseString.Equals(base["ceip"].ToString(), StringComparison.OrdinalIgnoreCase) &&
                    !bool.TrueString.Equals(base["ceip"].ToString(), StringComparison.OrdinalIgnoreCase)))
                    return false;

                return bool.Parse(base["ceip"].ToString());
            }
            set
            {
                base["ceip"] = value;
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

/*
 * Describes one configuration element with five required attributes: type, useSandBox, timeOut,
 * Url and SandBoxUrl. The static constructor builds one property collection shared by all
 * instances, and the Properties override hands it to the configuration runtime. Each typed
 * accessor reads or writes through the base indexer keyed by its ConfigurationProperty object.
 * UseSandBoxConstants repeats these attribute names as internal constants beside one more name,
 * SearchEngine.
 */
using System.Configuration;
using GarveRel.Shared.ConfigManage;

namespace GarveRel.OptionConfig
{
    public sealed class EngineSandBoxElement : ConfigurationElement
    {
        private static ConfigurationProperty typeProp;

        private static ConfigurationProperty useSandBoxProp;

        private static ConfigurationProperty timeOutProp;

        private static ConfigurationProperty url;

        private static ConfigurationProperty sandBoxUrl;

        private static ConfigurationPropertyCollection properties;


        static EngineSandBoxElement()
        {
            //initialize properties. And add all of them to the collection.
            typeProp = new ConfigurationProperty("type", typeof(string), string.Empty, ConfigurationPropertyOptions.IsRequired);
            // useSandBox defaults to true and timeOut to 0, but both are flagged IsRequired, so
            // the runtime still expects them in the markup.
            useSandBoxProp = new ConfigurationProperty("useSandBox", typeof(bool), true, ConfigurationPropertyOptions.IsRequired);
            timeOutProp = new ConfigurationProperty("timeOut", typeof(int), 0, ConfigurationPropertyOptions.IsRequired);
            url = new ConfigurationProperty("Url", typeof(string), string.Empty, ConfigurationPropertyOptions.IsRequired);
            sandBoxUrl = new ConfigurationProperty("SandBoxUrl", typeof(string), string.Empty, ConfigurationPropertyOptions.IsRequired);

            properties = new ConfigurationPropertyCollection();
            properties.Add(typeProp);
            properties.Add(useSandBoxProp);
            properties.Add(timeOutProp);
            properties.Add(url);
            properties.Add(sandBoxUrl);
        }

        public EngineSandBoxElement()
            : base()
        {
        }

        /// <summary>
        /// type is marked as the key, which an element collection can use to tell entries apart;
        /// both URLs are read as plain strings and are not checked here.
        /// </summary>
        [ConfigurationProperty("type", IsKey = true, IsRequired = true)]
        public string TypeProp
        {
            get
            {
                return (string)base[typeProp];
            }
            set
            {
                base[typeProp] = value;
            }
        }

        [ConfigurationProperty("useSandBox", IsRequired = true)]
        public bool UseSandBox
        {
            get
            {
                // The casts succeed because each property was declared with the matching CLR type,
                // so the runtime converts the attribute text before storing it.
                return (bool)base[useSandBoxProp];
            }
            set
            {
                base[useSandBoxProp] = value;
            }
        }

        [ConfigurationProperty("timeOut", IsRequired = true)]
        public int TimeOut
        {
            get
            {
                return (int)base[timeOutProp];
            }
            set
            {
                base[timeOutProp] = value;
            }
        }

        [ConfigurationProperty("Url", IsRequired = true)]
        public string Url
        {
            get
            {
                return (string)base[url];
            }
            set
            {
                base[url] = value;
            }
        }

        [ConfigurationProperty("SandBoxUrl", IsRequired = true)]
        public string SandBoxUrl
        {
            get
            {
                return (string)base[sandBoxUrl];
            }
            set
            {
                base[sandBoxUrl] = value;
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

    /// <summary>
    /// These constants mirror the attribute names above; neither place refers to the other, so
    /// renaming an attribute means changing both.
    /// </summary>
    internal class UseSandBoxConstants : ConfigConstants
    {
        internal const string Type_Prop = "type";
        internal const string UseSandBox_Prop = "useSandBox";
        internal const string TimeOut_Prop = "timeOut";
        internal const string Engine_Name = "SearchEngine";
        internal const string Engine_Url = "Url";
        internal const string Engine_SandBoxUrl = "SandBoxUrl";
    }

}

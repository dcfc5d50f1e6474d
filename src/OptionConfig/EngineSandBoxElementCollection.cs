using System.Configuration;

namespace GarveRel.OptionConfig
{
    /// <summary>
    /// The endpoint entries of EngineSandBoxSection, one "add" element per service, keyed by
    /// "type" and read by position (0 Phoenix, 1 Beidou, 2 login, 3 AO, 4 V3, 5 JSON).
    /// </summary>
    public sealed class EngineSandBoxElementCollection : ConfigurationElementCollection
    {
        public EngineSandBoxElementCollection()
            : base()
        {
        }

        public EngineSandBoxElement this[int index]
        {
            get
            {
                return (EngineSandBoxElement)BaseGet(index);
            }
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new EngineSandBoxElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((EngineSandBoxElement)element).TypeProp;
        }
    }

}

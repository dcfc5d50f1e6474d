using System.Configuration;

namespace GarveRel.OptionConfig
{
    /// <summary>
    /// The current-account entries of CurrentAccountSection, one "add" element per engine type,
    /// keyed by "type" and read by position (0 Phoenix, 1 Beidou).
    /// </summary>
    public sealed class CurrentAccountElementCollection : ConfigurationElementCollection
    {
        public CurrentAccountElementCollection()
            : base()
        {
        }

        public CurrentAccountElement this[int index]
        {
            get
            {
                return (CurrentAccountElement)BaseGet(index);
            }
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new CurrentAccountElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((CurrentAccountElement)element).TypeProp;
        }
    }

}

using System;
using System.Collections.Generic;

namespace GarveRel.PluginInterface
{
    /// <summary>
    /// An editor object (account, campaign, ad group, keyword, ad) as a plugin sees it: its id
    /// and its values keyed by the editor's property names. It is copied across the plugin
    /// AppDomain. Each kind says which of its properties a plugin may change or set on creation.
    /// </summary>
    [Serializable]
    public abstract class PluginMaterialBase
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public long ID { get; set; }

        /// <summary>
        /// Value of a property by its editor name; null when it is not set.
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                object value;
                return values.TryGetValue(propertyName, out value) ? value : null;
            }
            set
            {
                values[propertyName] = value;
            }
        }

        /// <summary>
        /// Whether the property has a value here (a null value counts).
        /// </summary>
        public bool HasValue(string propertyName)
        {
            return values.ContainsKey(propertyName);
        }

        /// <summary>
        /// Properties that the editor takes from a changed object.
        /// </summary>
        public abstract List<string> GetUpdatePropertyNames();

        /// <summary>
        /// Properties that the editor takes from a new object.
        /// </summary>
        public abstract List<string> GetCreatePropertyNames();
    }
}

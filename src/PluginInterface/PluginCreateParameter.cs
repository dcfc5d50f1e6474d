using System;
using System.Collections.Generic;

namespace GarveRel.PluginInterface
{
    /// <summary>
    /// Parameter of the Request_Create* messages: the new objects (a List of PluginMaterialBase),
    /// the properties to take from them and the id of the parent they go under.
    /// </summary>
    [Serializable]
    public class PluginCreateParameter
    {
        public object Objects { get; set; }

        public List<string> PropertyNames { get; set; }

        public long ParentId { get; set; }
    }
}

using System;
using System.Collections.Generic;

namespace GarveRel.PluginInterface
{
    /// <summary>
    /// Parameter of the Response_Set* messages: the changed objects (a List of
    /// PluginMaterialBase) and the names of the properties to store; null stores every property
    /// the object type lets change.
    /// </summary>
    [Serializable]
    public class PluginUpdateParameter
    {
        public object Objects { get; set; }

        public List<string> PropertyNames { get; set; }
    }
}

using System;

namespace GarveRel.PluginInterface
{
    /// <summary>
    /// Parameter of the Request_Delete* messages: the ids of the objects (a List of long).
    /// </summary>
    [Serializable]
    public class PluginDeleteParameter
    {
        public object Objects { get; set; }
    }
}

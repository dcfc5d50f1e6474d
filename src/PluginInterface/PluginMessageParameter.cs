using System;

namespace GarveRel.PluginInterface
{
    /// <summary>
    /// Parameter of PluginMessageParamMsg: the plugin addressed and the PluginMessage for it.
    /// </summary>
    [Serializable]
    public class PluginMessageParameter
    {
        public string PluginName { get; set; }

        public object Parameter { get; set; }
    }
}

using System;

namespace GarveRel.PluginInterface
{
    /// <summary>
    /// A message between a plugin and the editor: what is asked and its parameter. It is copied
    /// across the plugin AppDomain, so the parameter must be serializable too.
    /// </summary>
    [Serializable]
    public class PluginMessage
    {
        public PluginMessage(PluginMessageCode messageCode, object parameter)
        {
            this.MessageCode = messageCode;
            this.Parameter = parameter;
        }

        public PluginMessageCode MessageCode { get; set; }

        public object Parameter { get; set; }
    }
}

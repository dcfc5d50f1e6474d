using System;
using System.Collections.Generic;
using System.Drawing;

namespace GarveRel.PluginInterface
{
    /// <summary>
    /// Wraps a plugin for the editor: every call is passed to the wrapped plugin. Loaders hold
    /// their plugins as decorators, so a derived decorator can load the plugin itself or add to
    /// what it does.
    /// </summary>
    public class PluginDecorator : PluginBase
    {
        protected PluginBase plugin;

        public PluginDecorator(PluginBase plugin)
        {
            this.plugin = plugin;
        }

        public override string Name
        {
            get { return plugin.Name; }
        }

        public override string Description
        {
            get { return plugin.Description; }
        }

        public override Image Icon
        {
            get { return plugin.Icon; }
        }

        public override void Initialize(PluginLoaderBase loader)
        {
            plugin.Initialize(loader);
        }

        public override List<Operation> GetOperations()
        {
            return plugin.GetOperations();
        }

        public override PluginResult MessageProc(PluginMessage message)
        {
            return plugin.MessageProc(message);
        }

        public override void NotificationProc(PluginNotification notification)
        {
            plugin.NotificationProc(notification);
        }
    }
}

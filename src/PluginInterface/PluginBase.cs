using System.Collections.Generic;
using System.Drawing;

namespace GarveRel.PluginInterface
{
    /// <summary>
    /// A plugin: its name, description and icon, the operations it offers, and how it takes
    /// messages and notifications. Initialize hands it the loader through which it calls the
    /// editor.
    /// </summary>
    public abstract class PluginBase : PluginRemoteObjectBase
    {
        public virtual string Name { get; protected set; }

        public virtual string Description { get; protected set; }

        public virtual Image Icon { get; protected set; }

        public abstract void Initialize(PluginLoaderBase loader);

        public abstract List<Operation> GetOperations();

        public abstract PluginResult MessageProc(PluginMessage message);

        public abstract void NotificationProc(PluginNotification notification);
    }
}

/*
 * Abstract base whose subclasses handle plugin messages and return results.
 */
using GarveRel.PluginInterface;

namespace GarveRel.PluginManagement
{
    public abstract class PluginManagerBase : PluginRemoteObjectBase
    {
        public abstract PluginResult MessageProc(PluginMessage message);
    }
}

using System;

namespace GarveRel.PluginInterface
{
    /// <summary>
    /// Base of every object that the editor and the plugins hand to each other across the
    /// plugin AppDomain: it is passed by reference (a proxy), so calls run in the domain that
    /// created the object. Its lease never runs out: the object lives as long as its domain
    /// (the plugin domain is unloaded on every reload of the plugins), so a plugin's menu
    /// operations still answer after the editor has been idle.
    /// </summary>
    public abstract class PluginRemoteObjectBase : MarshalByRefObject
    {
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}

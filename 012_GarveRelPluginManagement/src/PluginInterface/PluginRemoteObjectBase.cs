using System;

namespace GarveRel.PluginInterface
{
    /// <summary>
    /// Base of every object that the editor and the plugins hand to each other across the
    /// plugin AppDomain: it is passed by reference (a proxy), so calls run in the domain that
    /// created the object. Its lease is the remoting default; a SponsorshipManager keeps the
    /// objects that must outlive idle periods alive.
    /// </summary>
    public abstract class PluginRemoteObjectBase : MarshalByRefObject
    {
    }
}

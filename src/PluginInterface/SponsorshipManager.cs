using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;

namespace GarveRel.PluginInterface
{
    /// <summary>
    /// Lease sponsor for remote plugin objects: every object registered here has its lease
    /// renewed whenever it runs out, until it is unregistered or the manager is disposed.
    /// </summary>
    public class SponsorshipManager : MarshalByRefObject, ISponsor, IDisposable
    {
        private readonly object syncObj = new object();
        private readonly List<ILease> leases = new List<ILease>();
        private bool disposed;

        /// <summary>
        /// Sponsors the lease of a remote object (or of a proxy to one).
        /// </summary>
        /// <param name="obj">object whose lifetime is kept</param>
        public void Register(MarshalByRefObject obj)
        {
            ILease lease = RemotingServices.GetLifetimeService(obj) as ILease;
            if (lease == null)
            {
                return;
            }
            lock (syncObj)
            {
                if (disposed || leases.Contains(lease))
                {
                    return;
                }
                lease.Register(this);
                leases.Add(lease);
            }
        }

        /// <summary>
        /// Stops sponsoring the lease of a remote object.
        /// </summary>
        /// <param name="obj">object registered before</param>
        public void Unregister(MarshalByRefObject obj)
        {
            ILease lease = RemotingServices.GetLifetimeService(obj) as ILease;
            if (lease == null)
            {
                return;
            }
            lock (syncObj)
            {
                if (leases.Remove(lease))
                {
                    lease.Unregister(this);
                }
            }
        }

        /// <summary>
        /// Called by the lease manager when a sponsored lease expires.
        /// </summary>
        public TimeSpan Renewal(ILease lease)
        {
            lock (syncObj)
            {
                if (disposed || !leases.Contains(lease))
                {
                    return TimeSpan.Zero;
                }
            }
            return lease.InitialLeaseTime;
        }

        /// <summary>
        /// The sponsor itself lives as long as it is referenced.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// Unregisters every lease; the objects then expire as the remoting default says.
        /// </summary>
        public void Dispose()
        {
            lock (syncObj)
            {
                if (disposed)
                {
                    return;
                }
                disposed = true;
                foreach (ILease lease in leases)
                {
                    try
                    {
                        lease.Unregister(this);
                    }
                    catch (RemotingException)
                    {
                        // the domain of the object is unloaded already
                    }
                    catch (AppDomainUnloadedException)
                    {
                    }
                }
                leases.Clear();
            }
        }
    }
}

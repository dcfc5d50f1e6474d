using System;
using System.Collections.Generic;

using GarveRel.SEMObjects;

namespace GarveRel.DataAccess
{
    /// <summary>
    /// Hands out the data service of an account: one per account (by platform and id, as an
    /// account has one id on both platforms) for the life of the program, so that the objects it
    /// has loaded are shared by all its callers. Without an account the service reaches the
    /// common store only.
    /// </summary>
    public static class DataServiceFactroy
    {
        private static readonly Dictionary<KeyValuePair<SearchEngineType, long>, DataService> services = new Dictionary<KeyValuePair<SearchEngineType, long>, DataService>();
        private static IServiceProvider registeredProvider;

        /// <summary>
        /// The services that a data service hands to the objects it loads when its caller gives
        /// none.
        /// </summary>
        public static void Register(IServiceProvider serviceProvider)
        {
            registeredProvider = serviceProvider;
        }

        public static DataService CreateDataService()
        {
            return CreateDataService(null, null);
        }

        public static DataService CreateDataService(SEMAccountBase account, IServiceProvider serviceProvider)
        {
            IServiceProvider provider = serviceProvider ?? registeredProvider;
            if (account == null)
            {
                return new DataService(null, provider);
            }
            lock (services)
            {
                DataService service;
                var key = new KeyValuePair<SearchEngineType, long>(account.SearchEngineID, account.ID);
                if (!services.TryGetValue(key, out service) || !ReferenceEquals(service.Account, account) && service.Account.ID != account.ID)
                {
                    service = new DataService(account, provider);
                    services[key] = service;
                }
                else if (provider != null)
                {
                    service.ServiceProvider = provider;
                }
                return service;
            }
        }

        /// <summary>
        /// Forgets the service of the account (its store is unloaded).
        /// </summary>
        internal static void Remove(SEMAccountBase account)
        {
            lock (services)
            {
                services.Remove(new KeyValuePair<SearchEngineType, long>(account.SearchEngineID, account.ID));
            }
        }
    }
}

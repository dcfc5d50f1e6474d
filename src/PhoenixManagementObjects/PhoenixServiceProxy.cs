using GarveRel.SEMObjects;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.InterceptionExtension;

namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// Phoenix Service Proxy: Provide the Singleon instance of all external Services
    /// </summary>
    public static class PhoenixServiceProxy
    {
        private static ISEMOnlineService instance;

        /// <summary>
        /// Runs once per AppDomain, so every caller shares one resolved service.
        /// </summary>
        static PhoenixServiceProxy()
        {
            var container = new UnityContainer();

            container.AddNewExtension<Interception>()
            .RegisterType<ISEMOnlineService, PhoenixOnlineService>();

            // Configure the container to inject the resolved object
            // by using an interface interceptor.
            container.Configure<Interception>()
            .SetDefaultInterceptorFor<ISEMOnlineService>
                (new InterfaceInterceptor());

            // With the interface interceptor, the result is a proxy implementing only
            // ISEMOnlineService. Casting it to PhoenixOnlineService fails.
            instance = container.Resolve<ISEMOnlineService>();
        }
        public static ISEMOnlineService OnlineService
        {
            get
            {
                return instance;
            }
        }
    }
}

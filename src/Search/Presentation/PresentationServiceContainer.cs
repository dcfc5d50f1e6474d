using System;
using System.Collections.Generic;

namespace GarveRel.Search.Presentation
{
    /// <summary>
    /// The presentation services of the program (dialogs, theme, ...), one of each type. A
    /// service added by the program is handed out as it is; one never added is made on first
    /// request.
    /// </summary>
    public static class PresentationServiceContainer
    {
        private static readonly Dictionary<Type, IPresentationService> services = new Dictionary<Type, IPresentationService>();

        /// <summary>
        /// PresentationServiceDuplicatedException when a service of the same type is there
        /// already.
        /// </summary>
        public static void AddService(IPresentationService service)
        {
            lock (services)
            {
                Type type = service.GetType();
                if (services.ContainsKey(type))
                {
                    throw new PresentationServiceDuplicatedException(type.FullName);
                }
                services.Add(type, service);
            }
        }

        public static T GetService<T>() where T : class, IPresentationService, new()
        {
            lock (services)
            {
                IPresentationService service;
                if (!services.TryGetValue(typeof(T), out service))
                {
                    service = new T();
                    services.Add(typeof(T), service);
                }
                return (T)service;
            }
        }
    }
}

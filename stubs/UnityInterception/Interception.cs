// Stand-in for Microsoft.Practices.Unity.InterceptionExtension.Interception (Unity 2.x/3.x): the
// container extension that wraps resolved objects in the interceptor set for their type.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    /// <summary>
    /// Wraps a built object in its interceptor's proxy only when one was set for exactly the
    /// requested type.
    /// </summary>
    public class Interception : UnityContainerExtension
    {
        private readonly Dictionary<Type, InterfaceInterceptor> interceptors = new Dictionary<Type, InterfaceInterceptor>();

        public Interception SetDefaultInterceptorFor<TTypeToIntercept>(InterfaceInterceptor interceptor)
        {
            interceptors[typeof(TTypeToIntercept)] = interceptor;
            return this;
        }

        internal override object PostBuild(Type requestedType, object built)
        {
            InterfaceInterceptor interceptor;
            if (built != null && interceptors.TryGetValue(requestedType, out interceptor))
            {
                return interceptor.CreateProxy(requestedType, built, Container);
            }
            return built;
        }
    }
}

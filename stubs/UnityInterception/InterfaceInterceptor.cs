// Stand-in for Microsoft.Practices.Unity.InterceptionExtension.InterfaceInterceptor (Unity
// 2.x/3.x): wraps an object in a proxy that implements only the intercepted interface; each call
// through the proxy runs the call handlers named by HandlerAttributes (on the interface, the
// object's class and their methods), in Order, around the call on the object.
using System;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    public class InterfaceInterceptor
    {
        internal object CreateProxy(Type interfaceType, object target, IUnityContainer container)
        {
            if (!interfaceType.IsInterface)
            {
                throw new ArgumentException("The interface interceptor can only intercept interfaces: " + interfaceType.FullName);
            }
            return new InterceptingProxy(interfaceType, target, container).GetTransparentProxy();
        }
    }
}

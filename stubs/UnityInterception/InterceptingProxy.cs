// Part of the stand-in for Unity's interface interception: the proxy behind InterfaceInterceptor.
// It builds the handler pipeline for each called method and ends it with the call on the target.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    internal class InterceptingProxy : RealProxy
    {
        private readonly Type interfaceType;
        private readonly object target;
        private readonly IUnityContainer container;

        public InterceptingProxy(Type interfaceType, object target, IUnityContainer container)
            : base(interfaceType)
        {
            this.interfaceType = interfaceType;
            this.target = target;
            this.container = container;
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var method = (MethodInfo)call.MethodBase;
            object[] arguments = call.Args;
            var invocation = new MethodInvocation(method, arguments);

            List<ICallHandler> handlers = CreateHandlers(method);
            int next = 0;
            GetNextHandlerDelegate getNext = null;
            getNext = () =>
            {
                if (next < handlers.Count)
                {
                    ICallHandler handler = handlers[next++];
                    return handler.Invoke;
                }
                // The last step ignores the input it is handed and calls the target with the
                // argument array taken from the call message, so a handler that passes on another
                // IMethodInvocation does not change what the target gets; in Unity the target is
                // called with the arguments of the input that reaches it.
                return (input, unused) => InvokeTarget(method, arguments);
            };

            IMethodReturn result = getNext()(invocation, getNext);
            if (result.Exception != null)
            {
                return new ReturnMessage(result.Exception, call);
            }
            var methodReturn = result as MethodReturn;
            object returnValue = methodReturn != null ? methodReturn.ReturnValue : null;
            return new ReturnMessage(returnValue, arguments, arguments.Length, call.LogicalCallContext, call);
        }

        private IMethodReturn InvokeTarget(MethodInfo method, object[] arguments)
        {
            try
            {
                return new MethodReturn(method.Invoke(target, arguments), null);
            }
            catch (TargetInvocationException ex)
            {
                return new MethodReturn(null, ex.InnerException);
            }
        }

        /// <summary>
        /// Handlers of the attributes on the interface, its method, the target's class and the
        /// method that implements the interface method; ordered by Order, those with Order 0 last.
        /// </summary>
        private List<ICallHandler> CreateHandlers(MethodInfo interfaceMethod)
        {
            var attributes = new List<HandlerAttribute>();
            attributes.AddRange(interfaceType.GetCustomAttributes(typeof(HandlerAttribute), true).Cast<HandlerAttribute>());
            attributes.AddRange(interfaceMethod.GetCustomAttributes(typeof(HandlerAttribute), true).Cast<HandlerAttribute>());
            Type targetType = target.GetType();
            attributes.AddRange(targetType.GetCustomAttributes(typeof(HandlerAttribute), true).Cast<HandlerAttribute>());
            MethodInfo implementation = FindImplementation(targetType, interfaceMethod);
            if (implementation != null)
            {
                attributes.AddRange(implementation.GetCustomAttributes(typeof(HandlerAttribute), true).Cast<HandlerAttribute>());
            }

            var handlers = attributes.Select(a => a.CreateHandler(container)).ToList();
            return handlers.Where(h => h.Order != 0).OrderBy(h => h.Order)
                .Concat(handlers.Where(h => h.Order == 0)).ToList();
        }

        private MethodInfo FindImplementation(Type targetType, MethodInfo interfaceMethod)
        {
            MethodInfo definition = interfaceMethod.IsGenericMethod ? interfaceMethod.GetGenericMethodDefinition() : interfaceMethod;
            InterfaceMapping map = targetType.GetInterfaceMap(interfaceType);
            int index = Array.IndexOf(map.InterfaceMethods, definition);
            return index >= 0 ? map.TargetMethods[index] : null;
        }
    }
}

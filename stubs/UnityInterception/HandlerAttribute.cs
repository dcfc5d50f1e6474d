// Stand-in for Microsoft.Practices.Unity.InterceptionExtension.HandlerAttribute (Unity 2.x/3.x):
// an attribute on a class or member that makes the container put the handler it creates into
// that member's interception pipeline.
using System;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Interface, Inherited = true, AllowMultiple = true)]
    public abstract class HandlerAttribute : Attribute
    {
        public abstract ICallHandler CreateHandler(IUnityContainer container);
    }
}

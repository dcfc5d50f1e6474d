// Part of the stand-in for Unity's interception: one intercepted call as the handlers see it.
using System;
using System.Reflection;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    internal class MethodInvocation : IMethodInvocation
    {
        public MethodInvocation(MethodInfo method, object[] arguments)
        {
            MethodBase = method;
            Arguments = new ParameterCollection(method.GetParameters(), arguments);
        }

        public MethodBase MethodBase { get; private set; }

        public IParameterCollection Arguments { get; private set; }

        public IMethodReturn CreateExceptionMethodReturn(Exception ex)
        {
            return new MethodReturn(null, ex);
        }
    }
}

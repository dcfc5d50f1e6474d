// Stand-in for Microsoft.Practices.Unity.InterceptionExtension.IMethodInvocation (Unity 2.x/3.x):
// the intercepted call, its method and arguments.
using System;
using System.Reflection;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    public interface IMethodInvocation
    {
        MethodBase MethodBase { get; }

        IParameterCollection Arguments { get; }

        IMethodReturn CreateExceptionMethodReturn(Exception ex);
    }
}

// Stand-in for Microsoft.Practices.Unity.InterceptionExtension.IMethodReturn (Unity 2.x/3.x):
// the outcome of an intercepted call, its value or the exception it threw.
using System;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    public interface IMethodReturn
    {
        Exception Exception { get; }
    }
}

// Part of the stand-in for Unity's interception: the outcome of an intercepted call, its return
// value or the exception it threw.
using System;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    internal class MethodReturn : IMethodReturn
    {
        public MethodReturn(object returnValue, Exception exception)
        {
            ReturnValue = returnValue;
            Exception = exception;
        }

        public object ReturnValue { get; private set; }

        public Exception Exception { get; private set; }
    }
}

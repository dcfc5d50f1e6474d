// Stand-in for the pipeline delegates of Microsoft.Practices.Unity.InterceptionExtension
// (Unity 2.x/3.x): getNext() hands out the next handler's invoke, which runs the rest of the
// pipeline (and at its end the target method).
namespace Microsoft.Practices.Unity.InterceptionExtension
{
    public delegate IMethodReturn InvokeHandlerDelegate(IMethodInvocation input, GetNextHandlerDelegate getNext);

    public delegate InvokeHandlerDelegate GetNextHandlerDelegate();
}

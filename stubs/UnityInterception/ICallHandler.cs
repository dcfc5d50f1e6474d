// Stand-in for Microsoft.Practices.Unity.InterceptionExtension.ICallHandler (Unity 2.x/3.x):
// one link of the interception pipeline around a call.
namespace Microsoft.Practices.Unity.InterceptionExtension
{
    public interface ICallHandler
    {
        IMethodReturn Invoke(IMethodInvocation input, GetNextHandlerDelegate getNext);

        int Order { get; set; }
    }
}

// Stand-in for Microsoft.Practices.Unity.IUnityContainer (Unity 2.x/3.x). Handler attributes are
// handed the container that builds the intercepted object; the callers so far only receive it.
namespace Microsoft.Practices.Unity
{
    public interface IUnityContainer
    {
    }
}

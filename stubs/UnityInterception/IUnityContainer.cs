// Stand-in for Microsoft.Practices.Unity.IUnityContainer (Unity 2.x/3.x): the container that maps
// an interface to the type that implements it, builds that type on Resolve and, with the
// Interception extension, wraps it so that the call handlers run around each call. Handler
// attributes are handed this container when their handler is created.
namespace Microsoft.Practices.Unity
{
    public interface IUnityContainer
    {
        IUnityContainer AddNewExtension<TExtension>() where TExtension : UnityContainerExtension, new();

        TConfigurator Configure<TConfigurator>() where TConfigurator : UnityContainerExtension;

        IUnityContainer RegisterType<TFrom, TTo>() where TTo : TFrom;

        T Resolve<T>();
    }
}

// Stand-in for Microsoft.Practices.Unity.UnityContainerExtension (Unity 2.x/3.x): a part added to
// a container that takes part in building the objects it resolves.
using System;

namespace Microsoft.Practices.Unity
{
    public abstract class UnityContainerExtension
    {
        protected IUnityContainer Container { get; private set; }

        internal void InitializeExtension(IUnityContainer container)
        {
            Container = container;
        }

        /// <summary>
        /// Lets the extension replace the object built for a requested type; the default keeps it.
        /// </summary>
        internal virtual object PostBuild(Type requestedType, object built)
        {
            return built;
        }
    }
}

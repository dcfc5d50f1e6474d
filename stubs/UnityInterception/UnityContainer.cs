// Stand-in for Microsoft.Practices.Unity.UnityContainer (Unity 2.x/3.x). Resolve builds the type
// registered for the requested one (or the requested type itself when it is a class) through its
// public constructor with the most parameters, resolving each parameter the same way, and then
// lets each added extension (Interception) wrap the result.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Microsoft.Practices.Unity
{
    public class UnityContainer : IUnityContainer
    {
        private readonly Dictionary<Type, Type> mappings = new Dictionary<Type, Type>();
        private readonly List<UnityContainerExtension> extensions = new List<UnityContainerExtension>();

        public IUnityContainer AddNewExtension<TExtension>() where TExtension : UnityContainerExtension, new()
        {
            var extension = new TExtension();
            extension.InitializeExtension(this);
            extensions.Add(extension);
            return this;
        }

        public TConfigurator Configure<TConfigurator>() where TConfigurator : UnityContainerExtension
        {
            var extension = extensions.OfType<TConfigurator>().FirstOrDefault();
            if (extension == null)
            {
                throw new InvalidOperationException("The extension " + typeof(TConfigurator).FullName + " was not added to the container.");
            }
            return extension;
        }

        public IUnityContainer RegisterType<TFrom, TTo>() where TTo : TFrom
        {
            mappings[typeof(TFrom)] = typeof(TTo);
            return this;
        }

        public T Resolve<T>()
        {
            return (T)Resolve(typeof(T));
        }

        private object Resolve(Type requested)
        {
            Type concrete;
            if (!mappings.TryGetValue(requested, out concrete))
            {
                concrete = requested;
            }
            if (concrete.IsInterface || concrete.IsAbstract)
            {
                // An interface or abstract type with no mapping throws InvalidOperationException
                // in this stub, unlike Unity, which throws ResolutionFailedException and resolves
                // IUnityContainer to the container itself.
                throw new InvalidOperationException("No type is registered for " + requested.FullName + ".");
            }

            // When two public constructors share the largest parameter count, this stub takes
            // whichever comes first, unlike Unity, which throws because it cannot choose.
            ConstructorInfo constructor = concrete.GetConstructors()
                .OrderByDescending(c => c.GetParameters().Length)
                .FirstOrDefault();
            if (constructor == null)
            {
                throw new InvalidOperationException("The type " + concrete.FullName + " has no public constructor.");
            }
            object[] arguments = constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray();
            object built;
            try
            {
                built = constructor.Invoke(arguments);
            }
            catch (TargetInvocationException ex)
            {
                throw new InvalidOperationException("Resolving " + requested.FullName + " failed.", ex.InnerException);
            }

            foreach (var extension in extensions)
            {
                built = extension.PostBuild(requested, built);
            }
            return built;
        }
    }
}

using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using GarveRel.PluginInterface;

namespace GarveRel.PluginManagement
{
    /// <summary>
    /// Decorator of an installed (downloaded) plugin. Created in the plugin AppDomain from the
    /// plugin's config entry; Initialize loads the plugin's assembly from its folder when no
    /// plugin was given, creates its plugin class and initializes it with the loader. Name,
    /// description and icon are those of the config entry.
    /// </summary>
    public class RemotePluginDecorator : PluginDecorator
    {
        private readonly PluginInfo info;

        public RemotePluginDecorator(PluginBase plugin, PluginInfo info)
            : base(plugin)
        {
            this.info = info;
        }

        public override string Name
        {
            get { return info != null ? info.Name : base.Name; }
        }

        public override string Description
        {
            get { return info != null ? info.Description : base.Description; }
        }

        public override Image Icon
        {
            get { return info != null ? info.Icon : base.Icon; }
        }

        public override void Initialize(PluginLoaderBase loader)
        {
            if (this.plugin == null)
            {
                this.plugin = LoadPlugin();
            }
            base.Initialize(loader);
        }

        /// <summary>
        /// Creates the first public, non-abstract PluginBase class of the plugin's assembly.
        /// </summary>
        private PluginBase LoadPlugin()
        {
            string assemblyPath = Path.Combine(info.Directory, info.AssemblyName);
            Assembly assembly = Assembly.LoadFrom(assemblyPath);
            foreach (Type type in assembly.GetExportedTypes())
            {
                if (!type.IsAbstract && typeof(PluginBase).IsAssignableFrom(type))
                {
                    return (PluginBase)Activator.CreateInstance(type);
                }
            }
            throw new InvalidOperationException(
                string.Format("There is no plugin class in \"{0}\".", assemblyPath));
        }
    }
}

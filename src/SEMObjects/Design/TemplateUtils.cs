using System;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Reads the HTML preview templates that the assemblies carry as embedded resources.
    /// </summary>
    public static class TemplateUtils
    {
        /// <summary>
        /// The text (UTF-8) of the embedded resource named resourceName in assembly; the caller
        /// fills its placeholders. Throws MissingManifestResourceException naming the resource
        /// when the assembly does not carry it.
        /// </summary>
        public static string GetResourceFormatString(Assembly assembly, string resourceName)
        {
            if (assembly == null)
            {
                throw new ArgumentNullException("assembly");
            }
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            {
                if (stream == null)
                {
                    throw new MissingManifestResourceException("The HTML template " + resourceName + " is not among the resources of " + assembly.GetName().Name + ".");
                }
                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Base of the writers that turn objects into HTML (previews, reports): on construction the
    /// HTML template named by TemplateName is read from the assembly's resources
    /// (EnsureTemplate) and cut into its sections (EnsureTemplateSection), which the writer
    /// then fills with the objects' values.
    /// </summary>
    public abstract class SEMObjectToHTMLBase
    {
        /// <summary>
        /// Mark between the sections of a template.
        /// </summary>
        protected const string SectionMark = "<!--Section-->";

        /// <summary>
        /// The whole template.
        /// </summary>
        protected string template;

        /// <summary>
        /// The template's sections by name.
        /// </summary>
        protected Dictionary<string, string> templateSections;

        protected SEMObjectToHTMLBase()
        {
            EnsureTemplate();
            EnsureTemplateSection();
        }

        /// <summary>
        /// Name of the template among the assembly's resources.
        /// </summary>
        protected abstract string TemplateName { get; }

        /// <summary>
        /// Reads the template named by TemplateName.
        /// </summary>
        protected virtual void EnsureTemplate()
        {
            template = GetTemplateString(GetType().Assembly, TemplateName);
        }

        /// <summary>
        /// Cuts the template into its sections; by default they are named by their position
        /// ("0", "1", ...).
        /// </summary>
        protected virtual void EnsureTemplateSection()
        {
            templateSections = new Dictionary<string, string>();
            if (template == null)
            {
                return;
            }
            string[] sections = template.Split(new string[] { SectionMark }, StringSplitOptions.None);
            for (int i = 0; i < sections.Length; i++)
            {
                templateSections.Add(i.ToString(), sections[i]);
            }
        }

        /// <summary>
        /// The text of a resource of the assembly (UTF-8).
        /// </summary>
        protected static string GetTemplateString(Assembly assembly, string resourceName)
        {
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            {
                if (stream == null)
                {
                    throw new InvalidOperationException("The HTML template " + resourceName + " is not among the resources.");
                }
                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}

namespace GarveRel.SEMObjects.Design
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// A choice of the advanced edit tools: the text shown for it and the object properties it
    /// edits (one or several).
    /// </summary>
    public class EditPropertyObject
    {
        private readonly string text;
        private readonly string[] properties;

        public EditPropertyObject(string text, string property)
            : this(text, new string[] { property })
        {
        }

        public EditPropertyObject(string text, IEnumerable<string> properties)
        {
            this.text = text;
            this.properties = properties == null ? new string[0] : properties.ToArray();
        }

        public string Text
        {
            get { return text; }
        }

        public string[] Properties
        {
            get { return properties; }
        }

        /// <summary>
        /// Lists and combo boxes show the text.
        /// </summary>
        public override string ToString()
        {
            return text;
        }
    }
}

using System.Xml;

namespace GarveRel.Search.Presentation
{
    /// <summary>
    /// Which corners of a shape are rounded and by how much. Empty rounds none.
    /// </summary>
    public struct CornerStyle
    {
        public static readonly CornerStyle Empty = new CornerStyle();

        public int CornerRadius { get; set; }

        public CornerParts CornerParts { get; set; }

        public bool IsEmpty
        {
            get { return CornerRadius <= 0 || CornerParts == CornerParts.None; }
        }

        /// <summary>
        /// Reads the attributes radius and parts (names of CornerParts, comma separated).
        /// </summary>
        public CornerStyle LoadFromXml(XmlReader reader)
        {
            int radius;
            CornerRadius = int.TryParse(reader.GetAttribute("radius"), out radius) ? radius : 0;
            CornerParts = ThemeHelper.ParseEnum(reader.GetAttribute("parts"), CornerParts.None);
            return this;
        }

        public void WriteToXml(XmlWriter writer, string elementName)
        {
            writer.WriteStartElement(elementName);
            writer.WriteAttributeString("radius", CornerRadius.ToString());
            writer.WriteAttributeString("parts", CornerParts.ToString());
            writer.WriteEndElement();
        }
    }
}

using System.Drawing;
using System.Xml;

namespace GarveRel.Search.Presentation
{
    /// <summary>
    /// Colour of a separator line. A Double separator draws a second line in Color2 beside the
    /// first, which gives the engraved look.
    /// </summary>
    public struct SeparatorColor
    {
        public static readonly SeparatorColor Empty = new SeparatorColor();

        public SeparatorType SeparatorType { get; set; }

        public Color Color1 { get; set; }

        public Color Color2 { get; set; }

        public bool IsEmpty
        {
            get { return Color1.IsEmpty && Color2.IsEmpty; }
        }

        /// <summary>
        /// Reads the attributes type, color1 and color2 of the current element.
        /// </summary>
        public SeparatorColor LoadFromXml(XmlReader reader)
        {
            SeparatorType = ThemeHelper.ParseEnum(reader.GetAttribute("type"), SeparatorType.Single);
            Color1 = ThemeHelper.ParseColor(reader.GetAttribute("color1"));
            Color2 = ThemeHelper.ParseColor(reader.GetAttribute("color2"));
            return this;
        }

        public void WriteToXml(XmlWriter writer, string elementName)
        {
            writer.WriteStartElement(elementName);
            writer.WriteAttributeString("type", SeparatorType.ToString());
            writer.WriteAttributeString("color1", ThemeHelper.FormatColor(Color1));
            writer.WriteAttributeString("color2", ThemeHelper.FormatColor(Color2));
            writer.WriteEndElement();
        }
    }
}

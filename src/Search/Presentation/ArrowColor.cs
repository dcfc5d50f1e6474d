using System.Drawing;
using System.Xml;

namespace GarveRel.Search.Presentation
{
    /// <summary>
    /// Colour of a drop-down arrow: one solid colour, or a gradient from Color1 to Color2.
    /// </summary>
    public struct ArrowColor
    {
        public static readonly ArrowColor Empty = new ArrowColor();

        public ArrowColorType ColorType { get; set; }

        public Color Color1 { get; set; }

        public Color Color2 { get; set; }

        public bool IsEmpty
        {
            get { return Color1.IsEmpty && Color2.IsEmpty; }
        }

        /// <summary>
        /// Reads the attributes type, color1 and color2 of the current element.
        /// </summary>
        public ArrowColor LoadFromXml(XmlReader reader)
        {
            ColorType = ThemeHelper.ParseEnum(reader.GetAttribute("type"), ArrowColorType.Solid);
            Color1 = ThemeHelper.ParseColor(reader.GetAttribute("color1"));
            Color2 = ThemeHelper.ParseColor(reader.GetAttribute("color2"));
            return this;
        }

        public void WriteToXml(XmlWriter writer, string elementName)
        {
            writer.WriteStartElement(elementName);
            writer.WriteAttributeString("type", ColorType.ToString());
            writer.WriteAttributeString("color1", ThemeHelper.FormatColor(Color1));
            writer.WriteAttributeString("color2", ThemeHelper.FormatColor(Color2));
            writer.WriteEndElement();
        }
    }
}

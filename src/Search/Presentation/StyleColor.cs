using System.Drawing;
using System.Xml;

namespace GarveRel.Search.Presentation
{
    /// <summary>
    /// The colours of one state of a styled element: a vertical background gradient from
    /// BackgroundColor1 to BackgroundColor2, a border (a second, inner line when the border is
    /// Double), a gloss over the background, the text colour and the arrow colour. This is a
    /// struct, so a changed copy does not change the theme it came from.
    /// </summary>
    public struct StyleColor
    {
        public static readonly StyleColor Empty = new StyleColor();

        public Color BackgroundColor1 { get; set; }

        public Color BackgroundColor2 { get; set; }

        public Color BorderColor { get; set; }

        public Color InnerBorderColor { get; set; }

        public BorderStyle BorderStyle { get; set; }

        public GlowType GlowType { get; set; }

        public Color TextColor { get; set; }

        public ArrowColor ArrowColor { get; set; }

        /// <summary>
        /// True when no colour at all is set.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return BackgroundColor1.IsEmpty && BackgroundColor2.IsEmpty && BorderColor.IsEmpty
                    && InnerBorderColor.IsEmpty && TextColor.IsEmpty && ArrowColor.IsEmpty;
            }
        }

        /// <summary>
        /// Reads the child elements of the current element and returns the filled copy. The
        /// reader ends on the end of the element (or stays on it when it is empty).
        /// </summary>
        public StyleColor LoadFromXml(XmlReader reader)
        {
            BorderStyle = ThemeHelper.ParseEnum(reader.GetAttribute("borderStyle"), BorderStyle.Single);
            GlowType = ThemeHelper.ParseEnum(reader.GetAttribute("glowType"), GlowType.NoBright);
            if (reader.IsEmptyElement)
            {
                return this;
            }
            int depth = reader.Depth;
            while (reader.Read() && depth != reader.Depth)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "BackgroundColor1":
                            BackgroundColor1 = ThemeHelper.LoadColorFromXml(reader);
                            break;
                        case "BackgroundColor2":
                            BackgroundColor2 = ThemeHelper.LoadColorFromXml(reader);
                            break;
                        case "BorderColor":
                            BorderColor = ThemeHelper.LoadColorFromXml(reader);
                            break;
                        case "InnerBorderColor":
                            InnerBorderColor = ThemeHelper.LoadColorFromXml(reader);
                            break;
                        case "TextColor":
                            TextColor = ThemeHelper.LoadColorFromXml(reader);
                            break;
                        case "ArrowColor":
                            ArrowColor = new ArrowColor().LoadFromXml(reader);
                            break;
                    }
                }
            }
            return this;
        }

        /// <summary>
        /// Writes the element; colours that are empty are left out.
        /// </summary>
        public void WriteToXml(XmlWriter writer, string elementName)
        {
            writer.WriteStartElement(elementName);
            writer.WriteAttributeString("borderStyle", BorderStyle.ToString());
            writer.WriteAttributeString("glowType", GlowType.ToString());
            if (!BackgroundColor1.IsEmpty) { ThemeHelper.WriteColorToXml(writer, BackgroundColor1, "BackgroundColor1"); }
            if (!BackgroundColor2.IsEmpty) { ThemeHelper.WriteColorToXml(writer, BackgroundColor2, "BackgroundColor2"); }
            if (!BorderColor.IsEmpty) { ThemeHelper.WriteColorToXml(writer, BorderColor, "BorderColor"); }
            if (!InnerBorderColor.IsEmpty) { ThemeHelper.WriteColorToXml(writer, InnerBorderColor, "InnerBorderColor"); }
            if (!TextColor.IsEmpty) { ThemeHelper.WriteColorToXml(writer, TextColor, "TextColor"); }
            if (!ArrowColor.IsEmpty) { ArrowColor.WriteToXml(writer, "ArrowColor"); }
            writer.WriteFullEndElement();
        }
    }
}

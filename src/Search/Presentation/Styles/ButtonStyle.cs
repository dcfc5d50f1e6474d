using System.Xml;

namespace GarveRel.Search.Presentation.Styles
{
    /// <summary>
    /// Button style: the colours of each button state and the rounding of its corners.
    /// </summary>
    public struct ButtonStyle : IStyle
    {
        public static readonly ButtonStyle Empty = new ButtonStyle();

        /// <summary>
        /// Only the colours count; a named style with no colours is empty.
        /// </summary>
        public bool IsEmpty
        {
            get { return ColorSuite.IsEmpty; }
        }

        public string Name { get; set; }

        public StyleColorSuite ColorSuite { get; set; }

        public CornerStyle CornerStyle { get; set; }

        public StyleType StyleType
        {
            get { return StyleType.Button; }
        }

        /// <summary>
        /// Reads the current element and returns the filled copy; the reader ends on the end of
        /// the element.
        /// </summary>
        public ButtonStyle LoadFromXml(XmlReader reader)
        {
            this.Name = reader.GetAttribute("name");
            if (reader.IsEmptyElement)
            {
                return this;
            }
            int curDepth = reader.Depth;
            while (reader.Read() && curDepth != reader.Depth)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "ColorSuite":
                            if (!reader.IsEmptyElement)
                            {
                                this.ColorSuite = new StyleColorSuite().LoadFromXml(reader);
                            }
                            break;
                        case "CornerStyle":
                            this.CornerStyle = new CornerStyle().LoadFromXml(reader);
                            break;
                    }
                }
            }
            return this;
        }

        public void WriteToXml(XmlWriter writer, string elementName)
        {
            writer.WriteStartElement(elementName);
            if (!string.IsNullOrEmpty(Name))
            {
                writer.WriteAttributeString("name", Name);
            }
            ColorSuite.WriteToXml(writer);
            CornerStyle.WriteToXml(writer, "CornerStyle");
            writer.WriteFullEndElement();
        }
    }
}

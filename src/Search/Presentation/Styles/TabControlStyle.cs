/*
 * A style value for tab controls holding a name, a background colour and a tab button style, which
 * it can read from and write to XML. IsEmpty checks only the colour and the button style, so a
 * named style with neither set still counts as empty.
 */
using System.Xml;
using System.Drawing;

namespace GarveRel.Search.Presentation.Styles
{
    public struct TabControlStyle : IStyle
    {
        public static readonly TabControlStyle Empty;
        static TabControlStyle()
        {
            Empty = new TabControlStyle();
        }

        public bool IsEmpty
        {
            get
            {
                return (this.BackgroundColor.IsEmpty && this.TabButtonStyle.IsEmpty);
            }
        }

        #region IStyle
        public string Name { get; set; }

        public Color BackgroundColor { get; set; }
        public ButtonStyle TabButtonStyle { get; set; }

        public StyleType StyleType
        {
            get
            {
                return StyleType.TabControl;
            }
        }
        #endregion IStyle

        #region  其他
    
        /// <summary>
        /// Expects the reader on the style's start element. Its depth is recorded, and child
        /// elements are read until a node at that depth, normally the closing tag, is reached;
        /// unknown elements are skipped. Because this is a struct, the loaded values come back as a
        /// returned copy, to be used like new TabControlStyle().LoadFromXml(reader).
        /// </summary>
        public TabControlStyle LoadFromXml(XmlReader reader)
        {
            int curDepth = reader.Depth;
            this.Name = reader.GetAttribute("name");

            while (reader.Read() && curDepth != reader.Depth)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "BackgroundColor":
                            this.BackgroundColor = ThemeHelper.LoadColorFromXml(reader);
                            break;
                        case "TabButtonStyle":
                            this.TabButtonStyle = new ButtonStyle().LoadFromXml(reader);
                            break;
                        default:
                            break;
                    }
                }
            }
            return this;
        }

        public void WriteToXml(XmlWriter writer)
        {
            writer.WriteStartElement("TabControl");
            if (!string.IsNullOrEmpty(Name))
            {
                writer.WriteAttributeString("name", Name);
            }
            // The colour is always written, while the button style is written only when it is not
            // empty.
            ThemeHelper.WriteColorToXml(writer, this.BackgroundColor, "BackgroundColor");
                
            if (!TabButtonStyle.IsEmpty)
            {
                TabButtonStyle.WriteToXml(writer, "TabButtonStyle");
            }
            writer.WriteEndElement();
        }

        #endregion
    }
}

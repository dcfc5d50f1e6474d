/*
 * A value type that holds a menu's colours and nested styles and reads and writes them as XML.
 * LoadFromXml fills the instance it is called on and returns a copy, so callers take the return
 * value, as in new MenuStyle().LoadFromXml(reader). Each nested part reads and writes its own
 * child element. WriteToXml always writes every part, whether or not it is set.
 */
using System.Drawing;
using System.Xml;

namespace GarveRel.Search.Presentation.Styles
{
    /// <summary>
    /// Style of the drop-down and context menus of a tool strip.
    /// </summary>
    public struct MenuStyle
    {
        /// <summary>
        /// The default struct: every colour is Color.Empty and every nested style is its own
        /// default.
        /// </summary>
        public static readonly MenuStyle Empty = new MenuStyle();

        public bool IsEmpty
        {
            get
            {
                // True only when every part is empty. The nested parts use their own IsEmpty
                // rules.
                return BackgroundColor.IsEmpty && BandColor.IsEmpty && MenuItemStyle.IsEmpty
                    && DisabledMenuItemStyle.IsEmpty && SelectionStyle.IsEmpty && SeparatorColor.IsEmpty;
            }
        }

        /// <summary>Fill of the menu.</summary>
        public Color BackgroundColor { get; set; }

        /// <summary>Colour of the menu's outer border.</summary>
        public Color BandColor { get; set; }

        public StyleColor MenuItemStyle { get; set; }

        public StyleColor DisabledMenuItemStyle { get; set; }

        public SelectionStyle SelectionStyle { get; set; }

        public SeparatorColor SeparatorColor { get; set; }

        public MenuStyle LoadFromXml(XmlReader reader)
        {
            // The reader must be on this style's start element. A self-closing element has no
            // children, so the style comes back unchanged.
            if (reader.IsEmptyElement)
            {
                return this;
            }
            int curDepth = reader.Depth;
            // Reading stops when the depth returns to that of the start element, which happens at
            // its end tag. Each child loader reads its own subtree and ends on the child's end
            // tag, so the loop goes on with the next sibling.
            while (reader.Read() && curDepth != reader.Depth)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // Unknown element names are passed over. The order of the children does not
                    // matter because they are matched by name.
                    switch (reader.Name)
                    {
                        case "BackgroundColor":
                            this.BackgroundColor = ThemeHelper.LoadColorFromXml(reader);
                            break;
                        case "BandColor":
                            this.BandColor = ThemeHelper.LoadColorFromXml(reader);
                            break;
                        case "MenuItemStyle":
                            this.MenuItemStyle = new StyleColor().LoadFromXml(reader);
                            break;
                        case "DisabledMenuItemStyle":
                            this.DisabledMenuItemStyle = new StyleColor().LoadFromXml(reader);
                            break;
                        case "SelectionStyle":
                            this.SelectionStyle = new SelectionStyle().LoadFromXml(reader);
                            break;
                        case "SeparatorColor":
                            this.SeparatorColor = new SeparatorColor().LoadFromXml(reader);
                            break;
                    }
                }
            }
            return this;
        }

        public void WriteToXml(XmlWriter writer, string elementName)
        {
            // WriteFullEndElement always writes an explicit end tag, never a self-closing one.
            writer.WriteStartElement(elementName);
            ThemeHelper.WriteColorToXml(writer, BackgroundColor, "BackgroundColor");
            ThemeHelper.WriteColorToXml(writer, BandColor, "BandColor");
            MenuItemStyle.WriteToXml(writer, "MenuItemStyle");
            DisabledMenuItemStyle.WriteToXml(writer, "DisabledMenuItemStyle");
            SelectionStyle.WriteToXml(writer, "SelectionStyle");
            SeparatorColor.WriteToXml(writer, "SeparatorColor");
            writer.WriteFullEndElement();
        }
    }
}

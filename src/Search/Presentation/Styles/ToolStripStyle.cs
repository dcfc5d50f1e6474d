/*
 * Groups a tool strip's background, button, menu and separator styles under an optional name, and
 * reads and writes them as one ToolStrip element. LoadFromXml takes the name attribute, then hands
 * each known child element to that part's loader. WriteToXml writes the same children back. The
 * struct's methods change a copy, so callers must use the returned value.
 */
using System.Xml;

namespace GarveRel.Search.Presentation.Styles
{
    /// <summary>
    /// Style of a tool strip: its background, its buttons, its drop-down menus and its
    /// separators.
    /// </summary>
    public struct ToolStripStyle : IStyle
    {
        public static readonly ToolStripStyle Empty = new ToolStripStyle();

        public bool IsEmpty
        {
            get
            {
                // Name is ignored, so a style that has only a name is still empty.
                return BackgroundStyleColor.IsEmpty && ButtonStyle.IsEmpty && MenuStyle.IsEmpty && SeparatorColor.IsEmpty;
            }
        }

        public string Name { get; set; }

        public StyleType StyleType
        {
            // Fixed for this struct, whatever it was loaded from.
            get { return StyleType.ToolStrip; }
        }

        public StyleColor BackgroundStyleColor { get; set; }

        public ButtonStyle ButtonStyle { get; set; }

        public MenuStyle MenuStyle { get; set; }

        public SeparatorColor SeparatorColor { get; set; }

        /// <summary>
        /// Reads the current element and returns the filled copy; the reader ends on the end of
        /// the element.
        /// </summary>
        public ToolStripStyle LoadFromXml(XmlReader reader)
        {
            // The name is read before the empty-element check, so <ToolStrip name="x"/> keeps its
            // name. GetAttribute gives null when the attribute is absent.
            this.Name = reader.GetAttribute("name");
            if (reader.IsEmptyElement)
            {
                return this;
            }
            int curDepth = reader.Depth;
            // The loop stops at the end tag of the start element. Each child loader reads its own
            // subtree.
            while (reader.Read() && curDepth != reader.Depth)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "BackgroundStyleColor":
                            this.BackgroundStyleColor = new StyleColor().LoadFromXml(reader);
                            break;
                        case "ButtonStyle":
                            this.ButtonStyle = new ButtonStyle().LoadFromXml(reader);
                            break;
                        case "MenuStyle":
                            this.MenuStyle = new MenuStyle().LoadFromXml(reader);
                            break;
                        case "SeparatorColor":
                            this.SeparatorColor = new SeparatorColor().LoadFromXml(reader);
                            break;
                    }
                }
            }
            return this;
        }

        public void WriteToXml(XmlWriter writer)
        {
            // The element is always named ToolStrip, which is the element this loader is expected
            // to start on.
            writer.WriteStartElement("ToolStrip");
            // The attribute is left out when the name is null or empty, so both come back as null
            // on reload.
            if (!string.IsNullOrEmpty(Name))
            {
                writer.WriteAttributeString("name", Name);
            }
            BackgroundStyleColor.WriteToXml(writer, "BackgroundStyleColor");
            ButtonStyle.WriteToXml(writer, "ButtonStyle");
            MenuStyle.WriteToXml(writer, "MenuStyle");
            SeparatorColor.WriteToXml(writer, "SeparatorColor");
            writer.WriteFullEndElement();
        }
    }
}

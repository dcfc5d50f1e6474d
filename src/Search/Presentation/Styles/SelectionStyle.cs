/*
 * Reads and writes a selection's colours and corner rounding as XML, in the same copy-and-return
 * pattern as the other styles.
 */
using System.Xml;

namespace GarveRel.Search.Presentation.Styles
{
    /// <summary>
    /// Look of the selected item of a menu: its colours and the rounding of its corners.
    /// </summary>
    public struct SelectionStyle
    {
        public static readonly SelectionStyle Empty = new SelectionStyle();

        public bool IsEmpty
        {
            // Only the colours count here. A selection that has a CornerStyle but no colours still
            // counts as empty.
            get { return StyleColor.IsEmpty; }
        }

        public StyleColor StyleColor { get; set; }

        public CornerStyle CornerStyle { get; set; }

        public SelectionStyle LoadFromXml(XmlReader reader)
        {
            if (reader.IsEmptyElement)
            {
                return this;
            }
            int curDepth = reader.Depth;
            // The loop ends at the end tag of the start element. Each child loader consumes its
            // own subtree.
            while (reader.Read() && curDepth != reader.Depth)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "StyleColor":
                            this.StyleColor = new StyleColor().LoadFromXml(reader);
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
            // The parts are written in a fixed order, but the loader matches them by name, so the
            // order does not matter when read back.
            StyleColor.WriteToXml(writer, "StyleColor");
            CornerStyle.WriteToXml(writer, "CornerStyle");
            writer.WriteFullEndElement();
        }
    }
}

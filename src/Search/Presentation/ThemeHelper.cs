using System;
using System.Drawing;
using System.Globalization;
using System.Xml;

namespace GarveRel.Search.Presentation
{
    /// <summary>
    /// Reads and writes the colours of the theme file. A colour is an element whose "value"
    /// attribute holds "#AARRGGBB", "#RRGGBB" or a colour name; an empty or missing value is
    /// Color.Empty. Reading only looks at the attributes, so the reader stays on the element.
    /// </summary>
    public static class ThemeHelper
    {
        public static Color LoadColorFromXml(XmlReader reader)
        {
            return ParseColor(reader.GetAttribute("value"));
        }

        public static void WriteColorToXml(XmlWriter writer, Color color, string elementName)
        {
            writer.WriteStartElement(elementName);
            writer.WriteAttributeString("value", FormatColor(color));
            writer.WriteEndElement();
        }

        public static Color ParseColor(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return Color.Empty;
            }
            text = text.Trim();
            if (text.StartsWith("#") && text.Length == 9)
            {
                int argb = int.Parse(text.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                return Color.FromArgb(argb);
            }
            return ColorTranslator.FromHtml(text);
        }

        public static string FormatColor(Color color)
        {
            if (color.IsEmpty)
            {
                return string.Empty;
            }
            return string.Format(CultureInfo.InvariantCulture, "#{0:X2}{1:X2}{2:X2}{3:X2}", color.A, color.R, color.G, color.B);
        }

        /// <summary>
        /// Parses an enum value written by name; an empty or unknown value gives defaultValue.
        /// </summary>
        public static T ParseEnum<T>(string text, T defaultValue) where T : struct
        {
            T value;
            if (!string.IsNullOrEmpty(text) && Enum.TryParse<T>(text, true, out value))
            {
                return value;
            }
            return defaultValue;
        }
    }
}

using System.Text;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Turns the objects' plain texts (names, titles, descriptions, URLs) into text that can stand
    /// inside an HTML page: the characters that HTML reads as markup become named entities.
    /// </summary>
    public static class HTMLTranslation
    {
        /// <summary>
        /// Replaces &amp;, &lt;, &gt; and &quot; by their named entities; every other character
        /// stays as it is. A null text gives an empty string.
        /// </summary>
        public static string TranslationNamedEntity(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder(text.Length + 16);
            foreach (char c in text)
            {
                switch (c)
                {
                    case '&':
                        sb.Append("&amp;");
                        break;
                    case '<':
                        sb.Append("&lt;");
                        break;
                    case '>':
                        sb.Append("&gt;");
                        break;
                    case '"':
                        sb.Append("&quot;");
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }
    }
}

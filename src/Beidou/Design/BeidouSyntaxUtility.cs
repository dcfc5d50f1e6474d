using System.Text;
using System.Text.RegularExpressions;
using GarveRel.SEMObjects;

namespace GarveRel.Beidou.Design
{
    /// <summary>
    /// Text rules of Beidou creatives as the previews need them: lengths in GB2312 bytes (as
    /// BeidouUtility counts them) and the keyword wildcard "{keyword:default text}".
    /// </summary>
    public static class BeidouSyntaxUtility
    {
        /// <summary>
        /// Length of the text in GB2312 bytes; a Chinese character counts 2.
        /// </summary>
        public static int GetStringLen(string value)
        {
            return string.IsNullOrEmpty(value) ? 0 : BeidouUtility.GetPhoenixEncodingCount(value);
        }

        /// <summary>
        /// The longest start of the text that fits in maxLength GB2312 bytes, never cutting a
        /// character in half.
        /// </summary>
        public static string GetSuitSizeSubString(string value, int maxLength)
        {
            if (string.IsNullOrEmpty(value) || GetStringLen(value) <= maxLength)
            {
                return value;
            }
            StringBuilder result = new StringBuilder(value.Length);
            int length = 0;
            foreach (char c in value)
            {
                int charLength = BeidouUtility.GetPhoenixEncodingCount(c.ToString());
                if (length + charLength > maxLength)
                {
                    break;
                }
                result.Append(c);
                length += charLength;
            }
            return result.ToString();
        }

        /// <summary>
        /// Each keyword wildcard replaced by prefix + its default text + suffix (e.g. to underline
        /// the default text in a preview); ignoreCase lets the keyword mark match in any case.
        /// </summary>
        public static string ReplaceWildcard(string value, string prefix, string suffix, bool ignoreCase)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            string pattern = SEMCommon.EscapedBracketLeft + Regex.Escape(SR.DefaultKeyword) + @"\:(.*?)" + SEMCommon.EscapedBracketRight;
            RegexOptions options = ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None;
            return Regex.Replace(value, pattern, m => prefix + m.Groups[1].Value + suffix, options);
        }
    }
}

using System;
using System.Text;
using System.Text.RegularExpressions;

namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// Text rules of Phoenix ads: the line-break mark "^" (EnterMark) and the keyword wildcard
    /// "{keyword:default text}". Lengths are counted in GB2312 bytes (PhoenixUtility).
    /// </summary>
    public static class PhoenixSyntaxUtility
    {
        public const string EnterMark = PhoenixUtility.EnterMark;

        /// <summary>
        /// The text as shown: each wildcard replaced by its default text.
        /// </summary>
        public static string TrimWildcard(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            return PhoenixUtility.TrimAd(value);
        }

        /// <summary>
        /// The text as shown, without line-break marks.
        /// </summary>
        public static string TrimWildcardAndEnter(this string value)
        {
            return RemoveAllEnter(TrimWildcard(value));
        }

        public static string RemoveAllEnter(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            return value.Replace(EnterMark, string.Empty);
        }

        /// <summary>
        /// Keeps the first line-break mark and removes the others.
        /// </summary>
        public static string RemoveAllExceptFirstEnter(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            int first = value.IndexOf(EnterMark, StringComparison.Ordinal);
            if (first < 0)
            {
                return value;
            }
            int rest = first + EnterMark.Length;
            return value.Substring(0, rest) + value.Substring(rest).Replace(EnterMark, string.Empty);
        }

        /// <summary>
        /// Removes the line-break marks when the text before the first one is longer than
        /// maxLength bytes.
        /// </summary>
        public static string RemoveEnterIfOverLen(string value, int maxLength)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            int first = value.IndexOf(EnterMark, StringComparison.Ordinal);
            if (first >= 0 && PhoenixUtility.GetPhoenixEncodingCount(value.Substring(0, first)) > maxLength)
            {
                return RemoveAllEnter(value);
            }
            return value;
        }

        /// <summary>
        /// Whether a line-break mark stands inside a wildcard's braces.
        /// </summary>
        public static bool IsEnterCharInWildcard(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            int open = -1;
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == PhoenixUtility.BraceLeft[0])
                {
                    open = i;
                }
                else if (value[i] == PhoenixUtility.BraceRight[0])
                {
                    open = -1;
                }
                else if (open >= 0 && string.CompareOrdinal(value, i, EnterMark, 0, EnterMark.Length) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Length of the text in GB2312 bytes.
        /// </summary>
        public static int GetStringLen(string value)
        {
            return string.IsNullOrEmpty(value) ? 0 : PhoenixUtility.GetPhoenixEncodingCount(value);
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
                int charLength = PhoenixUtility.GetPhoenixEncodingCount(c.ToString());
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
        /// Each keyword wildcard "{keyword:default}" replaced by prefix + default + suffix, e.g.
        /// to underline the default text in a preview; ignoreCase lets the keyword mark match in
        /// any case.
        /// </summary>
        public static string ReplaceWildcard(string value, string prefix, string suffix, bool ignoreCase)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            string pattern = @"\{" + Regex.Escape(SR.DefaultKeyword) + @"\:(.*?)\}";
            RegexOptions options = ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None;
            return Regex.Replace(value, pattern, m => prefix + m.Groups[1].Value + suffix, options);
        }

        /// <summary>
        /// Cuts the second line (after the line-break mark) to maxLength bytes; text without a
        /// mark is returned as it is.
        /// </summary>
        public static string GetLimitSecondLineString(string value, int maxLength)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            int mark = value.IndexOf(EnterMark, StringComparison.Ordinal);
            if (mark < 0)
            {
                return value;
            }
            int second = mark + EnterMark.Length;
            return value.Substring(0, second) + GetSuitSizeSubString(value.Substring(second), maxLength);
        }
    }
}

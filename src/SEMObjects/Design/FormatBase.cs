using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Fills an HTML template with values. A subclass prepares and trims its values and names them
    /// in an argument dictionary (FillFormatArgs); Format then puts each value in place of the
    /// template's placeholder "{name}" of the same name. Placeholders whose name is not in the
    /// dictionary, and any other braces of the page's script or style, are left as they are;
    /// inserted values are not searched for placeholders again.
    /// </summary>
    public abstract class FormatBase
    {
        private static readonly Regex PlaceholderPattern = new Regex(@"\{(\w+)\}", RegexOptions.Compiled);

        private string rawTemplateString;

        protected FormatBase(string rawTemplateString)
        {
            this.rawTemplateString = rawTemplateString;
        }

        /// <summary>
        /// Changes the template (when the preview style changes).
        /// </summary>
        public void SetRowTemplateString(string rawTemplateString)
        {
            this.rawTemplateString = rawTemplateString;
        }

        /// <summary>
        /// The template filled with the current values.
        /// </summary>
        public string Format()
        {
            this.PrepareValues();
            this.TrimValues();
            Dictionary<string, string> args = new Dictionary<string, string>();
            this.FillFormatArgs(args);
            if (string.IsNullOrEmpty(this.rawTemplateString))
            {
                return string.Empty;
            }

            return PlaceholderPattern.Replace(this.rawTemplateString, match =>
            {
                string value;
                return args.TryGetValue(match.Groups[1].Value, out value) ? value : match.Value;
            });
        }

        /// <summary>
        /// Sets the value of a placeholder (null gives an empty text); a later value replaces an
        /// earlier one.
        /// </summary>
        public static void AddElement(Dictionary<string, string> args, string name, string value)
        {
            args[name] = value ?? string.Empty;
        }

        /// <summary>
        /// Copies the values to format, before they are trimmed.
        /// </summary>
        protected abstract void PrepareValues();

        /// <summary>
        /// Cuts the values to what the page can show.
        /// </summary>
        protected abstract void TrimValues();

        /// <summary>
        /// Names the values of the placeholders.
        /// </summary>
        protected abstract void FillFormatArgs(Dictionary<string, string> args);

        /// <summary>
        /// The text with the HTML special characters written as entities.
        /// </summary>
        protected string HTMLTranslate(string text)
        {
            return string.IsNullOrEmpty(text) ? string.Empty : WebUtility.HtmlEncode(text);
        }
    }
}

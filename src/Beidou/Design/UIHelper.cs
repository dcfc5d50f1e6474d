/*
 * Shortens a label's text with a trailing "..." until its width, measured with GDI+ on the parent
 * control, fits a pixel limit. Length is counted in units: characters the IsCharOrNumber regex
 * accepts (ASCII letters, digits, whitespace, listed punctuation) count 1, others count 2.
 * GetPrefix cuts text to a unit budget, and ResizeTextLabel retries with ever smaller budgets.
 * Shared border colors and two mode enums follow.
 */
using System;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Beidou.Design
{
    public class UIHelper
    {
        public static void ResizeTextLabel(Control parent, Label lbl, string text, int width)
        {
            lbl.Text = text;
            Graphics gPrompt = parent.CreateGraphics();
            SizeF promptSize = gPrompt.MeasureString(lbl.Text, lbl.Font);
            int strLen = GetStringLen(text);
            // Each pass lowers the unit budget by one, starting two below the full length; once
            // the budget is zero or less the label shows only "...", and the loop also ends when
            // strLen reaches zero.
            while (Math.Ceiling(promptSize.Width) > width && strLen > 0)
            {
                lbl.Text = GetPrefix(text, strLen - 2) + "...";
                promptSize = gPrompt.MeasureString(lbl.Text, lbl.Font);
                strLen--;
            }
            gPrompt.Dispose();
        }

        private static int GetStringLen(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return 0;
            }
            int len = 0;
            foreach (char c in str)
            {
                len += IsCharOrNumber(c) ? 1 : 2;
            }
            return len;
        }

        private static bool IsCharOrNumber(char c)
        {
            Regex regex = new Regex("^[a-zA-Z0-9\\-_\\{\\}\\(\\)!@#\\$%\\^\\&\\*<>\\?\\.,\\[\\]\\\\\\/\\+=\\s]+$");
            return regex.IsMatch(c.ToString());
        }

        /// <summary>
        /// Keeps whole characters while the running unit total stays within prefixLen: for "a中b"
        /// with budget 3, "a" gives 1 and "中" reaches 3 exactly, so "a中" is returned; a character
        /// that would pass the budget stops the loop.
        /// </summary>
        private static string GetPrefix(string str, int prefixLen)
        {
            int strLen = 0;
            int charLen = 0;
            int accLen = 0;
            string retStr = string.Empty;
            if (string.IsNullOrEmpty(str) || prefixLen <= 0)
            {
                return string.Empty;
            }
            foreach (char c in str)
            {
                charLen = IsCharOrNumber(c) ? 1 : 2;
                accLen = strLen + charLen;
                if (accLen < prefixLen)
                {
                    strLen = accLen;
                    retStr += c.ToString();
                }
                else if (accLen == prefixLen)
                {
                    retStr += c.ToString();
                    break;
                }
                else
                {
                    break;
                }
            }
            return retStr;
        }

        public static Color BorderColor = Color.FromArgb(198, 210, 223);

        public static Color borderColor = Color.FromArgb(168, 204, 237);
        public static Color borderColorForTextBox = Color.FromArgb(198, 210, 223);
    }

    public enum FormModel
    {
        NoOSList = 0,
        OnlyiOS = 1,
        OnlyAndroid = 2,
        AllOSList = 3,
    }
    public enum UIMode
    {
        Common = 0,
        DeviceAll = 1,
        DeviceM = 2,
    }
}

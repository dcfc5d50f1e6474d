using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// Font helpers for labels laid out by their text: marking a label bold, and the width a text
    /// takes in a control's font.
    /// </summary>
    internal static class ControlFontUtils
    {
        /// <summary>
        /// Gives the label the bold style of its font, at the same size.
        /// </summary>
        public static void LabelToBoldFontNormal(Label label)
        {
            label.Font = new Font(label.Font, FontStyle.Bold);
        }

        /// <summary>
        /// The width in pixels of the text drawn in the control's font.
        /// </summary>
        public static int MeasureStringWidth(Control control, string text)
        {
            return TextRenderer.MeasureText(text ?? string.Empty, control.Font).Width;
        }
    }
}

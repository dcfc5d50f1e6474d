using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.AO.EOS
{
    /// <summary>
    /// Colours and fonts of the quick account build screens, and their flow layout: FlowLayout
    /// places the controls left to right in the order they were added, each Margin.Left after the
    /// one before it and its right margin, and starts a new row, Margin.Top below the row above,
    /// where a control would pass the container's right edge; a right margin of flowMargin so
    /// ends its row. Plain panels inside are laid out the same way.
    /// </summary>
    public static class EOSInterfaceStyle
    {
        /// <summary>
        /// The right margin that ends a row (no real gap is this wide).
        /// </summary>
        public const int flowMargin = 1000;

        public static readonly Color backColor = Color.FromArgb(245, 248, 252);
        public static readonly Color moduleBackColor = Color.FromArgb(238, 242, 247);
        public static readonly Color whiteColor = Color.White;
        public static readonly Color titleColor = Color.FromArgb(0, 105, 191);
        public static readonly Font titleFont = new Font(SystemFonts.DefaultFont.FontFamily, 10.5f, FontStyle.Bold);
        public static readonly Font contentFont = new Font(SystemFonts.DefaultFont.FontFamily, 9f, FontStyle.Regular);

        public static void FlowLayout(Control.ControlCollection controls)
        {
            int width = controls.Owner.ClientSize.Width;
            int x = 0;
            int rowTop = 0;
            int rowBottom = 0;
            foreach (Control control in controls)
            {
                if (x > 0 && x + control.Margin.Left + control.Width > width)
                {
                    x = 0;
                    rowTop = rowBottom;
                }
                control.Location = new Point(x + control.Margin.Left, rowTop + control.Margin.Top);
                rowBottom = Math.Max(rowBottom, control.Bottom + control.Margin.Bottom);
                x = control.Right + control.Margin.Right;

                if (control.GetType() == typeof(Panel) && control.Controls.Count > 0)
                {
                    FlowLayout(control.Controls);
                }
            }
        }
    }
}

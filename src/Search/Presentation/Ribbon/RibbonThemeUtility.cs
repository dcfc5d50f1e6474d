using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Ribbon
{
    public static class RibbonThemeUtility
    {
        /// <summary>
        /// The theme of the nearest RibbonBar that contains the control, or the default theme
        /// when the control is not on a ribbon bar.
        /// </summary>
        public static IRibbonTheme GetRibbonTheme(Control control)
        {
            for (Control c = control; c != null; c = c.Parent)
            {
                RibbonBar bar = c as RibbonBar;
                if (bar != null && bar.RibbonTheme != null)
                {
                    return bar.RibbonTheme;
                }
            }
            return SimpleRibbonTheme.Default;
        }
    }
}

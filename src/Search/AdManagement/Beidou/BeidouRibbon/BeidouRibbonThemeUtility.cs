/*
 * Supplies one shared ribbon theme. The first read of BeidouRibbonTheme builds it by copying the
 * library's default SimpleRibbonTheme, then turning on gradient buttons and overriding a set of
 * hover, pressed, checked, quick-access and menu-group colors. Every later read returns that same
 * cached instance.
 */
using System.Drawing;
using GarveRel.Search.Presentation.Ribbon;

namespace GarveRel.Search.AdManagement.Beidou.BeidouRibbon
{
    internal static class BeidouRibbonThemeUtility
    {
        private static SimpleRibbonTheme _beidouRibbonTheme;
        /// <summary>
        /// The theme is created lazily: the field stays null until the first get, so the theme is
        /// built once and every caller shares the same object. A change one caller makes to it is
        /// therefore seen by all others.
        /// </summary>
        public static SimpleRibbonTheme BeidouRibbonTheme
        {
            get
            {
                if (_beidouRibbonTheme == null)
                {
                    _beidouRibbonTheme = GetBeidouStyleRibbonTheme();
                }
                return _beidouRibbonTheme;
            }
        }

        private static SimpleRibbonTheme GetBeidouStyleRibbonTheme()
        {
            // Starts from a clone of SimpleRibbonTheme.Default so the overrides below go onto a
            // separate object rather than onto the Default instance itself.
            SimpleRibbonTheme theme = SimpleRibbonTheme.Default.Clone() as SimpleRibbonTheme;
            theme.IsButtonGradualColor = true;
            theme.SetColor(RibbonColor.HintBarBkBorder, ColorTranslator.FromHtml("#a3b8d2"));
            // Alpha 100 of 255 makes this a mostly transparent white overlay; the mouse-down fills
            // below use alpha 140 for a slightly stronger one.
            theme.SetColor(RibbonColor.MenuCommandMouseOverFill1, Color.FromArgb(100, 255, 255, 255));
            theme.SetColor(RibbonColor.MenuCommandMouseOverFill2, ColorTranslator.FromHtml("#eceff4"));
            theme.SetColor(RibbonColor.MenuCommandTextNormal, ColorTranslator.FromHtml("#fdfdfd"));
            theme.SetColor(RibbonColor.ButtonMouseOverFill, ColorTranslator.FromHtml("#a1b8d3"));
            theme.SetColor(RibbonColor.ButtonMouseDownFill, Color.FromArgb(140, 255, 255, 255));
            theme.SetColor(RibbonColor.ButtonCheckedFill, Color.FromArgb(255, 255, 255, 255));
            theme.SetColor(RibbonColor.ButtonEditChecked, ColorTranslator.FromHtml("#f3f5f8"));
            theme.SetColor(RibbonColor.QuickAccessClickBorder, ColorTranslator.FromHtml("#a1b8d3"));
            //快速访问工具栏
            theme.SetColor(RibbonColor.QuickAccessClickFill, Color.FromArgb(255, 253, 246, 217));
            theme.SetColor(RibbonColor.QuickAccessClickBorder, Color.FromArgb(255, 240, 222, 171));
            theme.SetColor(RibbonColor.QuickAccessMouseDownFill, Color.FromArgb(140, 255, 255, 255));
            theme.SetColor(RibbonColor.QuickAccessSplitFill, ColorTranslator.FromHtml("#f5f8ff"));
            theme.SetColor(RibbonColor.QuickAccessSplitBorder, ColorTranslator.FromHtml("#ecf2fe"));
            theme.SetColor(RibbonColor.MenuGroupFill, ColorTranslator.FromHtml("#f3f5f8"));
            theme.SetColor(RibbonColor.MenuGroupBorder, ColorTranslator.FromHtml("#a1b8d3"));
            theme.SetColor(RibbonColor.MenuCommandMouseOverBorder, ColorTranslator.FromHtml("#a1b8d3"));
            return theme;
        }
    }
}

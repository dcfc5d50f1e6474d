/*
 * Keeps ribbon colours in a dictionary keyed by RibbonColor, together with a gradient flag.
 * Default is built once from a fixed palette and is the single shared instance. Clone copies the
 * table so that edits to the copy leave the source alone. Callers that want other colours should
 * clone and edit the copy.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GarveRel.Search.Presentation.Ribbon
{
    /// <summary>
    /// A ribbon theme held as a table of colours. Default is the shared theme of the ribbon; a
    /// changed theme is made from a Clone of it, so Default itself stays as it is.
    /// </summary>
    public class SimpleRibbonTheme : IRibbonTheme, ICloneable
    {
        /// <summary>
        /// Built once, when the type is first used, and shared by every caller that reads Default.
        /// </summary>
        private static readonly SimpleRibbonTheme _default = CreateDefault();

        public static SimpleRibbonTheme Default
        {
            get { return _default; }
        }

        /// <summary>
        /// One entry per RibbonColor. Setting the same key again replaces the earlier colour.
        /// </summary>
        private Dictionary<RibbonColor, Color> _colors = new Dictionary<RibbonColor, Color>();

        /// <summary>
        /// This class only stores the flag and copies it in Clone.
        /// </summary>
        public bool IsButtonGradualColor { get; set; }

        /// <summary>
        /// A colour that was never set is Color.Empty.
        /// </summary>
        public Color GetColor(RibbonColor ribbonColor)
        {
            Color color;
            // A missing key gives Color.Empty instead of a KeyNotFoundException, so callers can
            // test IsEmpty.
            return _colors.TryGetValue(ribbonColor, out color) ? color : Color.Empty;
        }

        public void SetColor(RibbonColor ribbonColor, Color color)
        {
            // The indexer adds a new key or overwrites an existing one, so setting a colour twice
            // is not an error.
            _colors[ribbonColor] = color;
        }

        public object Clone()
        {
            SimpleRibbonTheme theme = new SimpleRibbonTheme();
            theme.IsButtonGradualColor = IsButtonGradualColor;
            // A new dictionary, so SetColor on the clone never reaches the source table. Color is
            // a struct, so copying the entries copies the values.
            theme._colors = new Dictionary<RibbonColor, Color>(_colors);
            return theme;
        }

        /// <summary>
        /// Fills the fixed palette. Any RibbonColor not set here reads as Color.Empty. The entries
        /// with alpha below 255, such as 120 on ButtonDownLightBorderColor, are translucent white,
        /// so they blend with whatever is drawn beneath.
        /// </summary>
        private static SimpleRibbonTheme CreateDefault()
        {
            SimpleRibbonTheme theme = new SimpleRibbonTheme();
            theme.SetColor(RibbonColor.ButtonDownFillColor, Color.FromArgb(255, 252, 209, 112));
            theme.SetColor(RibbonColor.ButtonDownBorderColor, Color.FromArgb(255, 194, 158, 71));
            theme.SetColor(RibbonColor.ButtonDownLightBorderColor, Color.FromArgb(120, 255, 255, 255));
            theme.SetColor(RibbonColor.ButtonDownFillGradialColor_1, Color.FromArgb(255, 254, 220, 140));
            theme.SetColor(RibbonColor.ButtonDownFillGradialColor_2, Color.FromArgb(255, 251, 196, 90));

            theme.SetColor(RibbonColor.ButtonHoverFillColor, Color.FromArgb(255, 255, 236, 176));
            theme.SetColor(RibbonColor.ButtonHoverBorderColor, Color.FromArgb(255, 219, 190, 114));
            theme.SetColor(RibbonColor.ButtonHoverLightBorderColor, Color.FromArgb(160, 255, 255, 255));
            theme.SetColor(RibbonColor.ButtonHoverFillGradialColor_1, Color.FromArgb(255, 255, 247, 210));
            theme.SetColor(RibbonColor.ButtonHoverFillGradialColor_2, Color.FromArgb(255, 255, 228, 150));

            theme.SetColor(RibbonColor.MenuBorderColor, Color.FromArgb(255, 134, 134, 134));
            theme.SetColor(RibbonColor.MenuItemSelectedFillColor, Color.FromArgb(255, 255, 236, 176));
            theme.SetColor(RibbonColor.MenuItemSelectedBorderColor, Color.FromArgb(255, 219, 190, 114));
            theme.SetColor(RibbonColor.MenuItemSelectedLightBorderColor, Color.FromArgb(160, 255, 255, 255));

            theme.SetColor(RibbonColor.BarBackLinearColor_0, Color.FromArgb(255, 252, 253, 254));
            theme.SetColor(RibbonColor.BarBackLinearColor_1, Color.FromArgb(255, 219, 230, 244));

            theme.SetColor(RibbonColor.GroupSeparateLineLinearColor_0, Color.FromArgb(255, 236, 242, 250));
            theme.SetColor(RibbonColor.GroupSeparateLineLinearColor_1, Color.FromArgb(255, 197, 210, 229));
            theme.SetColor(RibbonColor.GroupSeparateLineBorderColor, Color.FromArgb(80, 255, 255, 255));

            theme.SetColor(RibbonColor.ShrinkButtonNormalFillColor, Color.FromArgb(255, 219, 230, 244));
            theme.SetColor(RibbonColor.ShrinkButtonNormalBorderColor, Color.FromArgb(255, 160, 180, 210));
            theme.SetColor(RibbonColor.ShrinkButtonNormalArrowLineColor, Color.FromArgb(255, 90, 110, 140));
            theme.SetColor(RibbonColor.ShrinkButtonHoverFillColor, Color.FromArgb(255, 255, 236, 176));
            theme.SetColor(RibbonColor.ShrinkButtonHoverBorderColor, Color.FromArgb(255, 219, 190, 114));
            theme.SetColor(RibbonColor.ShrinkButtonHoverArrowLineColor, Color.FromArgb(255, 60, 60, 60));

            theme.SetColor(RibbonColor.GroupBottomTextNormalColor, Color.FromArgb(255, 62, 106, 170));
            theme.SetColor(RibbonColor.GroupBottomTextShrunkenColor, Color.FromArgb(255, 34, 34, 34));
            return theme;
        }
    }
}

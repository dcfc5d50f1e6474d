using System.Drawing;

namespace GarveRel.Search.Presentation.Ribbon
{
    /// <summary>
    /// Fixed fonts, text format and colours of the ribbon that do not change with the ribbon
    /// theme.
    /// </summary>
    public static class RibbonConfigUtils
    {
        private static readonly Font _textNormalFont = new Font("宋体", 9F);
        private static readonly Font _textMiddleFont = new Font("宋体", 10.5F);
        private static readonly StringFormat _textNormalStringFormat = CreateTextNormalStringFormat();

        private static StringFormat CreateTextNormalStringFormat()
        {
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            format.FormatFlags = StringFormatFlags.NoWrap;
            return format;
        }

        /// <summary>Label font of the large and small buttons, tabs and groups.</summary>
        public static Font TextNormalFont { get { return _textNormalFont; } }

        /// <summary>Label font of the middle-sized buttons.</summary>
        public static Font TextMiddleFont { get { return _textMiddleFont; } }

        /// <summary>Centred on both axes, on one line.</summary>
        public static StringFormat TextNormalStringFormat { get { return _textNormalStringFormat; } }

        public static Color TextNormalColor { get { return Color.FromArgb(21, 66, 139); } }

        public static Color TabControlBackColor { get { return Color.FromArgb(191, 219, 255); } }

        public static Color TabContorlBorderColor { get { return Color.FromArgb(141, 178, 227); } }

        public static Color TabMouseHoverBorderColor { get { return Color.FromArgb(219, 190, 114); } }

        public static Color LightLineColor { get { return Color.FromArgb(160, 255, 255, 255); } }

        public static Color TabBackLinearColor_0 { get { return Color.FromArgb(252, 253, 254); } }

        public static Color TabBackLinearColor_2 { get { return Color.FromArgb(233, 238, 238); } }

        public static Color ButtonCheckedFillColor { get { return Color.FromArgb(255, 213, 140); } }

        public static Color ButtonCheckedBoundColor { get { return Color.FromArgb(194, 158, 71); } }
    }
}

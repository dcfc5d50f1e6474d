/*
 * Paints ribbon button states, selected menu items, tab headers, half-transparent white rounded
 * overlays and small filled triangles. The hover and down entry points read border, light-border
 * and fill colours from an IRibbonTheme. They pick a two-colour gradient fill or a solid fill from
 * IsButtonGradualColor. They then pass these to flat-style painters that switch anti-aliasing on
 * for one call and restore the caller's smoothing mode afterwards. Large and small buttons differ
 * only in the isLarge flag and in what is passed as the middle offset. Most brushes and pens are
 * created per call inside using blocks.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
namespace GarveRel.Search.Presentation.Ribbon
{
    public static class RibbonPaintUtils
    {
        /// <param name="g">Graphics</param>
        /// <param name="rect">Target Rect</param>
        /// <param name="hasMiddleLine"> Is Or Not Draw Middle Line</param>
        /// <param name="isLarge">Is Or Not Draw Large Button</param>
        /// <param name="offsetMiddle">Middle Offset</param>
        /// <param name="colorFill">Fill Color</param>
        /// <param name="colorBorder">BorderColor</param>
        /// <param name="colorLightBorder">Light Border-Color</param>
        private static void PaintFlatStyleButton(Graphics g, Rectangle rect, bool hasMiddleLine, bool isLarge, int offsetMiddle, Color colorFill, Color colorBorder, Color colorLightBorder)
        {
            // The caller's smoothing mode is saved and restored at the end, so later drawing on
            // the same Graphics does not stay anti-aliased.
            System.Drawing.Drawing2D.SmoothingMode prevMode = g.SmoothingMode;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            RibbonFlatStylePaintUtils.PaintButton(g, rect, colorFill, colorBorder, colorLightBorder);
            // The middle line is painted after the body, so it lies on top of the fill.
            if (hasMiddleLine)
            {
                RibbonFlatStylePaintUtils.PaintMiddleLine(g, rect, isLarge, offsetMiddle, colorBorder, colorLightBorder);
            }
            g.SmoothingMode = prevMode;
        }

        /// <summary>
        /// Same flow as PaintFlatStyleButton, but it passes two fill colours to the gradient
        /// painter instead of one.
        /// </summary>
        private static void PaintFlatStyleButtonWithLinearGradient(Graphics g, Rectangle rect, bool hasMiddleLine, bool isLarge, int offsetMiddle, Color colorFill1, Color colorFill2, Color colorBorder, Color colorLightBorder)
        {
            System.Drawing.Drawing2D.SmoothingMode prevMode = g.SmoothingMode;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            RibbonFlatStylePaintUtils.PaintButtonWithLinearGradient(g, rect, colorFill1, colorFill2, colorBorder, colorLightBorder);
            if (hasMiddleLine)
            {
                RibbonFlatStylePaintUtils.PaintMiddleLine(g, rect, isLarge, offsetMiddle, colorBorder, colorLightBorder);
            }

            g.SmoothingMode = prevMode;
        }

        /// <summary>
        /// Mouse Hover
        /// </summary>
        private static void
            PaintFlatStyleButton_Hover(IRibbonTheme ribbonTheme, Graphics g, Rectangle rect, bool hasMiddleLine, bool isLarge, int offsetMiddle)
        {
            // Both branches share the border and light-border colours; only the fill keys differ.
            Color colorBorder = ribbonTheme.GetColor(RibbonColor.ButtonHoverBorderColor);
            Color colorLightBorder = ribbonTheme.GetColor(RibbonColor.ButtonHoverLightBorderColor);
            // The gradient branch returns early, so the solid-fill lookup below runs only when the
            // theme is not gradual.
            if (ribbonTheme.IsButtonGradualColor)
            {
                Color colorFill1 = ribbonTheme.GetColor(RibbonColor.ButtonHoverFillGradialColor_1);
                Color colorFill2 = ribbonTheme.GetColor(RibbonColor.ButtonHoverFillGradialColor_2);
                PaintFlatStyleButtonWithLinearGradient(g, rect, hasMiddleLine, isLarge, offsetMiddle, colorFill1, colorFill2, colorBorder, colorLightBorder);
                return;
            }

            Color colorFill = ribbonTheme.GetColor(RibbonColor.ButtonHoverFillColor);
            PaintFlatStyleButton(g, rect, hasMiddleLine, isLarge, offsetMiddle, colorFill, colorBorder, colorLightBorder);
        }

        /// <summary>
        /// Hover body with no middle line; the false isLarge and zero offset matter only when a
        /// middle line is drawn.
        /// </summary>
        private static void PaintFlatStyleButton_Hover(IRibbonTheme ribbonTheme, Graphics g, Rectangle rect)
        {
            PaintFlatStyleButton_Hover(ribbonTheme, g, rect, false, false, 0);
        }

        /// <summary>
        /// Mirrors the hover painter, reading the ButtonDown colour keys instead of ButtonHover.
        /// </summary>
        private static void PaintFlatStyleButton_Down(IRibbonTheme ribbonTheme, Graphics g, Rectangle rect, bool hasMiddleLine, bool isLarge, int offsetMiddle)
        {
            Color colorBorder = ribbonTheme.GetColor(RibbonColor.ButtonDownBorderColor);
            Color colorLightBorder = ribbonTheme.GetColor(RibbonColor.ButtonDownLightBorderColor);

            if (ribbonTheme.IsButtonGradualColor)
            {
                Color colorFill1 = ribbonTheme.GetColor(RibbonColor.ButtonDownFillGradialColor_1);
                Color colorFill2 = ribbonTheme.GetColor(RibbonColor.ButtonDownFillGradialColor_2);
                PaintFlatStyleButtonWithLinearGradient(g, rect, hasMiddleLine, isLarge, offsetMiddle, colorFill1, colorFill2, colorBorder, colorLightBorder);
                return;
            }

            Color colorFill = ribbonTheme.GetColor(RibbonColor.ButtonDownFillColor);
            PaintFlatStyleButton(g, rect, hasMiddleLine, isLarge, offsetMiddle, colorFill, colorBorder, colorLightBorder);
        }

        /// <summary>
        /// Pressed body with no middle line; the remaining arguments are fixed defaults.
        /// </summary>
        private static void PaintFlatStyleButton_Down(IRibbonTheme ribbonTheme, Graphics g, Rectangle rect)
        {
            PaintFlatStyleButton_Down(ribbonTheme, g, rect, false, false, 0);
        }

        /// <summary>
        /// Large button hover: iMiddle becomes offsetMiddle and bDrawMidleLine becomes
        /// hasMiddleLine, in the reverse order of this method's own parameters.
        /// </summary>
        public static void PaintWhenMouseHover(IRibbonTheme ribbonTheme, Graphics g, Rectangle rect, int iMiddle, bool bDrawMidleLine)
        {
            PaintFlatStyleButton_Hover(ribbonTheme, g, rect, bDrawMidleLine, true, iMiddle);
        }

        public static void PaintWhenMouseDown(IRibbonTheme ribbonTheme, Graphics g, Rectangle rect, int iMiddle, bool bDrawMidleLine)
        {
            PaintFlatStyleButton_Down(ribbonTheme, g, rect, bDrawMidleLine, true, iMiddle);
        }

        /// <summary>
        /// Small button: the menu-area width is passed as the middle offset, with isLarge false,
        /// and bDrawSeparateLine decides whether that line appears.
        /// </summary>
        public static void PaintSmallWhenMouseDown(IRibbonTheme ribbonTheme, Graphics g, Rectangle rect, int iMenuAreaWidth, bool bDrawSeparateLine)
        {
            PaintFlatStyleButton_Down(ribbonTheme, g, rect, bDrawSeparateLine, false, iMenuAreaWidth);
        }

        public static void PaintSmallWhenMouseHover(IRibbonTheme ribbonTheme, Graphics g, Rectangle rect, int iMenuAreaWidth, bool bDrawSeparateLine)
        {
            PaintFlatStyleButton_Hover(ribbonTheme, g, rect, bDrawSeparateLine, false, iMenuAreaWidth);
        }

        /// <summary>
        /// Paint Bottom SubtransparentWhiteRoundRect
        /// </summary>
        public static void PaintSubtransparentWhiteBottomRoundRect(Graphics g, Rectangle rect)
        {
            // Rectangle is a struct, so Inflate shrinks only this local copy, by one pixel on each
            // side. For example, (0,0,20,10) becomes (1,1,18,8).
            rect.Inflate(-1, -1);
            // Alpha 127 is about half-opaque white. No pen is passed, and the brush is disposed
            // when the call returns.
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(127, Color.White)))
            {
                RibbonGraphicsUtils.DrawBottomRoundRect(g, null, brush, rect, 4.0f);
            }
        }

        /// <summary>
        /// Same inset and half-transparent white as the bottom variant, with the rounded shape sent
        /// to DrawTopRoundRect.
        /// </summary>
        public static void PaintSubtransparentWhiteTopRoundRect(Graphics g, Rectangle rect)
        {
            rect.Inflate(-1, -1);
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(127, Color.White)))
            {
                RibbonGraphicsUtils.DrawTopRoundRect(g, null, brush, rect, 4.0f);
            }
        }

        /// <summary>
        /// Same inset and colour, drawn through DrawLeftRoundRect.
        /// </summary>
        public static void PaintSubtransparentWhiteLeftRoundRect(Graphics g, Rectangle rect)
        {
            rect.Inflate(-1, -1);
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(127, Color.White)))
            {
                RibbonGraphicsUtils.DrawLeftRoundRect(g, null, brush, rect, 4.0f);
            }
        }

        /// <summary>
        /// Same inset and colour, drawn through DrawRightRoundRect.
        /// </summary>
        public static void PaintSubtransparentWhiteRightRoundRect(Graphics g, Rectangle rect)
        {
            rect.Inflate(-1, -1);
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(127, Color.White)))
            {
                RibbonGraphicsUtils.DrawRightRoundRect(g, null, brush, rect, 4.0f);
            }
        }

        /// <summary>
        /// Paint Small  Triangle
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="rectArea">Rect Area</param>
        /// <param name="horAlign">HorAlignment</param>
        /// <param name="verAlign">VerAlignment</param>
        /// <param name="width">Width</param> 
        /// <param name="margin">Margin</param>
        /// <param name="color">Color</param>
        public static void PaintSmallTriangle(Graphics g, Rectangle rectArea, HorizontalAlignment horAlign, VerticalAlignment verAlign, int width, Padding margin, Color color)
        {
            // Height is three quarters of the width in integer division: width 8 gives 6, width 7
            // gives 21/4 = 5. The arrow points down.
            int iHeight = (width * 3) / 4;
            PaintSmallTriangle(g, rectArea, horAlign, verAlign, width, iHeight, margin, color, ArrowDirection.Down);
        }

        public static void PaintSmallTriangle(Graphics g, Rectangle rectArea,
            HorizontalAlignment horAlign, VerticalAlignment verAlign, int width,
            int height, Padding margin, Color color, ArrowDirection arrowDirection)
        {
            int iX = 0;
            int iY = 0;
            switch (horAlign)
            {
                case HorizontalAlignment.Left:
                    iX = rectArea.Left + margin.Left;
                    break;
                case HorizontalAlignment.Center:
                    // Centring ignores the margin. With Left 10, Right 30 and width 8, iX =
                    // (30+10-8)/2 = 16, so the triangle spans 16..24 around the middle, 20.
                    iX = (rectArea.Right + rectArea.Left - width) / 2;
                    break;
                case HorizontalAlignment.Right:
                    // Right alignment subtracts the width as well as the margin, so the triangle's
                    // right edge sits margin.Right inside the area.
                    iX = rectArea.Right - margin.Right - width;
                    break;
            }
            switch (verAlign)
            {
                case VerticalAlignment.Top:
                    iY = rectArea.Top + margin.Top;
                    break;
                case VerticalAlignment.Center:
                    // Vertical centring also ignores the margin. With Top 0, Bottom 16 and height
                    // 6, iY = (0+16-6)/2 = 5.
                    iY = (rectArea.Top + rectArea.Bottom - height) / 2;
                    break;
                case VerticalAlignment.Bottom:
                    iY = rectArea.Bottom - margin.Bottom - height;
                    break;
            }

            // Each shape is first built in a width-by-height box at the origin, then moved by (iX,
            // iY) below.
            Point[] points = null;
            switch (arrowDirection)
            {
                case ArrowDirection.Down:
                    // Down: a full-width top edge with the tip at the bottom middle. Width 8 and
                    // height 6 give (0,0), (8,0), (4,6).
                    points = new Point[]
                    {
                        new Point(0, 0),
                        new Point(width , 0),
                        new Point(width / 2 , height)
                    };
                    break;
                case ArrowDirection.Up:
                    points = new Point[]
                    {
                        new Point(0, height),
                        new Point(width / 2 , 0),
                        new Point(width , height)
                    };
                    break;
                case ArrowDirection.Left:
                    points = new Point[]
                    {
                        new Point(width, 0),
                        new Point(width, height),
                        new Point(0, height / 2)
                    };
                    break;
                case ArrowDirection.Right:
                    points = new Point[]
                    {
                        new Point(0, 0),
                        new Point(0, height),
                        new Point(width, height / 2 )
                    };
                    break;
            }

            // This shifts every vertex into place. With iX 16 and iY 5, the down tip (4,6) becomes
            // (20,11).
            for (int iIndex = 0; iIndex < points.Length; iIndex++)
            {
                points[iIndex].X += iX;
                points[iIndex].Y += iY;
            }

            using (GraphicsPath path = new GraphicsPath())
            {
                // CloseFigure joins the last vertex back to the first, so FillPath fills a closed
                // triangle.
                path.AddLines(points);
                path.CloseFigure();

                using (SolidBrush brush = new SolidBrush(color))
                {
                    g.FillPath(brush, path);
                }
            }
        }

        #region 快速访问工具栏按钮

        /// <summary>
        /// Width and height shrink by one so the rounded outline fits inside the area that was
        /// passed in. An unchecked button paints nothing.
        /// </summary>
        public static void PaintNormalBackGround(Graphics g, Rectangle rect, bool isChecked)
        {
            rect = new Rectangle(rect.Left, rect.Top, rect.Width - 1, rect.Height - 1);

            if (isChecked)
            {
                using (SolidBrush brush = new SolidBrush(RibbonConfigUtils.ButtonCheckedFillColor))
                {
                    using (Pen pen = new Pen(RibbonConfigUtils.ButtonCheckedBoundColor))
                    {
                        RibbonGraphicsUtils.DrawRoundRect(g, pen, brush, rect, 4);

                    }
                }
            }
        }
        #endregion  快速访问工具栏按钮

        /// <summary>
        /// A selected tab gets a filled top-rounded background and then its border. A hover adds an
        /// outer border and a lighter one just inside it. Both flags can apply at once, and the
        /// text is drawn last, over whatever was painted.
        /// </summary>
        public static void PaintTab(Graphics g, Rectangle rect, string text, bool bSelected, bool bMouseHover)
        {
            if (bSelected)
            {
                using (SolidBrush brush = new SolidBrush(RibbonConfigUtils.TabBackLinearColor_0))
                {
                    RibbonGraphicsUtils.DrawTopRoundRect(g, null, brush, rect, 4);
                    RibbonGraphicsUtils.DrawRoundRect_LeftTopRight(g,
                        rect,
                        4,
                        RibbonConfigUtils.TabContorlBorderColor);
                }
            }

            if (bMouseHover)
            {
                RibbonGraphicsUtils.DrawRoundRect_LeftTopRight(g,
                    rect,
                    4,
                    RibbonConfigUtils.TabMouseHoverBorderColor);

                // Inset by one pixel on each side, so the light line sits just inside the hover
                // border. For example, (10,0,60,24) becomes (11,1,58,22).
                Rectangle rectLight = new Rectangle(rect.Left + 1, rect.Top + 1, rect.Width - 2, rect.Height - 2);

                RibbonGraphicsUtils.DrawRoundRect_LeftTopRight(g,
                    rectLight,
                    4,
                    RibbonConfigUtils.LightLineColor);

            }
            // The text is drawn in every state, using the configured normal font, colour and
            // string format within the tab rectangle.
            g.DrawString(text,
                RibbonConfigUtils.TextNormalFont,
                new SolidBrush(RibbonConfigUtils.TextNormalColor),
                rect,
                RibbonConfigUtils.TextNormalStringFormat);
        }

        /// <summary>
        /// Only a selected item is painted, as a flat button with no middle line; an unselected
        /// item leaves the existing background as it is.
        /// </summary>
        public static void PaintRibbonMenuItemBackground(IRibbonTheme ribbonTheme, Graphics g, Rectangle rect, bool isSelected)
        {
            if (isSelected)
            {
                Color fillColor = ribbonTheme.GetColor(RibbonColor.MenuItemSelectedFillColor);
                Color borderColor = ribbonTheme.GetColor(RibbonColor.MenuItemSelectedBorderColor);
                Color lightColor = ribbonTheme.GetColor(RibbonColor.MenuItemSelectedLightBorderColor);
                PaintFlatStyleButton(g, rect, false, false, 0, fillColor, borderColor, lightColor);
            }
        }
    }
}

/*
 * Paints themed backgrounds, borders, separators, arrows and text onto a Graphics the caller
 * supplies. The public drawing methods draw nothing when the colour or style they need is empty.
 * Solid fill brushes are cached per ARGB value behind one lock. FillBackground also holds that
 * lock while painting, so Reset cannot dispose a brush mid-use. Gradient brushes and pens are made
 * per call and disposed at once. RenderStyledRectangle layers fill, glow and border, and the
 * public arrow and separator overloads each route to one private worker.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Ribbon;
using GarveRel.Search.Presentation.Styles;

namespace GarveRel.Search.Presentation
{
    /// <summary>
    /// Painting helpers for the styled controls: backgrounds, borders, separators and arrows
    /// drawn from the styles of the theme. Solid brushes are cached by colour; Reset drops the
    /// cache when the theme changes.
    /// </summary>
    public static class GraphicsUtils
    {
        /// <summary>
        /// Guards the brush dictionary and, through FillBackground, each use of a cached brush.
        /// Monitor locks are reentrant, so taking it again inside GetBrush does not deadlock.
        /// </summary>
        private static readonly object syncObj = new object();
        /// <summary>
        /// Keyed by Color.ToArgb, so a named colour and an unnamed one with the same ARGB share one
        /// brush. For example, Color.Red and Color.FromArgb(255, 0, 0) get the same entry. Entries
        /// live until Reset.
        /// </summary>
        private static Dictionary<int, SolidBrush> brushes = new Dictionary<int, SolidBrush>();

        /// <summary>
        /// Accelerator suffixes such as "(&amp;F)" at the end of a menu text.
        /// </summary>
        private static readonly Regex acceleratorRegex = new Regex(@"\s*\(&.\)\s*$");

        /// <summary>
        /// Releases the cached brushes, so that painting after a theme change builds new ones.
        /// </summary>
        public static void Reset()
        {
            lock (syncObj)
            {
                foreach (SolidBrush brush in brushes.Values)
                {
                    // A brush handed out earlier is disposed here too, which is why FillBackground
                    // paints with it only inside the lock.
                    brush.Dispose();
                }
                brushes.Clear();
            }
        }

        /// <summary>
        /// Returns a brush owned by the cache, so callers must not dispose it; later fills of that
        /// colour would otherwise get a disposed brush.
        /// </summary>
        private static Brush GetBrush(Color color)
        {
            lock (syncObj)
            {
                SolidBrush brush;
                int key = color.ToArgb();
                if (!brushes.TryGetValue(key, out brush))
                {
                    brush = new SolidBrush(color);
                    brushes.Add(key, brush);
                }
                return brush;
            }
        }

        public static void FillBackground(Graphics g, Rectangle rect, Color color)
        {
            // A zero or negative size has nothing to paint, so no brush is created or cached for
            // it.
            if (color.IsEmpty || rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }
            // Held while filling so that Reset on another thread cannot dispose the brush between
            // lookup and use.
            lock (syncObj)
            {
                g.FillRectangle(GetBrush(color), rect);
            }
        }

        /// <summary>
        /// Removes the accelerator suffix "(&amp;X)" from a menu text; other text is returned as
        /// it is.
        /// </summary>
        public static string FilterMenuItemString(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            // For example, "File (&F)" becomes "File". "Save &As" is unchanged, because the
            // pattern needs exactly one character between "(&" and ")" at the very end.
            return acceleratorRegex.Replace(text, string.Empty);
        }

        public static void DrawString(Graphics g, string text, Font font, Color color, Rectangle bounds, TextFormatFlags format)
        {
            if (string.IsNullOrEmpty(text) || color.IsEmpty)
            {
                return;
            }
            TextRenderer.DrawText(g, text, font, bounds, color, format);
        }

        /// <summary>
        /// Fills the rectangle with the style's vertical gradient, adds its gloss and draws its
        /// border, rounding the corners the corner style names.
        /// </summary>
        public static void RenderStyledRectangle(Graphics g, Rectangle rect, StyleColor styleColor, CornerStyle cornerStyle)
        {
            if (rect.Width <= 0 || rect.Height <= 0 || styleColor.IsEmpty)
            {
                return;
            }
            // Saved so the caller's mode is restored after the anti-aliased drawing; the early
            // return above leaves it untouched.
            SmoothingMode prevMode = g.SmoothingMode;
            if (!cornerStyle.IsEmpty)
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
            }

            // One pixel smaller because a one-pixel pen covers the pixel on the path's right and
            // bottom edge. For rect (0,0,100,20), the border runs over x 0–99 and y 0–19, inside
            // the filled area.
            Rectangle borderRect = new Rectangle(rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
            // With no corner style, the radius is 0 and no corners are named, so every path below
            // is a plain rectangle.
            CornerParts parts = cornerStyle.IsEmpty ? CornerParts.None : cornerStyle.CornerParts;
            float radius = cornerStyle.IsEmpty ? 0 : cornerStyle.CornerRadius;

            Color back1 = styleColor.BackgroundColor1;
            // When only one background colour is set, both gradient ends take it and the fill is
            // solid. With neither set, fill and glow are skipped.
            Color back2 = styleColor.BackgroundColor2.IsEmpty ? back1 : styleColor.BackgroundColor2;
            if (back1.IsEmpty)
            {
                back1 = back2;
            }
            if (!back1.IsEmpty)
            {
                using (GraphicsPath path = RibbonGraphicsUtils.CreateRoundRectPath(rect, radius, parts))
                using (LinearGradientBrush brush = new LinearGradientBrush(rect, back1, back2, LinearGradientMode.Vertical))
                {
                    g.FillPath(brush, path);
                }
                // Glow is drawn only over a filled background, and after the fill so its
                // translucent white lies on top.
                RenderGlow(g, rect, styleColor.GlowType, radius, parts);
            }

            if (!styleColor.BorderColor.IsEmpty)
            {
                using (GraphicsPath path = RibbonGraphicsUtils.CreateRoundRectPath(borderRect, radius, parts))
                using (Pen pen = new Pen(styleColor.BorderColor))
                {
                    g.DrawPath(pen, path);
                }
                // A double border adds an inner line one pixel inside the outer one.
                if (styleColor.BorderStyle == BorderStyle.Double && !styleColor.InnerBorderColor.IsEmpty
                    && borderRect.Width > 2 && borderRect.Height > 2)
                {
                    Rectangle innerRect = new Rectangle(borderRect.X + 1, borderRect.Y + 1, borderRect.Width - 2, borderRect.Height - 2);
                    // The inner radius shrinks by one to stay concentric, and never below 0. For
                    // example, radius 3 gives 2 and radius 0.5 gives 0.
                    using (GraphicsPath path = RibbonGraphicsUtils.CreateRoundRectPath(innerRect, System.Math.Max(0, radius - 1), parts))
                    using (Pen pen = new Pen(styleColor.InnerBorderColor))
                    {
                        g.DrawPath(pen, path);
                    }
                }
            }
            g.SmoothingMode = prevMode;
        }

        /// <summary>
        /// Glossy lays a strong white sheen over the upper half, Shiny a light one, Liner a
        /// single light line under the top edge; NoBright adds nothing.
        /// </summary>
        private static void RenderGlow(Graphics g, Rectangle rect, GlowType glowType, float radius, CornerParts parts)
        {
            // Glow types other than the three handled fall through the switch and draw nothing.
            switch (glowType)
            {
                case GlowType.Glossy:
                case GlowType.Shiny:
                    {
                        // Halving uses integer division: a height of 21 gives a band of 10, and a
                        // height of 1 gives 0, which returns without drawing.
                        Rectangle upper = new Rectangle(rect.X, rect.Y, rect.Width, rect.Height / 2);
                        if (upper.Height <= 0)
                        {
                            return;
                        }
                        // The sheen fades downward to a third of its starting alpha: Glossy goes
                        // from 120 to 40, Shiny from 60 to 20.
                        int alpha = glowType == GlowType.Glossy ? 120 : 60;
                        // Only the top corners from the original set are rounded, so the sheen's
                        // flat lower edge meets the middle of the shape.
                        using (GraphicsPath path = RibbonGraphicsUtils.CreateRoundRectPath(upper, radius, parts & CornerParts.Top))
                        using (LinearGradientBrush brush = new LinearGradientBrush(upper, Color.FromArgb(alpha, Color.White), Color.FromArgb(alpha / 3, Color.White), LinearGradientMode.Vertical))
                        {
                            g.FillPath(brush, path);
                        }
                    }
                    break;
                case GlowType.Liner:
                    using (Pen pen = new Pen(Color.FromArgb(150, Color.White)))
                    {
                        // Inset one pixel from the left, top and right so the line stays inside a
                        // one-pixel border drawn on the edge.
                        g.DrawLine(pen, rect.X + 1, rect.Y + 1, rect.Right - 2, rect.Y + 1);
                    }
                    break;
            }
        }

        public static void RenderSelectionRectangle(Graphics g, Rectangle rect, SelectionStyle selectionStyle)
        {
            RenderStyledRectangle(g, rect, selectionStyle.StyleColor, selectionStyle.CornerStyle);
        }

        /// <summary>
        /// Draws a one-pixel border just inside the rectangle.
        /// </summary>
        public static void RenderRectangleBorder(Graphics g, Rectangle rect, Color color)
        {
            if (color.IsEmpty)
            {
                return;
            }
            using (Pen pen = new Pen(color))
            {
                // For rect (5,5,10,10), the pen covers x 5–14 and y 5–14.
                g.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
            }
        }

        public static void RenderHorizontalSeparator(Graphics g, int left, int right, int y, SeparatorColor separatorColor)
        {
            RenderHorizontalSeparator(g, left, right, y, separatorColor, DashStyle.Solid);
        }

        /// <summary>
        /// A line from left to right at y; a Double separator adds a Color2 line under it.
        /// </summary>
        public static void RenderHorizontalSeparator(Graphics g, int left, int right, int y, SeparatorColor separatorColor, DashStyle dashStyle)
        {
            if (separatorColor.IsEmpty)
            {
                return;
            }
            DrawLine(g, separatorColor.Color1, dashStyle, left, y, right, y);
            if (separatorColor.SeparatorType == SeparatorType.Double)
            {
                // The second line sits one pixel below, making a Double separator two pixels tall.
                // An empty Color2 leaves only the first line, since DrawLine skips empty colours.
                DrawLine(g, separatorColor.Color2, dashStyle, left, y + 1, right, y + 1);
            }
        }

        public static void RenderVerticalSeparator(Graphics g, int x, int top, int bottom, SeparatorColor separatorColor)
        {
            RenderVerticalSeparator(g, x, top, bottom, separatorColor, DashStyle.Solid);
        }

        /// <summary>
        /// A line from top to bottom at x; a Double separator adds a Color2 line right of it.
        /// </summary>
        public static void RenderVerticalSeparator(Graphics g, int x, int top, int bottom, SeparatorColor separatorColor, DashStyle dashStyle)
        {
            if (separatorColor.IsEmpty)
            {
                return;
            }
            DrawLine(g, separatorColor.Color1, dashStyle, x, top, x, bottom);
            if (separatorColor.SeparatorType == SeparatorType.Double)
            {
                // Offset one pixel to the right; an empty Color2 draws nothing here.
                DrawLine(g, separatorColor.Color2, dashStyle, x + 1, top, x + 1, bottom);
            }
        }

        private static void DrawLine(Graphics g, Color color, DashStyle dashStyle, int x1, int y1, int x2, int y2)
        {
            if (color.IsEmpty)
            {
                return;
            }
            // A new pen per line, disposed at once; pens are not cached like fill brushes.
            using (Pen pen = new Pen(color))
            {
                pen.DashStyle = dashStyle;
                g.DrawLine(pen, x1, y1, x2, y2);
            }
        }

        public static void RenderRightArrow(Graphics g, Rectangle rect, ArrowColor arrowColor)
        {
            RenderArrow(g, rect, arrowColor, ArrowDirection.Right);
        }

        public static void RenderLeftArrow(Graphics g, Rectangle rect, ArrowColor arrowColor)
        {
            RenderArrow(g, rect, arrowColor, ArrowDirection.Left);
        }

        public static void RenderUpArrow(Graphics g, Rectangle rect, ArrowColor arrowColor)
        {
            RenderArrow(g, rect, arrowColor, ArrowDirection.Up);
        }

        public static void RenderDownArrow(Graphics g, Rectangle rect, ArrowColor arrowColor)
        {
            RenderArrow(g, rect, arrowColor, ArrowDirection.Down);
        }

        /// <summary>
        /// Fills a small triangle (7 pixels wide, 4 deep) centred in the rectangle, pointing in
        /// the direction given.
        /// </summary>
        private static void RenderArrow(Graphics g, Rectangle rect, ArrowColor arrowColor, ArrowDirection direction)
        {
            if (arrowColor.IsEmpty)
            {
                return;
            }
            // Uses an integer centre. For rect (10,10,20,16), c is (20,18), and a right arrow gets
            // the points (18,14), (22,18) and (18,22).
            Point c = new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
            Point[] points;
            switch (direction)
            {
                case ArrowDirection.Right:
                    points = new Point[] { new Point(c.X - 2, c.Y - 4), new Point(c.X + 2, c.Y), new Point(c.X - 2, c.Y + 4) };
                    break;
                case ArrowDirection.Left:
                    points = new Point[] { new Point(c.X + 2, c.Y - 4), new Point(c.X - 2, c.Y), new Point(c.X + 2, c.Y + 4) };
                    break;
                case ArrowDirection.Up:
                    points = new Point[] { new Point(c.X - 4, c.Y + 2), new Point(c.X, c.Y - 2), new Point(c.X + 4, c.Y + 2) };
                    break;
                // Down, and any other direction value, uses the downward triangle.
                default:
                    points = new Point[] { new Point(c.X - 4, c.Y - 2), new Point(c.X, c.Y + 2), new Point(c.X + 4, c.Y - 2) };
                    break;
            }

            // Each colour stands in for the other when it is empty, so a gradient arrow with one
            // colour set comes out solid.
            Color color1 = arrowColor.Color1.IsEmpty ? arrowColor.Color2 : arrowColor.Color1;
            Color color2 = arrowColor.Color2.IsEmpty ? color1 : arrowColor.Color2;
            Brush brush;
            if (arrowColor.ColorType == ArrowColorType.Gradient)
            {
                // The 9x9 box spans c-4 to c+4, which covers any of the four triangles, so the
                // gradient runs over the whole arrow.
                Rectangle bounds = new Rectangle(c.X - 4, c.Y - 4, 9, 9);
                brush = new LinearGradientBrush(bounds, color1, color2, LinearGradientMode.Vertical);
            }
            else
            {
                // A fresh brush rather than a cached one, because the using block below disposes
                // it.
                brush = new SolidBrush(color1);
            }
            using (brush)
            {
                g.FillPolygon(brush, points);
            }
        }
    }
}

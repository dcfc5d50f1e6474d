/*
 * Builds and paints rectangles with chosen corners rounded, for the ribbon controls. Each
 * Draw*RoundRect method picks a set of corners and passes it to DrawPath. DrawPath gets the
 * outline from CreateRoundRectPath, fills and strokes it, then disposes it.
 * DrawRoundRect_LeftTopRight builds its own open path instead. No state is kept between calls.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GarveRel.Search.Presentation.Ribbon
{
    /// <summary>
    /// Rectangles with rounded corners for the ribbon painters. A null pen draws no outline and
    /// a null brush no fill; the sides named by each method get the rounded corners.
    /// </summary>
    public static class RibbonGraphicsUtils
    {
        public static void DrawRoundRect(Graphics g, Pen pen, Brush brush, Rectangle rect, float radius)
        {
            DrawPath(g, pen, brush, rect, radius, CornerParts.All);
        }

        public static void DrawTopRoundRect(Graphics g, Pen pen, Brush brush, Rectangle rect, float radius)
        {
            DrawPath(g, pen, brush, rect, radius, CornerParts.Top);
        }

        public static void DrawBottomRoundRect(Graphics g, Pen pen, Brush brush, Rectangle rect, float radius)
        {
            DrawPath(g, pen, brush, rect, radius, CornerParts.Bottom);
        }

        public static void DrawLeftRoundRect(Graphics g, Pen pen, Brush brush, Rectangle rect, float radius)
        {
            DrawPath(g, pen, brush, rect, radius, CornerParts.Left);
        }

        public static void DrawRightRoundRect(Graphics g, Pen pen, Brush brush, Rectangle rect, float radius)
        {
            DrawPath(g, pen, brush, rect, radius, CornerParts.Right);
        }

        /// <summary>
        /// Outlines the left, top and right sides with rounded top corners, leaving the bottom
        /// open (used for tab headers).
        /// </summary>
        public static void DrawRoundRect_LeftTopRight(Graphics g, Rectangle rect, float radius, Color color)
        {
            // Each corner arc is a quarter of a d by d ellipse, twice the radius; here the radius
            // is used as given, so radius 4 gives quarters of an 8x8 circle.
            float d = radius * 2;
            using (GraphicsPath path = new GraphicsPath())
            {
                // The path runs clockwise from the bottom-left up, across and down to the
                // bottom-right and is never closed, so no bottom line is stroked.
                path.AddLine(rect.Left, rect.Bottom, rect.Left, rect.Top + radius);
                path.AddArc(rect.Left, rect.Top, d, d, 180, 90);
                path.AddLine(rect.Left + radius, rect.Top, rect.Right - radius, rect.Top);
                path.AddArc(rect.Right - d, rect.Top, d, d, 270, 90);
                path.AddLine(rect.Right, rect.Top + radius, rect.Right, rect.Bottom);
                // The pen is made from the colour on each call and disposed with the path.
                using (Pen pen = new Pen(color))
                {
                    g.DrawPath(pen, path);
                }
            }
        }

        /// <summary>
        /// Returns a new path that the caller owns and must dispose, as DrawPath does.
        /// </summary>
        public static GraphicsPath CreateRoundRectPath(Rectangle rect, float radius, CornerParts corners)
        {
            GraphicsPath path = new GraphicsPath();
            // The diameter is clamped to the smaller side, so a 50x20 rect with radius 15 gets d =
            // 30, clamped to 20, giving corners of radius 10.
            float d = radius * 2;
            if (d > rect.Width) { d = rect.Width; }
            if (d > rect.Height) { d = rect.Height; }
            // A zero or negative radius leaves d at or below zero, and a plain rectangle is
            // returned.
            if (d <= 0)
            {
                path.AddRectangle(rect);
                return path;
            }

            // Corners are visited clockwise from the top-left. A square corner is a zero-length
            // line at the corner point, so the path still passes through it and the straight sides
            // join there.
            if ((corners & CornerParts.LeftTop) != 0)
                path.AddArc(rect.Left, rect.Top, d, d, 180, 90);
            else
                path.AddLine(rect.Left, rect.Top, rect.Left, rect.Top);

            if ((corners & CornerParts.RightTop) != 0)
                path.AddArc(rect.Right - d, rect.Top, d, d, 270, 90);
            else
                path.AddLine(rect.Right, rect.Top, rect.Right, rect.Top);

            if ((corners & CornerParts.RightBottom) != 0)
                path.AddArc(rect.Right - d, rect.Bottom - d, d, d, 0, 90);
            else
                path.AddLine(rect.Right, rect.Bottom, rect.Right, rect.Bottom);

            if ((corners & CornerParts.LeftBottom) != 0)
                path.AddArc(rect.Left, rect.Bottom - d, d, d, 90, 90);
            else
                path.AddLine(rect.Left, rect.Bottom, rect.Left, rect.Bottom);

            // Joins the left-bottom corner back to the start, drawing the left side.
            path.CloseFigure();
            return path;
        }

        private static void DrawPath(Graphics g, Pen pen, Brush brush, Rectangle rect, float radius, CornerParts corners)
        {
            using (GraphicsPath path = CreateRoundRectPath(rect, radius, corners))
            {
                // Filling before outlining keeps the outline on top of the fill.
                if (brush != null)
                {
                    g.FillPath(brush, path);
                }
                if (pen != null)
                {
                    g.DrawPath(pen, path);
                }
            }
        }
    }
}

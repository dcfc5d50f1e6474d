using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GarveRel.Search.AdManagement.EditorChart.ChartUtils
{
    /// <summary>
    /// A slider's position mark: a small pointer standing on the axis line at (X, Y), its tip on
    /// the line and its body above it, over the slider bar. It can be hit-tested and drawn.
    /// </summary>
    public class LocationMark
    {
        private const int HalfWidth = 5;
        private const int BodyHeight = 12;
        private const int TipHeight = 4;
        private const int HitMargin = 2;

        public double X { get; private set; }

        public double Y { get; private set; }

        public void MoveTo(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// The pointer's outline: a rectangle body with a tip pointing down to (X, Y).
        /// </summary>
        private Point[] GetOutline()
        {
            int x = (int)Math.Round(X);
            int y = (int)Math.Round(Y);
            int bodyBottom = y - TipHeight;
            int top = bodyBottom - BodyHeight;
            return new Point[]
            {
                new Point(x - HalfWidth, top),
                new Point(x + HalfWidth, top),
                new Point(x + HalfWidth, bodyBottom),
                new Point(x, y),
                new Point(x - HalfWidth, bodyBottom),
            };
        }

        public Rectangle Bounds
        {
            get
            {
                int x = (int)Math.Round(X);
                int y = (int)Math.Round(Y);
                return Rectangle.FromLTRB(x - HalfWidth, y - TipHeight - BodyHeight, x + HalfWidth + 1, y + 1);
            }
        }

        public bool Intersect(Point point)
        {
            Rectangle hit = Bounds;
            hit.Inflate(HitMargin, HitMargin);
            return hit.Contains(point);
        }

        public void Draw(Graphics g)
        {
            Point[] outline = GetOutline();
            SmoothingMode old = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Brush brush = new SolidBrush(Color.FromArgb(245, 247, 250)))
            using (Pen pen = new Pen(Color.FromArgb(79, 122, 176)))
            {
                g.FillPolygon(brush, outline);
                g.DrawPolygon(pen, outline);
            }
            g.SmoothingMode = old;
        }
    }
}

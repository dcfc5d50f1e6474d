/*
 * Draws a filled circle with a 2-pixel border, centered on Location. Radius is used as both the
 * width and the height of the bounding box, so the default of 9 draws a circle 9 pixels across.
 * Visible starts false, so Draw paints nothing until a caller sets it.
 */
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace GarveRel.PhoenixManagementObjects.Design.Chart
{
    public class KeyPointCircle
    {
        public KeyPointCircle()
        {
            FillColor = Color.White;
            BorderColor = Color.Black;
            Radius = 9f;
        }

        public Color FillColor { get; set; }

        public Color BorderColor { get; set; }

        public float Radius { get; set; }
        
        public bool Visible { get; set; }

        public PointF Location { get; set; }

        public void Draw(Graphics g)
        {
            if (Visible)
            {
                using (Brush f = new SolidBrush(FillColor))
                {
                    using (Pen p = new Pen(BorderColor, 2))
                    {
                        var boundF = GetBoundF(Location, Radius, Radius);
                        g.FillEllipse(f, boundF);
                        g.DrawEllipse(p, boundF);
                    }
                }
            }
        }

        private static RectangleF GetBoundF(PointF pt, float width, float height)
        {
            // Centers the box on the point: half the size is taken from each coordinate.
            return new RectangleF(pt.X - width / 2, pt.Y - height / 2, width, height);
        }
    }
}

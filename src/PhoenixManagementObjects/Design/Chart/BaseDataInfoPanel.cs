/*
 * Holds the position, fill colour and margins of a panel painted straight onto a Graphics surface
 * rather than as a control. Draw paints only when Visible is true, and Visible defaults to false.
 * Subclasses extend OnPaint and set HintWidth and HintHeight in AdjustHintSize.
 */
namespace GarveRel.PhoenixManagementObjects.Design.Chart
{
    using System.Windows.Forms;
    using System.Drawing;

    public abstract class BaseDataInfoPanel
    {
        public abstract void AdjustHintSize(Graphics g, Font font);

        protected BaseDataInfoPanel()
        {
            // Black at alpha 176 of 255, so the fill is semi-transparent.
            this.FillColor = Color.FromArgb(176, 0, 0, 0);
            this.Bound = new Rectangle(10, 10, 100, 150);
            this.EdgeMargin = new Padding(6, 6, 6, 4);
        }

        public bool Visible { get; set; }

        public Rectangle Bound { get; set; }

        public Color FillColor { get; set; }

        public int HintWidth { get; protected set; }

        public int HintHeight { get; protected set; }

        public Padding EdgeMargin { get; set; }

        public void Draw(Graphics g, Font font)
        {
            if (!Visible)
            {
                return;
            }

            OnPaint(g, font);
        }

        protected virtual void OnPaint(Graphics g, Font font)
        {
            using (Brush br = new SolidBrush(FillColor))
            {
                g.FillRectangle(br, Bound);
            }
        }
    }
}

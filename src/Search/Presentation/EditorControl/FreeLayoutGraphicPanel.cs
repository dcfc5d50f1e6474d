using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.EditorControl
{
    /// <summary>
    /// A fixed-size element of a layout that its owner draws: Draw calls the paint method with
    /// the bounds the layout gave it (and Param, for the three-argument kind). A panel without a
    /// paint method only takes up space.
    /// </summary>
    public class FreeLayoutGraphicPanel : ILayout
    {
        private readonly Action<Graphics, Rectangle, object> paintWithParam;
        private readonly Action<Graphics, Rectangle> paint;
        private readonly Size size;

        public FreeLayoutGraphicPanel(Action<Graphics, Rectangle, object> paint, object param, Size size)
        {
            this.paintWithParam = paint;
            this.Param = param;
            this.size = size;
        }

        public FreeLayoutGraphicPanel(Action<Graphics, Rectangle> paint, Size size)
        {
            this.paint = paint;
            this.size = size;
        }

        /// <summary>
        /// An empty panel that keeps the given space between its neighbours.
        /// </summary>
        public static FreeLayoutGraphicPanel CreateSpacingPanel(Size size)
        {
            return new FreeLayoutGraphicPanel((Action<Graphics, Rectangle>)null, size);
        }

        /// <summary>
        /// Value handed to the paint method (e.g. a colour or an image).
        /// </summary>
        public object Param { get; set; }

        /// <summary>
        /// Where the panel is drawn, as the layout placed it.
        /// </summary>
        public Rectangle Bounds { get; private set; }

        public Size GetHintSize()
        {
            return size;
        }

        public void AdjustSize()
        {
        }

        public void AdjustPosition(Rectangle rectArea)
        {
            Bounds = rectArea;
        }

        /// <summary>
        /// Draws the panel in its bounds (from a Paint handler of the control it is laid on).
        /// </summary>
        public void Draw(object sender, PaintEventArgs e)
        {
            if (paintWithParam != null)
            {
                paintWithParam(e.Graphics, Bounds, Param);
            }
            else if (paint != null)
            {
                paint(e.Graphics, Bounds);
            }
        }
    }
}

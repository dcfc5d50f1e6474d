using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.EditorControl
{
    /// <summary>
    /// A hand-drawn item of a layout: it takes a fixed size in the layout and, when drawn, hands
    /// its bounds to its paint method.
    /// </summary>
    public class FreeLayoutGraphicPanel : ILayout
    {
        private readonly Action<Graphics, Rectangle> _paint;
        private readonly Size _size;
        private Rectangle _bound;

        public FreeLayoutGraphicPanel(Action<Graphics, Rectangle> paint, Size size)
        {
            _paint = paint;
            _size = size;
        }

        /// <summary>
        /// Where the layout placed the item.
        /// </summary>
        public Rectangle Bound
        {
            get { return _bound; }
        }

        public Size GetHintSize()
        {
            return _size;
        }

        public void AdjustSize()
        {
        }

        public void AdjustPosition(Rectangle rectArea)
        {
            _bound = rectArea;
        }

        public void Draw(object sender, PaintEventArgs e)
        {
            if (_paint != null)
            {
                _paint(e.Graphics, _bound);
            }
        }
    }
}

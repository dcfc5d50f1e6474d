using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.EditorChart.ChartUtils
{
    /// <summary>
    /// One mouse interaction (a drag, a region selection, ...) as its three handlers: press, move
    /// and release. A control keeps the current one and passes its mouse events on to it. A
    /// handler left null is skipped.
    /// </summary>
    public class MouseSimpleEventHandler
    {
        private readonly MouseEventHandler _mouseDown;
        private readonly MouseEventHandler _mouseMove;
        private readonly MouseEventHandler _mouseUp;

        public MouseSimpleEventHandler(MouseEventHandler mouseDown, MouseEventHandler mouseMove, MouseEventHandler mouseUp)
        {
            _mouseDown = mouseDown;
            _mouseMove = mouseMove;
            _mouseUp = mouseUp;
        }

        public void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (_mouseDown != null)
            {
                _mouseDown(sender, e);
            }
        }

        public void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (_mouseMove != null)
            {
                _mouseMove(sender, e);
            }
        }

        public void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (_mouseUp != null)
            {
                _mouseUp(sender, e);
            }
        }
    }
}

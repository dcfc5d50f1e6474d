using System.Windows.Forms;

namespace GarveRel.Search.Presentation.EditorControl
{
    /// <summary>
    /// A link label that follows its link on the left mouse button only: a right (or middle)
    /// button press does not activate the link.
    /// </summary>
    public class RButtonIgnoredLinkLabel : LinkLabel
    {
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            base.OnMouseUp(e);
        }
    }
}

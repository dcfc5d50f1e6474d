using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.EditorControl
{
    /// <summary>
    /// A menu item that is chosen with the left mouse button only: a right (or middle) button
    /// press neither opens nor clicks it, as RButtonIgnoredLinkLabel does for links.
    /// </summary>
    public class RButtonIgnorToolStripMenuItem : ToolStripMenuItem
    {
        public RButtonIgnorToolStripMenuItem(string text, Image image)
            : base(text, image)
        {
        }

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

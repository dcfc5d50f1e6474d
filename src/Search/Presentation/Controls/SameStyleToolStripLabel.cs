using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Controls
{
    /// <summary>
    /// A tool strip label that the SageToolStripRenderer paints with the menu item colours of
    /// the style, like the menu entries beside it.
    /// </summary>
    public class SameStyleToolStripLabel : ToolStripLabel
    {
    }
}

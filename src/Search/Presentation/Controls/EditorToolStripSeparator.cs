using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Controls
{
    /// <summary>
    /// A tool strip separator whose line can be dashed and whose bottom inset can be set apart
    /// from its padding; the SageToolStripRenderer reads these when it draws the line.
    /// </summary>
    public class EditorToolStripSeparator : ToolStripSeparator
    {
        public EditorToolStripSeparator()
        {
            DashStyle = DashStyle.Solid;
        }

        public DashStyle DashStyle { get; set; }

        /// <summary>
        /// When true, CustomPadding.Bottom replaces Padding.Bottom as the bottom inset of a
        /// vertical line.
        /// </summary>
        public bool CustomSeparatorPadding { get; set; }

        public Padding CustomPadding { get; set; }
    }
}

using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Shared.TraceControl
{
    /// <summary>
    /// A menu item that carries a trace name, "class->field", by which click tracing identifies
    /// it (as TraceToolStripButton does for buttons). Created without a name, it carries an empty
    /// one.
    /// </summary>
    public class TraceToolStripMenuItem : ToolStripMenuItem
    {
        public TraceToolStripMenuItem()
            : this(string.Empty)
        {
        }

        public TraceToolStripMenuItem(string traceName)
        {
            this.TraceName = traceName;
        }

        public TraceToolStripMenuItem(string traceName, string text)
            : base(text)
        {
            this.TraceName = traceName;
        }

        public TraceToolStripMenuItem(string traceName, string text, Image image)
            : base(text, image)
        {
            this.TraceName = traceName;
        }

        public string TraceName { get; private set; }
    }
}

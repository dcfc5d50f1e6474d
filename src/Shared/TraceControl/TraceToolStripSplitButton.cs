using System.Windows.Forms;

namespace GarveRel.Shared.TraceControl
{
    /// <summary>
    /// A split tool strip button that carries a trace name, "class->field", by which click
    /// tracing identifies it (as TraceToolStripButton does for buttons).
    /// </summary>
    public class TraceToolStripSplitButton : ToolStripSplitButton
    {
        public TraceToolStripSplitButton(string traceName)
        {
            this.TraceName = traceName;
        }

        public string TraceName { get; private set; }
    }
}

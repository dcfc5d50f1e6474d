using System.Windows.Forms;

namespace GarveRel.Shared.TraceControl
{
    /// <summary>
    /// A tool strip button that carries a trace name, "class->field", by which click tracing
    /// (ClickEvent.GetMenuKey) looks up its statistic key. Created without a name (by a designer),
    /// it carries an empty one.
    /// </summary>
    public class TraceToolStripButton : ToolStripButton
    {
        public TraceToolStripButton()
            : this(string.Empty)
        {
        }

        public TraceToolStripButton(string traceName)
        {
            this.TraceName = traceName;
        }

        public string TraceName { get; private set; }
    }
}

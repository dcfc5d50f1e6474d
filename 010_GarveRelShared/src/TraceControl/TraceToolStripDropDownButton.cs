using System;
using System.Windows.Forms;

namespace GarveRel.Shared.TraceControl
{
    /// <summary>
    /// A drop-down tool strip button that records each click in the command sequence of TraceUtils
    /// under its trace name ("Owner->button").
    /// </summary>
    public class TraceToolStripDropDownButton : ToolStripDropDownButton
    {
        private readonly string _traceName;

        public TraceToolStripDropDownButton(string traceName)
        {
            _traceName = traceName;
        }

        protected override void OnClick(EventArgs e)
        {
            TraceClick.Trace(_traceName);
            base.OnClick(e);
        }
    }
}

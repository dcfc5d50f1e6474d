using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Shared.TraceControl
{
    /// <summary>
    /// A menu item that records each click in the command sequence of TraceUtils. Its trace name
    /// reads "Owner->item" (e.g. "QuickEditor.Beidou->menuItemBeidouAddCampaign"): the part before
    /// "->" is passed as the type name, the part after it as the property name.
    /// </summary>
    public class TraceToolStripMenuItem : ToolStripMenuItem
    {
        private readonly string _traceName;

        public TraceToolStripMenuItem()
            : this(string.Empty)
        {
        }

        public TraceToolStripMenuItem(string traceName)
        {
            _traceName = traceName;
        }

        public TraceToolStripMenuItem(string traceName, string text)
            : base(text)
        {
            _traceName = traceName;
        }

        public TraceToolStripMenuItem(string traceName, string text, Image image)
            : base(text, image)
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

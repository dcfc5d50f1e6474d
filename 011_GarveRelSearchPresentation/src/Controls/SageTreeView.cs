using System.ComponentModel;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Controls
{
    /// <summary>
    /// Tree of the program: double-buffered, full-row selection, and a style name for the theme.
    /// </summary>
    public class SageTreeView : TreeView
    {
        private string styleName = "TreeView";

        public SageTreeView()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            this.HideSelection = false;
            this.FullRowSelect = true;
        }

        [DefaultValue("TreeView")]
        public string StyleName
        {
            get { return this.styleName; }
            set
            {
                this.styleName = string.IsNullOrEmpty(value) ? "TreeView" : value;
                this.Invalidate();
            }
        }
    }
}

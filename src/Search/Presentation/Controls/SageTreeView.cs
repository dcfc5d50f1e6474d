using System;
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

        /// <summary>
        /// Mono measures a node's text when the node is added and measures it again on a font change
        /// only once the handle exists; nodes added before the tree took its form's font kept the
        /// narrower widths and their texts wrapped over the next nodes. The font change raised here
        /// measures them with the font they are drawn in.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            this.OnFontChanged(EventArgs.Empty);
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

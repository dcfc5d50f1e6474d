/*
 * A ToolStripMenuItem subclass that adds only a components container, created in the constructor
 * and disposed with the item. Painting is left entirely to the base class.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Ribbon.Ribbon.Control
{
    public class RibbonMenuItem : ToolStripMenuItem
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        public RibbonMenuItem()
        {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
    }
}

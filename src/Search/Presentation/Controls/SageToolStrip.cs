using System.ComponentModel;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Styles;

namespace GarveRel.Search.Presentation.Controls
{
    /// <summary>
    /// Tool strip painted by SageToolStripRenderer with the theme's tool strip style (StyleName).
    /// </summary>
    public class SageToolStrip : ToolStrip
    {
        private string styleName;
        private ToolStripStyle toolStripStyle;
        private int itemPadding;

        public SageToolStrip()
        {
            this.Renderer = new SageToolStripRenderer();
            this.StyleName = null;
        }

        /// <summary>
        /// Name of the tool strip style in the runtime theme; null or empty means "ToolStrip".
        /// </summary>
        [DefaultValue("ToolStrip")]
        public string StyleName
        {
            get { return this.styleName; }
            set
            {
                string name = string.IsNullOrEmpty(value) ? "ToolStrip" : value;
                if (string.Compare(this.styleName, name) != 0)
                {
                    this.styleName = name;
                    this.ToolStripStyle = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme.GetStyle<ToolStripStyle>(this.styleName);
                }
            }
        }

        /// <summary>
        /// The style in use; it is handed to the renderer when that is a SageToolStripRenderer.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ToolStripStyle ToolStripStyle
        {
            get { return this.toolStripStyle; }
            set
            {
                this.toolStripStyle = value;
                SageToolStripRenderer renderer = this.Renderer as SageToolStripRenderer;
                if (renderer != null)
                {
                    renderer.ToolStripStyle = value;
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// Room in pixels on the left of each item (the gap between items); items added later get
        /// it too.
        /// </summary>
        [DefaultValue(0)]
        public int ItemPadding
        {
            get { return this.itemPadding; }
            set
            {
                this.itemPadding = value;
                foreach (ToolStripItem item in this.Items)
                {
                    this.ApplyItemPadding(item);
                }
            }
        }

        private void ApplyItemPadding(ToolStripItem item)
        {
            item.Margin = new Padding(this.itemPadding, item.Margin.Top, item.Margin.Right, item.Margin.Bottom);
        }

        protected override void OnItemAdded(ToolStripItemEventArgs e)
        {
            base.OnItemAdded(e);
            if (this.itemPadding != 0)
            {
                this.ApplyItemPadding(e.Item);
            }
        }

        /// <summary>
        /// Mono paints a transparent child (the quick search's button) by calling its parent's
        /// OnPaint with the graphics moved to the child, and ToolStrip.OnPaint resets that move
        /// after each item, so the strip's items (the account button "alice") were drawn again over
        /// the child. The items are painted only for the strip itself; a child still gets the
        /// strip's background.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            using (System.Drawing.Drawing2D.Matrix moved = e.Graphics.Transform)
            {
                if (moved.IsIdentity)
                {
                    base.OnPaint(e);
                }
            }
        }

        protected override void OnRendererChanged(System.EventArgs e)
        {
            // A renderer set later (a derived strip's own) gets the current style as well.
            SageToolStripRenderer renderer = this.Renderer as SageToolStripRenderer;
            if (renderer != null && this.styleName != null)
            {
                renderer.ToolStripStyle = this.toolStripStyle;
            }
            base.OnRendererChanged(e);
        }
    }
}

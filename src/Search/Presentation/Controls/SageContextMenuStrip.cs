using System.ComponentModel;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Styles;

namespace GarveRel.Search.Presentation.Controls
{
    /// <summary>
    /// Context menu painted by SageToolStripRenderer with the theme's tool strip style (StyleName).
    /// </summary>
    public class SageContextMenuStrip : ContextMenuStrip
    {
        private string styleName;
        private ToolStripStyle toolStripStyle;

        public SageContextMenuStrip()
        {
            this.Renderer = new SageToolStripRenderer();
            this.StyleName = null;
        }

        /// <summary>
        /// Name of the tool strip style in the runtime theme; null or empty means "ContextMenu".
        /// </summary>
        [DefaultValue("ContextMenu")]
        public string StyleName
        {
            get { return this.styleName; }
            set
            {
                string name = string.IsNullOrEmpty(value) ? "ContextMenu" : value;
                if (string.Compare(this.styleName, name) != 0)
                {
                    this.styleName = name;
                    this.toolStripStyle = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme.GetStyle<ToolStripStyle>(this.styleName);
                    SageToolStripRenderer renderer = this.Renderer as SageToolStripRenderer;
                    if (renderer != null)
                    {
                        renderer.ToolStripStyle = this.toolStripStyle;
                    }
                    this.Invalidate();
                }
            }
        }
    }
}

using System.ComponentModel;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Controls
{
    /// <summary>
    /// Base of the program's panels: double-buffered painting and a style name for the theme.
    /// </summary>
    public class SageUserControl : UserControl
    {
        private string styleName = "SageUserControl";

        public SageUserControl()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// Name of the control style in the runtime theme; null or empty means "SageUserControl".
        /// </summary>
        [DefaultValue("SageUserControl")]
        public string StyleName
        {
            get { return this.styleName; }
            set
            {
                this.styleName = string.IsNullOrEmpty(value) ? "SageUserControl" : value;
                this.Invalidate();
            }
        }
    }
}

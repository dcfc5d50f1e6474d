using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Controls
{
    /// <summary>
    /// Base of the program's dialogs: the program's font, double-buffered painting and a style
    /// name for the theme.
    /// </summary>
    public class SageForm : Form
    {
        private string styleName = "Form";

        public SageForm()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        }

        /// <summary>
        /// Name of the form style in the runtime theme.
        /// </summary>
        [DefaultValue("Form")]
        public string StyleName
        {
            get { return this.styleName; }
            set
            {
                this.styleName = string.IsNullOrEmpty(value) ? "Form" : value;
                this.Invalidate();
            }
        }
    }
}

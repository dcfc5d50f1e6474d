using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Controls
{
    /// <summary>
    /// A label whose text is always drawn bold, in the family and size of the font it is given
    /// (or inherits from its parent).
    /// </summary>
    public class CustomBoldLabel : Label
    {
        private Font boldFont;

        public override Font Font
        {
            get
            {
                Font font = base.Font;
                if (font.Bold)
                {
                    return font;
                }
                if (this.boldFont == null || !this.boldFont.FontFamily.Equals(font.FontFamily)
                    || this.boldFont.Size != font.Size || this.boldFont.Unit != font.Unit)
                {
                    this.boldFont = new Font(font, font.Style | FontStyle.Bold);
                }
                return this.boldFont;
            }
            set
            {
                base.Font = value;
            }
        }
    }
}

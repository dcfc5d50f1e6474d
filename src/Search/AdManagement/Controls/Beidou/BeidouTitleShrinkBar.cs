using System.Drawing;
using GarveRel.Search.AdManagement.Controls.Common;

namespace GarveRel.Search.AdManagement.Controls.Beidou
{
    /// <summary>
    /// The folding title bar of the Beidou side panel, in the Beidou panel colours.
    /// </summary>
    public class BeidouTitleShrinkBar : TitleShrinkBar
    {
        public BeidouTitleShrinkBar()
        {
            this.BorderColor = ColorTranslator.FromHtml("#CEDAE7");
            this.BackColor = ColorTranslator.FromHtml("#F3F6F8");
        }
    }
}

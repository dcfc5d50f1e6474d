using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Search.Presentation.EditorControl
{
    /// <summary>
    /// Button of the Beidou panels: a SageButton drawn in the theme's "BeidouButton" style.
    /// </summary>
    public class BeidouButton : SageButton
    {
        public BeidouButton()
        {
            this.StyleName = "BeidouButton";
        }
    }
}

using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Ribbon
{
    /// <summary>
    /// Ribbon-look buttons for use outside the ribbon bar (e.g. in the report panels).
    /// </summary>
    public static class RibbonFamilierButtonFactory
    {
        /// <summary>
        /// A small menu button that shows only its text and the drop-down triangle: the left
        /// padding has no room for an image (the default small button keeps 22 for one). The
        /// caller shows its own popup on MouseDown.
        /// </summary>
        public static RibbonMenuButtonSmall CreateSimpleSmallMenuButton()
        {
            return new RibbonMenuButtonSmall(false, new Padding(5, 3, 14, 3));
        }
    }
}

using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Ribbon
{
    /// <summary>
    /// Makes the ribbon-style buttons that panels outside the ribbon use.
    /// </summary>
    public static class RibbonFamilierButtonFactory
    {
        /// <summary>
        /// A small menu button of text and drop-down triangle only: no room is kept for an image
        /// on the left (5 pixels instead of 22), 14 pixels on the right for the triangle.
        /// </summary>
        public static RibbonMenuButtonSmall CreateSimpleSmallMenuButton()
        {
            return new RibbonMenuButtonSmall(false, new Padding(5, 3, 14, 3));
        }
    }
}

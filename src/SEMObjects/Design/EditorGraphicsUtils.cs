using System.Drawing;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Images the editor's grids share. Each is one instance, so a cell's value can be compared
    /// with it by reference (e.g. when copying cells as text).
    /// </summary>
    public static class EditorGraphicsUtils
    {
        /// <summary>
        /// Shown in an image cell that has no value (e.g. the quality of a keyword whose campaign
        /// has none); blank, the size of the grids' 16 x 16 images.
        /// </summary>
        public static class NoneValueImage
        {
            private static readonly Image image = new Bitmap(16, 16);

            public static Image Image
            {
                get { return image; }
            }
        }
    }
}

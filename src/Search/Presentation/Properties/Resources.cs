using System.Drawing;
using System.IO;

namespace GarveRel.Search.Presentation.Properties
{
    /// <summary>
    /// Images of the presentation controls, read from the resources embedded in the assembly.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap _popDefault;

        /// <summary>
        /// Close mark (12x12) of the bubble container.
        /// </summary>
        internal static Bitmap pop_default
        {
            get
            {
                if (_popDefault == null)
                {
                    _popDefault = LoadBitmap("GarveRel.Search.Presentation.Properties.pop_default.png");
                }
                return _popDefault;
            }
        }

        private static Bitmap LoadBitmap(string resourceName)
        {
            using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream(resourceName))
            {
                // A copy is made so the bitmap does not depend on the stream after it is closed.
                using (Bitmap bitmap = new Bitmap(stream))
                {
                    return new Bitmap(bitmap);
                }
            }
        }
    }
}

/*
 * Draws an image in gray through one shared ImageAttributes that sets each pixel's red, green and
 * blue to the same weighted sum and leaves alpha unchanged. The static constructor builds this
 * once, before DrawImage is first used.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace GarveRel.Search.Presentation.Ribbon
{
    public static class GrayscaleImagesUtil
    {
        // Luminance constants
        private const Single GrayRed = 0.299F;
        private const Single GrayGreen = 0.587F;
        private const Single GrayBlue = 0.114F;

        private static float[][] matrix;
        private static ImageAttributes imageAttr;

        static GrayscaleImagesUtil()
        {
            // GDI+ multiplies the colour vector (r, g, b, a, 1) by these rows, so each output
            // channel becomes 0.299r + 0.587g + 0.114b. The weights sum to 1, so white stays
            // white, and pure red (255,0,0) becomes a gray of about 76.
            matrix = new Single[][]{
                new Single[]{GrayRed,GrayRed,GrayRed,0,0},
                new Single[]{GrayGreen,GrayGreen,GrayGreen,0,0},
                new Single[]{GrayBlue,GrayBlue,GrayBlue,0,0},
                new Single[]{0,0,0,1,0},
                new Single[]{0,0,0,0,1}
            };
            ColorMatrix clrMatrix = new ColorMatrix(matrix);
            imageAttr = new ImageAttributes();
            imageAttr.SetColorMatrix(clrMatrix);
        }

        public static void DrawImage(Graphics g, Image image, Rectangle rect)
        {
            // The source rectangle is the whole image in pixels, scaled to fill rect.
            g.DrawImage(image, rect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttr);
        }
    }
}

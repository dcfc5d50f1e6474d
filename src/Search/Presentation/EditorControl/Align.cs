/*
 * Declares the bubble anchor and site enums and computes where a width-by-height box sits inside a
 * rectangle for a ContentAlignment, applying margins only on the edge it is aligned to.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.EditorControl
{
	public enum BubbleAnchorStyle
	{
		Near,
		Center,
		Far,
	}

	public enum BubbleSiteStyle
	{
		Left,
		Top,
		Right,
		Bottom,
	}

	public static class AlignUtils
	{
		/// <summary>
		/// Horizontal and vertical placement come from two separate switches on the same align
		/// value, and centered axes ignore the margin. Example: area (10,20,100,50), box 40x10,
		/// MiddleCenter gives x = 10+(100-40)/2 = 40 and y = 20+(50-10)/2 = 40.
		/// </summary>
		public static Point GetAlignedPosition(Rectangle rectArea, int width, int height, ContentAlignment align, Padding margin)
		{
            int dx = 0;
            int dy = 0;

            switch (align)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:

                    dx = rectArea.Left + margin.Left;
                    break;
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:

                    dx = rectArea.Left + (rectArea.Width - width) / 2;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:

                    // The box ends margin.Right pixels before the right edge; for example Right
                    // 110, margin 5 and width 40 give x = 65.
                    dx = rectArea.Right - margin.Right - width;
                    break;
            }

            switch (align)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:

                    dy = rectArea.Top + margin.Top;
                    break;
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:

                    dy = rectArea.Top + (rectArea.Height - height) / 2;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:

                    dy = rectArea.Bottom - margin.Bottom - height;
                    break;
            }

			// An align value that matches no case leaves that coordinate at 0, which is not
			// relative to rectArea.
			return new Point(dx, dy);
		}
	}
}

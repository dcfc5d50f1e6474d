/*
 * Paints flat ribbon buttons as an outer rounded rectangle, filled solid or with a top-to-bottom
 * two-color gradient, plus an unfilled light border one pixel inside it. It also draws a divider
 * line across a button. Each pen and brush is disposed within the call.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GarveRel.Search.Presentation.Ribbon
{
	internal static class RibbonFlatStylePaintUtils
	{
		public static void PaintButton(Graphics g, Rectangle rect, Color colorFill, Color colorBorder, Color colorLightBorder)
		{
			// The outer shape spans rect.Left to Right-1. The inner light border is inset one
			// pixel on every side and ends at Right-2, so for rect (0,0,20,10) the outer is
			// (0,0,19,9) and the inner is (1,1,17,7).
			Rectangle rectButton = new Rectangle(rect.Left, rect.Top, rect.Width - 1, rect.Height - 1);
			using (Pen pen = new Pen(colorBorder))
			{
				using (Brush brush = new SolidBrush(colorFill))
				{
                    RibbonGraphicsUtils.DrawRoundRect(g, pen, brush, rectButton, 3);
				}
			}

			using (Pen pen = new Pen(colorLightBorder, 1))
			{
                // A null brush draws only the outline, leaving the fill above visible.
                RibbonGraphicsUtils.DrawRoundRect(g, pen, null, new Rectangle(rect.Left + 1, rect.Top + 1, rect.Width - 3, rect.Height - 3), 3);
			}
		}

		public static void PaintButtonWithLinearGradient(Graphics g, Rectangle rect, Color colorFill1, Color colorFill2, Color colorBorder, Color colorLightBorder)
		{
			Rectangle rectButton = new Rectangle(rect.Left, rect.Top, rect.Width - 1, rect.Height - 1);
			using (Pen pen = new Pen(colorBorder))
			{
				// Setting InterpolationColors below overrides the two constructor colors, so the
				// fill runs from colorFill1 at the top of rectButton to colorFill2 at the bottom.
				using (LinearGradientBrush brush = new LinearGradientBrush(rectButton, Color.Black, Color.Black, LinearGradientMode.Vertical))
				{
					ColorBlend cb = new ColorBlend();
					cb.Colors = new Color[] { colorFill1, colorFill2 };
					cb.Positions = new float[] { 0.0f, 1.0f };
					brush.InterpolationColors = cb;

                    RibbonGraphicsUtils.DrawRoundRect(g, pen, brush, rectButton, 3);
				}
			}

			using (Pen pen = new Pen(colorLightBorder, 1))
			{
                RibbonGraphicsUtils.DrawRoundRect(g, pen, null, new Rectangle(rect.Left + 1, rect.Top + 1, rect.Width - 3, rect.Height - 3), 3);
			}
		}

		public static void PaintMiddleLine(Graphics g, Rectangle rect, bool isLarge, int offsetMiddle, Color colorLine, Color colorLight)
		{
			using (Pen pen = new Pen(colorLight))
			{
				using (Pen penLine = new Pen(colorLine))
				{
					// Large draws a horizontal line offsetMiddle below the top with a light line
					// one pixel under it. For example, rect top 0 and offset 40 put the dark line
					// at y 40 and the light line at y 41.
					if (isLarge)
					{
						g.DrawLine(pen, new Point(rect.Left + 1, rect.Top + offsetMiddle + 1),
							new Point(rect.Right - 2, rect.Top + offsetMiddle + 1));
						g.DrawLine(penLine, new Point(rect.Left + 1, rect.Top + offsetMiddle),
							new Point(rect.Right - 2, rect.Top + offsetMiddle));
					}
					else
					{
						// The small case draws a single vertical line offsetMiddle left of the
						// right edge, and colorLight goes unused.
						g.DrawLine(penLine, new Point(rect.Right - offsetMiddle, rect.Top + 1),
							new Point(rect.Right - offsetMiddle, rect.Bottom - 2));
					}
				}
			}
		}
	}
}

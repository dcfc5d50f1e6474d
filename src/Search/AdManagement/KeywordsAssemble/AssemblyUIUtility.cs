/*
 * Supplies the light grey used for borders in the keyword assembly UI, and a helper that outlines
 * a rectangle in that colour.
 */
using System.Drawing;

namespace GarveRel.Search.AdManagement.KeywordsAssemble
{
    /// <summary>
    /// 提供组词界面绘图相关的辅助方法。
    /// </summary>
    public class AssemblyUIUtility
    {
        /// <summary>
        /// 重绘边框颜色。
        /// </summary>
        public readonly static Color BorderColor = Color.FromArgb(201, 201, 201);

        /// <summary>
        /// 绘制边框。
        /// </summary>
        public static void DrawBorder(Graphics g, Rectangle area)
        {
            using (Pen p = new Pen(BorderColor))
            {
                // DrawRectangle covers width + 1 by height + 1 pixels, so 1 is subtracted to keep
                // the outline inside area; a 100 by 20 area at 0,0 ends at x 99 and y 19.
                g.DrawRectangle(p, area.Left, area.Top, area.Width - 1, area.Height - 1);
            }
        }

    }
}

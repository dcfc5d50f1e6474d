/*
 * Paints the background of each row in this grid before its cells are drawn. A selected row is
 * filled light blue and any other row white, and then a white line is drawn along the bottom edge
 * of the row.
 */
using System.Windows.Forms;
using System.Drawing;

namespace GarveRel.Search.AdManagement.SearchTermReport
{
    internal class STSelectedLevelGridView : Presentation.Controls.SageGridView
    {
        private static readonly Color COLOR_FILL_SELECTED = ColorTranslator.FromHtml("#7FAED5");
        private static readonly Color COLOR_FILL_NORMAL = Color.White;

        protected override void OnRowPrePaint(DataGridViewRowPrePaintEventArgs e)
        {
            Rectangle row_rect = e.RowBounds;
            Graphics graph = e.Graphics;
            Color color;
            // Selected is one flag in the state bitmask, so it is masked out rather than compared
            // with the whole state.
            if ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
            {
                color = COLOR_FILL_SELECTED;
            }
            else
            {
                color = COLOR_FILL_NORMAL;
            }
            using (Brush brush = new SolidBrush(color))
            {
                // Height minus one leaves the last pixel row free for the separator line drawn
                // below.
                graph.FillRectangle(brush, new Rectangle(row_rect.Left, row_rect.Top, row_rect.Width, row_rect.Height - 1));
            }
            using (Pen pen = new Pen(Color.White))
            {
                graph.DrawLine(pen, new Point(row_rect.Left, row_rect.Bottom - 1), new Point(row_rect.Right - 1, row_rect.Bottom - 1));
            }
        }
    }
}

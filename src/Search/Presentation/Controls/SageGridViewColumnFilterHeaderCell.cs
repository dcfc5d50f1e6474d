using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Controls
{
    /// <summary>
    /// Column header with a filter button at its right end: a drop-down arrow drawn in the last
    /// ButtonWidth pixels while the column carries a filter (its Tag is set). The grid that owns
    /// the column hit-tests that strip and opens the filter (SEMObjectGridViewBase.ColumnFilterClick);
    /// the caption keeps clear of it.
    /// </summary>
    public class SageGridViewColumnFilterHeaderCell : DataGridViewColumnHeaderCell
    {
        private const int ButtonWidth = 16;
        private const int ArrowWidth = 7;

        public SageGridViewColumnFilterHeaderCell()
        {
            this.Style.Padding = new Padding(0, 0, ButtonWidth, 0);
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText,
                cellStyle, advancedBorderStyle, paintParts);
            if (this.OwningColumn == null || this.OwningColumn.Tag == null
                || (paintParts & DataGridViewPaintParts.ContentForeground) == 0
                || cellBounds.Width <= ButtonWidth)
            {
                return;
            }

            Rectangle button = new Rectangle(cellBounds.Right - ButtonWidth, cellBounds.Top, ButtonWidth, cellBounds.Height);
            int left = button.Left + (ButtonWidth - ArrowWidth) / 2;
            int top = button.Top + (button.Height - (ArrowWidth + 1) / 2) / 2;
            Point[] arrow =
            {
                new Point(left, top),
                new Point(left + ArrowWidth, top),
                new Point(left + ArrowWidth / 2, top + (ArrowWidth + 1) / 2)
            };
            using (Brush brush = new SolidBrush(cellStyle.ForeColor))
            {
                graphics.FillPolygon(brush, arrow);
            }
        }
    }
}

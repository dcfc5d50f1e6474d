using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewCell
{
    /// <summary>
    /// Column header that shows, after its caption, a link text inviting to change what the
    /// column shows (the column's HeaderClick does the change).
    /// </summary>
    public class EditorGridViewShiftColumnHeaderCell : DataGridViewColumnHeaderCell
    {
        private string linkText;

        /// <summary>
        /// Text shown as a link after the caption (null: none).
        /// </summary>
        public string LinkText
        {
            get { return this.linkText; }
            set
            {
                this.linkText = value;
                if (this.DataGridView != null)
                {
                    this.DataGridView.InvalidateCell(this);
                }
            }
        }

        /// <summary>
        /// Where the header is, in the grid's coordinates (to place a picker under it).
        /// </summary>
        public Rectangle GetHeaderCellLocation()
        {
            if (this.DataGridView == null || this.ColumnIndex < 0)
            {
                return Rectangle.Empty;
            }
            return this.DataGridView.GetCellDisplayRectangle(this.ColumnIndex, -1, false);
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText,
                cellStyle, advancedBorderStyle, paintParts);
            if (string.IsNullOrEmpty(this.linkText))
            {
                return;
            }
            Size captionSize = TextRenderer.MeasureText(System.Convert.ToString(formattedValue), cellStyle.Font);
            Rectangle linkBounds = new Rectangle(cellBounds.Left + captionSize.Width + 6, cellBounds.Top,
                System.Math.Max(0, cellBounds.Width - captionSize.Width - 6), cellBounds.Height);
            using (Font linkFont = new Font(cellStyle.Font, FontStyle.Underline))
            {
                TextRenderer.DrawText(graphics, this.linkText, linkFont, linkBounds, Color.Blue,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
        }
    }
}

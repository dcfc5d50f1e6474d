/*
 * Paints a text cell as an underlined blue link with a radio-button glyph at its right end, and
 * splits clicks between the two parts. The glyph's state is the per-cell ApplyTopFirst flag, not
 * the cell's Value. The owning EditorGridViewTextBoxLinkEditButtonColumn supplies the handlers
 * that a glyph click and a text click call, each with the column and row index.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn;

namespace GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewCell
{
    /// <summary>
    /// Cell of an EditorGridViewTextBoxLinkEditButtonColumn: its text drawn as a link, and a
    /// choice box (ApplyTopFirst) at its right end.
    /// </summary>
    public class EditorGridViewTextBoxLinkEditButtonCell : DataGridViewTextBoxCell
    {
        private static readonly Size GlyphSize = new Size(13, 13);

        /// <summary>
        /// The cell's choice: true to apply the top bid first.
        /// </summary>
        public bool ApplyTopFirst { get; set; }

        /// <summary>
        /// The grid makes new cells by cloning the column's template, and the base clone knows
        /// nothing of ApplyTopFirst, so it is copied here.
        /// </summary>
        public override object Clone()
        {
            EditorGridViewTextBoxLinkEditButtonCell cell = (EditorGridViewTextBoxLinkEditButtonCell)base.Clone();
            cell.ApplyTopFirst = this.ApplyTopFirst;
            return cell;
        }

        /// <summary>
        /// The glyph sits 4 pixels in from the right edge and is centred vertically: for a cell 120
        /// by 22 at (0,0), it is at (103, 4).
        /// </summary>
        private static Rectangle GetGlyphBounds(Rectangle cellBounds)
        {
            return new Rectangle(cellBounds.Right - GlyphSize.Width - 4,
                cellBounds.Top + (cellBounds.Height - GlyphSize.Height) / 2, GlyphSize.Width, GlyphSize.Height);
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, null, errorText,
                cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);

            Rectangle glyph = GetGlyphBounds(cellBounds);
            // The text starts 2 pixels in and stops 4 pixels short of the glyph. In the 120-wide
            // example it gets 99 pixels from x 2, and EndEllipsis trims longer text.
            Rectangle textBounds = new Rectangle(cellBounds.Left + 2, cellBounds.Top,
                System.Math.Max(0, glyph.Left - cellBounds.Left - 4), cellBounds.Height);
            string text = System.Convert.ToString(formattedValue);
            if (!string.IsNullOrEmpty(text))
            {
                // The underlined font is made for this paint and disposed right after the draw.
                using (Font linkFont = new Font(cellStyle.Font, FontStyle.Underline))
                {
                    TextRenderer.DrawText(graphics, text, linkFont, textBounds, Color.Blue,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                }
            }
            RadioButtonRenderer.DrawRadioButton(graphics, glyph.Location,
                this.ApplyTopFirst ? RadioButtonState.CheckedNormal : RadioButtonState.UncheckedNormal);
        }

        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnMouseClick(e);
            EditorGridViewTextBoxLinkEditButtonColumn column = this.OwningColumn as EditorGridViewTextBoxLinkEditButtonColumn;
            if (column == null || this.DataGridView == null || e.RowIndex < 0 || e.Button != MouseButtons.Left)
            {
                return;
            }
            Rectangle cellBounds = this.DataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            // This uses the same geometry as Paint, but placed at the origin because click
            // coordinates are relative to the cell.
            Rectangle glyph = GetGlyphBounds(new Rectangle(0, 0, cellBounds.Width, cellBounds.Height));
            if (glyph.Contains(e.X, e.Y))
            {
                // The flag is flipped and the cell repainted before the handler runs, so the
                // handler reads the new state.
                this.ApplyTopFirst = !this.ApplyTopFirst;
                this.DataGridView.InvalidateCell(this);
                if (column.RadioButtonClickHandler != null)
                {
                    column.RadioButtonClickHandler(e.ColumnIndex, e.RowIndex);
                }
            }
            else if (e.X < glyph.Left && column.EditButtonClickHandler != null)
            {
                // Reached only for clicks left of the glyph. Clicks in the strips above, below or
                // to the right of the glyph call nothing.
                column.EditButtonClickHandler(e.ColumnIndex, e.RowIndex);
            }
        }
    }
}

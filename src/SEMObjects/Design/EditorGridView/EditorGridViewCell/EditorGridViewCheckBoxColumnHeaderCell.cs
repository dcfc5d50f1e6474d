/*
 * Draws a column header as a centred check box in place of text and turns clicks on that box into
 * a header-level toggle. The tick lives in the checkAll field, and setting CheckAll repaints the
 * header. A left click inside the box flips the tick and then calls the owning
 * EditorGridViewCheckBoxColumn's HeaderCheckBoxClick with row -1 and the column index.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn;

namespace GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewCell
{
    /// <summary>
    /// Column header with a check box in its middle: a click on the box turns CheckAll and
    /// calls the column's HeaderCheckBoxClick.
    /// </summary>
    public class EditorGridViewCheckBoxColumnHeaderCell : DataGridViewColumnHeaderCell
    {
        /// <summary>
        /// Size of the check box glyph, used both to draw it and to hit-test clicks, so the two
        /// always agree.
        /// </summary>
        private static readonly Size GlyphSize = new Size(13, 13);
        private bool checkAll;

        /// <summary>
        /// Whether the header's box is ticked.
        /// </summary>
        public bool CheckAll
        {
            get { return this.checkAll; }
            set
            {
                this.checkAll = value;
                if (this.DataGridView != null)
                {
                    this.DataGridView.InvalidateCell(this);
                }
            }
        }

        /// <summary>
        /// Centres the glyph in the given bounds: for a cell 100 wide and 24 high at (0,0), the box
        /// is at (43, 5).
        /// </summary>
        private static Rectangle GetBoxBounds(Rectangle cellBounds)
        {
            Size size = GlyphSize;
            return new Rectangle(cellBounds.Left + (cellBounds.Width - size.Width) / 2,
                cellBounds.Top + (cellBounds.Height - size.Height) / 2, size.Width, size.Height);
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // The header keeps its background and border; the box takes the place of the text.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, null, errorText,
                cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);
            Rectangle box = GetBoxBounds(cellBounds);
            CheckBoxRenderer.DrawCheckBox(graphics, box.Location,
                this.checkAll ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal);
        }

        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (this.DataGridView == null || e.Button != MouseButtons.Left)
            {
                return;
            }
            Rectangle cellBounds = this.DataGridView.GetCellDisplayRectangle(e.ColumnIndex, -1, false);
            // Mouse coordinates are relative to the cell, so the box is computed against the
            // cell's size placed at the origin rather than at its position in the grid.
            if (!GetBoxBounds(new Rectangle(0, 0, cellBounds.Width, cellBounds.Height)).Contains(e.X, e.Y))
            {
                return;
            }
            // The tick is set first and the handler is called after, so the handler already sees
            // the new CheckAll. If the column is of another type, the tick still toggles but no
            // handler is called.
            this.CheckAll = !this.checkAll;
            EditorGridViewCheckBoxColumn column = this.OwningColumn as EditorGridViewCheckBoxColumn;
            Action<int, int> handler = column == null ? null : column.HeaderCheckBoxClick;
            if (handler != null)
            {
                handler(-1, e.ColumnIndex);
            }
        }
    }
}

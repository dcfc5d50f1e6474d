/*
 * Adds an image column whose cells show a small "..." button on the current cell only, and send
 * clicks on that button to the column's EditButtonClickHandler. The private cell type asks the
 * column through ShowsEditButton whether to draw or accept the button. It shares GetButtonBounds
 * with the column, so drawing and hit-testing match, and it repaints itself on enter and leave so
 * the button follows the current cell.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn
{
    /// <summary>
    /// Image column whose current cell shows an edit button at its right end; a click on it
    /// calls EditButtonClickHandler with the cell's column and row.
    /// </summary>
    public class EditorGridViewImageEditButtonColumn : EditorGridViewImageColumnBase
    {
        public EditorGridViewImageEditButtonColumn()
        {
            // Every cell the column creates is cloned from this template, so all rows get the
            // button behaviour.
            this.CellTemplate = new ImageEditButtonCell();
        }

        /// <summary>
        /// Called when the edit button of a cell is clicked.
        /// </summary>
        public EditButtonClickFunc EditButtonClickHandler;

        public override object Clone()
        {
            // Copied by hand because the base clone does not carry fields added by this class;
            // without it, a cloned column would never show its button.
            EditorGridViewImageEditButtonColumn column = (EditorGridViewImageEditButtonColumn)base.Clone();
            column.EditButtonClickHandler = this.EditButtonClickHandler;
            return column;
        }

        /// <summary>
        /// True only when a handler is set and the given row's cell in this column is the grid's
        /// current cell. With no handler, the column behaves as a plain image column.
        /// </summary>
        private bool ShowsEditButton(int rowIndex)
        {
            if (this.EditButtonClickHandler == null || this.DataGridView == null)
            {
                return false;
            }
            DataGridViewCell current = this.DataGridView.CurrentCell;
            return current != null && current.ColumnIndex == this.Index && current.RowIndex == rowIndex;
        }

        /// <summary>
        /// The width is at most 18 and is capped by a narrower cell, and the button keeps a 1-pixel
        /// margin at the right and top. For a cell 60 by 22 at (0,0), the button is 18 by 19 at
        /// (41, 1).
        /// </summary>
        private static Rectangle GetButtonBounds(Rectangle cellBounds)
        {
            int width = System.Math.Min(18, cellBounds.Width);
            return new Rectangle(cellBounds.Right - width - 1, cellBounds.Top + 1, width, cellBounds.Height - 3);
        }

        /// <summary>
        /// Image cell that draws the column's edit button and reports clicks on it.
        /// </summary>
        private class ImageEditButtonCell : DataGridViewImageCell
        {
            private EditorGridViewImageEditButtonColumn Column
            {
                get { return this.OwningColumn as EditorGridViewImageEditButtonColumn; }
            }

            protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
                DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
                DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText,
                    cellStyle, advancedBorderStyle, paintParts);
                EditorGridViewImageEditButtonColumn column = this.Column;
                if (column == null || rowIndex < 0 || !column.ShowsEditButton(rowIndex))
                {
                    return;
                }
                Rectangle button = GetButtonBounds(cellBounds);
                // In a very narrow or short cell the button is left out rather than drawn too
                // small to use.
                if (button.Width > 4 && button.Height > 4)
                {
                    ControlPaint.DrawButton(graphics, button, ButtonState.Normal);
                    TextRenderer.DrawText(graphics, "...", cellStyle.Font, button, SystemColors.ControlText,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
            }

            protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
            {
                base.OnMouseClick(e);
                EditorGridViewImageEditButtonColumn column = this.Column;
                // Clicks are ignored unless the button is showing on this row, so a click where
                // the button would sit on another row does nothing.
                if (column == null || this.DataGridView == null || e.RowIndex < 0 || e.Button != MouseButtons.Left
                    || !column.ShowsEditButton(e.RowIndex))
                {
                    return;
                }
                Rectangle cellBounds = this.DataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                // Mouse coordinates relative to the cell are tested against the bounds placed at
                // the origin.
                if (GetButtonBounds(new Rectangle(0, 0, cellBounds.Width, cellBounds.Height)).Contains(e.X, e.Y))
                {
                    column.EditButtonClickHandler(e.ColumnIndex, e.RowIndex);
                }
            }

            protected override void OnEnter(int rowIndex, bool throughMouseClick)
            {
                base.OnEnter(rowIndex, throughMouseClick);
                // Entering or leaving changes which cell is current, so both repaint the cell to
                // add or remove the button.
                if (this.DataGridView != null && rowIndex >= 0)
                {
                    this.DataGridView.InvalidateCell(this.ColumnIndex, rowIndex);
                }
            }

            protected override void OnLeave(int rowIndex, bool throughMouseClick)
            {
                base.OnLeave(rowIndex, throughMouseClick);
                if (this.DataGridView != null && rowIndex >= 0)
                {
                    this.DataGridView.InvalidateCell(this.ColumnIndex, rowIndex);
                }
            }
        }
    }
}

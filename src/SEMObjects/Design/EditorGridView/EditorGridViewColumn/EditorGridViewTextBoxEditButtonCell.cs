/*
 * Draws a button at the right end of the grid's current cell and turns left clicks inside it into
 * calls to the column's EditButtonClickHandler. Paint and OnMouseClick both ask the column's
 * ShowsEditButton for the row and both use GetButtonBounds, so the drawn button and the clickable
 * area match. OnEnter and OnLeave redraw the cell because ShowsEditButton depends on which cell is
 * current. Drop-down cells are edited in a DataGridViewComboxControl, set up in
 * InitializeEditingControl.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn
{
    /// <summary>
    /// Text cell of an EditorGridViewTextBoxEditButtonColumn: draws the column's button ("...",
    /// a drop-down arrow or a delete cross) at its right end and reports clicks on it to the
    /// column.
    /// </summary>
    public class EditorGridViewTextBoxEditButtonCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// How the button looks.
        /// </summary>
        public enum ButtonKind
        {
            Edit,
            DropDown,
            Delete,
        }

        /// <summary>
        /// The button is at most this many pixels wide; a narrower cell gives it its whole width.
        /// </summary>
        private const int ButtonWidth = 18;
        private ButtonKind buttonKind;

        public EditorGridViewTextBoxEditButtonCell()
            : this(ButtonKind.Edit)
        {
        }

        public EditorGridViewTextBoxEditButtonCell(ButtonKind buttonKind)
        {
            this.buttonKind = buttonKind;
        }

        private EditorGridViewTextBoxEditButtonColumn Column
        {
            get { return this.OwningColumn as EditorGridViewTextBoxEditButtonColumn; }
        }

        public override object Clone()
        {
            EditorGridViewTextBoxEditButtonCell cell = (EditorGridViewTextBoxEditButtonCell)base.Clone();
            // The base clone does not carry this field, so without this line every cell the grid
            // clones from a DropDown or Delete template would draw and edit as an Edit cell.
            cell.buttonKind = this.buttonKind;
            return cell;
        }

        /// <summary>
        /// A drop-down cell is edited in a combo box (its list is filled by the grid).
        /// </summary>
        public override System.Type EditType
        {
            get { return this.buttonKind == ButtonKind.DropDown ? typeof(DataGridViewComboxControl) : base.EditType; }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Null when there is no grid or when the editing control is some other type; then only
            // the base setup runs.
            DataGridViewComboxControl combo = this.DataGridView == null ? null : this.DataGridView.EditingControl as DataGridViewComboxControl;
            // Mono's text cell puts a text box of its own in place of any other editing control
            // (its base cell only checks that there is one), so there the combo is set up here.
            if (combo == null || !IsMono)
            {
                // Runs in every case except a combo control under Mono.
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            }
            if (combo != null)
            {
                combo.EditingControlDataGridView = this.DataGridView;
                combo.EditingControlRowIndex = rowIndex;
                combo.ApplyCellStyleToEditingControl(dataGridViewCellStyle);
                // The value is set after the style is applied.
                combo.EditingControlFormattedValue = initialFormattedValue;
            }
        }

        private static readonly bool IsMono = System.Type.GetType("Mono.Runtime") != null;

        private Rectangle GetButtonBounds(Rectangle cellBounds)
        {
            // Example: a 100 x 22 cell at (0, 0) gives width 18 and the rectangle (81, 1, 18, 19),
            // one pixel inside the right and top edges.
            int width = System.Math.Min(ButtonWidth, cellBounds.Width);
            return new Rectangle(cellBounds.Right - width - 1, cellBounds.Top + 1, width, cellBounds.Height - 3);
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText,
                cellStyle, advancedBorderStyle, paintParts);

            EditorGridViewTextBoxEditButtonColumn column = this.Column;
            // The button is painted only in the cell where ShowsEditButton says yes: the current
            // cell, with a click handler set and the show handler allowing it.
            if (column == null || rowIndex < 0 || !column.ShowsEditButton(rowIndex))
            {
                return;
            }
            Rectangle button = GetButtonBounds(cellBounds);
            // Very narrow or short cells, 4 pixels or less, get no button.
            if (button.Width <= 4 || button.Height <= 4)
            {
                return;
            }
            if (this.buttonKind == ButtonKind.DropDown)
            {
                ControlPaint.DrawComboButton(graphics, button, ButtonState.Normal);
            }
            else
            {
                ControlPaint.DrawButton(graphics, button, ButtonState.Normal);
                // Delete draws a multiplication sign; Edit draws three dots.
                TextRenderer.DrawText(graphics, this.buttonKind == ButtonKind.Delete ? "\u00d7" : "...", cellStyle.Font, button,
                    SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnMouseClick(e);
            EditorGridViewTextBoxEditButtonColumn column = this.Column;
            if (column == null || this.DataGridView == null || e.RowIndex < 0 || e.Button != MouseButtons.Left
                || !column.ShowsEditButton(e.RowIndex))
            {
                return;
            }
            Rectangle cellBounds = this.DataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            // The event's X and Y are relative to the cell, so the button is computed on a
            // rectangle at the origin with the cell's size. Example: for a 100 x 22 cell, a click
            // at X 90, Y 10 falls in (81, 1, 18, 19).
            Rectangle button = GetButtonBounds(new Rectangle(0, 0, cellBounds.Width, cellBounds.Height));
            if (button.Contains(e.X, e.Y))
            {
                // ShowsEditButton already made sure the handler is set; its int answer is not used
                // here.
                column.EditButtonClickHandler(e.ColumnIndex, e.RowIndex);
            }
        }

        protected override void OnEnter(int rowIndex, bool throughMouseClick)
        {
            base.OnEnter(rowIndex, throughMouseClick);
            // The button follows the current cell, so the cell is drawn again when it becomes
            // current and when it stops being current.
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

using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace GarveRel.Search.Presentation.Controls
{
    /// <summary>
    /// A check box cell that can be disabled: a disabled cell is drawn greyed and keeps its value
    /// (clicks and assignments do not change it).
    /// </summary>
    public class EditorDataGridViewCheckBoxCell : DataGridViewCheckBoxCell
    {
        private bool enabled = true;

        public bool Enabled
        {
            get { return this.enabled; }
            set
            {
                this.enabled = value;
                if (this.DataGridView != null && this.RowIndex >= 0)
                {
                    this.DataGridView.InvalidateCell(this);
                }
            }
        }

        public override object Clone()
        {
            EditorDataGridViewCheckBoxCell cell = (EditorDataGridViewCheckBoxCell)base.Clone();
            cell.enabled = this.enabled;
            return cell;
        }

        protected override bool SetValue(int rowIndex, object value)
        {
            if (!this.enabled)
            {
                return false;
            }
            return base.SetValue(rowIndex, value);
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            if (this.enabled)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
                return;
            }
            // Background and border as usual, then a greyed check box in the middle.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts & ~(DataGridViewPaintParts.ContentForeground | DataGridViewPaintParts.ContentBackground));
            bool isChecked = formattedValue is bool && (bool)formattedValue;
            CheckBoxState state = isChecked ? CheckBoxState.CheckedDisabled : CheckBoxState.UncheckedDisabled;
            Size glyph = CheckBoxRenderer.GetGlyphSize(graphics, state);
            Point location = new Point(cellBounds.X + (cellBounds.Width - glyph.Width) / 2, cellBounds.Y + (cellBounds.Height - glyph.Height) / 2);
            CheckBoxRenderer.DrawCheckBox(graphics, location, state);
        }
    }
}

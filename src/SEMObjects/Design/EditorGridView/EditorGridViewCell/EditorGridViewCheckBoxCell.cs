using System;
using System.Windows.Forms;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn;

namespace GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewCell
{
    /// <summary>
    /// Check box of an EditorGridViewCheckBoxColumn row; a click on it turns Checked and tells
    /// the column.
    /// </summary>
    public class EditorGridViewCheckBoxCell : DataGridViewCheckBoxCell
    {
        /// <summary>
        /// Whether the box is ticked.
        /// </summary>
        public bool Checked
        {
            get { return this.Value is bool && (bool)this.Value; }
            set { this.Value = value; }
        }

        protected override void OnContentClick(DataGridViewCellEventArgs e)
        {
            base.OnContentClick(e);
            if (e.RowIndex < 0)
            {
                return;
            }
            this.Checked = !this.Checked;
            if (this.DataGridView != null)
            {
                this.DataGridView.InvalidateCell(this);
            }
            EditorGridViewCheckBoxColumn column = this.OwningColumn as EditorGridViewCheckBoxColumn;
            Action<int, int> handler = column == null ? null : column.CheckBoxClick;
            if (handler != null)
            {
                handler(e.RowIndex, e.ColumnIndex);
            }
        }
    }
}

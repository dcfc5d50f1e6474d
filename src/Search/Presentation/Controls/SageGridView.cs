using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Controls
{
    /// <summary>
    /// Grid of the program: keeps the row where a selection started and the previously current
    /// row, can refuse selection, stretches its last column over the free width, and shows group
    /// rows (rows whose Tag is a group) in their own font.
    /// </summary>
    public class SageGridView : DataGridView
    {
        private string styleName = "GridView";
        private int firstSelectRowIndex = -1;
        private DataGridViewRow previousSelectedRow;
        private bool offSetWidth = true;
        private bool allowSelect = true;
        private Font groupRowFont;

        public SageGridView()
        {
            this.DoubleBuffered = true;
            this.BackgroundColor = Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.RowHeadersVisible = false;
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        #region 属性
        /// <summary>
        /// The grid's horizontal scroll bar, for callers that show or size it.
        /// </summary>
        [Browsable(false)]
        public new ScrollBar HorizontalScrollBar
        {
            get { return base.HorizontalScrollBar; }
        }

        /// <summary>
        /// The grid's vertical scroll bar, for owners that follow its scrolling.
        /// </summary>
        [Browsable(false)]
        public new ScrollBar VerticalScrollBar
        {
            get { return base.VerticalScrollBar; }
        }

        [DefaultValue("GridView")]
        public string StyleName
        {
            get { return this.styleName; }
            set
            {
                this.styleName = string.IsNullOrEmpty(value) ? "GridView" : value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Row where the current selection started (-1: none).
        /// </summary>
        [DefaultValue(-1)]
        public int FirstSelectRowIndex
        {
            get { return this.firstSelectRowIndex; }
            set { this.firstSelectRowIndex = value; }
        }

        /// <summary>
        /// How many rows are selected now: none, one (Single) or several (Multiple).
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EditGridViewRowSelectionMode RowSelectionMode
        {
            get
            {
                int count = this.Rows.GetRowCount(DataGridViewElementStates.Selected);
                if (count == 0)
                {
                    return EditGridViewRowSelectionMode.None;
                }
                return count == 1 ? EditGridViewRowSelectionMode.Single : EditGridViewRowSelectionMode.Multiple;
            }
        }

        /// <summary>
        /// Row that was current before the current one.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataGridViewRow PreviousSelectedRow
        {
            get { return this.previousSelectedRow; }
            set { this.previousSelectedRow = value; }
        }

        /// <summary>
        /// When true the last visible column is widened to fill the grid's free width.
        /// </summary>
        [DefaultValue(true)]
        public bool OffSetWidth
        {
            get { return this.offSetWidth; }
            set
            {
                this.offSetWidth = value;
                this.AdjustLastColumnWidth();
            }
        }

        /// <summary>
        /// When false, rows cannot be selected: any selection is cleared at once.
        /// </summary>
        [DefaultValue(true)]
        public bool AllowSelect
        {
            get { return this.allowSelect; }
            set
            {
                this.allowSelect = value;
                if (!value)
                {
                    this.ClearSelection();
                }
            }
        }

        /// <summary>
        /// Font of group rows; null uses the grid's font.
        /// </summary>
        public Font GroupRowFont
        {
            get { return this.groupRowFont ?? this.Font; }
            set
            {
                this.groupRowFont = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Height of every row, the ones to come included.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int RowHeight
        {
            get { return this.RowTemplate.Height; }
            set
            {
                this.RowTemplate.Height = value;
                foreach (DataGridViewRow row in this.Rows)
                {
                    if (row.Index >= 0)
                    {
                        row.Height = value;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Sets the number of rows of a virtual grid, keeping the first shown row where it can.
        /// </summary>
        public void SetRowCount(int count)
        {
            int firstDisplayed = this.FirstDisplayedScrollingRowIndex;
            if (this.RowCount == count)
            {
                this.Invalidate();
                return;
            }
            this.firstSelectRowIndex = -1;
            this.previousSelectedRow = null;
            // A grid that can add rows keeps its new-row line, which counts as a row.
            this.RowCount = this.AllowUserToAddRows ? count + 1 : count;
            if (firstDisplayed >= 0 && firstDisplayed < count)
            {
                this.FirstDisplayedScrollingRowIndex = firstDisplayed;
            }
            this.Invalidate();
        }

        #region 重载
        protected override void OnSelectionChanged(EventArgs e)
        {
            if (!this.allowSelect && this.SelectedCells.Count > 0)
            {
                this.ClearSelection();
                return;
            }
            if (this.SelectedRows.Count <= 1)
            {
                this.firstSelectRowIndex = this.CurrentCell != null ? this.CurrentCell.RowIndex : -1;
            }
            base.OnSelectionChanged(e);
        }

        protected override void OnRowLeave(DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.RowIndex < this.Rows.Count)
            {
                this.previousSelectedRow = this.Rows[e.RowIndex];
            }
            base.OnRowLeave(e);
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex >= 0 && e.RowIndex < this.Rows.Count && this.Rows.SharedRow(e.RowIndex).Tag is IGroupRow)
            {
                e.CellStyle.Font = this.GroupRowFont;
            }
            base.OnCellFormatting(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.AdjustLastColumnWidth();
        }

        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            if (e.Column != this.Columns.GetLastColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.None))
            {
                this.AdjustLastColumnWidth();
            }
        }
        #endregion

        /// <summary>
        /// Widens the last visible column over the free width (never narrower than it is).
        /// </summary>
        private void AdjustLastColumnWidth()
        {
            if (!this.offSetWidth || this.Columns.Count == 0)
            {
                return;
            }
            DataGridViewColumn last = this.Columns.GetLastColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.None);
            if (last == null || last.AutoSizeMode == DataGridViewAutoSizeColumnMode.Fill)
            {
                return;
            }
            int used = this.RowHeadersVisible ? this.RowHeadersWidth : 0;
            foreach (DataGridViewColumn column in this.Columns)
            {
                if (column.Visible && column != last)
                {
                    used += column.Width;
                }
            }
            int client = this.ClientSize.Width;
            if (this.VerticalScrollBar.Visible)
            {
                client -= this.VerticalScrollBar.Width;
            }
            int free = client - used - 1;
            if (free > last.Width)
            {
                last.Width = free;
            }
        }
    }
}

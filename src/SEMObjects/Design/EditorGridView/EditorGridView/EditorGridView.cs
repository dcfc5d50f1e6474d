using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn;

namespace GarveRel.SEMObjects.Design.EditorGridView.EditorGridView
{
    /// <summary>
    /// Panel holding a grid (GridView) whose rows a subclass fills on demand: the columns come
    /// from BuildColumns (CreateGridviewColumns puts them in), each cell from FillGridViewCell
    /// in virtual mode. A click on a sortable header calls SortDataGridColumn; a right click on
    /// a row shows the menu BuildMenuItem made (after SetMenuItemStatus); a right click on the
    /// headers shows a menu for hiding and showing columns; scrolling to the last row asks for
    /// more rows (NeedProgressiveLoad / ProgressiveLoad).
    /// </summary>
    public class EditorGridView : SageUserControl
    {
        private readonly SageGridView gridView;
        private DataGridViewColumn[] gridColumns = new DataGridViewColumn[0];
        private ContextMenuStrip columnSelectionMenu;
        private bool columnSelectionEnabled = true;

        /// <summary>
        /// The menu shown on a right click on a row (made by BuildMenuItem).
        /// </summary>
        protected ContextMenuStrip contextMenuStripContent;

        /// <summary>
        /// Raised with the columns the column menu is about to list; handlers may remove the
        /// columns that must always stay.
        /// </summary>
        public event Action<List<DataGridViewColumn>> GetGridViewColumnsBefore;

        /// <summary>
        /// Raised after an item of the column menu was clicked, with the item and its position
        /// in the menu.
        /// </summary>
        public event Action<ToolStripMenuItem, int> ItemClickAfterHandler;

        public EditorGridView()
        {
            this.gridView = new SageGridView();
            this.gridView.Dock = DockStyle.Fill;
            this.gridView.AllowUserToAddRows = false;
            this.gridView.AllowUserToDeleteRows = false;
            this.gridView.AllowUserToResizeRows = false;
            this.gridView.RowHeadersVisible = false;
            this.gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridView.AutoGenerateColumns = false;
            this.Controls.Add(this.gridView);

            this.gridView.CellValueNeeded += GridView_CellValueNeeded;
            this.gridView.ColumnHeaderMouseClick += GridView_ColumnHeaderMouseClick;
            this.gridView.CellMouseClick += GridView_CellMouseClick;
            this.gridView.Scroll += GridView_Scroll;
            this.SizeChanged += EditorGridView_SizeChanged;
        }

        /// <summary>
        /// The grid.
        /// </summary>
        public SageGridView GridView
        {
            get { return this.gridView; }
        }

        /// <summary>
        /// The columns CreateGridviewColumns put in, in their order.
        /// </summary>
        public DataGridViewColumn[] GridColumns
        {
            get { return this.gridColumns; }
        }

        /// <summary>
        /// Whether the grid asks FillGridViewCell for its cells.
        /// </summary>
        public bool VirtualMode
        {
            get { return this.gridView.VirtualMode; }
            set { this.gridView.VirtualMode = value; }
        }

        /// <summary>
        /// Style name of the grid's menus in the theme.
        /// </summary>
        protected virtual string ContextMenuStripStyleName
        {
            get { return "ContextMenu"; }
        }

        /// <summary>
        /// Whether more rows are to be loaded when the last row is scrolled into view.
        /// </summary>
        protected virtual bool NeedProgressiveLoad
        {
            get { return false; }
        }

        /// <summary>
        /// Loads more rows (called when NeedProgressiveLoad is true).
        /// </summary>
        protected virtual void ProgressiveLoad()
        {
        }

        /// <summary>
        /// The columns of the grid.
        /// </summary>
        protected virtual DataGridViewColumn[] BuildColumns()
        {
            return new DataGridViewColumn[0];
        }

        /// <summary>
        /// Makes contextMenuStripContent.
        /// </summary>
        protected virtual void BuildMenuItem()
        {
        }

        /// <summary>
        /// Enables the items of contextMenuStripContent for the selection.
        /// </summary>
        protected virtual void SetMenuItemStatus()
        {
        }

        /// <summary>
        /// Gives the value of a cell in virtual mode.
        /// </summary>
        protected virtual void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
        }

        /// <summary>
        /// Replaces the grid's columns.
        /// </summary>
        protected void CreateGridviewColumns(DataGridViewColumn[] columns)
        {
            this.gridColumns = columns ?? new DataGridViewColumn[0];
            this.gridView.Columns.Clear();
            this.gridView.Columns.AddRange(this.gridColumns);
        }

        /// <summary>
        /// Turns the column menu of the headers off.
        /// </summary>
        protected void SetColumnSelectionBtnDisable()
        {
            this.columnSelectionEnabled = false;
        }

        /// <summary>
        /// Sorts by a column after a click on its header: the column's order turns (ascending
        /// first, then descending and back); in virtual mode the subclass sorts its rows.
        /// </summary>
        protected virtual void SortDataGridColumn(int sortColumnIndex)
        {
            DataGridViewColumn column = this.gridView.Columns[sortColumnIndex];
            SortOrder order = RefreshColumnSortState(column.Name);
            if (!this.gridView.VirtualMode && order != SortOrder.None)
            {
                this.gridView.Sort(column, order == SortOrder.Ascending
                    ? System.ComponentModel.ListSortDirection.Ascending
                    : System.ComponentModel.ListSortDirection.Descending);
            }
        }

        /// <summary>
        /// Turns the sort order of the named column (ascending unless it was ascending) and
        /// takes the sort arrow off the other columns; returns the new order.
        /// </summary>
        protected virtual SortOrder RefreshColumnSortState(string columnName)
        {
            SortOrder order = SortOrder.None;
            foreach (DataGridViewColumn column in this.gridView.Columns)
            {
                if (column.Name == columnName && column.SortMode != DataGridViewColumnSortMode.NotSortable)
                {
                    order = column.HeaderCell.SortGlyphDirection == SortOrder.Ascending
                        ? SortOrder.Descending : SortOrder.Ascending;
                    column.HeaderCell.SortGlyphDirection = order;
                }
                else
                {
                    column.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
            }
            return order;
        }

        /// <summary>
        /// Widens the last shown column so that the columns fill the grid.
        /// </summary>
        protected virtual void EditorGridView_SizeChanged(object sender, EventArgs e)
        {
            DataGridViewColumn last = this.gridView.Columns.GetLastColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.None);
            if (last == null)
            {
                return;
            }
            int width = this.gridView.Columns.GetColumnsWidth(DataGridViewElementStates.Visible);
            int free = this.gridView.DisplayRectangle.Width - width;
            if (free > 0)
            {
                last.Width += free;
            }
        }

        private void GridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            FillGridViewCell(e);
        }

        private void GridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.ColumnIndex >= this.gridView.Columns.Count)
            {
                return;
            }
            if (e.Button == MouseButtons.Left)
            {
                // A column with a header action runs it instead of sorting.
                EditorGridViewTextBoxColumn textColumn = this.gridView.Columns[e.ColumnIndex] as EditorGridViewTextBoxColumn;
                if (textColumn != null && textColumn.HeaderClick != null)
                {
                    textColumn.HeaderClick(e.ColumnIndex, -1);
                }
                else if (this.gridView.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
                {
                    SortDataGridColumn(e.ColumnIndex);
                }
            }
            else if (e.Button == MouseButtons.Right && this.columnSelectionEnabled)
            {
                ShowColumnSelectionMenu();
            }
        }

        private void GridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right || e.RowIndex < 0)
            {
                return;
            }
            // The clicked row becomes the selection unless it is already part of it.
            if (!this.gridView.Rows[e.RowIndex].Selected)
            {
                this.gridView.ClearSelection();
                this.gridView.Rows[e.RowIndex].Selected = true;
            }
            // A grid may make the menu empty before (to style it); it is filled on first use.
            if (this.contextMenuStripContent == null || this.contextMenuStripContent.Items.Count == 0)
            {
                BuildMenuItem();
            }
            if (this.contextMenuStripContent != null && this.contextMenuStripContent.Items.Count > 0)
            {
                SetMenuItemStatus();
                this.contextMenuStripContent.Show(this.gridView, this.gridView.PointToClient(Cursor.Position));
            }
        }

        private void GridView_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation != ScrollOrientation.VerticalScroll || this.gridView.RowCount == 0)
            {
                return;
            }
            int lastShown = this.gridView.FirstDisplayedScrollingRowIndex + this.gridView.DisplayedRowCount(false);
            if (lastShown >= this.gridView.RowCount && NeedProgressiveLoad)
            {
                ProgressiveLoad();
            }
        }

        private void ShowColumnSelectionMenu()
        {
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>(this.gridColumns);
            Action<List<DataGridViewColumn>> before = GetGridViewColumnsBefore;
            if (before != null)
            {
                before(columns);
            }
            if (columns.Count == 0)
            {
                return;
            }

            if (this.columnSelectionMenu != null)
            {
                this.columnSelectionMenu.Dispose();
            }
            this.columnSelectionMenu = new ContextMenuStrip();
            this.columnSelectionMenu.Name = ContextMenuStripStyleName;
            for (int i = 0; i < columns.Count; i++)
            {
                DataGridViewColumn column = columns[i];
                int position = i;
                ToolStripMenuItem item = new ToolStripMenuItem(string.IsNullOrEmpty(column.HeaderText) ? column.Name : column.HeaderText);
                item.Checked = column.Visible;
                item.CheckOnClick = true;
                item.Click += delegate
                {
                    column.Visible = item.Checked;
                    Action<ToolStripMenuItem, int> after = ItemClickAfterHandler;
                    if (after != null)
                    {
                        after(item, position);
                    }
                };
                this.columnSelectionMenu.Items.Add(item);
            }
            this.columnSelectionMenu.Show(Cursor.Position);
        }

        /// <summary>
        /// Drops the column menu after the header texts changed; the next right click on the
        /// header builds it with the new texts.
        /// </summary>
        protected void RebuildHeaderContextMenu()
        {
            if (this.columnSelectionMenu != null)
            {
                this.columnSelectionMenu.Dispose();
                this.columnSelectionMenu = null;
            }
        }
    }
}

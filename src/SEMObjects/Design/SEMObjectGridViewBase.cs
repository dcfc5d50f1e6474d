using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared.MenuManage;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Grid of objects under a parent object (SEMObjectParent), in virtual mode: a subclass gives
    /// the columns (GridViewColumns), the row count (TotalCount, then SetRowCount) and each cell
    /// (FillGridViewCell). The grid reports its selection when the mouse or a key is let go
    /// (SelectedCompleted: SelectObjectsChanged, SelectObjectsCountChanged), sends the editing
    /// steps to the hooks CellBeginEdit, EnterCell, ShowEditControl, PushCellValue and
    /// TryGetEditedValue, a double click on a cell to CellDoubleClick and on the parent columns
    /// to GotoParent, and a header click to SortSEMObjects (orderByColumn, orderType, orderBy).
    /// </summary>
    public class SEMObjectGridViewBase : GarveRel.SEMObjects.Design.EditorGridView.EditorGridView.EditorGridView
    {
        /// <summary>
        /// Width of the filter button at the right of a filter column's header.
        /// </summary>
        private const int FilterButtonWidth = 16;

        /// <summary>
        /// The grid (the same as GridView).
        /// </summary>
        protected SageGridView dataGridView;

        /// <summary>
        /// Binds the menu items to their commands.
        /// </summary>
        protected MenuCommandService commandService;

        protected ToolStripMenuItem copyMenuItem;
        protected ToolStripMenuItem cutMenuItem;
        protected ToolStripMenuItem pasteMenuItem;
        protected ToolStripMenuItem selectAllMenuItem;

        /// <summary>
        /// The selection last published.
        /// </summary>
        protected SelectedObject selectedObject;

        /// <summary>
        /// True once the mouse (or key) that changed the selection was let go.
        /// </summary>
        protected bool pressMouseUp;

        /// <summary>
        /// Sort: the column clicked, its direction and the order clause ("Column asc|desc").
        /// </summary>
        protected string orderByColumn = string.Empty;
        protected SortOrder orderType = SortOrder.None;
        protected string orderBy = string.Empty;

        private int totalCount;
        private bool filterButtonPressed;

        /// <summary>
        /// Raised with the selection when it is complete.
        /// </summary>
        public event Action<SelectedObject> SelectObjectsChanged;

        /// <summary>
        /// Raised with the selected count and the row count.
        /// </summary>
        public event Action<int, int> SelectObjectsCountChanged;

        /// <summary>
        /// Raised with the text of the count label ("selected/total", empty when the grid is
        /// empty).
        /// </summary>
        public event Action<string> SelectObjectsCountChangedWithFlag;

        /// <summary>
        /// Raised when the filter button of a column header is clicked, with the header's screen
        /// rectangle and the column's Tag (its filter field).
        /// </summary>
        public event Action<Rectangle, object> ColumnFilterClick;

        public SEMObjectGridViewBase()
        {
            this.dataGridView = this.GridView;
            this.VirtualMode = true;
            // The items find the command handler through the form of the grid the menu is shown
            // on.
            this.commandService = new MenuCommandService(null);

            this.dataGridView.CellBeginEdit += (sender, e) => CellBeginEdit(e);
            this.dataGridView.CellEnter += (sender, e) => EnterCell(e);
            this.dataGridView.EditingControlShowing += (sender, e) => ShowEditControl(e);
            this.dataGridView.CellValuePushed += (sender, e) => PushCellValue(e);
            this.dataGridView.CellDoubleClick += DataGridView_CellDoubleClick;
            this.dataGridView.CellMouseDoubleClick += DataGridView_CellMouseDoubleClick;
            this.dataGridView.CellMouseDown += DataGridView_CellMouseDown;
            this.dataGridView.MouseUp += DataGridView_MouseUp;
            this.dataGridView.KeyDown += (sender, e) => PressDownKey(e);
            this.dataGridView.KeyUp += DataGridView_KeyUp;
            this.dataGridView.SelectionChanged += DataGridView_SelectionChanged;
        }

        #region properties

        /// <summary>
        /// The object whose children the grid shows.
        /// </summary>
        public SEMObjectBase SEMObjectParent { get; set; }

        /// <summary>
        /// Detail type of the objects shown.
        /// </summary>
        public SEMObjectDetailType ObjectDetailType { get; protected set; }

        /// <summary>
        /// Number of rows to show (SetRowCount gives it to the grid).
        /// </summary>
        public int TotalCount
        {
            get { return this.totalCount; }
            set { this.totalCount = value < 0 ? 0 : value; }
        }

        /// <summary>
        /// Number of rows in the selection last published.
        /// </summary>
        public int SelectedCount { get; protected set; }

        /// <summary>
        /// The selection last published.
        /// </summary>
        public SelectedObject SelectedObject
        {
            get { return this.selectedObject; }
        }

        /// <summary>
        /// The menu shown on a right click on a row (made when first asked for; BuildMenuItem
        /// fills it).
        /// </summary>
        public ContextMenuStrip ContentContextMenuStrip
        {
            get
            {
                if (this.contextMenuStripContent == null)
                {
                    this.contextMenuStripContent = new SageContextMenuStrip { StyleName = ContextMenuStripStyleName };
                }
                return this.contextMenuStripContent;
            }
        }

        /// <summary>
        /// The grid's columns; setting them replaces the grid's columns (null removes them).
        /// </summary>
        public DataGridViewColumn[] GridViewColumns
        {
            get { return this.GridColumns.Length == 0 ? null : this.GridColumns; }
            set
            {
                CreateGridviewColumns(value);
                SetColumnMinWidth(value);
            }
        }

        /// <summary>
        /// Shift to the left of the filter button in the column headers, in pixels.
        /// </summary>
        public int BtnHead_CorrectX { get; set; }

        /// <summary>
        /// Key under which the column layout of this grid is kept.
        /// </summary>
        public virtual string ColumnSettingKey
        {
            get { return GetType().Name; }
        }

        /// <summary>
        /// Setting it to true publishes the current selection.
        /// </summary>
        public virtual bool SelectedCompleted
        {
            get { return this.pressMouseUp; }
            set
            {
                this.pressMouseUp = value;
                if (value)
                {
                    PublishSelection();
                }
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Shows the children of the source object's current parent (the columns and the row
        /// menu, whose texts the grids' culture handlers set again, are made the first time).
        /// </summary>
        public virtual void ShowSEMObjects(QuickEditorSourceObject sourceObject)
        {
            if (sourceObject != null)
            {
                this.SEMObjectParent = sourceObject.CurrentParent;
            }
            if (this.GridViewColumns == null)
            {
                DataGridViewColumn[] columns = BuildColumns();
                if (columns != null && columns.Length > 0)
                {
                    this.GridViewColumns = columns;
                }
                if (this.ContentContextMenuStrip.Items.Count == 0)
                {
                    BuildMenuItem();
                }
            }
            ApplyCustomerSettings();
            GridRefresh();
        }

        /// <summary>
        /// Loads the rows again (keeping the sort) and redraws the grid.
        /// </summary>
        public virtual void GridRefresh()
        {
            if (this.dataGridView.IsCurrentCellInEditMode)
            {
                this.dataGridView.CancelEdit();
            }
            DisposeCollection();
            LoadCollection();
            SetRowCount();
            this.dataGridView.Invalidate();
            SelectedCompleted = true;
        }

        /// <summary>
        /// Releases the rows loaded.
        /// </summary>
        public virtual void DisposeCollection()
        {
        }

        /// <summary>
        /// Gives the grid TotalCount rows; the cells are asked for again.
        /// </summary>
        public void SetRowCount()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(SetRowCount));
                return;
            }
            if (this.dataGridView.RowCount != this.TotalCount)
            {
                this.dataGridView.RowCount = this.TotalCount;
            }
            this.dataGridView.Invalidate();
        }

        /// <summary>
        /// Drops the edit in progress.
        /// </summary>
        public void CancelEdit()
        {
            if (this.dataGridView.IsCurrentCellInEditMode)
            {
                this.dataGridView.CancelEdit();
                this.dataGridView.EndEdit();
            }
        }

        #endregion

        #region hooks for the subclasses

        /// <summary>
        /// Loads the rows for TotalCount.
        /// </summary>
        protected virtual void LoadCollection()
        {
        }

        /// <summary>
        /// Applies the saved column layout.
        /// </summary>
        protected virtual void ApplyCustomerSettings()
        {
        }

        /// <summary>
        /// Sets the minimum widths of new columns.
        /// </summary>
        protected virtual void SetColumnMinWidth(DataGridViewColumn[] columns)
        {
            if (columns == null)
            {
                return;
            }
            foreach (DataGridViewColumn column in columns)
            {
                column.MinimumWidth = Math.Max(column.MinimumWidth, 20);
            }
        }

        /// <summary>
        /// Sorts the rows by orderBy ("Column asc|desc") and shows them again.
        /// </summary>
        protected virtual void SortSEMObjects(string orderBy)
        {
            GridRefresh();
        }

        protected virtual void CellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
        }

        protected virtual void EnterCell(DataGridViewCellEventArgs e)
        {
        }

        protected virtual void ShowEditControl(DataGridViewEditingControlShowingEventArgs e)
        {
        }

        protected virtual void PressDownKey(KeyEventArgs e)
        {
        }

        /// <summary>
        /// Writes an edited cell back to its object.
        /// </summary>
        protected virtual void PushCellValue(DataGridViewCellValueEventArgs e)
        {
        }

        /// <summary>
        /// Turns the text of an edited cell into the property to set and its value; false when
        /// nothing is to be written.
        /// </summary>
        protected virtual bool TryGetEditedValue(int rowIndex, int columnIndex, string cellValue, out string propertyName, out object propertyValue)
        {
            propertyName = columnIndex >= 0 && columnIndex < this.dataGridView.Columns.Count
                ? this.dataGridView.Columns[columnIndex].Name : string.Empty;
            propertyValue = cellValue;
            return false;
        }

        protected virtual void CellDoubleClick(DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Shows the object of a row double-clicked on a cell that cannot be edited.
        /// </summary>
        protected virtual void GotoParent(DataGridViewCellMouseEventArgs e)
        {
        }

        #endregion

        #region selection

        protected virtual int GetSelectedRowCount()
        {
            return this.dataGridView.Rows.GetRowCount(DataGridViewElementStates.Selected);
        }

        protected virtual int GetFirstSelectedRowIndex()
        {
            return this.dataGridView.Rows.GetFirstRow(DataGridViewElementStates.Selected);
        }

        /// <summary>
        /// The objects of the selected rows (none in this grid, which holds no objects).
        /// </summary>
        protected virtual SelectedObject GetSelection()
        {
            return new SelectedObject(this.SEMObjectParent, new List<SEMObjectBase>());
        }

        protected void OnSelectObjectsChanged(SelectedObject selectObj)
        {
            Action<SelectedObject> handler = SelectObjectsChanged;
            if (handler != null)
            {
                handler(selectObj);
            }
        }

        protected void OnSelectObjectsCountChanged(int selectedCount, int totalCount)
        {
            Action<int, int> handler = SelectObjectsCountChanged;
            if (handler != null)
            {
                handler(selectedCount, totalCount);
            }
        }

        /// <summary>
        /// Publishes the current selection and the counts.
        /// </summary>
        protected virtual void PublishSelection()
        {
            SelectedObject selection = GetSelection() ?? new SelectedObject();
            this.selectedObject = selection;
            this.SelectedCount = selection.SEMObjects == null ? 0 : selection.SEMObjects.Count;
            OnSelectObjectsChanged(selection);
            OnSelectObjectsCountChanged(this.SelectedCount, this.TotalCount);
            Action<string> handler = SelectObjectsCountChangedWithFlag;
            if (handler != null)
            {
                handler(this.TotalCount > 0 ? string.Format("{0}/{1}", this.SelectedCount, this.TotalCount) : string.Empty);
            }
        }

        #endregion

        #region messages

        protected void ShowError(string message)
        {
            MessageBox.Show(this, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        protected void ShowTip(string message)
        {
            MessageBox.Show(this, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Runs action on the control's thread.
        /// </summary>
        protected void DisplayInUIThread(MethodInvoker action)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(action);
            }
            else
            {
                action();
            }
        }

        #endregion

        #region grid events

        /// <summary>
        /// A click on a sortable header turns the sort of its column and sorts the rows again;
        /// a click on a filter button raises ColumnFilterClick instead.
        /// </summary>
        protected override void SortDataGridColumn(int sortColumnIndex)
        {
            if (this.filterButtonPressed)
            {
                this.filterButtonPressed = false;
                return;
            }
            DataGridViewColumn column = this.dataGridView.Columns[sortColumnIndex];
            this.orderType = RefreshColumnSortState(column.Name);
            this.orderByColumn = column.Name;
            this.orderBy = this.orderType == SortOrder.None ? string.Empty
                : column.Name + (this.orderType == SortOrder.Ascending ? " asc" : " desc");
            SortSEMObjects(this.orderBy);
        }

        private void DataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.filterButtonPressed = false;
            if (e.RowIndex == -1 && e.ColumnIndex >= 0 && e.Button == MouseButtons.Left)
            {
                DataGridViewColumn column = this.dataGridView.Columns[e.ColumnIndex];
                Rectangle header = this.dataGridView.GetCellDisplayRectangle(e.ColumnIndex, -1, false);
                int buttonLeft = header.Width - FilterButtonWidth - this.BtnHead_CorrectX;
                if (column.Tag != null && ColumnFilterClick != null && e.X >= buttonLeft && e.X < buttonLeft + FilterButtonWidth)
                {
                    this.filterButtonPressed = true;
                    ColumnFilterClick(this.dataGridView.RectangleToScreen(header), column.Tag);
                }
            }
            else if (e.RowIndex >= 0)
            {
                this.pressMouseUp = false;
            }
        }

        private void DataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                CellDoubleClick(e);
            }
        }

        private void DataGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && e.Button == MouseButtons.Left
                && this.dataGridView[e.ColumnIndex, e.RowIndex].ReadOnly)
            {
                GotoParent(e);
            }
        }

        private void DataGridView_MouseUp(object sender, MouseEventArgs e)
        {
            if (!this.pressMouseUp)
            {
                SelectedCompleted = true;
            }
        }

        private void DataGridView_KeyUp(object sender, KeyEventArgs e)
        {
            SelectedCompleted = true;
        }

        private void DataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // A selection made by the program (no mouse button down) is published at once.
            if (Control.MouseButtons == MouseButtons.None)
            {
                this.pressMouseUp = false;
                SelectedCompleted = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeCollection();
                if (this.commandService != null)
                {
                    this.commandService.Dispose();
                    this.commandService = null;
                }
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}

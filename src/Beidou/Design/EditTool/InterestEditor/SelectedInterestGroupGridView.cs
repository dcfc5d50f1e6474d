/*
 * Lists interest group names in a virtual-mode grid, one name per row, with an image column that
 * deletes the row it is clicked in. The constructor builds the two columns, then sizes the grid
 * from dataCollection. Rows store no values, so the grid requests each cell through
 * CellValueNeeded, and FillGridViewCell reads dataCollection by row index. Callers assign
 * DataCollection to show a list, read SelectedPeople for the selected names, and receive each
 * removed name through AfterDeletePeople.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Search.Presentation;

namespace GarveRel.Beidou.Design.EditTool.InterestEditor
{
    /// <summary>
    /// 已选兴趣组合Grid
    /// </summary>
    public partial class SelectedInterestGroupGridView : UserControl
    {
        /// <summary>
        /// Backing list for the rows; row i shows element i.
        /// </summary>
        private List<string> dataCollection = new List<string>();
        /// <summary>
        /// Columns from BuildColumns. FillGridViewCell maps a column index to its Name through this
        /// array.
        /// </summary>
        public DataGridViewColumn[] rtColumns;
        /// <summary>
        /// Called with the removed name after a delete click, once the grid has been redrawn.
        /// </summary>
        public Action<string> AfterDeletePeople;

        public SelectedInterestGroupGridView()
        {
            InitializeComponent();

            // InitControl must run before InitData, which reads rtColumns.Length.
            InitControl();
            InitData();
        }

        public SageGridView selectInterestGroup
        {
            get { return selectInterestGroupGridView; }
        }

        internal List<string> DataCollection
        {
            get { return dataCollection; }
            set
            {
                // A null or empty value is replaced by a new empty list. A non-empty list is kept
                // by reference, so the caller's later changes show on the next refresh.
                if (value == null || value.Count <= 0)
                {
                    dataCollection = new List<string>();
                }
                else
                {
                    dataCollection = value;
                }
                SetDataCollection(value);
            }
        }

        private void SetDataCollection(List<string> collection)
        {
            CheckForIllegalCrossThreadCalls = false;
            if (collection == null || collection.Count <= 0)
            {
                selectInterestGroupGridView.RowCount = 0;
                selectInterestGroupGridView.Refresh();
                return;
            }
            // Dropping to 0 first discards the existing rows before the new count applies, so
            // every cell is requested again. The first row is then selected.
            selectInterestGroupGridView.RowCount = 0;
            selectInterestGroupGridView.RowCount = collection.Count;
            if (selectInterestGroupGridView.RowCount > 0)
            {
                selectInterestGroupGridView.ClearSelection();
                selectInterestGroupGridView.Rows[0].Selected = true;
            }
            selectInterestGroupGridView.Refresh();
        }

        private void InitControl()
        {
            selectInterestGroupGridView.StyleName = "GridView";

            CreateGridviewColumns(BuildColumns());
            selectInterestGroupGridView.ScrollBars = ScrollBars.Vertical;
            selectInterestGroupGridView.ColumnHeadersVisible = false;
            selectInterestGroupGridView.CellValueNeeded +=
                new DataGridViewCellValueEventHandler(dataGridView_CellValueNeeded);
            selectInterestGroupGridView.CellContentClick += GridView_CellContentClick;
            selectInterestGroupGridView.CellMouseEnter += new DataGridViewCellEventHandler(GridView_CellMouseEnter);
            selectInterestGroupGridView.CellMouseLeave += new DataGridViewCellEventHandler(GridView_CellMouseLeave);
        }

        /// <summary>
        /// A null or empty array leaves the current columns in place but sets rtColumns to null.
        /// </summary>
        protected virtual void CreateGridviewColumns(DataGridViewColumn[] gridColumns)
        {
            rtColumns = null;
            if (gridColumns == null || gridColumns.Length <= 0)
                return;
            selectInterestGroupGridView.Columns.Clear();
            selectInterestGroupGridView.Columns.AddRange(gridColumns);
            rtColumns = gridColumns;
        }

        private void dataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Cells are supplied only while VirtualMode is on, which InitData sets.
            if (!selectInterestGroupGridView.VirtualMode)
                return;
            FillGridViewCell(e);
        }

        private void GridView_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Column 1 is the delete image column from BuildColumns; the hand cursor marks it as
            // clickable.
            if (e.RowIndex >= 0 && e.ColumnIndex == 1)
                selectInterestGroupGridView.Cursor = Cursors.Default;
        }

        private void GridView_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == 1)
                selectInterestGroupGridView.Cursor = Cursors.Hand;
        }

        private void GridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click in column 1 removes that row's name and redraws before notifying. Clicks
            // outside the list are ignored. Example: clicking row 1 of [a, b, c] leaves [a, c] and
            // passes b to AfterDeletePeople.
            if (dataCollection == null || e.RowIndex < 0 || e.RowIndex >= dataCollection.Count) return;
            if (e.ColumnIndex == 1)
            {
                var people = dataCollection[e.RowIndex];
                dataCollection.RemoveAt(e.RowIndex);
                RefreshGridView();
                if (AfterDeletePeople != null)
                {
                    AfterDeletePeople(people);
                }
            }
        }

        public void RefreshGridView()
        {
            SetDataCollection(dataCollection);
        }

        /// <summary>
        /// 获取用户选中的人
        /// </summary>
        public List<string> SelectedPeople
        {
            get
            {
                // Built anew on each read, following the order of SelectedRows.
                List<string> selectedInterest = new List<string>();
                if (selectInterestGroupGridView.SelectedRows != null && selectInterestGroupGridView.SelectedRows.Count > 0)
                {
                    foreach (DataGridViewRow row in selectInterestGroupGridView.SelectedRows)
                    {
                        // Each row maps to dataCollection by index; rows outside the list are skipped.
                        var people = (row.Index >= 0 && row.Index < dataCollection.Count) ? dataCollection[row.Index] : null;
                        if (people != null)
                        {
                            selectedInterest.Add(people);
                        }
                    }
                }
                return selectedInterest;
            }
        }

        private void InitData()
        {
            if (dataCollection == null)
                selectInterestGroupGridView.RowCount = 0;
            else
                selectInterestGroupGridView.RowCount = dataCollection.Count;
            // Matches the two columns that BuildColumns built.
            selectInterestGroupGridView.ColumnCount = rtColumns.Length;
            selectInterestGroupGridView.VirtualMode = true;
            selectInterestGroupGridView.Refresh();
        }

        protected DataGridViewColumn[] BuildColumns()
        {
            // The index order matters because the mouse and click handlers expect the delete
            // column at index 1.
            DataGridViewColumn[] columns = new DataGridViewColumn[2];
            DataGridViewColumn tc = new DataGridViewTextBoxColumn();
            tc.Name = "nameColumn";
            tc.ToolTipText = tc.HeaderText = string.Format("兴趣组合名称");
            tc.SortMode = DataGridViewColumnSortMode.Automatic;
            tc.Width = 150;
            tc.Resizable = DataGridViewTriState.True;
            tc.Frozen = true;
            tc.ReadOnly = true;
            columns[0] = tc;

            DataGridViewImageColumn delCol = new DataGridViewImageColumn();
            delCol.Name = "delColumn";
            delCol.ToolTipText = delCol.HeaderText = string.Empty;
            delCol.SortMode = DataGridViewColumnSortMode.Automatic;
            delCol.Width = 50;
            delCol.Resizable = DataGridViewTriState.False;
            delCol.ToolTipText = @"删除";
            // Every row shows this image; FillGridViewCell sets no value for this column.
            delCol.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.SubscriptionDelete];
            columns[1] = delCol;

            return columns;
        }

        protected void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            // Only nameColumn cells get a value. Bad indexes, a null name or an unnamed column are
            // logged at Info and leave the cell empty.
            String columnName = null;
            if ((dataCollection == null) || (dataCollection.Count == 0))
                return;
            string contentVM = null;
            if ((rtColumns == null) || (e.ColumnIndex < 0 || e.ColumnIndex >= rtColumns.Length) ||
                (e.RowIndex >= dataCollection.Count || e.RowIndex < 0) ||
                ((contentVM = dataCollection[e.RowIndex]) == null) || (string.IsNullOrEmpty(columnName = rtColumns[e.ColumnIndex].Name)))
            {
                LogUtil.Info("FillGridViewCell(DataGridViewCellValueEventArgs e) argument error");
                return;
            }
            try
            {
                if (columnName.Equals("nameColumn"))
                {
                    e.Value = contentVM;
                }
            }
            catch (Exception ex)
            {
                LogUtil.Fatal(ex.ToString());
            }
        }
    }
}

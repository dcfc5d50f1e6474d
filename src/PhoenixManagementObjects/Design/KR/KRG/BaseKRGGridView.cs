/*
 * Shows an array of KeywordAttr in a grid that runs in virtual mode: the grid keeps only a row
 * count, and each cell's value is read from the stored array when the grid asks for it.
 * SetDataCollection swaps in a new array and resets the row count, the selection and the sort
 * glyphs. A header sort flips that column's glyph and replaces the array with a reordered copy,
 * which the grid re-reads on Refresh. Selection queries map grid rows back to array positions
 * through an overridable index hook. Subclasses supply the columns and call InitControl before
 * InitData, as KRGGridView does.
 */
using GarveRel.PhoenixManagementObjects.KT;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridView;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GarveRel.PhoenixManagementObjects.Design.KR.KRG
{
    public class BaseKRGGridView : EditorGridView
    {
        /// <summary>
        /// 当前的GridView里的数据
        /// </summary>
        private KeywordAttr[] dataCollection;

        private IContainer components;

        /// <summary>
        /// Called with no arguments on every grid selection change; null means nobody listens, and
        /// assigning it with = replaces any earlier handler.
        /// </summary>
        public Action OnRowSelectionChanged;

        #region constructor

        public BaseKRGGridView()
        {
        }

        #endregion constructor

        #region Overrided method

        /// <summary>
        /// Overridden with an empty body, so the base class's menu-building logic does not run for
        /// this grid.
        /// </summary>
        protected override void BuildMenuItem()
        {

        }

        /// <summary>
        /// Empty override, so the base class's size-change handling does not run here.
        /// </summary>
        protected override void EditorGridView_SizeChanged(object sender, EventArgs e)
        {
        }

        #endregion Overrided method

        #region GridView method

        /// <summary>
        /// The default looks the row up directly; an index outside the grid makes the Rows indexer
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        protected virtual DataGridViewRow GetGridViewRow(int rowIndex)
        {
                return GridView.Rows[rowIndex];
        }

        // 初始化表格数据
        protected void InitData()
        {
            // A null collection gives zero rows. Enabling virtual mode makes the grid fetch cell
            // values on demand instead of storing them.
            if (dataCollection == null)
                this.GridView.RowCount = 0;
            else
                GridView.RowCount = dataCollection.Length;
            // GridColumns must already be set, since its Length is read unguarded.
            GridView.ColumnCount = GridColumns.Length;
            GridView.VirtualMode = true;
            GridView.Refresh();
            ClearColumnSortState();
        }

        // 初始化控件
        protected void InitControl()
        {
            this.StyleName = "UserControlWithNoBorder";
            GridView.StyleName = "EditorGridView";

            GridView.BorderStyle = BorderStyle.None;
            GridView.ScrollBars = ScrollBars.Vertical;

            // Columns come from the overridable BuildColumns; KRGGridView supplies a keyword
            // column and a POS column.
            CreateGridviewColumns(this.BuildColumns());

            // 订阅选中items改变事件
            GridView.SelectionChanged += DataGridView_SelectionChanged;
        }

        private void DataGridView_SelectionChanged(object sender, EventArgs e)
        {
            OnGridViewSelectionChanged();
        }

        /// <summary>
        /// Subclasses overriding this must call the base to keep raising OnRowSelectionChanged.
        /// </summary>
        protected virtual void OnGridViewSelectionChanged()
        {
            if (OnRowSelectionChanged != null)
            {
                OnRowSelectionChanged();
            }
        }

        public void SetDataCollection(KeywordAttr[] collection)
        {
            CheckForIllegalCrossThreadCalls = false;

            // 如果传入的collection为空，则不能做任何事情
            if (null == collection || 0 >= collection.Length)
            {
                // A null or zero-length input both empty the grid and store null, and the sort
                // glyphs are cleared so the next header click starts fresh.
                this.dataCollection = null;

                GridView.RowCount = 0;
                // 清除列排序状态
                ClearColumnSortState();
                GridView.Refresh();
                return;
            }

            // 重新计算count数目
            if (GridView.Rows.GetRowCount(DataGridViewElementStates.Displayed) != 0)
            {
                // Dropping to zero first discards every existing row, so no row or row state from
                // the previous collection survives when the new count is applied.
                this.GridView.RowCount = 0;
            }

            GridView.RowCount = collection.Length;
            this.dataCollection = collection;

            if (GridView.RowCount > 0)
            {
                GridView.ClearSelection();
                // Always starts with the first row selected. The selection change raises
                // SelectionChanged and therefore OnRowSelectionChanged.
                GridView.Rows[0].Selected = true;
            }

            GridView.Refresh();
        }

        /// <summary>
        /// Returns the stored array itself, not a copy.
        /// </summary>
        internal KeywordAttr[] DataCollection { get { return dataCollection; } }

        /// <summary>
        /// 清除列排序状态
        /// </summary>
        private void ClearColumnSortState()
        {
            #region 增加判断防止出现错误信息

            // Setting every glyph to None means the next sort click on any column yields
            // Descending (see RefreshColumnSortState).
            if (this.GridView != null && this.GridView.Columns != null)
            {
                foreach (DataGridViewColumn col in this.GridView.Columns)
                {
                    #region 增加判断防止出现错误信息

                    if (col != null && col.HeaderCell != null)
                    {
                        col.HeaderCell.SortGlyphDirection = SortOrder.None;
                    }

                    #endregion
                }
            }

            #endregion
        }

        /// <summary>
        /// Leaves e.Value untouched when there is no data, an index is out of range, the element is
        /// null or the column has no name. For example, with 3 items a request for row 3 returns at
        /// once. Otherwise it defers to OnFillGridViewCell, and any exception from that hook is
        /// caught so the cell keeps whatever value e already held.
        /// </summary>
        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            if (null == DataCollection || 0 == DataCollection.Length)
            {
                return;
            }

            KeywordAttr value;
            string columnName;
            // The || chain short-circuits, so value and columnName are assigned only after the
            // index checks before them have passed.
            if (null == GridColumns ||
                e.ColumnIndex < 0 ||
                e.ColumnIndex >= GridColumns.Length ||
                e.RowIndex >= DataCollection.Length || e.RowIndex < 0 ||
                (null == (value = DataCollection[e.RowIndex])) ||
                string.IsNullOrEmpty((columnName = GridColumns[e.ColumnIndex].Name)))
            {
                return;
            }
            try
            {
                DataGridViewRow row = GetGridViewRow(e.RowIndex);

                OnFillGridViewCell(columnName, value, e);

                return;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Column names must match the Name of the columns that are built. A POS of -1 means no
        /// part of speech, so that cell stays blank, and unknown columns are left for overrides.
        /// </summary>
        protected virtual void OnFillGridViewCell(string columnName, KeywordAttr data, DataGridViewCellValueEventArgs e)
        {
            if (columnName.Equals("KEWYORD_COLUMN"))
            {
                e.Value = data.Word;
            }
            else if (columnName.Equals("WORD_POS") && data.POS != -1)
            {
                e.Value = POS.GetKeywordPOS(data.POS).GetPOSText();
            }      

        }

        /// <summary>
        /// Sorts the data grid column.
        /// </summary>
        /// <param name="sortColumnIndex">Index of the sort column.</param>
        protected override void SortDataGridColumn(int sortColumnIndex)
        {
            // sortColumnIndex must be a valid column index. The glyph is flipped first, and its
            // new direction decides the order.
            string columnName = GridView.Columns[sortColumnIndex].Name;
            if (string.IsNullOrEmpty(columnName))
            {
                return;
            }

            SortOrder sortOrder = RefreshColumnSortState(columnName);

            // When VirtualMode is off, only the glyph changes and the array is not reordered.
            // Selection is cleared because each row position now shows a different item.
            if (VirtualMode)
            {
                SortKRGUserResults(columnName, sortOrder);
                GridView.ClearSelection();
                GridView.Refresh();
            }
        }

        /// <summary>
        /// 更新每个表头的排序状态
        /// </summary>
        /// <param name="columnName">Name of the sort column.</param>
        protected override SortOrder RefreshColumnSortState(string columnName)
        {
            if (string.IsNullOrEmpty(columnName))
            {
                return SortOrder.None;
            }
            SortOrder columnSortOrder = SortOrder.None;
            // The named column cycles None→Descending, Descending→Ascending and
            // Ascending→Descending, so the first click on a column sorts descending and the second
            // ascending. Every other sortable column is reset to None, and NotSortable columns are
            // skipped. If no sortable column has the name, the method returns None.
            foreach (DataGridViewColumn column in this.GridView.Columns)
            {
                if (column.SortMode == DataGridViewColumnSortMode.NotSortable)
                {
                    continue;
                }
                if (column.Name.Equals(columnName))
                {
                    columnSortOrder = column.HeaderCell.SortGlyphDirection;
                    switch (columnSortOrder)
                    {
                        case SortOrder.Descending:
                            column.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                            break;
                        case SortOrder.None:
                        case SortOrder.Ascending:
                            column.HeaderCell.SortGlyphDirection = SortOrder.Descending;
                            break;
                        default:
                            // 不会出现如下状态
                            break;
                    }

                    columnSortOrder = column.HeaderCell.SortGlyphDirection;
                }
                else
                {
                    column.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
            }

            return columnSortOrder;
        }

        /// <summary>
        /// 对KRGUser中的搜索结果进行排序
        /// </summary>
        /// <param name="columnName">Name of the column.</param>
        /// <param name="sortOrder">The sort order.</param>
        private void SortKRGUserResults(string columnName, SortOrder sortOrder)
        {
            // An unknown column gives no key function and leaves the order unchanged. OrderBy is
            // stable, so items with equal keys keep their previous relative order. Keys are
            // compared as object, so each key type's own IComparable decides the order.
            Func<KeywordAttr, object> sortFunc = GetSortFunc(columnName);
            if (null == sortFunc || null == DataCollection)
            {
                return;
            }
            switch (sortOrder)
            {
                case SortOrder.Ascending:
                    dataCollection = DataCollection.OrderBy(sortFunc).ToArray();
                    break;
                case SortOrder.Descending:
                    dataCollection = DataCollection.OrderByDescending(sortFunc).ToArray();
                    break;
                case SortOrder.None:
                default:
                    break;
            }
        }

        private Func<KeywordAttr, object> GetSortFunc(string columnName)
        {
            if (string.IsNullOrEmpty(columnName))
            {
                return null;
            }
            return OnGetSortFun(columnName);
        }

        /// <summary>
        /// POS sorts by its numeric code, not by the displayed text. Any other column returns null,
        /// which turns sorting into a no-op; override this to add columns.
        /// </summary>
        protected virtual Func<KeywordAttr, object> OnGetSortFun(string columnName)
        {
            Func<KeywordAttr, object> sortFunc = null;
            if (columnName.Equals("KEWYORD_COLUMN"))
            {
                sortFunc = item =>
                {
                    return item.Word;
                };
            }
            else if (columnName.Equals("WORD_POS"))
            {
                sortFunc = item => { return item.POS; };
            }

            return sortFunc;
        }

        #endregion GridView method

        /// <summary>
        /// Never returns null: with no data or no selection it returns an empty array. Indices are
        /// sorted so the result follows collection order, not selection order. For example,
        /// selecting rows 4 then 1 returns items 1 and 4.
        /// </summary>
        public KeywordAttr[] GetSelectedKeywords()
        {

            // 新建一个list用来存放选中的项
            List<KeywordAttr> selectedMonitorWords = new List<KeywordAttr>();

            #region 如果DataCollection有内容的话:
            if (DataCollection != null && GridView != null && GridView.SelectedRows != null)
            {
                List<int> selectedIndexes = new List<int>();
                int dataCollectionIndex;
                foreach (DataGridViewRow gvRow in GridView.SelectedRows)
                {
                    dataCollectionIndex = ToDataCollectionIndex(gvRow.Index);
                    if (dataCollectionIndex != -1)
                    {
                        selectedIndexes.Add(dataCollectionIndex);
                    }
                }
                selectedIndexes.Sort();
                foreach (int selectedIndex in selectedIndexes)
                {
                    selectedMonitorWords.Add(DataCollection[selectedIndex]);
                }
            }
            #endregion

            // 返回选中的关键词
            return selectedMonitorWords.ToArray();
        }

        /// <summary>
        /// Identity by default. An override that returns -1 keeps that row out of
        /// GetSelectedKeywords.
        /// </summary>
        protected virtual int ToDataCollectionIndex(int gvRowIndex)
        {
            return gvRowIndex;
        }

        /// <summary>
        /// Returns the live array, so changing its elements changes what the grid shows, and null
        /// when nothing is loaded.
        /// </summary>
        public KeywordAttr[] GetAllKeywords()
        {

            if (this.dataCollection != null)
            {
                return this.dataCollection;
            }
            return null;
        }
        
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}

/*
 * Shows recommended keywords in a virtual-mode grid with four columns: a checkbox, the keyword, PV
 * and competition. The grid stores only a row count, and each cell value is pulled from the
 * recmWords list on demand through CellValueNeeded, so sorting or replacing that list and then
 * refreshing is what changes the display. Text filtering hides rows whose keyword lacks the search
 * text and recounts the visible and selected rows, and those counts drive the header check-all
 * box. When the last row is on screen and more keywords exist, a more-words panel appears;
 * clicking it fetches the next batch through a loading dialog and appends it with
 * SetDataCollection. Changes to the list or to checkbox clicks report totals through the
 * onKeywordCountChange callback.
 */
using GarveRel.PhoenixManagementObjects.AO.Online;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewCell;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    public class KeywordsFilterCtrl : UserControl
    {
        /// <summary>
        /// Callback given (total keyword count, selected keyword count) by
        /// OnUpdateKeywordCountChange; it may be left null.
        /// </summary>
        public Action<int, int> onKeywordCountChange;

        /// <summary>
        /// Backing list for the virtual grid: grid row i shows recmWords[i], so the list order is
        /// the displayed order and its count has to match keywordsGridView.RowCount.
        /// </summary>
        private List<EosRecmWord> recmWords;
        /// <summary>
        /// The four columns built by BuildColumns; index 0 is the checkbox column, whose header
        /// cell several methods cast to read or set CheckAll.
        /// </summary>
        private DataGridViewColumn[] gridColumns;
        /// <summary>
        /// Current filter text; QueryKeywords stores it and SortDataGridColumn reapplies it after
        /// sorting.
        /// </summary>
        private string searchText = string.Empty;

        /// <summary>
        /// Number of rows left visible by the last filter pass; compared with the selected count
        /// for the header check-all state and for whether the more-words panel may show.
        /// </summary>
        private int currentVisibleRowsTotCount;
        /// <summary>
        /// Number of visible rows that are checked; the checkbox handlers keep it in step and
        /// QueryKeywords recounts it.
        /// </summary>
        private int currentSelectedVisibleRowsCount;
        /// <summary>
        /// Column the list was last sorted by; an empty value means there is no sort to keep when
        /// new data arrives.
        /// </summary>
        private string currentSortColumnName;
        /// <summary>
        /// Row that SetDataCollection scrolls to the top and selects; lblMoreWords_Click sets it to
        /// the old count before appending, so the view lands on the first new word, and Reset sets
        /// it back to 0.
        /// </summary>
        private int firstScrollRowIndex;

        /// <summary>
        /// Total keyword count from the last query result; it caps the more-words request and hides
        /// the panel once that many words are loaded.
        /// </summary>
        private long maxReachedKeywords;
        /// <summary>
        /// Token from the last query result, sent back with each more-words request.
        /// </summary>
        private string token;

        public KeywordsFilterCtrl()
        {
            // InitializeComponent has to run first because the next two calls use the grid it
            // creates, and InitData reads the gridColumns that InitControl installs.
            InitializeComponent();
            InitControl();
            InitData();
        }

        /// <summary>
        /// Wires the grid events, turns on virtual mode and installs the columns. recmWords is
        /// still null here, so NeedShowMoreWords returns false and the panel starts hidden.
        /// </summary>
        private void InitControl()
        {
            this.keywordsGridView.CellValueNeeded += new DataGridViewCellValueEventHandler(dataGridView_CellValueNeeded);
            this.keywordsGridView.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(dataGridView_ColumnHeaderMouseClick);
            // Each scroll re-checks whether the last row is displayed, which decides whether the
            // more-words panel shows.
            keywordsGridView.VerticalScrollBar.ValueChanged += new EventHandler(VerticalScrollBar_Scroll);

            // With virtual mode on, cell contents come only from dataGridView_CellValueNeeded.
            VirtualMode = true;
            keywordsGridView.StyleName = "EditorGridView";
            keywordsGridView.OffSetWidth = false;
            CreateGridviewColumns(BuildColumns());
            ShowMoreWords(NeedShowMoreWords());
        }

        /// <summary>
        /// Sizes the grid from recmWords; at construction the list is still null, so the grid
        /// starts with zero rows.
        /// </summary>
        private void InitData()
        {
            if (recmWords == null)
            {
                keywordsGridView.RowCount = 0;
            }
            else
            {
                keywordsGridView.RowCount = recmWords.Count;
            }
            keywordsGridView.ColumnCount = gridColumns.Length;
            keywordsGridView.Refresh();
        }

        /// <summary>
        /// Replaces the grid's columns with the given array and records the array in gridColumns.
        /// On null or empty input the grid keeps its old columns, but gridColumns is left null.
        /// </summary>
        private void CreateGridviewColumns(DataGridViewColumn[] gridColumns)
        {
            this.gridColumns = null; // 置空
            // 判断参数有效性  
            if (gridColumns == null || 0 >= gridColumns.Length)
            {
                return;
            }

            // 清空列集合  
            this.keywordsGridView.Columns.Clear();
            // 设置列集合  
            this.keywordsGridView.Columns.AddRange(gridColumns);
            this.gridColumns = gridColumns;
        }

        /// <summary>
        /// Each column's Name is an EosRecmWordProperty member name, and both FillGridViewCell and
        /// GetSortFunc map a column back to a property through that name. Renaming a column
        /// therefore stops both its values and its sorting.
        /// </summary>
        private DataGridViewColumn[] BuildColumns()
        {
            DataGridViewColumn[] gridColumns = new DataGridViewColumn[4];

            // 第一列为复选框列  
            EditorGridViewCheckBoxColumn col = new EditorGridViewCheckBoxColumn();
            // Checkbox and header clicks call back into this control, which keeps the words'
            // Selected flags and the counters in step.
            col.CheckBoxClick = OnCheckBoxClick;
            col.HeaderCheckBoxClick = OnHeaderCheckBoxClick;
            col.HeaderCell = new EditorGridViewCheckBoxColumnHeaderCell();
            col.Name = EosRecmWordProperty.Selected.ToString();
            col.HeaderText = col.ToolTipText = string.Empty;
            col.SortMode = DataGridViewColumnSortMode.Automatic;
            col.ReadOnly = true;
            // The checkbox and keyword columns are frozen, so they stay in place during horizontal
            // scrolling.
            col.Frozen = true;
            col.Resizable = DataGridViewTriState.False;
            col.Width = 40;
            gridColumns[0] = col;

            DataGridViewColumn dgvcKeyword = new DataGridViewTextBoxColumn();
            dgvcKeyword.Name = EosRecmWordProperty.Name.ToString();
            dgvcKeyword.HeaderText = SR.EOS_Columns_Keywords;
            dgvcKeyword.ToolTipText = SR.EOS_Columns_Keywords;
            dgvcKeyword.SortMode = DataGridViewColumnSortMode.Automatic;
            dgvcKeyword.ReadOnly = true;
            dgvcKeyword.Frozen = true;
            dgvcKeyword.Visible = true;
            dgvcKeyword.Width = 200;
            gridColumns[1] = dgvcKeyword;

            DataGridViewColumn procPV = new DataGridViewTextBoxColumn();
            procPV.Name = EosRecmWordProperty.PV.ToString();
            procPV.HeaderText = SR.EOS_Columns_PV;
            procPV.ToolTipText = SR.EOS_Columns_PV;
            procPV.SortMode = DataGridViewColumnSortMode.Automatic;
            procPV.ReadOnly = true;
            procPV.Visible = true;
            procPV.Width = 200;
            gridColumns[2] = procPV;

            DataGridViewColumn procProgress = new EditorGridViewProgressbarColumn();
            procProgress.Name = EosRecmWordProperty.Competition.ToString();
            procProgress.HeaderText = SR.EOS_Columns_Competition;
            procProgress.ToolTipText = SR.EOS_Columns_Competition;
            procProgress.SortMode = DataGridViewColumnSortMode.Automatic;
            procProgress.ReadOnly = true;
            procProgress.Visible = true;
            // The competition column takes the width left over after the other three columns, 40 +
            // 200 + 200 = 440 pixels; OnResize later overrides this through ResetColumnsWidth.
            procProgress.Width = this.Width - 440;
            gridColumns[3] = procProgress;

            return gridColumns;
        }

        /// <summary>
        /// Forwards to the grid's own VirtualMode flag.
        /// </summary>
        protected bool VirtualMode
        {
            get { return this.keywordsGridView.VirtualMode; }
            set { this.keywordsGridView.VirtualMode = value; }
        }

        /// <summary>
        /// Copies the clicked cell's Checked state into the word stored in the row's Tag, which
        /// FillGridViewCell sets when the keyword cell is filled. It then moves the
        /// selected-visible count by one, refreshes the header box and notifies listeners.
        /// </summary>
        private void OnCheckBoxClick(int rowIdx, int colIdx)
        {
            // Ignores row indices past the last row.
            if (this.keywordsGridView.Rows.Count <= rowIdx)
            {
                return;
            }

            EosRecmWord selectedItem = this.keywordsGridView.Rows[rowIdx].Tag as EosRecmWord;
            bool isChecked = (this.keywordsGridView.Rows[rowIdx].Cells[0] as EditorGridViewCheckBoxCell).Checked;
            selectedItem.Selected = isChecked;
            if (isChecked)
            {
                currentSelectedVisibleRowsCount++;
            }
            else
            {
                currentSelectedVisibleRowsCount--;
            }

            UpdateCheckedHeader();
            OnUpdateKeywordCountChange();
        }

        /// <summary>
        /// Check-all applies to visible rows only: rows hidden by the filter keep their Selected
        /// flags. The selected-visible count is set to either the visible total or zero to match,
        /// and row.Index maps straight into recmWords because the grid is virtual.
        /// </summary>
        private void OnHeaderCheckBoxClick(int rowIdx, int colIdx)
        {
            bool isChecked = (gridColumns[0].HeaderCell as EditorGridViewCheckBoxColumnHeaderCell).CheckAll;
            if (isChecked)
            {
                currentSelectedVisibleRowsCount = currentVisibleRowsTotCount;
            }
            else
            {
                currentSelectedVisibleRowsCount = 0;
            }

            EosRecmWord item;
            foreach (DataGridViewRow row in this.keywordsGridView.Rows)
            {
                if (row.Visible)
                {
                    item = recmWords[row.Index];
                    item.Selected = isChecked;
                    (row.Cells[0] as EditorGridViewCheckBoxCell).Checked = isChecked;
                }
            }

            // Listeners get totals over the whole list, hidden rows included.
            OnUpdateKeywordCountChange();
        }

        /// <summary>
        /// A single left click on a header sorts by that column, unless the click falls on the
        /// checkbox in the first header.
        /// </summary>
        protected void dataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (0 >= this.keywordsGridView.Columns.Count)
            {
                return;
            }

            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                // Pixel box of the header checkbox (x 12 to 28, y 5 to 21); a click there toggles
                // check-all instead of sorting.
                if (e.ColumnIndex == 0 && e.X < 28 && e.X > 12 && e.Y > 5 && e.Y < 21)
                {
                    return;
                }

                // No sorting while a cell is in edit mode.
                if (!this.keywordsGridView.IsCurrentCellInEditMode && this.keywordsGridView.VirtualMode)
                {
                    SortDataGridColumn(e.ColumnIndex);
                }
            }
        }

        /// <summary>
        /// Resets the column widths and centres the more-words label horizontally; for example, a
        /// width of 800 and a label width of 100 give x = 350.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Reapplies the fixed four-column widths on every resize.
            ResetColumnsWidth();

            //调整点击更多词按钮的控件位置 
            lblMoreWords.Location = new Point((this.Width - lblMoreWords.Width) / 2, lblMoreWords.Location.Y);

            this.Refresh();
        }

        private void dataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (VirtualMode)
            {
                FillGridViewCell(e);
            }
        }

        /// <summary>
        /// Supplies one cell value from recmWords[e.RowIndex], choosing the property by parsing the
        /// column name as an EosRecmWordProperty. Bad indices or null entries are logged and the
        /// cell is left without a value, and exceptions are logged instead of being rethrown.
        /// </summary>
        private void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            EosRecmWord recmInfo = null;
            if (recmWords == null || recmWords.Count == 0) return;

            if (gridColumns == null || e.ColumnIndex < 0 || e.ColumnIndex >= gridColumns.Length
                || e.RowIndex >= recmWords.Count
                || e.RowIndex < 0
                || null == (recmInfo = recmWords[e.RowIndex]))
            {
                LogUtil.Info("FillGridViewCell(DataGridViewCellValueEventArgs e) argument error");
                return;
            }

            try
            {
                if (recmInfo != null
                    && Enum.IsDefined(typeof(EosRecmWordProperty), this.keywordsGridView.Columns[e.ColumnIndex].Name))
                {
                    DataGridViewRow currentRow = this.keywordsGridView.Rows[e.RowIndex];
                    EosRecmWordProperty Property = (EosRecmWordProperty)Enum.Parse(typeof(EosRecmWordProperty), this.keywordsGridView.Columns[e.ColumnIndex].Name);
                    switch (Property)
                    {
                        case EosRecmWordProperty.Selected:
                            e.Value = recmInfo.Selected; //是否被选中
                            break;

                        case EosRecmWordProperty.Name: //关键词
                            e.Value = recmInfo.Name;
                            // Filling the keyword cell also sets its tooltip and stores the word
                            // in the row's Tag, where OnCheckBoxClick reads it.
                            currentRow.Cells[e.ColumnIndex].ToolTipText = recmInfo.Name;
                            currentRow.Tag = recmInfo;
                            break;

                        case EosRecmWordProperty.PV:
                            e.Value = recmInfo.PV;
                            break;

                        case EosRecmWordProperty.Competition:
                            // Competition is divided by 100 for the progress-bar column; for
                            // example, 75 becomes 0.75.
                            e.Value = recmInfo.Competition / 100.0; //竞争激烈度   
                            break;

                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.Fatal(ex.ToString());
            }
        }

        /// <summary>
        /// Shows the more-words panel while the last row is on screen. The top displayed row is
        /// captured before the panel is toggled and restored afterwards when it is still a valid
        /// index.
        /// </summary>
        private void VerticalScrollBar_Scroll(object sender, EventArgs e)
        {
            if (keywordsGridView.Rows.Count == 0)
            {
                return;
            }

            DataGridViewRow lastRow = keywordsGridView.Rows[keywordsGridView.Rows.Count - 1];
            bool showMoreWords = lastRow.Displayed;

            int idx = keywordsGridView.FirstDisplayedScrollingRowIndex;
            ShowMoreWords(showMoreWords);

            // 当展示更多词按钮之后目前的代码会引起FirstDisplayedScrollingRowIndex = -1,这里做一下保护逻辑
            if (idx >= 0 && idx < keywordsGridView.RowCount)
            {
                keywordsGridView.FirstDisplayedScrollingRowIndex = idx;
            }
        }

        /// <summary>
        /// Applies fixed widths (40, 516, 150, 150) when exactly four columns are installed; any
        /// other column count is left unchanged.
        /// </summary>
        private void ResetColumnsWidth()
        {
            if (gridColumns == null || gridColumns.Length == 0)
            {
                return;
            }

            if (gridColumns.Length == 4)
            {
                gridColumns[0].Width = 40;
                gridColumns[1].Width = 516;
                gridColumns[2].Width = 150;
                gridColumns[3].Width = 150;
            }
        }

        /// <summary>
        /// Turns off the sort arrow on every column header.
        /// </summary>
        private void ClearColumnSortState()
        {
            // 初始化表头图标从绿色箭头变灰色箭头
            if (null != this.keywordsGridView && null != this.keywordsGridView.Columns)
            {
                foreach (DataGridViewColumn col in this.keywordsGridView.Columns)
                {
                    if (null != col && null != col.HeaderCell)
                    {
                        col.HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                    }
                }
            }
        }

        /// <summary>
        /// Flips the clicked column's sort direction, reorders recmWords to match, then reruns the
        /// current filter.
        /// </summary>
        protected void SortDataGridColumn(int sortColumnIndex)
        {
            string sortName = this.keywordsGridView.Columns[sortColumnIndex].Name;
            if (!string.IsNullOrEmpty(sortName))
            {
                SortOrder sortOrder = RefreshColumnSortState(sortName);
                if (VirtualMode)
                {
                    SortRecmWordList(sortName, sortOrder);
                    this.keywordsGridView.ClearSelection();
                    // The filter has to run again because row visibility is stored per grid row
                    // index; after reordering, the same index shows a different word, so the
                    // visibility and counts need to be recomputed.
                    QueryKeywords(searchText);
                }
            }
        }

        /// <summary>
        /// Cycles the named column's arrow (None or Ascending becomes Descending, Descending
        /// becomes Ascending) and clears the arrow on every other sortable column. It returns the
        /// new direction, so the first click on a column sorts descending, and it returns None when
        /// no sortable column has that name.
        /// </summary>
        private SortOrder RefreshColumnSortState(string columnName)
        {
            if (string.IsNullOrEmpty(columnName))
            {
                return SortOrder.None;
            }

            SortOrder sortOrder = SortOrder.None;
            foreach (DataGridViewColumn col in this.keywordsGridView.Columns)
            {
                if (col.SortMode != DataGridViewColumnSortMode.NotSortable)
                {
                    if (col.Name.Equals(columnName))
                    {
                        sortOrder = col.HeaderCell.SortGlyphDirection;
                        switch (sortOrder)
                        {
                            case System.Windows.Forms.SortOrder.Descending:
                                col.HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Ascending;
                                break;

                            case System.Windows.Forms.SortOrder.None:
                            case System.Windows.Forms.SortOrder.Ascending:
                                col.HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;
                                break;

                            default:
                                break;
                        }
                        sortOrder = col.HeaderCell.SortGlyphDirection;
                    }
                    else
                    {
                        col.HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                    }
                }
            }

            return sortOrder;
        }

        /// <summary>
        /// Builds a new ordered list, assigns it to recmWords and records the column. A column with
        /// no key selector, or SortOrder.None, leaves both the list and the recorded column
        /// unchanged. LINQ OrderBy is stable, so tied words keep their previous relative order.
        /// </summary>
        private void SortRecmWordList(string columnName, SortOrder sortOrder)
        {
            List<EosRecmWord> list = new List<EosRecmWord>();
            Func<EosRecmWord, object> sortFunc = GetSortFunc(columnName);
            if (null != sortFunc && recmWords != null)
            {
                switch (sortOrder)
                {
                    case System.Windows.Forms.SortOrder.Ascending:
                        list.AddRange(recmWords.OrderBy(sortFunc).AsEnumerable());
                        recmWords = list;
                        currentSortColumnName = columnName;
                        break;
                    case System.Windows.Forms.SortOrder.Descending:
                        list.AddRange(recmWords.OrderByDescending(sortFunc).AsEnumerable());
                        recmWords = list;
                        currentSortColumnName = columnName;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Maps a column name to the word property used as the sort key; unknown names return null,
        /// which turns sorting off for that column.
        /// </summary>
        private Func<EosRecmWord, object> GetSortFunc(string columnName)
        {
            if (string.IsNullOrEmpty(columnName))
            {
                return null;
            }

            Func<EosRecmWord, object> sortFunc = null;
            if (columnName.Equals(EosRecmWordProperty.Selected.ToString()))
            {
                sortFunc = item => item.Selected;
            }
            else if (columnName.Equals(EosRecmWordProperty.Name.ToString()))
            {
                sortFunc = item => item.Name;
            }
            else if (columnName.Equals(EosRecmWordProperty.PV.ToString()))
            {
                sortFunc = item => item.PV;
            }
            else if (columnName.Equals(EosRecmWordProperty.Competition.ToString()))
            {
                sortFunc = item => item.Competition;
            }

            return sortFunc;
        }

        /// <summary>
        /// Gives back the remembered sort column and its current header arrow. It returns false
        /// when no column is remembered or no sortable column has that name.
        /// </summary>
        protected bool TryGetSortOrderColumn(out string sortColumnName, out SortOrder sortOrder)
        {
            sortColumnName = string.Empty;
            sortOrder = SortOrder.None;
            if (string.IsNullOrEmpty(currentSortColumnName))
            {
                return false;
            }

            foreach (DataGridViewColumn col in this.keywordsGridView.Columns)
            {
                if (col.SortMode != DataGridViewColumnSortMode.NotSortable)
                {
                    if (col.Name.Equals(currentSortColumnName))
                    {
                        sortOrder = col.HeaderCell.SortGlyphDirection;
                        sortColumnName = currentSortColumnName;
                        return true;
                    };
                }
            }

            return false;
        }

        /// <summary>
        /// Loads the next batch of words. It needs a logged-in account, runs the request in a modal
        /// LoadingForm, and shows an error if the controller recorded an exception or the result is
        /// not a success; cancelling the dialog does nothing.
        /// </summary>
        private void lblMoreWords_Click(object sender, EventArgs e)
        {
            if (!EOSUtil.CheckAccountLogin()) return; //检测是否已经登录

            EosQueryResultType queryResult = EosQueryResultType.Initial;

            using (LoadingForm load = new LoadingForm(FetchOperationType.MoreKeywords))
            {
                load.RecmMoreWordRequest = GetRecmMoreKeywordsRequest();
                if (load.ShowDialog() == DialogResult.OK)
                {
                    queryResult = load.QueryResult;
                    //添加错误类型消息  
                    if (EosQueyController.Controller.LastException != null
                        || queryResult != EosQueryResultType.Successed)
                    {
                        SageMessageBox.Show(SR.EOS_Get_Fail, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else
                {
                    return;
                }
            }

            if (queryResult == EosQueryResultType.Successed)
            {
                List<EosRecmWord> newItems = EosQueyController.Controller.LastRecmWordResult.RecmWordList;
                if (newItems == null || newItems.Count == 0)
                {
                    return;
                }

                //第一个需要显示的索引
                firstScrollRowIndex = recmWords.Count;

                // 选中全部
                bool checkAll = (gridColumns[0].HeaderCell as EditorGridViewCheckBoxColumnHeaderCell).CheckAll;
                // With check-all off, the fetched words come in unselected; with it on, they keep
                // the Selected values they arrived with.
                if (!checkAll)
                {
                    newItems.ForEach(x => x.Selected = checkAll);
                }

                List<EosRecmWord> words = new List<EosRecmWord>();
                words.AddRange(recmWords);
                words.AddRange(newItems);

                // Clearing the sort here makes TryGetSortOrderColumn fail inside
                // SetDataCollection, so the merged list keeps the old words first and the new ones
                // after them, matching firstScrollRowIndex.
                currentSortColumnName = string.Empty;
                ClearColumnSortState();

                //填数据
                SetDataCollection(words);
            }
        }

        /// <summary>
        /// The panel shows only when the caller asks for it, no filter is hiding rows, and fewer
        /// words are loaded than the reported total. For example, 50 loaded of 120 with no filter
        /// shows it; with all 120 loaded it is hidden.
        /// </summary>
        private void ShowMoreWords(bool showMore)
        {
            pnlForMoreWords.Visible = showMore && recmWords != null && recmWords.Count == currentVisibleRowsTotCount && recmWords.Count < maxReachedKeywords;
        }

        /// <summary>
        /// True when every word fits in the grid's height without scrolling. For example, a height
        /// of 440 with 22-pixel rows gives 20 rows, so 15 words return true and 30 return false,
        /// which leaves the decision to the scroll handler.
        /// </summary>
        private bool NeedShowMoreWords()
        {
            if (recmWords == null)
            {
                return false;
            }

            /*数据小于一页，全部展示*/
            int wordsNum = keywordsGridView.Height / this.keywordsGridView.RowHeight;
            if (wordsNum >= recmWords.Count)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Replaces the list's contents with the given collection; null or empty input clears the
        /// grid. It then resizes the grid, reapplies any remembered sort, scrolls to and selects
        /// row firstScrollRowIndex, notifies listeners, resets the visible and selected counters,
        /// and updates the panel.
        /// </summary>
        public void SetDataCollection(List<EosRecmWord> collection)
        {
            if (collection == null || 0 >= collection.Count)
            {
                recmWords = new List<EosRecmWord>();
                keywordsGridView.RowCount = 0;
                keywordsGridView.Refresh();
                return;
            }

            if (recmWords == null)
            {
                recmWords = new List<EosRecmWord>();
            }

            recmWords.Clear();
            recmWords.AddRange(collection);

            // 如果有排序，将, 保持之前的排序列
            keywordsGridView.RowCount = 0; //填充数据前先置空行数.
            // The row count is set to zero first and then to the new size.
            keywordsGridView.RowCount = recmWords.Count;

            string sortColumnName = null;
            SortOrder sortOrder = SortOrder.None;
            if (!TryGetSortOrderColumn(out sortColumnName, out sortOrder))
            {
                currentSortColumnName = string.Empty;
                ClearColumnSortState();
            }
            else
            {
                SortRecmWordList(sortColumnName, sortOrder);
            }

            if (0 < this.keywordsGridView.RowCount)
            {
                this.keywordsGridView.ClearSelection();
            }

            //将滚动条置于需要展示的第一个页面
            keywordsGridView.FirstDisplayedScrollingRowIndex = firstScrollRowIndex;
            // 默认选中展示的第一行
            keywordsGridView.Rows[firstScrollRowIndex].Selected = true;

            keywordsGridView.Refresh();

            // Update Call
            OnUpdateKeywordCountChange();

            // Right after loading, every row counts as visible, so the visible total equals the
            // list size.
            currentVisibleRowsTotCount = recmWords.Count;
            currentSelectedVisibleRowsCount = recmWords.Count(x => x.Selected);
            ShowMoreWords(NeedShowMoreWords());
        }

        /// <summary>
        /// Filters rows by a case-sensitive substring test on each word's Name. A non-empty query
        /// is trimmed first, and the visible and selected counters are rebuilt from scratch.
        /// </summary>
        public void QueryKeywords(string query)
        {
            if (!string.IsNullOrEmpty(query))
            {
                searchText = query.Trim();
            }
            else // query == string.Empty
            {
                searchText = query;
            }
            currentSelectedVisibleRowsCount = 0;
            currentVisibleRowsTotCount = 0;

            EosRecmWord item;
            foreach (DataGridViewRow row in this.keywordsGridView.Rows)
            {
                // row.Index indexes recmWords directly because the grid rows mirror the list one
                // to one.
                item = recmWords[row.Index];
                if (null != item)
                {
                    if (item.Name.Contains(searchText))
                    {
                        row.Visible = true;
                        currentVisibleRowsTotCount++;
                        if (item.Selected)
                        {
                            currentSelectedVisibleRowsCount++;
                        }
                    }
                    else
                    {
                        row.Visible = false;
                    }
                }
            }

            UpdateCheckedHeader();
            ShowMoreWords(NeedShowMoreWords());

            this.Refresh();
        }

        /// <summary>
        /// Takes the total count and token from the controller's last result, resets the scroll
        /// target and the filter text, and checks the header box. It does not load any words;
        /// SetDataCollection does that.
        /// </summary>
        public void Reset()
        {
            EosRecmWordResult result = EosQueyController.Controller.LastRecmWordResult;
            maxReachedKeywords = result.TotalKeywordCount;
            token = result.Token;
            firstScrollRowIndex = 0;
            searchText = string.Empty;

            (gridColumns[0].HeaderCell as EditorGridViewCheckBoxColumnHeaderCell).CheckAll = true;
        }

        /// <summary>
        /// The header box is checked only when at least one row is visible and every visible row is
        /// selected.
        /// </summary>
        private void UpdateCheckedHeader()
        {
            if (currentVisibleRowsTotCount == 0 || currentVisibleRowsTotCount != currentSelectedVisibleRowsCount)
            {
                (gridColumns[0].HeaderCell as EditorGridViewCheckBoxColumnHeaderCell).CheckAll = false;
            }
            else
            {
                (gridColumns[0].HeaderCell as EditorGridViewCheckBoxColumnHeaderCell).CheckAll = true;
            }
        }

        /// <summary>
        /// Counts the whole list, hidden rows included; with no list yet it reports 0 and 0.
        /// </summary>
        private void OnUpdateKeywordCountChange()
        {
            int totalKeywordCount = 0;
            int checkedKeywordCount = 0;

            if (recmWords != null)
            {
                totalKeywordCount = recmWords.Count;
                checkedKeywordCount = recmWords.Count(x => x.Selected);
            }

            if (onKeywordCountChange != null)
            {
                onKeywordCountChange(totalKeywordCount, checkedKeywordCount);
            }
        }

        /// <summary>
        /// Returns a new list holding every selected word, including rows hidden by the filter.
        /// </summary>
        public List<EosRecmWord> GetSelectedKeywords()
        {
            List<EosRecmWord> list = new List<EosRecmWord>();
            list.AddRange(recmWords.Where(x => x.Selected));
            return list;
        }

        /// <summary>
        /// Asks for all remaining words in one request, starting at the current count. For example,
        /// with 50 of 120 loaded it sends start = 50 and limit = 70.
        /// </summary>
        private EosRecmMoreWordRequest GetRecmMoreKeywordsRequest()
        {
            EosRecmMoreWordRequest request = new EosRecmMoreWordRequest();
            request.token = token;
            request.start = recmWords.Count;
            request.limit = (int)maxReachedKeywords - recmWords.Count;

            return request;
        }

        /// <summary>
        /// Disposes the designer's component container, then the control itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KeywordsFilterCtrl));
            this.pnlForMoreWords = new System.Windows.Forms.Panel();
            this.lblMoreWords = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.keywordsGridView = new GarveRel.Search.Presentation.Controls.SageGridView();
            this.pnlForMoreWords.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.keywordsGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlForMoreWords
            // 
            this.pnlForMoreWords.AccessibleDescription = null;
            this.pnlForMoreWords.AccessibleName = null;
            resources.ApplyResources(this.pnlForMoreWords, "pnlForMoreWords");
            this.pnlForMoreWords.BackColor = System.Drawing.Color.White;
            this.pnlForMoreWords.BackgroundImage = null;
            this.pnlForMoreWords.Controls.Add(this.lblMoreWords);
            this.pnlForMoreWords.Font = null;
            this.pnlForMoreWords.Name = "pnlForMoreWords";
            // 
            // lblMoreWords
            // 
            this.lblMoreWords.AccessibleDescription = null;
            this.lblMoreWords.AccessibleName = null;
            resources.ApplyResources(this.lblMoreWords, "lblMoreWords");
            this.lblMoreWords.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMoreWords.Font = null;
            this.lblMoreWords.ForeColor = System.Drawing.Color.Blue;
            this.lblMoreWords.Name = "lblMoreWords";
            this.lblMoreWords.Click += new System.EventHandler(this.lblMoreWords_Click);
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.keywordsGridView);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            // 
            // keywordsGridView
            // 
            this.keywordsGridView.AccessibleDescription = null;
            this.keywordsGridView.AccessibleName = null;
            this.keywordsGridView.AllowUserToAddRows = false;
            this.keywordsGridView.AllowUserToDeleteRows = false;
            this.keywordsGridView.AllowUserToOrderColumns = true;
            this.keywordsGridView.AllowUserToResizeRows = false;
            resources.ApplyResources(this.keywordsGridView, "keywordsGridView");
            this.keywordsGridView.BackgroundImage = null;
            this.keywordsGridView.FirstSelectRowIndex = -1;
            this.keywordsGridView.Font = null;
            this.keywordsGridView.Name = "keywordsGridView";
            this.keywordsGridView.PreviousSelectedRow = null;
            this.keywordsGridView.RowHeight = 22;
            // 
            // KeywordsFilterCtrl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlForMoreWords);
            this.DoubleBuffered = true;
            this.Font = null;
            this.Name = "KeywordsFilterCtrl";
            this.pnlForMoreWords.ResumeLayout(false);
            this.pnlForMoreWords.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.keywordsGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the more-words label; ShowMoreWords sets its Visible flag.
        /// </summary>
        private System.Windows.Forms.Panel pnlForMoreWords;
        private System.Windows.Forms.Label lblMoreWords;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Virtual-mode grid whose cells are filled from recmWords.
        /// </summary>
        private SageGridView keywordsGridView;
    }
}

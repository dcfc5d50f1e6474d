/*
 * Shows the dots picked on a two-dimension chart as a keyword list in a popup panel, together with
 * a suggestion text for the chart area those dots fall in. One shared instance, built when the
 * type is first used, creates the panel and a virtual-mode grid with name, first indicator and
 * second indicator columns. SetSelectedKeywords copies the dots and sorts them by the first
 * indicator, largest first. The grid then pulls each cell from the sorted list on demand, and
 * header clicks re-sort that list. GenerateSuggestion records an area, and Popup refreshes
 * headers, count and suggestion, sizes the panel and places it inside the rectangle given to
 * SetLimitedArea.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarveRel.SEMObjects;
using GarveRel.Search.Presentation.EditorControl;

namespace GarveRel.Search.AdManagement.DataAnalysis.TwoDimension
{
    /// <summary>
    /// 只用于管理展示统计界面，不操作数据
    /// </summary>
    internal class SelectedKeywordsManager
    {
        /// <summary>
        /// Shared instance returned by Manager; creating it builds the panel and grid at once.
        /// </summary>
        private static SelectedKeywordsManager _manager = new SelectedKeywordsManager();
        private SelectedKeywordsPanel _thePanel;
        private System.Windows.Forms.DataGridViewTextBoxColumn _nameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn _firstIndicatorColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn _secondIndicatorColumn;
        /// <summary>
        /// The same three columns in display order; SortElements walks this array to clear the sort
        /// glyph on every column not being sorted.
        /// </summary>
        private System.Windows.Forms.DataGridViewColumn[] _columns;
        /// <summary>
        /// Dots in the order they were passed in; the None sort order displays this list itself.
        /// </summary>
        private List<DotDataItem> _selectedElements = new List<DotDataItem>();
        /// <summary>
        /// What the grid shows: a sorted copy of _selectedElements, or the very same list when no
        /// sort applies. It is null until SortElements first runs.
        /// </summary>
        private List<DotDataItem> _sortedElements;
        /// <summary>
        /// Bounds the popup is pulled back into; it is an empty rectangle until SetLimitedArea is
        /// called.
        /// </summary>
        private Rectangle _limitedArea;
        /// <summary>
        /// Area last given to GenerateSuggestion, or None when none was found; each popup re-reads
        /// the suggestion for it.
        /// </summary>
        private Partition.PartitionAreas _currentSuggestionArea;
        /// <summary>
        /// Suggestion text now shown; AdjustPanelSize measures it to size the bottom part of the
        /// panel.
        /// </summary>
        private string _textSuggestion = string.Empty;

        public SelectedKeywordsManager()
        {
            InitSelectedKeywordsPanel();
        }

        /// <summary>
        /// 管理实例
        /// </summary>
        public static SelectedKeywordsManager Manager
        {
            get
            {
                return _manager;
            }
        }

        /// <summary>
        /// 管理的面板
        /// </summary>
        public SelectedKeywordsPanel ThePanel
        {
            get
            {
                return _thePanel;
            }
        }

        private System.Windows.Forms.DataGridView TheDataGridView
        {
            get
            {
                return _thePanel.DataGridView;
            }
        }
        /// <summary>
        /// 初始化关键面板
        /// </summary>
        private void InitSelectedKeywordsPanel()
        {
            _thePanel = new SelectedKeywordsPanel();

            InitDataGridView();
        }

        /// <summary>
        /// 初始化关键词表格
        /// </summary>
        private void InitDataGridView()
        {
            _nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn() { SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic };
            _firstIndicatorColumn = new System.Windows.Forms.DataGridViewTextBoxColumn(){ SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic };
            _secondIndicatorColumn = new System.Windows.Forms.DataGridViewTextBoxColumn() { SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic };

            _nameColumn.Width = 145;
            _firstIndicatorColumn.Width = 70;
            _secondIndicatorColumn.Width = 70;

            _columns = new System.Windows.Forms.DataGridViewColumn[] { _nameColumn, _firstIndicatorColumn, _secondIndicatorColumn};
            // With VirtualMode on, the grid stores no values and raises CellValueNeeded for each
            // cell it draws, so RowCount alone decides how many rows appear.
            TheDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { _nameColumn, _firstIndicatorColumn, _secondIndicatorColumn });
            TheDataGridView.VirtualMode = true;
            TheDataGridView.CellValueNeeded += TheDataGridView_CellValueNeeded;
            TheDataGridView.ColumnHeaderMouseClick += TheDataGridView_ColumnHeaderMouseClick;
        }

        /// <summary>
        /// Headers are re-read on every popup, so they follow whatever indicator names
        /// DataAnalysisManager reports at that moment.
        /// </summary>
        private void UpdateColumnsName()
        {
            _nameColumn.HeaderText = SR.DA_List_Name;
            _firstIndicatorColumn.HeaderText = DataAnalysisManager.Manager.FirstIndicatorName;
            _secondIndicatorColumn.HeaderText = DataAnalysisManager.Manager.SecondIndicatorName;
        }

        /// <summary>
        /// Popup calls this before AdjustPanelSize because the suggestion text set here is what
        /// AdjustPanelSize measures.
        /// </summary>
        private void UpdateUI()
        {
            UpdateColumnsName();
            ThePanel.SetKeywordsCount(ElementCount);
            ThePanel.UpdateEditButtonText();

            SetCurrentSuggestion();
        }

        /// <summary>
        /// 被选择出来的SEMObjectBase对象
        /// </summary>
        public IEnumerable<SEMObjectBase> SelectedKeywords
        {
            get
            {
                // This is a lazy projection over the live list. Enumerating it later gives the
                // selection at that time, in the original order rather than the sorted order.
                return _selectedElements.Select(x => x.Obj);
            }
        }

        private int ElementCount
        {
            get
            {
                if (_selectedElements == null)
                {
                    return 0;
                }

                return _selectedElements.Count;
            }
        }

        /// <summary>
        /// 更新面板的属性
        /// </summary>
        /// <param name="selectedDots"></param>
        public void SetSelectedKeywords(IEnumerable<DotDataItem> selectedDots)
        {
            // The dots are copied, so the list stays fixed even if the caller's sequence changes
            // afterwards.
            _selectedElements.Clear();
            _selectedElements.AddRange(selectedDots);

            // Each new selection starts sorted by the first indicator, largest first, and the
            // other headers lose their glyph; for example, values 3.2, 7.5 and 1.0 are listed as
            // 7.5, 3.2, 1.0.
            SortElements(_firstIndicatorColumn, System.Windows.Forms.SortOrder.Descending);

            // The virtual grid requests rows 0 to RowCount-1 from _sortedElements, so RowCount
            // must be set after sorting; Refresh then makes the grid request the cells again.
            TheDataGridView.RowCount = _sortedElements.Count;
            TheDataGridView.Refresh();
        }

        /// <summary>
        /// 点击的区域区域
        /// </summary>
        public Partition.PartitionAreas SelectedPartitionArea { get; set; }
        #region DataGridView 数据表格事件处理

        private void TheDataGridView_CellValueNeeded(object sender, System.Windows.Forms.DataGridViewCellValueEventArgs e)
        {
            // Rows past the end of the sorted list, or rows requested before any sort, leave
            // e.Value unset, so the cell stays empty.
            if (_sortedElements != null && _sortedElements.Count > e.RowIndex)
            {
                var data = _sortedElements[e.RowIndex];
                // The requested column is identified by reference to the stored column objects,
                // not by its header text.
                var columns = TheDataGridView.Columns[e.ColumnIndex];
                if (ReferenceEquals(columns, _nameColumn))
                {
                    e.Value = data.Name;
                }
                else if (ReferenceEquals(columns, _firstIndicatorColumn))
                {
                    // Values are rounded to two decimals only for display; sorting uses the
                    // unrounded HorValue and VerValue.
                    e.Value = Math.Round(data.HorValue, 2);
                }
                else if (ReferenceEquals(columns, _secondIndicatorColumn))
                {
                    e.Value = Math.Round(data.VerValue,2);
                }
            }
        }

        private void TheDataGridView_ColumnHeaderMouseClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            // With zero or one row, sorting changes nothing, so the click is ignored and the glyph
            // is left as it was.
            if (_selectedElements != null && _selectedElements.Count > 1)
            {
                var colum = TheDataGridView.Columns[e.ColumnIndex];
                // The glyph drawn on the header is the sort state. For example, right after
                // SetSelectedKeywords the first indicator header shows Descending, so clicking it
                // gives None and restores the original order.
                var oldSortOrder = colum.HeaderCell.SortGlyphDirection;
                var newSortOrder = SwitchSortOrder(oldSortOrder);

                SortElements(colum, newSortOrder);
                TheDataGridView.Refresh();
            }

        }

        /// <summary>
        /// Cycles None to Ascending, Ascending to Descending and Descending to None; any other
        /// value restarts at Ascending.
        /// </summary>
        private static System.Windows.Forms.SortOrder SwitchSortOrder(System.Windows.Forms.SortOrder originSortOrder)
        {
            System.Windows.Forms.SortOrder sortOrder = originSortOrder;
            switch (sortOrder)
            {
                case System.Windows.Forms.SortOrder.None:
                    return System.Windows.Forms.SortOrder.Ascending;

                case System.Windows.Forms.SortOrder.Ascending:
                    return System.Windows.Forms.SortOrder.Descending;

                case System.Windows.Forms.SortOrder.Descending:
                    return System.Windows.Forms.SortOrder.None;

                default:
                    return System.Windows.Forms.SortOrder.Ascending;
            }
        }

        /// <summary>
        /// Sets column's glyph to sortOrder, clears the others and rebuilds _sortedElements.
        /// Ordered results are new lists, and OrderBy keeps ties in their original order. A column
        /// that is not one of the three leaves _sortedElements unchanged, and callers must refresh
        /// the grid afterwards.
        /// </summary>
        private void SortElements(System.Windows.Forms.DataGridViewColumn column, System.Windows.Forms.SortOrder sortOrder)
        {
            //清除掉其它列的SortGlyphDirection
            foreach (var col in _columns)
            {
                if (!ReferenceEquals(col,column))
                {
                    col.HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                }
            }

            column.HeaderCell.SortGlyphDirection = sortOrder;

            //不排序，保持原有数据项
            if (sortOrder == System.Windows.Forms.SortOrder.None)
            {
                _sortedElements = _selectedElements;
            }
            else if (ReferenceEquals(column, _nameColumn))
            {
                if (sortOrder == System.Windows.Forms.SortOrder.Ascending)
                {
                    _sortedElements = _selectedElements.OrderBy(x => x.Name).ToList();
                }
                else
                {
                    _sortedElements = _selectedElements.OrderByDescending(x => x.Name).ToList();
                }
            }
            else if (ReferenceEquals(column, _firstIndicatorColumn))
            {
                if (sortOrder == System.Windows.Forms.SortOrder.Ascending)
                {
                    _sortedElements = _selectedElements.OrderBy(x => x.HorValue).ToList();
                }
                else
                {
                    _sortedElements = _selectedElements.OrderByDescending(x => x.HorValue).ToList();
                }
            }
            else if (ReferenceEquals(column, _secondIndicatorColumn))
            {
                if (sortOrder == System.Windows.Forms.SortOrder.Ascending)
                {
                    _sortedElements = _selectedElements.OrderBy(x => x.VerValue).ToList();
                }
                else
                {
                    _sortedElements = _selectedElements.OrderByDescending(x => x.VerValue).ToList();
                }
            }
        }
        #endregion

        #region 其它逻辑

        /// <summary>
        /// 设置数字面板的显示的位置范围
        /// </summary>
        /// <param name="limitedArea"></param>
        public void SetLimitedArea(Rectangle limitedArea)
        {
            // Only stored here; Popup uses its Right and Bottom edges to keep the panel inside.
            _limitedArea = limitedArea;
        }

        /// <summary>
        /// 调整面板的大小，因为建议区域的文字比较多，导致文字需要显示在多行
        /// </summary>
        private void AdjustPanelSize()
        {
            //首先固定的区域 = 按钮区域 + 表格标签区域 + 右下角手柄大小区域
            var fixedHeight = 30;
            //动态要显示的表格高度，随行数变化，限定在最小值与最大值之间
            var dynamicRowHeight = 26 + ElementCount*24;
            // Row area is 26 plus 24 per row, kept between 100 and 250. For example, 2 rows give
            // 74, raised to 100; 5 rows give 146; 10 rows give 266, cut to 250.
            dynamicRowHeight = Math.Max(dynamicRowHeight, 100);
            dynamicRowHeight = Math.Min(dynamicRowHeight, 250);

            // This relies on _textSuggestion already being current. The suggestion height plus 44
            // forms the bottom section, and the total height is 30 plus row area plus that
            // section; for example, 5 rows and a 40-pixel suggestion give 30+146+40+44 = 260, with
            // the width unchanged.
            var suggestionHeight = ThePanel.GetSuggestionSuitableHeight(_textSuggestion);
            var padding = 44;
            ThePanel.SetPanelBottomHeight(suggestionHeight + padding);
            ThePanel.Size = new Size(ThePanel.Width, fixedHeight + dynamicRowHeight + suggestionHeight + padding);
            ThePanel.PerformLayout();
        }

        /// <summary>
        /// 进行界面的弹出显示
        /// </summary>
        /// <param name="originlocation">提示控件左上角的位置</param>
        public void Popup(Point originlocation)
        {
            // Order matters here: UpdateUI sets the text that AdjustPanelSize measures, and the
            // size must be final before the location is clamped.
            UpdateUI();
            AdjustPanelSize();

            //防止超出范围
            var totalSize = new Size(ThePanel.Width + 2, ThePanel.Height + 2);
            var location = new Point();
            // The panel only moves left or up, to the smaller of the requested point and the last
            // position that still fits. For example, with area right edge 800 and panel width 298
            // (300 with the extra 2), a requested X of 600 becomes 500. A point left of or above
            // the area is kept as requested.
            location.X = Math.Min(originlocation.X, _limitedArea.Right - totalSize.Width);
            location.Y = Math.Min(originlocation.Y, _limitedArea.Bottom - totalSize.Height);
            PopupMenuTool.CreatePopup(this.ThePanel, location, Color.FromArgb(255, 126, 174, 213));
        }

        #endregion

        #region 建议词并且生成建议词建议词

        /// <summary>
        /// 设置建议内容
        /// </summary>
        /// <param name="text"></param>
        private void SetSuggestion(string text)
        {
            // The text is kept as well as shown because AdjustPanelSize needs it to work out
            // heights.
            _textSuggestion = text;
            ThePanel.SetSuggestion(text);
        }

        /// <summary>
        ///  根据传入的area参数来设置建议内容
        /// </summary>
        /// <param name="area"></param>
        private void SetSuggestion(Partition.PartitionAreas area)
        {
            string suggestion;
            // An area with no suggestion clears the text rather than leaving the previous one.
            if (SuggestionManager.TryGetSuggestion(area, out suggestion))
            {
                SetSuggestion(suggestion);
            }else
            {
                SetSuggestion(string.Empty);
            }
            
        }

        /// <summary>
        /// 设置当前的建议内容
        /// </summary>
        private void SetCurrentSuggestion()
        {
            SetSuggestion(_currentSuggestionArea);
        }

        /// <summary>
        /// 产生建议文字
        /// </summary>
        /// <param name="selectedDots"></param>
        public void GenerateSuggestion(IEnumerable<DotDataItem> selectedDots)
        {
            Partition.PartitionAreas area;
            // When no area is found for the dots, the stored area resets to None, so later popups
            // also show no suggestion.
            if (Partition.PartitionUtils.TryGetKeywordsLocatedArea(selectedDots,out area))
            {
                GenerateSuggestion(area);
            }
            else
            {
                _currentSuggestionArea = Partition.PartitionAreas.None;
                SetSuggestion(string.Empty);
            }
        }

        /// <summary>
        /// 产生建议
        /// </summary>
        /// <param name="area"></param>
        public void GenerateSuggestion(Partition.PartitionAreas area)
        {
            // Storing the area lets each later Popup show its suggestion again through
            // SetCurrentSuggestion; the text is also applied right away.
            _currentSuggestionArea = area;
            SetSuggestion(area);
        }
        #endregion
    }
}

/*
 * Shows a virtual-mode grid of keywords, one row per keyword with an add link, the keyword,
 * campaign and ad group names and a quality star image, and lets the user move keywords into the
 * selected-coreword set held by the singleton model. Init must run before data is loaded, because
 * it builds the columns, records their indexes and hooks the events. SetKeywordsData wraps each
 * keyword in a row object and re-applies whatever sort the header glyphs show. Cell values are
 * then pulled on demand from the sorted list, so every row index the grid reports is an index into
 * that list. Keywords already in the selected set are drawn gray, and additions stop at 50
 * distinct selected keywords.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.PhoenixManagementObjects.Design.AO.Corewords.ManageCorewords
{
    internal class CwKeywordsGridView : SageGridView
    {
        /// <summary>
        /// Gray is used for the text and link of rows whose keyword is already selected; the other
        /// two colors are for rows that can still be added.
        /// </summary>
        private static readonly Color GRIDVIEW_DISABLE_FORCOLOR = Color.FromArgb(153, 153, 153);
        private static readonly Color GRIDVIEW_ENABLE_FORCOLOR = Color.FromArgb(0, 0, 0);
        private static readonly Color GRIDVIEW_LINK_ENABLE_FORCOLOR = Color.FromArgb(0, 0, 255);

        /// <summary>
        /// Column positions are assigned in BuildColumns. All stay 0 until Init runs, so before
        /// then the first branch testing against 0 (the add link) would match every column.
        /// </summary>
        private int _indexColumnAddLink = 0;
        private int _indexColumnKwName = 0;
        private int _indexColumnCampaignName = 0;
        private int _indexColumnAdGroupName = 0;
        private int _indexColumnQuality = 0;

        /// <summary>
        /// Holds the keywords in the order they were passed to SetKeywordsData. Sorting always
        /// starts from this list, and because OrderBy is stable, rows with equal keys keep this
        /// order.
        /// </summary>
        private List<KeywordsRowData> _dataCollection = new List<KeywordsRowData>();
        /// <summary>
        /// Holds the rows as displayed. It is either the same list object as _dataCollection (no
        /// sort) or a sorted copy, and it is null until data is first set.
        /// </summary>
        private List<KeywordsRowData> _sortedDataCollection;

        public CwKeywordsGridView()
        {
            // In virtual mode the grid stores no values and asks CellValueNeeded for each cell it
            // paints.
            this.VirtualMode = true;
            this.StyleName = "EditorGridView";
        }

        /// <summary>
        /// Columns are built before the handlers are hooked, because every handler compares against
        /// the column indexes that BuildColumns records.
        /// </summary>
        public void Init()
        {
            this.AllowUserToOrderColumns = false;
            this.BuildColumns();
            this.InitEvent();
        }

        #region event
        /// <summary>
        /// Raised only after keywords were actually added to the selected set, not when the
        /// 50-keyword limit refuses them.
        /// </summary>
        public event Action KeywordOnAddLink;
        #endregion

        #region private methods
        private void BuildColumns()
        {
            int indexCol = 0;

            // Each column takes the next index, so the fields match the AddRange order below: 0
            // add link, 1 keyword, 2 campaign, 3 ad group, 4 quality.
            this._indexColumnAddLink = indexCol++;
            DataGridViewColumn cAddLink = new DataGridViewLinkColumn()
            {
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                LinkBehavior = LinkBehavior.NeverUnderline,
                Frozen = true,
                Width = 50
            };

            this._indexColumnKwName = indexCol++;
            DataGridViewColumn cKwName = new DataGridViewTextBoxColumn()
            {
                Name = PhoenixKeywordProperty.Keyword.ToString(),
                ToolTipText = SR.Keyword_Column_Name,
                HeaderText = SR.Keyword_Column_Name,
                ReadOnly = true,
                SortMode = DataGridViewColumnSortMode.Automatic,
                Frozen = true,
                Width = 120
            };

            this._indexColumnCampaignName = indexCol++;
            DataGridViewColumn cCampaignName = new DataGridViewTextBoxColumn()
            {
                Name = PhoenixKeywordProperty.CampaignName.ToString(),
                ToolTipText = SR.Campaign_Column_Name,
                HeaderText = SR.Campaign_Column_Name,
                ReadOnly = true,
                SortMode = DataGridViewColumnSortMode.Automatic,
                Frozen = true,
                Width = 120
            };

            this._indexColumnAdGroupName = indexCol++;
            DataGridViewColumn cAdGroupName = new DataGridViewTextBoxColumn()
            {
                Name = PhoenixKeywordProperty.AdGroupName.ToString(),
                ToolTipText = SR.AdGroup_Column_Name,
                HeaderText = SR.AdGroup_Column_Name,
                ReadOnly = true,
                SortMode = DataGridViewColumnSortMode.Automatic,
                Frozen = true,
                Width = 120
            };

            this._indexColumnQuality = indexCol++;
            // The quality column fills the remaining width and shows a star image chosen from the
            // row's quality value.
            DataGridViewImageColumn cQuality = new DataGridViewImageColumn
            {
                Name = PhoenixKeywordProperty.KeywordStatus.ToString(),
                ToolTipText = SR.Keyword_Column_Quality,
                HeaderText = SR.Keyword_Column_Quality,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };
            cQuality.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cQuality.DefaultCellStyle.NullValue = null; //不显示图片为空时候的红色X
            
            // Clearing first means a second call replaces the columns instead of appending another
            // set.
            this.Columns.Clear();
            this.Columns.AddRange(cAddLink, cKwName, cCampaignName, cAdGroupName, cQuality);
        }

        private void InitEvent()
        {
            this.CellValueNeeded += GridView_CellValueNeeded;
            this.ColumnHeaderMouseClick += GridView_ColumnHeaderMouseClick;
            this.CellContentClick += GridView_CellContentClick;
        }

        /// <summary>
        /// Re-sorts only when there are at least two rows. The new order is derived from the glyph
        /// currently on the clicked header, so that glyph is the only record of each column's sort
        /// state.
        /// </summary>
        private void GridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (this._sortedDataCollection != null && this._sortedDataCollection.Count > 1)
            {
                DataGridViewColumn sortingColumn = this.Columns[e.ColumnIndex];
                SortOrder currentSortOrder = sortingColumn.HeaderCell.SortGlyphDirection;
                SortOrder newSortOrder = SwitchSortOrder(currentSortOrder);
                this.SortElements(sortingColumn, e.ColumnIndex, newSortOrder);
                // Repainting makes the grid ask CellValueNeeded again, which reads the newly
                // ordered list.
                this.Refresh();
            }
        }

        /// <summary>
        /// Membership is checked against the model's shared selected set, which the
        /// selected-corewords grid also changes. The result is therefore recomputed on each call
        /// rather than cached.
        /// </summary>
        private bool IsWordSelected(PhoenixOrderItem word)
        {
            return CorewordsManagerModel.Instance.SelectedCorewordsCollection.Contains(word);
        }

        private void GridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The bounds check ignores requests for rows outside the current list, for example
            // before any data has been set.
            if (this._sortedDataCollection != null && e.RowIndex >= 0 && e.RowIndex < this._sortedDataCollection.Count)
            {
                KeywordsRowData currentRowData = this._sortedDataCollection[e.RowIndex];
                // Rows whose keyword is already selected stay listed but are shown disabled.
                bool isEnabled = !this.IsWordSelected(currentRowData.Keyword);
                if (isEnabled)
                {
                    // The row style is reapplied on every cell request, so a row's color follows
                    // the selected set at the next repaint without a separate update.
                    this.Rows[e.RowIndex].DefaultCellStyle.ForeColor = GRIDVIEW_ENABLE_FORCOLOR;
                    this.Rows[e.RowIndex].DefaultCellStyle.SelectionForeColor = GRIDVIEW_ENABLE_FORCOLOR;
                }
                else
                {
                    this.Rows[e.RowIndex].DefaultCellStyle.ForeColor = GRIDVIEW_DISABLE_FORCOLOR;
                    this.Rows[e.RowIndex].DefaultCellStyle.SelectionForeColor = GRIDVIEW_DISABLE_FORCOLOR;
                }

                int indexCurrCol = e.ColumnIndex;
                // The add link shows the same text on every row; only its color tells whether the
                // keyword can still be added.
                if (indexCurrCol == this._indexColumnAddLink)
                {
                    e.Value = SR.AO_MANAGE_COREWORD_ADD_LINK_TEXT;
                    DataGridViewLinkCell cell = this[e.ColumnIndex, e.RowIndex] as DataGridViewLinkCell;
                    //DataGridViewLinkCell的颜色不会随着DataGridView的DefaultCellStyle变化而变化
                    if (isEnabled)
                    {
                        cell.LinkColor = GRIDVIEW_LINK_ENABLE_FORCOLOR;
                        cell.VisitedLinkColor = GRIDVIEW_LINK_ENABLE_FORCOLOR;
                    }
                    else
                    {
                        cell.LinkColor = GRIDVIEW_DISABLE_FORCOLOR;
                        cell.VisitedLinkColor = GRIDVIEW_DISABLE_FORCOLOR;
                    }
                }
                else if (indexCurrCol == this._indexColumnKwName)
                {
                    e.Value = currentRowData.KeywordName;
                }
                else if (indexCurrCol == this._indexColumnCampaignName)
                {
                    e.Value = currentRowData.CampaignName;
                }
                else if (indexCurrCol == this._indexColumnAdGroupName)
                {
                    e.Value = currentRowData.AdGroupName;
                }
                else if (indexCurrCol == this._indexColumnQuality)
                {
                    // The star image and its tooltip are both derived from the row's quality
                    // value.
                    e.Value = PhoenixObjectUtils.GetQualityStarImage(currentRowData.Quality);
                    DataGridViewImageCell cell = this[e.ColumnIndex, e.RowIndex] as DataGridViewImageCell;
                    cell.ToolTipText = PhoenixObjectUtils.GetQualityTooltips(currentRowData.Quality);
                }
            }
        }

        /// <summary>
        /// CellContentClick also fires for the header row with RowIndex -1. This handler ignores
        /// that row.
        /// </summary>
        private void GridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // The row index is in displayed (sorted) order, so the keyword is looked up in
            // _sortedDataCollection, not in _dataCollection.
            if (e.ColumnIndex == this._indexColumnAddLink && e.RowIndex >= 0)
            {
                PhoenixOrderItem word = this._sortedDataCollection[e.RowIndex].Keyword;
                this.AddCoreword(word);
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Replaces all rows with the given keywords and keeps the sort currently shown on the
        /// headers.
        /// </summary>
        public void SetKeywordsData(IEnumerable<PhoenixOrderItem> keywords)
        {
            this._dataCollection.Clear();
            foreach (PhoenixOrderItem word in keywords)
            {
                this._dataCollection.Add(new KeywordsRowData(word));
            }

            // The selection is cleared before the rows change so that no highlight from the
            // previous data carries over to unrelated rows.
            this.ClearSelection();
            this.SetRowCount(0);
            this.SetRowCount(this._dataCollection.Count);

            // Starts from the unsorted list, and DoCurrentColumnSort swaps in a sorted copy if a
            // header shows a glyph. For example, after sorting by campaign ascending and loading
            // another ad group's keywords, the new rows arrive already sorted by campaign.
            this._sortedDataCollection = this._dataCollection;
            this.DoCurrentColumnSort();
            this.Refresh();
        }

        /// <summary>
        /// 点击一下Column Header，返回此列由升序的反顺序
        /// 点击两下，返回此列由降序的反顺序
        /// 点击第三下，返回升序
        /// 如此类推。
        /// </summary>
        private static SortOrder SwitchSortOrder(SortOrder originSortOrder)
        {
            switch (originSortOrder)
            {
                case SortOrder.Ascending:
                    return SortOrder.Descending;
                case SortOrder.None:
                case SortOrder.Descending:
                default:
                    return SortOrder.Ascending;
            }
        }
        #endregion

        #region 排序
        /// <summary>
        /// 排序
        /// </summary>
        private void SortElements(DataGridViewColumn column, int columnIndex, SortOrder sortOrder)
        {
            foreach (DataGridViewColumn c in this.Columns)
            {
                if (c != column)
                {
                    c.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
            }
            column.HeaderCell.SortGlyphDirection = sortOrder;
            if (sortOrder == SortOrder.None) //无排序
            {
                this._sortedDataCollection = this._dataCollection;
                return;
            }

            if (columnIndex == _indexColumnAddLink)
            {
                // The add link column sorts on selection state, with 0 for available and 1 for
                // already selected, so ascending puts the rows that can still be added first.
                Func<KeywordsRowData, int> sortingKey = (row) => { return IsWordSelected(row.Keyword) ? 1 : 0; };
                if (sortOrder == SortOrder.Ascending)
                {
                    this._sortedDataCollection = this._dataCollection.OrderBy(sortingKey).ToList();
                }
                else
                {
                    this._sortedDataCollection = this._dataCollection.OrderByDescending(sortingKey).ToList();
                }
            }
            else if (columnIndex == _indexColumnKwName)
            {
                if (sortOrder == SortOrder.Ascending)
                {
                    // Name columns compare with OrderBy's default string comparer, which is
                    // culture-sensitive.
                    this._sortedDataCollection = this._dataCollection.OrderBy(x => x.KeywordName).ToList();
                }
                else
                {
                    this._sortedDataCollection = this._dataCollection.OrderByDescending(x => x.KeywordName).ToList();
                }
            }
            else if (columnIndex == _indexColumnCampaignName)
            {
                if (sortOrder == SortOrder.Ascending)
                {
                    this._sortedDataCollection = this._dataCollection.OrderBy(x => x.CampaignName).ToList();
                }
                else
                {
                    this._sortedDataCollection = this._dataCollection.OrderByDescending(x => x.CampaignName).ToList();
                }
            }
            else if (columnIndex == _indexColumnAdGroupName)
            {
                if (sortOrder == SortOrder.Ascending)
                {
                    this._sortedDataCollection = this._dataCollection.OrderBy(x => x.AdGroupName).ToList();
                }
                else
                {
                    this._sortedDataCollection = this._dataCollection.OrderByDescending(x => x.AdGroupName).ToList();
                }
            }
            else if (columnIndex == _indexColumnQuality)
            {
                // Quality is compared as a nullable int. OrderBy places null before any value, so
                // rows without a quality come first when ascending and last when descending.
                Func<KeywordsRowData, int?> sortingKey = (x) => { return x.Quality; };
                if (sortOrder == SortOrder.Ascending)
                {
                    this._sortedDataCollection = this._dataCollection.OrderBy(sortingKey).ToList();
                }
                else
                {
                    this._sortedDataCollection = this._dataCollection.OrderByDescending(sortingKey).ToList();
                }
            }
        }

        /// <summary>
        /// 按照之前的排序繼續當前排序操作
        /// </summary>
        private void DoCurrentColumnSort()
        {
            for (int i = 0; i < this.ColumnCount; i++)
            {
                SortOrder currentSortOrder = this.Columns[i].HeaderCell.SortGlyphDirection;
                if (currentSortOrder != SortOrder.None)
                {
                    this.SortElements(this.Columns[i], i, currentSortOrder);
                }
            }
        }
        #endregion

        #region 选词/撤词
        private void AddCoreword(PhoenixOrderItem word)
        {
            this.AddCorewords(new PhoenixOrderItem[] { word });
        }

        /// <summary>
        /// All-or-nothing: the words are added only if the existing selection plus the new words
        /// hold at most 50 distinct keywords. Otherwise nothing is added and a message explains the
        /// limit. Counting distinct keywords means that re-adding an already selected keyword does
        /// not count against the limit.
        /// </summary>
        private void AddCorewords(IEnumerable<PhoenixOrderItem> words)
        {
            List<PhoenixOrderItem> keywords = CorewordsManagerModel.Instance.SelectedCorewordsCollection.ToList();
            keywords.AddRange(words);
            // Example: with 48 selected and 3 new distinct words, the count is 51, so the add is
            // refused and the message reports 50 - 48 = 2 slots left.
            if (keywords.Distinct().Count() <= 50)
            {
                CorewordsManagerModel.Instance.SelectedCorewordsCollection.AddRange(words);
                this.Refresh(); //关键词栏的屏蔽在此当前页面已選定时也要做修改，暂时直接refresh这个gridview。
                if (this.KeywordOnAddLink != null)
                {
                    this.KeywordOnAddLink();
                }
            }
            else
            {
                int selectedCount = CorewordsManagerModel.Instance.SelectedCorewordsCollection.Count();
                // At exactly 50 selected, the first message says the list is full; otherwise the
                // second message reports how many more keywords fit.
                if (selectedCount == 50)
                {
                    SageMessageBox.Show(
                        this,
                        SR.AO_MANAGE_COREWORD_ADD_COREWORDS_ERROR_LIMIT_1(50),
                        string.Empty,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Question);
                }
                else
                {
                    SageMessageBox.Show(
                        this,
                        SR.AO_MANAGE_COREWORD_ADD_COREWORDS_ERROR_LIMIT_2(50, 50 - selectedCount),
                        string.Empty,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Question);
                }
            }
        }

        /// <summary>
        /// SelectedRows is not guaranteed to be in display order, so the indexes are sorted to
        /// return keywords top to bottom as shown. Returns an empty list when no row is
        /// highlighted.
        /// </summary>
        private List<PhoenixOrderItem> GetSelectedKeywordList()
        {
            List<PhoenixOrderItem> words = new List<PhoenixOrderItem>();
            if (this.SelectedRows != null && this.SelectedRows.Count > 0)
            {
                List<int> rowIndexes = new List<int>();
                foreach (DataGridViewRow row in this.SelectedRows)
                {
                    rowIndexes.Add(row.Index);
                }
                rowIndexes.Sort();

                words = rowIndexes.Select((i) => { return this._sortedDataCollection[i].Keyword; }).ToList();
            }

            return words;
        }

        /// <summary>
        /// Returns true when at least one highlighted row's keyword is not yet in the selected set.
        /// An empty selection gives false.
        /// </summary>
        public bool HasNewSelectedCorewords()
        {
            List<PhoenixOrderItem> words = this.GetSelectedKeywordList();
            if (words.Count == 0)
            {
                return false;
            }

            QuickSearchCollection<PhoenixOrderItem> currCorewords = CorewordsManagerModel.Instance.SelectedCorewordsCollection;
            return words.Any((word) => { return !currCorewords.Contains(word); });
        }

        /// <summary>
        /// 选中关键词所选中的行
        /// </summary>
        public void AddSelectedCorewords()
        {
            List<PhoenixOrderItem> words = this.GetSelectedKeywordList();
            if (words.Count > 0)
            {
                this.AddCorewords(words);
            }
        }
        #endregion
    }
}

/*
 * Holds the point data for the two-dimensional analysis and notifies registered views as it
 * changes. AssignData replaces the full item list, recomputes the indicator partition through
 * PartitionManager, and exposes only a window of at most MAX_ITEM_COUNT points as Items. Selection
 * lives in each DotDataItem's IsSelected flag. GetSelectedKeywords gathers the selected points in
 * the window, which are then handed to SelectedKeywordsManager for suggestions. Indicator name
 * changes, coordinate changes and window changes each reach views as distinct
 * TwoDimensionMessageID messages.
 */
using System;
using System.Collections.Generic;

using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects;
using GarveRel.Search.AdManagement.DataAnalysis.TwoDimension.Partition;

namespace GarveRel.Search.AdManagement.DataAnalysis.TwoDimension
{
    /// <summary>
    /// 二位坐标模型
    /// </summary>
    public sealed class TwoDimensionModel : EditorChart.ModelView.ModelBase
    {
        /// <summary>
        /// Upper bound on how many points are placed in Items at once; larger data sets are shown
        /// through a window of this size.
        /// </summary>
        private const int MAX_ITEM_COUNT = 5000;

        private string _horIndicator;

        private string _verIndicator;

        private List<DotDataItem> _items = new List<DotDataItem>();
        
        // SubItems是Items的子集
        private DotDataItem[] _subItems = new DotDataItem[0];

        public TwoDimensionModel()
        {
        }

        public void Init()
        {
            ClearData();
        }

        /// <summary>
        /// Clears IsSelected only on points in the current window (Items); points outside it keep
        /// their flag.
        /// </summary>
        private void ResetSubItemsSelectState()
        {
            foreach (DotDataItem item in Items)
            {
                item.IsSelected = false;
            }
        }

        /// <summary>
        /// 根据用户在坐标轴编辑中的改变而改变图形
        /// </summary>
        public void UpdateItems()
        {
            // The partition is recomputed over all items, not just the window, before views are
            // told the coordinate system changed.
            PartitionManager.Manager.CalcIndicatorPartition(_items);
            this.UpdateAllViews(null, new TwoDimensionEventArgs(TwoDimensionMessageID.ChangeCoordinateSystem));
            ResetSubItemsSelectState();
            OnItemsChanged();
        }

        public void ClearData()
        {
            AssignData(null);
        }

        //赋值点数据
        public void AssignData(IEnumerable<DotDataItem> items)
        {

            // Until SetSubItems runs below, Items returns null, so views reacting to the first
            // ChangeCoordinateSystem notification see no window.
            _subItems = null;

            SubItemIndex = 0;
            SubItemCount = 0;

            _items.Clear();
            if (items != null)
            {
                _items.AddRange(items);
            }

            PartitionManager.Manager.CalcIndicatorPartition(_items);

            this.UpdateAllViews(null, new TwoDimensionEventArgs(TwoDimensionMessageID.ChangeCoordinateSystem));

            // Sets SubItemIndex and SubItemCount, which SetSubItems then uses to copy the window.
            CheckLargeAmountItems();

            SetSubItems(SubItemIndex, SubItemCount);

            this.UpdateAllViews(null, new TwoDimensionEventArgs(TwoDimensionMessageID.ChangeSubItems));
        }

        public void CancelSelect()
        {
            ResetSubItemsSelectState();
            this.UpdateAllViews(null, new TwoDimensionEventArgs(TwoDimensionMessageID.CancelSelect));
        }

        // 初始数据
        public IEnumerable<DotDataItem> AllItems
        {
            get { return _items; }
        }

        private void OnItemsChanged()
        {
            // The flag is true only while the parameterless update runs, so a view's Update() can
            // tell a data change from other refreshes.
            IsItemsChanged = true;
            UpdateAllViews();
            IsItemsChanged = false;
        }

        #region 海量数据

        private void CheckLargeAmountItems()
        {
            int itemCounts = _items.Count;
            if (itemCounts > 0)
            {
                if (itemCounts > MAX_ITEM_COUNT)
                {
                    // The default window is the last MAX_ITEM_COUNT points: with 12000 items it
                    // starts at 7000 and holds 5000; with 300 items it starts at 0 and holds all
                    // 300.
                    SubItemIndex = (itemCounts - MAX_ITEM_COUNT);
                    SubItemCount = MAX_ITEM_COUNT;
                }
                else
                {
                    SubItemIndex = 0;
                    SubItemCount = itemCounts;
                }
                // Any non-empty data set shows the choose bar, even when every point fits in one
                // window.
                NeedShowSubItemsChooseBar = true;
            }
            else
            {
                SubItemIndex = 0;
                SubItemCount = 0;
                NeedShowSubItemsChooseBar = false;
            }
        }

        #endregion

        // 子数据
        public IEnumerable<DotDataItem> Items
        {
            get { return _subItems; }
        }

        // 数据变动的标志
        public bool IsItemsChanged { get; private set; }

        // 点数
        public int TotalItemCount { get { return _items.Count; } }

        // 是否需要显示控制条
        public bool NeedShowSubItemsChooseBar { get; set; }

        // 使用的数据起点
        public int SubItemIndex { get; set; }

        // 使用的数据数目
        public int SubItemCount { get; set; }

        // 最小刻度间距
        public int MinMarkDiff
        {
            get { return 1; }
        }

        // 最大刻度间距
        public int MaxMarkDiff
        {
            get { return MAX_ITEM_COUNT; }
        }

        /// <summary>
        /// Precondition: indexBegin + subItemCount must not exceed TotalItemCount, or List.CopyTo
        /// throws. The window is a fresh array, but its elements are the same DotDataItem objects
        /// as in AllItems.
        /// </summary>
        public void SetSubItems(int indexBegin, int subItemCount)
        {
            if (subItemCount == 0)
            {
                _subItems = new DotDataItem[0];
            }
            else
            {
                _subItems = new DotDataItem[subItemCount];
                _items.CopyTo(indexBegin, _subItems, 0, subItemCount);
            }
            ResetSubItemsSelectState();
            OnItemsChanged();
        }

        public string HorIndicator
        {
            get { return _horIndicator; }
            set
            {
                // Views are notified only when the name actually changes; the string comparison is
                // by value.
                if (_horIndicator != value)
                {
                    _horIndicator = value;
                    this.UpdateAllViews(this, new TwoDimensionEventArgs(TwoDimensionMessageID.ChangeHorIndicator));
                }
            }
        }

        public string VerIndicator
        {
            get { return _verIndicator; }
            set
            {
                if (_verIndicator != value)
                {
                    _verIndicator = value;
                    this.UpdateAllViews(this, new TwoDimensionEventArgs(TwoDimensionMessageID.ChangeVerIndicator));
                }
            }
        }

        public void SelectKeywords()
        {
            // The same list is passed to both calls. The area is then reset to None to mark that
            // the selection came from points, not a quadrant.
            IEnumerable<DotDataItem> selectedItems = GetSelectedKeywords();
            SelectedKeywordsManager.Manager.SetSelectedKeywords(selectedItems);
            SelectedKeywordsManager.Manager.GenerateSuggestion(selectedItems);

            SelectedKeywordsManager.Manager.SelectedPartitionArea = PartitionAreas.None;
        }

        /// <summary>
        /// 选择象限数据，生成优化建议
        /// </summary>
        /// <param name="area"></param>
        public void SelectPartitionArea(PartitionAreas area)
        {
            SelectedKeywordsManager.Manager.SetSelectedKeywords(GetSelectedKeywords());
            SelectedKeywordsManager.Manager.GenerateSuggestion(area);

            SelectedKeywordsManager.Manager.SelectedPartitionArea = area;
        }

        /// <summary>
        /// Returns a new list on each call, drawn only from the current window.
        /// </summary>
        public IEnumerable<DotDataItem> GetSelectedKeywords()
        {
            List<DotDataItem> items = new List<DotDataItem>();
            foreach (DotDataItem item in _subItems)
            {
                if (item.IsSelected)
                {
                    items.Add(item);
                }
            }
            return items;
        }
    }

}

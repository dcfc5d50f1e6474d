/*
 * Shows, for copying, a two-level list of static trades (categories and their sub-trades) taken
 * from ad groups, in a virtual-mode grid where each category can be expanded or collapsed. The
 * flat list dataCollection holds each top-level trade followed by its children, and tradeExpanded
 * marks each top-level trade as collapsed (0) or expanded (1). A grid row index is turned into a
 * list item by walking dataCollection and counting only top-level rows and children of expanded
 * parents. Append, remove and set calls work out a set of trade IDs, SetDataCollection(List<long>)
 * rebuilds the list from BeidouTradeEngine, and InternalSetData then rebuilds the expansion map
 * before the row count. The parents list keeps the ad groups whose trades are shown, and
 * GetDataCollection maps rows back through it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Manager;

namespace GarveRel.Beidou.Design.EditTool.CopyTool
{
    public class CopyToolTradeGridView : CopyToolGridViewBase
    {
        #region internal value
        /// <summary>
        /// Columns currently placed in the grid, indexed like DataGridView column indexes;
        /// FillGridViewCell reads each column's Name from here, so it must match GridView.Columns.
        /// </summary>
        public DataGridViewColumn[] rtColumns;
        /// <summary>
        /// Row order of the grid: each top-level trade is directly followed by its sub-trades, as
        /// SetDataCollection(List&lt;long&gt;) builds it.
        /// </summary>
        private List<BeidouStaticTrade> dataCollection = new List<BeidouStaticTrade>();
        /// <summary>
        /// Ad groups whose trades feed the grid; GetDataCollection searches only their trades, and
        /// RemoveDataCollection keeps a trade that a group still listed here also targets.
        /// </summary>
        private List<SEMObjectBase> parents = new List<SEMObjectBase>();
        /// <summary>
        /// Key is a top-level trade ID, value 0 for collapsed and 1 for expanded; after
        /// InitTradeExpand it holds only IDs of top-level rows in dataCollection.
        /// </summary>
        public Dictionary<long, int> tradeExpanded;
        #endregion

        #region contructor
        /// <summary>
        /// InitTradeControl creates tradeExpanded and the columns before InitData sets the row
        /// count; dataCollection is empty at this point, so the grid starts with no rows.
        /// </summary>
        public CopyToolTradeGridView()
            : base()
        {
            InitializeComponent();
            InitTradeControl();
            InitData();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Counts visible rows with the same rule GetTrade uses: every top-level trade, plus each
        /// sub-trade whose parent is marked 1. Example: A expanded with a1 and a2, B collapsed with
        /// b1 gives 4 rows (A, a1, a2, B).
        /// </summary>
        public int getRowCount()
        {
            int rowCount = 0;
            for (int i = 0; i < dataCollection.Count; i++)
            {
                if (dataCollection[i].ParentID == null)
                {
                    rowCount++;
                }
                else
                {
                    long parentID = (long)dataCollection[i].ParentID;
                    int expanded;
                    // A sub-trade whose parent has no entry in the map counts as hidden.
                    if (tradeExpanded.TryGetValue(parentID, out expanded))
                    {
                        if (expanded == 1)
                        {
                            rowCount++;
                        }
                    }
                }
            }
            return rowCount;
        }

        #region tradeExpanded
        /// <summary>
        /// Sets one category's state, adding the key when it is absent instead of failing as the
        /// indexer or Add alone would.
        /// </summary>
        private void setSingleTradeExpand(long ID, int expand)
        {
            if (tradeExpanded.ContainsKey(ID))
            {
                tradeExpanded[ID] = expand;
            }
            else
            {
                tradeExpanded.Add(ID, expand);
            }
        }

        /// <summary>
        /// Rebuilds the map so it holds exactly the current top-level trades: a category already
        /// present keeps its state, a new one starts collapsed (0), and entries for categories no
        /// longer listed are dropped. Add throws on a repeated top-level ID;
        /// SetDataCollection(List&lt;long&gt;) adds each parent once because it iterates dictionary
        /// keys.
        /// </summary>
        private void InitTradeExpand()
        {
            Dictionary<long, int> expandedDic = new Dictionary<long, int>();
            for (int i = 0; i < dataCollection.Count; i++)
            {
                int expanded;
                if (dataCollection[i].ParentID == null)
                {
                    if (tradeExpanded.TryGetValue(dataCollection[i].ID, out expanded))
                    {
                        expandedDic.Add(dataCollection[i].ID, expanded);
                    }
                    else
                    {
                        expandedDic.Add(dataCollection[i].ID, 0);
                    }
                }
            }
            tradeExpanded = expandedDic;
        }
        #endregion

        /// <summary>
        /// The map must be rebuilt before RowCount is set, because getRowCount and the cell
        /// callbacks read it. When rows exist but none is selected, the first row is selected.
        /// </summary>
        private void InternalSetData()
        {
            InitTradeExpand();
            GridView.RowCount = getRowCount();

            if (0 < GridView.RowCount && 0 == GridView.SelectedRows.Count)
            {
                GridView.ClearSelection();
                GridView.Rows[0].Selected = true;
            }
            GridView.Refresh();
        }

        /// <summary>
        /// Rebuilds dataCollection from the engine's static trades whose ID is in tradeIDs. A
        /// selected sub-trade creates its parent's key even when the parent ID was not requested,
        /// so the parent row always appears above its children. Row order follows the dictionary's
        /// enumeration of parents, and within a parent the engine list order. A parent ID that
        /// StaticTradeDict lacks makes the lookup throw.
        /// </summary>
        private void SetDataCollection(List<long> tradeIDs)
        {
            dataCollection.Clear();

            Dictionary<long, List<long>> subTradeIdsByParent = new Dictionary<long, List<long>>();
            foreach (BeidouStaticTrade staticTrade in BeidouTradeEngine.Instance.StaticTradeList)
            {
                if (tradeIDs.Contains(staticTrade.ID))
                {
                    // A top-level trade whose key was already created by one of its children is
                    // not added again.
                    if (staticTrade.ParentID == null && !subTradeIdsByParent.ContainsKey(staticTrade.ID))
                    {
                        subTradeIdsByParent.Add(staticTrade.ID, new List<long>());
                    }
                    else if (staticTrade.ParentID != null)
                    {
                        if (!subTradeIdsByParent.ContainsKey((long)staticTrade.ParentID))
                        {
                            subTradeIdsByParent.Add((long)staticTrade.ParentID, new List<long>());
                        }
                        subTradeIdsByParent[(long)staticTrade.ParentID].Add(staticTrade.ID);
                    }
                }
            }

            foreach (KeyValuePair<long, List<long>> parentEntry in subTradeIdsByParent)
            {
                dataCollection.Add(BeidouTradeEngine.Instance.StaticTradeDict[parentEntry.Key]);
                foreach (long id in parentEntry.Value)
                {
                    dataCollection.Add(BeidouTradeEngine.Instance.StaticTradeDict[id]);
                }
            }

            InternalSetData();
        }

        /// <summary>
        /// Merges the IDs already shown with the non-New trades of one Custom-targeted ad group, or
        /// of every Custom-targeted group under a campaign. Groups with another target range type
        /// are ignored and not recorded in parents; a Custom group is recorded even when it has no
        /// trades. Union already removes duplicates.
        /// </summary>
        public override void AppendDataCollection(SEMObjectBase parent)
        {
            List<long> parentTrades = dataCollection.Select(x => x.ID).ToList();
            List<long> tradeIDs = new List<long>();

            var campaign = parent as BeidouCampaign;
            if (campaign == null)
            {
                var group = parent as BeidouAdGroup;
                if (group.TargetRangeType == AdgroupTargetRangeType.Custom)
                {
                    if (!parents.Contains(group))
                    {
                        parents.Add(group);
                    }

                    if (group == null || group.AdgroupTrade.Count == 0)
                    {
                        return;
                    }
                    tradeIDs = GetTrades(group);
                }
                else
                {
                    return;
                }
                SetDataCollection(parentTrades.Union(tradeIDs).Distinct().ToList());
            }
            else
            {
                foreach (SEMObjectBase obj in campaign.Children)
                {
                    var group = obj as BeidouAdGroup;
                    if (group.TargetRangeType == AdgroupTargetRangeType.Custom)
                    {
                        if (!parents.Contains(group))
                        {
                            parents.Add(group);
                        }

                        if (group == null || group.AdgroupTrade.Count == 0)
                        {
                            continue;
                        }
                        tradeIDs.AddRange(GetTrades(group));
                    }
                }

                // No new trades from any child group leaves the grid unchanged.
                if (tradeIDs.Count == 0)
                {
                    return;
                }
                SetDataCollection(parentTrades.Union(tradeIDs).Distinct().ToList());
            }
        }

        /// <summary>
        /// Takes the non-New trade IDs of the given group, or of each Custom group under a
        /// campaign, out of the shown IDs, unless a group still in parents targets the same trade.
        /// Any category then left without a sub-trade is also dropped. Example: category 1 has
        /// engine children 5 and 6; with rows {1, 5}, removing 5 leaves {1}, and 1 is removed too
        /// since it has children but none remain.
        /// </summary>
        public override void RemoveDataCollection(SEMObjectBase parent)
        {
            List<long> parentTrades = dataCollection.Select(x => x.ID).ToList();
            List<long> tradeIDs = new List<long>();

            var campaign = parent as BeidouCampaign;
            if (campaign == null)
            {
                var group = parent as BeidouAdGroup;
                if (group.TargetRangeType == AdgroupTargetRangeType.Custom)
                {
                    if (parents.Contains(group))
                    {
                        parents.Remove(group);
                    }

                    if (group == null || group.AdgroupTrade.Count == 0)
                    {
                        return;
                    }
                    tradeIDs = group.AdgroupTrade.Where(x => x.LocalStatus != SEMObjectStatus.New).Select(x => x.TradeID).ToList();
                }
            }
            else
            {

                foreach (SEMObjectBase obj in campaign.Children)
                {
                    var group = obj as BeidouAdGroup;
                    if (group.TargetRangeType == AdgroupTargetRangeType.Custom)
                    {
                        if (parents.Contains(group))
                        {
                            parents.Remove(group);
                        }

                        if (group == null || group.AdgroupTrade.Count == 0)
                        {
                            continue;
                        }
                        tradeIDs.AddRange(group.AdgroupTrade.Where(x => x.LocalStatus != SEMObjectStatus.New).Select(x => x.TradeID).ToList());
                    }
                }
                if (tradeIDs.Count == 0)
                {
                    return;
                }
            }

            // The group was already taken out of parents above, so only the remaining groups can
            // keep a trade.
            List<long> groupTrades = new List<long>();
            foreach (var remainingGroup in parents)
            {
                groupTrades.AddRange(((BeidouAdGroup)remainingGroup).AdgroupTrade.Where(x => x.LocalStatus != SEMObjectStatus.New).Select(x => x.TradeID).ToList());
            }
            foreach (long id in tradeIDs.Distinct())
            {
                if (parentTrades.Contains(id) && !groupTrades.Contains(id))
                {
                    parentTrades.Remove(id);
                }
            }

            // Collected first and removed after the loop, since parentTrades is being enumerated
            // here.
            List<long> toRemoveIds = new List<long>();
            foreach (var id in parentTrades)
            {
                if (BeidouTradeEngine.Instance.StaticTradeDict.ContainsKey(id))
                {
                    BeidouStaticTrade staticInt = BeidouTradeEngine.Instance.StaticTradeDict[id];
                    int childSum = BeidouTradeEngine.Instance.StaticTradeList.Count(x => x.ParentID == staticInt.ID);
                    // A category with no children in the engine stays; one with children stays
                    // only while at least one child is still in the list.
                    if (childSum > 0 && !parentTrades.Exists(x => BeidouTradeEngine.Instance.StaticTradeDict[x].ParentID == staticInt.ID))
                    {
                        toRemoveIds.Add(id);
                    }
                }
            }
            parentTrades.RemoveAll(x => toRemoveIds.Contains(x));

            SetDataCollection(parentTrades);

            // Once categories were dropped, a group no longer owning any returned trade object is
            // removed from parents, and AfterDeleted is raised only if at least one group was
            // removed.
            if (toRemoveIds.Count > 0)
            {
                List<long> removeUnitIds = GetDataCollection().Select(x => x.ParentID).ToList();
                List<SEMObjectBase> toRemovObject = new List<SEMObjectBase>();
                foreach (SEMObjectBase obj in parents)
                {
                    if (!removeUnitIds.Contains(obj.ID))
                    {
                        toRemovObject.Add(obj);
                    }
                }
                foreach (SEMObjectBase obj in toRemovObject)
                {
                    parents.Remove(obj);
                }
                if (AfterDeleted != null)
                {
                    if (toRemovObject.Count > 0)
                    {
                        AfterDeleted();
                    }
                }
            }
        }

        /// <summary>
        /// Removes the selected rows. A selected category takes all its sub-trades with it; a
        /// selected sub-trade also takes its category when no sibling is left outside the delete
        /// set. Example: category P with c1 and c2 both selected removes c1, c2 and P; selecting c1
        /// alone keeps P and c2.
        /// </summary>
        protected override void DeleteSelectData()
        {
            List<BeidouStaticTrade> deleteData = new List<BeidouStaticTrade>();
            foreach (DataGridViewRow Row in GridView.SelectedRows)
            {
                // Row indexes count only visible rows, so GetTrade is needed to map them to list
                // items when categories are collapsed.
                BeidouStaticTrade trade = GetTrade(Row.Index);
                if (trade == null || deleteData.Contains(trade))
                {
                    continue;
                }
                if (trade.ParentID == null)
                {
                    deleteData.Add(trade);
                    var subTrades = dataCollection.Where(x => x.ParentID == trade.ID && !deleteData.Contains(x)).ToList();
                    deleteData.AddRange(subTrades);
                }
                else
                {
                    deleteData.Add(trade);
                    var remainingSubTrades = dataCollection.Where(x => x.ParentID == trade.ParentID && !deleteData.Contains(x)).ToList();
                    if (remainingSubTrades.Count == 0 && !deleteData.Contains(trade.ParentTrade))
                    {
                        deleteData.Add(trade.ParentTrade);
                    }
                }
            }

            foreach (BeidouStaticTrade trade in deleteData)
            {
                dataCollection.Remove(trade);
            }

            // The grid is recounted before GetDataCollection reads the new list, then groups that
            // no longer own any shown trade are dropped from parents; unlike RemoveDataCollection,
            // no AfterDeleted is raised here.
            InternalSetData();

            List<long> parentIds = GetDataCollection().Select(x => x.ParentID).ToList();
            List<SEMObjectBase> toRemovObject = new List<SEMObjectBase>();
            foreach (SEMObjectBase obj in parents)
            {
                if (!parentIds.Contains(obj.ID))
                {
                    toRemovObject.Add(obj);
                }
            }
            foreach (SEMObjectBase obj in toRemovObject)
            {
                parents.Remove(obj);
            }
        }

        /// <summary>
        /// Replaces the whole content. New objects are filtered out, duplicates collapsed with
        /// BeidouSemComparer, and for each object the sub-trades in its ad group whose
        /// ParentCategoryID equals its TradeID are added. Rows are rebuilt from the distinct
        /// TradeIDs. Every element must be a BeidouTrade, or the Cast throws. The expansion state
        /// of categories that stay is kept.
        /// </summary>
        public override void SetDataCollection(List<SEMObjectBase> col)
        {
            col = col.Where(x => x.LocalStatus != SEMObjectStatus.New).ToList();

            //筛选相关联的否定资料
            List<SEMObjectBase> subTrades = new List<SEMObjectBase>();
            BeidouAdGroup parent = null;
            if (col.Count() > 1)
            {
                //剔除重复行业包
                col = col.Distinct(new BeidouSemComparer(SEMObjectDetailType.BeidouTrade)).ToList();
            }
            foreach (SEMObjectBase trade in col)
            {
                if ((parent = trade.Parent as BeidouAdGroup) != null)
                {
                    if (trade.LocalStatus == SEMObjectStatus.New)
                    {
                        subTrades.AddRange(parent.AdgroupTrade.Where(j => j.ParentCategoryID == ((BeidouTrade)trade).TradeID).Cast<SEMObjectBase>());
                    }
                    else
                    {
                        subTrades.AddRange(parent.AdgroupTrade.Where(j => j.ParentCategoryID == ((BeidouTrade)trade).TradeID && j.LocalStatus != SEMObjectStatus.New).Cast<SEMObjectBase>());
                    }
                }
            }
            col = col.Union(subTrades).ToList();

            SetDataCollection(col.Cast<BeidouTrade>().Select(x => x.TradeID).Distinct().ToList());

            // Set after the rows are rebuilt, replacing rather than merging the earlier groups; a
            // null Parent is kept as an entry.
            parents = col.Select(x => x.Parent).Distinct().ToList();
        }

        /// <summary>
        /// Maps each row back, in row order, to the first non-New BeidouTrade with the same TradeID
        /// among the groups in parents. When two groups target one trade, only the object from the
        /// group listed first is returned.
        /// </summary>
        public override List<SEMObjectBase> GetDataCollection()
        {
            List<BeidouTrade> allSelect = new List<BeidouTrade>();
            foreach (SEMObjectBase parent in parents)
            {
                var group = parent as BeidouAdGroup;
                if (group != null)
                {
                    allSelect.AddRange(group.AdgroupTrade.Where(x => x.LocalStatus != SEMObjectStatus.New));
                }
            }

            List<SEMObjectBase> result = new List<SEMObjectBase>();
            foreach (BeidouStaticTrade trade in dataCollection)
            {
                // A row that no group in parents targets, such as a category row added only to
                // hold its sub-trades, has no targeting object and is skipped.
                BeidouTrade match = allSelect.FirstOrDefault(x => x.TradeID == trade.ID);
                if (match != null)
                {
                    result.Add(match);
                }
            }
            return result;
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Returns a group's non-New trade IDs with top-level trades first, then each top-level
        /// trade's sub-trades in that order. Example: T1, T2 and a child c of T1 give [T1, T2, c].
        /// A sub-trade whose parent category is not among the group's top-level trades is left out,
        /// and a non-group input gives an empty list.
        /// </summary>
        private List<long> GetTrades(SEMObjectBase parent)
        {
            List<long> tradeIDs = new List<long>();
            var adGroup = parent as BeidouAdGroup;
            if (adGroup == null)
            {
                return tradeIDs;
            }

            var trades = adGroup.AdgroupTrade.Where(x => x.LocalStatus != SEMObjectStatus.New).ToList();
            var orderedTrades = new List<BeidouTrade>();
            orderedTrades.AddRange(trades.Where(x => x.ParentCategoryID == null));

            //查询相关联的否定资料
            foreach (var topTrade in trades.Where(x => x.ParentCategoryID == null))
            {
                if (topTrade.LocalStatus == SEMObjectStatus.New)
                {
                    orderedTrades.AddRange(trades.Where(j => j.ParentCategoryID == topTrade.TradeID));
                }
                else
                {
                    orderedTrades.AddRange(trades.Where(j => j.ParentCategoryID == topTrade.TradeID && j.LocalStatus != SEMObjectStatus.New));
                }
            }

            return orderedTrades.Select(x => x.TradeID).ToList();
        }

        #endregion

        #region gridview init
        /// <summary>
        /// The map is created here so later row counts never see null; the click handler drives
        /// expand and collapse.
        /// </summary>
        private void InitTradeControl()
        {
            tradeExpanded = new Dictionary<long, int>();
            CreateGridviewColumns(BuildColumns().ToArray());
            SetTitle("请确认要复制的行业");

            GridView.ScrollBars = ScrollBars.Vertical;
            HideColumnHeader();

            GridView.CellContentClick += GridView_CellContentClick;
        }

        /// <summary>
        /// Supplies cell values only while the grid is in virtual mode.
        /// </summary>
        void dataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (GridView.VirtualMode)
            {
                FillGridViewCell(e);
            }
        }
        /// <summary>
        /// A null or empty array leaves the existing grid columns in place but clears rtColumns, so
        /// FillGridViewCell then fills nothing.
        /// </summary>
        protected virtual void CreateGridviewColumns(DataGridViewColumn[] gridColumns)
        {
            rtColumns = null;
            if (gridColumns == null || 0 >= gridColumns.Length)
            {
                return;
            }

            GridView.Columns.Clear();
            GridView.Columns.AddRange(gridColumns);
            rtColumns = gridColumns;
        }

        private void HideColumnHeader()
        {
            GridView.ColumnHeadersVisible = false;
        }

        /// <summary>
        /// An empty list gives zero rows; otherwise the count follows the expansion rule.
        /// </summary>
        private void InitData()
        {
            if (null == dataCollection || 0 == dataCollection.Count)
            {
                GridView.RowCount = 0;
            }
            else
            {
                GridView.RowCount = getRowCount();
            }
            // Keeps the cell count equal to the columns added by CreateGridviewColumns.
            GridView.ColumnCount = GridView.Columns.Count;
            GridView.Refresh();
        }

        /// <summary>
        /// Column 0 is the expand/collapse image, matched by the ColumnIndex == 0 check in
        /// GridView_CellContentClick; the name column fills the rest of the width.
        /// </summary>
        protected override List<DataGridViewColumn> BuildColumns()
        {
            DataGridViewColumn[] defaultColums = new DataGridViewColumn[]
            {
                new DataGridViewImageColumn
                {
                    Name = "iconColumn",
                    SortMode = DataGridViewColumnSortMode.Automatic,
                    Width = 30,
                    Resizable = DataGridViewTriState.False,
                    DefaultCellStyle = {NullValue = null},
                    ToolTipText = "展开/折叠",
                    Frozen = true,
                },
                new DataGridViewTextBoxColumn
                {
                    Name = "nameColumn",
                    SortMode = DataGridViewColumnSortMode.Automatic,
                    Width = 300,
                    Resizable = DataGridViewTriState.True,
                    ReadOnly = true,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                },
            };

            // Set here as well as in CreateGridviewColumns, so rtColumns matches even before the
            // columns are added.
            rtColumns = defaultColums;
            return defaultColums.ToList();
        }

        /// <summary>
        /// Walks the list with the getRowCount rule; the counter starts at -1 so the first visible
        /// item is row 0. Example: A expanded with a1, B collapsed with b1 gives rows 0 A, 1 a1, 2
        /// B, so row 2 returns B and b1 is never returned. A row past the last visible item gives
        /// null.
        /// </summary>
        private BeidouStaticTrade GetTrade(int rowIndex)
        {
            int visibleIndex = -1;
            for (int i = 0; i < dataCollection.Count; i++)
            {
                int expanded;
                if (dataCollection[i].ParentID == null)
                {
                    visibleIndex++;
                }
                else if (tradeExpanded.TryGetValue((long)(dataCollection[i].ParentID), out expanded) && expanded == 1)
                {
                    visibleIndex++;
                }
                if (visibleIndex == rowIndex)
                {
                    return dataCollection[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Fills one virtual cell. The name cell shows the trade's Name and stores the trade in the
        /// row's Tag. The icon cell shows the expand image for a collapsed category and the
        /// collapse image for an expanded one; a sub-trade gets no value, which the column shows as
        /// blank through NullValue = null.
        /// </summary>
        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            string curColumnName = null;
            if (dataCollection == null || dataCollection.Count == 0)
            {
                return;
            }
            BeidouStaticTrade itemTrade = null;
            // The assignments inside this check set itemTrade and curColumnName, which are used
            // only once every test has passed.
            if (rtColumns == null || e.ColumnIndex < 0 || e.ColumnIndex >= rtColumns.Length || e.RowIndex >= dataCollection.Count || e.RowIndex < 0 || null == (itemTrade = GetTrade(e.RowIndex)) || string.IsNullOrEmpty(curColumnName = rtColumns[e.ColumnIndex].Name))
            {
                LogUtil.Info("FillGridViewCell(DataGridViewCellValueEventArgs e) argument error");
                return;
            }

            try
            {
                if (curColumnName.Equals("nameColumn"))
                {
                    GridView.Rows[e.RowIndex].Tag = itemTrade;
                    e.Value = itemTrade.Name;
                }

                if (curColumnName.Equals("iconColumn"))
                {
                    int expanded;
                    if (itemTrade.ParentID == null && tradeExpanded.TryGetValue(itemTrade.ID, out expanded))
                    {
                        if (expanded == 0)
                        {
                            e.Value = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.TreeNodeExpand];
                        }
                        if (expanded == 1)
                        {
                            e.Value = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.TreeNodeCollapse];
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure while filling a cell is logged and the cell is left empty, so
                // painting goes on.
                LogUtil.Fatal(ex.ToString());
            }
        }

        /// <summary>
        /// A click in the image column flips a category between 0 and 1; clicks on sub-trade rows
        /// or other columns change nothing.
        /// </summary>
        private void GridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dataCollection != null && 0 <= e.RowIndex && e.RowIndex < getRowCount() && e.ColumnIndex == 0)
            {
                BeidouStaticTrade trade = GetTrade(e.RowIndex);
                int expanded;
                if (trade.ParentID == null && tradeExpanded.TryGetValue((long)(trade.ID), out expanded))
                {
                    if (expanded == 0)
                    {
                        tradeExpanded[trade.ID] = 1;
                    }
                    else
                    {
                        tradeExpanded[trade.ID] = 0;
                    }

                    // Recounting is required because expanding or collapsing shifts every row
                    // below, and the refresh makes the grid ask for the cells again.
                    GridView.RowCount = getRowCount();
                    GridView.Refresh();
                }
            }
        }
        #endregion

        #region [窗口设计器生成的代码]
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer container only on an explicit dispose, then lets the base class
            // release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
        #endregion
    }
}

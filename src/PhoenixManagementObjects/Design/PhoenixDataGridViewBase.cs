/*
 * Builds and fills the columns of a virtual-mode grid for Phoenix campaign objects: status image
 * columns, parent campaign and ad group name columns, and performance statistic columns.
 * Column-building methods create the columns and also keep references to them in fields.
 * CultureChangedHandler later uses those fields to re-localize the header, tooltip and Tag text
 * without rebuilding the grid. FillGridViewCell and the per-cell helpers read the row's object
 * from SEMObjectCollection, which LoadCollection replaces with a fresh chunked collection. The
 * grid registers with the culture singleton in every constructor and unregisters in Dispose.
 */
#region

using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects.Design.Performance;
using GarveRel.SEMObjectManagement;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared.CultureChanger;
using EditorControlLib;
using GarveRel.Search.Presentation;

#endregion

namespace GarveRel.PhoenixManagementObjects.Design
{
    /// <summary>
    /// Subclasses call the Append and Get column methods to put columns into gridColumns. They call
    /// the cell helpers from their own value handlers, and override GetCampaignDevice and
    /// OnCheckShowPerformance where the behaviour differs.
    /// </summary>
    public class PhoenixDataGridViewBase: SEMObjectGenericGridViewBase
    {
        #region const define

        //推广计划设备
        private const string COLUMN_CAMPAIGN_DEVICE = "CampaignDevice";

        //性能无效显示值
        protected const string InvalidPerformanceDisplayValue = "-";

        /// <summary>
        /// Background of even-numbered rows in the statistic columns; FillGridViewCell swaps it
        /// with the pink color row by row.
        /// </summary>
        private static Color STATISTIC_REPORT_WIGHT_COLOR = Color.FromArgb(255, 255, 255);
        private static Color STATISTIC_REPORT_PINK_COLOR = Color.FromArgb(251, 241, 240);

        #endregion

        #region inner field defines

        //性能列
        private DataGridViewColumn[] performanceColumns;
        //必有列
        private DataGridViewColumn[] requiredColumns;

        /// <summary>
        /// Maps each column to its column type so UpdateColumnsText can refresh all their texts in
        /// one pass; subclasses fill it.
        /// </summary>
        protected Dictionary<DataGridViewColumn, ObjectColumnType> ColumnTypeDict { get { return _columnTypeDict; } }
        private Dictionary<DataGridViewColumn, ObjectColumnType> _columnTypeDict = new Dictionary<DataGridViewColumn, ObjectColumnType>();

        /// <summary>
        /// Collects the columns produced by the Append methods, in the order those methods are
        /// called.
        /// </summary>
        protected List<DataGridViewColumn> gridColumns = new List<DataGridViewColumn>();

        /// <summary>
        /// These references exist so CultureChangedHandler can re-localize the columns; a null
        /// reference is skipped there.
        /// </summary>
        protected DataGridViewColumn commonCampaignColumn;
        protected DataGridViewColumn commonAdGroupColumn;
        protected DataGridViewColumn commonAdGroupStatusColumn;

        /// <summary>
        /// Captured in each constructor and later passed to SEMObjectDesignUtils.SetRowStyle as the
        /// style that rows fall back to.
        /// </summary>
        protected DataGridViewCellStyle defaultCellStyle;

        #endregion

        #region override methods in base
        /// <summary>
        /// Each constructor that runs its own body subscribes once to culture changes; the
        /// two-argument constructor chains through the three-argument one, so it does not subscribe
        /// twice.
        /// </summary>
        public PhoenixDataGridViewBase()
        {
            //获取默认样式
            defaultCellStyle = GridView.DefaultCellStyle;

            //注册监听事件
            SubscribeCultureChangedEvent();
        }

        public PhoenixDataGridViewBase(QuickEditorSourceObject sourceObject, SEMObjectDetailType detailType, List<FilterElement> defaultFilterElements)
            : base(sourceObject, detailType, defaultFilterElements)
        {
            //获取默认样式
            defaultCellStyle = GridView.DefaultCellStyle;

            //注册监听事件
            SubscribeCultureChangedEvent();
        }

        /// <summary>
        /// Passing null for the default filter elements lets the chained constructor handle both
        /// the base setup and the culture subscription.
        /// </summary>
        public PhoenixDataGridViewBase(QuickEditorSourceObject sourceObject, SEMObjectDetailType detailType)
            : this(sourceObject, detailType, null)
        {
        }

        public PhoenixDataGridViewBase(SEMObjectDetailType detailType, List<FilterElement> defaultFilterElements, SEMObjectBase parent, string filter)
            : base(detailType, defaultFilterElements, parent, filter)
        {
            defaultCellStyle = GridView.DefaultCellStyle;

            //注册监听事件
            SubscribeCultureChangedEvent();
        }

        /// <summary>
        /// The finalizer only removes the handler from the culture singleton; it does not touch
        /// managed columns.
        /// </summary>
        ~PhoenixDataGridViewBase()
        {
            UnsubscribeCultureChangedEvent();
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribing on explicit disposal stops the culture singleton from calling back
            // into a grid whose controls are being torn down.
            if (disposing)
            {
                UnsubscribeCultureChangedEvent();
            }
            base.Dispose(disposing);
        }

        private void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= CultureChangedHandler;
        }

        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += CultureChangedHandler;
        }

        /// <summary>
        /// Re-applies localized strings to columns that are already built. The fixed array indexes
        /// depend on the order that GetRequiredColumn and GetPerformanceColumn build their arrays
        /// in, so the two must be changed together.
        /// </summary>
        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            // 更新列信息
            if (requiredColumns != null)
            {
                DataGridViewColumn col;
                // Index 0 is the local status image column and index 1 the local state column, as
                // GetRequiredColumn builds them; their header text is empty, so only the tooltip
                // needs refreshing.
                col = requiredColumns[0];
                col.ToolTipText = SR.Ad_Column_LocalStatus;

                col = requiredColumns[1];
                col.ToolTipText = SR.Ad_Column_LocalState;
            }

            if (performanceColumns != null)
            {
                DataGridViewColumn col;
                col = performanceColumns[0];
                // Tag is set to the same localized text as the header, matching what
                // GetPerformanceColumn assigns at build time.
                col.Tag = SR.Performance_Column_Cost;
                col.ToolTipText = col.HeaderText = SR.Performance_Column_Cost;

                col = performanceColumns[1];
                col.Tag = SR.Performance_Column_AvgCPC;
                col.ToolTipText = col.HeaderText = SR.Performance_Column_AvgCPC;

                col = performanceColumns[2];
                col.Tag = SR.Performance_Column_Clicks;
                col.ToolTipText = col.HeaderText = SR.Performance_Column_Clicks;

                col = performanceColumns[3];
                col.Tag = SR.Performance_Column_Impressions;
                col.ToolTipText = col.HeaderText = SR.Performance_Column_Impressions;

                col = performanceColumns[4];
                col.Tag = SR.Performance_Column_CTR;
                col.ToolTipText = col.HeaderText = SR.Performance_Column_CTR;
                // This branch mirrors GetPerformanceColumn: for ad group performance the array has
                // six columns and AvgCPM is at index 5. Otherwise it has seven, with Conversion at
                // 5 and AvgCPM at 6.
                if (ObjectDetailType == SEMObjectDetailType.AdgroupPerformanceOfPhoenix)
                {
                    col = performanceColumns[5];
                    col.Tag = SR.Performance_Column_AvgCPM;
                    col.ToolTipText = col.HeaderText = SR.Performance_Column_AvgCPM;
                }
                else
                {
                    col = performanceColumns[5];
                    col.Tag = SR.Performance_Trans;
                    col.ToolTipText = col.HeaderText = SR.Performance_Trans;

                    col = performanceColumns[6];
                    col.Tag = SR.Performance_Column_AvgCPM;
                    col.ToolTipText = col.HeaderText = SR.Performance_Column_AvgCPM;
                }
            }

            if (commonCampaignColumn != null)
            {
                commonCampaignColumn.ToolTipText = commonCampaignColumn.HeaderText = SR.Campaign_Column_Name;
                commonCampaignColumn.Tag = SR.Filter_FieldObject_CampaignName;
            }

            if (commonAdGroupColumn != null)
            {
                commonAdGroupColumn.ToolTipText = commonAdGroupColumn.HeaderText = SR.AdGroup_Column_Name;
                commonAdGroupColumn.Tag = SR.Filter_FieldObject_AdGroupName;
            }

            if (commonAdGroupStatusColumn != null)
            {
                commonAdGroupStatusColumn.ToolTipText = commonAdGroupStatusColumn.HeaderText = SR.AdGroup_Column_Status;
                commonAdGroupStatusColumn.Tag = SR.Filter_FieldObject_AdGroupStatus;
            }
        }

        //添加性能列
        protected void AppentPerformanceColumns()
        {
            // Also sets performanceColumns as a side effect, which the visibility and
            // culture-refresh code depend on.
            gridColumns.AddRange(GetPerformanceColumn());
        }

        //添加广告组列
        protected void AppendParentAdGroupColumns()
        {
            //广告组名称列
            commonAdGroupColumn = GetCommonAdGroupColumn();
            gridColumns.Add(commonAdGroupColumn);
        }

        //添加计划列
        protected void AppendParentCampaignColumns()
        {
            //推广计划名称
            commonCampaignColumn = GetCommonCampaignColumn();
            gridColumns.Add(commonCampaignColumn);
        }

        //添加父类属性列
        protected virtual void AppendParentColumns()
        {
            AppendParentCampaignColumns();
            AppendParentAdGroupColumns();
        }

        //设置父类计划列(程序中调用)
        protected void UpdateParentCampaignColumnsVisible()
        {
            // The campaign name column is fixed-visible only when the parent is a campaign; a null
            // parent hides it.
            bool isChecked = (SEMObjectParent != null && SEMObjectParent.ObjectType == SEMObjectType.Campaign);
            SetColumnFixedVisible(PhoenixKeywordProperty.CampaignName.ToString(), isChecked);
        }

        //设置父类广告组列(程序中调用)
        protected void UpdateParentAdGroupColumnsVisible()
        {
            // The ad group name and status columns show when the parent is either a campaign or an
            // ad group, so they cover one more parent type than the campaign column does.
            bool isChecked = false;
            if (SEMObjectParent != null)
            {
                if (SEMObjectParent.ObjectType == SEMObjectType.Campaign ||
                        SEMObjectParent.ObjectType == SEMObjectType.AdGroup)
                {
                    isChecked = true;
                }
            }
            // Columns are looked up by name, so these names must match the names given in
            // GetCommonAdGroupColumn and by whoever creates the status column.
            SetColumnFixedVisible(PhoenixKeywordProperty.AdGroupName.ToString(), isChecked);
            SetColumnFixedVisible(PhoenixKeywordProperty.AdGroupStatus.ToString(), isChecked);
        }

        //根据性能显示方式更新性能列可视性
        private void UpdatePerformanceColumnsVisible()
        {
            //IF 性能存在时而修改其可视性
            if (performanceColumns != null)
            {
                // Every performance column follows the one global ShowPerformance switch; no
                // column is toggled on its own.
                bool isChecked = PerformanceBase.ShowPerformance;

                foreach (DataGridViewColumn performanceColumn in performanceColumns)
                {
                    SetColumnFixedVisible(performanceColumn.Name, isChecked);
                }
            }
        }

        protected override void UpdateColumnsVisible()
        {
            // Performance visibility is applied before the base pass runs, so the base logic sees
            // the performance columns already set.
            UpdatePerformanceColumnsVisible();
            base.UpdateColumnsVisible();
        }

        //列值处理
        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {

            // Stays null when the collection is missing, the row is past its end, or the slot is
            // empty; the background color is still set in those cases, but no value is.
            SEMObjectBase semObj = null;

            // 获取当前行对象
            if (SEMObjectCollection != null && e.RowIndex < SEMObjectCollection.Count && SEMObjectCollection[e.RowIndex] != null)
            {
                semObj = SEMObjectCollection[e.RowIndex];
            }

            // Only columns whose Name exactly matches a PhoenixPerformanceProperty member are
            // handled here; the match is case-sensitive and every other column is left untouched.
            if (Enum.IsDefined(typeof(PhoenixPerformanceProperty), GridView.Columns[e.ColumnIndex].Name))
            {

                PhoenixPerformanceProperty columnNamePerformance = (PhoenixPerformanceProperty)Enum.Parse(typeof(PhoenixPerformanceProperty), GridView.Columns[e.ColumnIndex].Name);
                // 设置背景颜色
                if (columnNamePerformance == PhoenixPerformanceProperty.Clicks ||
                    columnNamePerformance == PhoenixPerformanceProperty.Cost ||
                    columnNamePerformance == PhoenixPerformanceProperty.AvgCPC ||
                    columnNamePerformance == PhoenixPerformanceProperty.AvgCPM ||
                    columnNamePerformance == PhoenixPerformanceProperty.AvgPosition ||
                    columnNamePerformance == PhoenixPerformanceProperty.CTR ||
                    columnNamePerformance == PhoenixPerformanceProperty.Impressions ||
                    columnNamePerformance == PhoenixPerformanceProperty.Conversion)
                {
                    // Alternates by row index: row 3 gives 3 % 2 = 1 and gets the pink color,
                    // while row 4 gets the other color, striping the statistic columns.
                    if (1 == e.RowIndex % 2)
                    {
                        dataGridView[e.ColumnIndex, e.RowIndex].Style.BackColor = STATISTIC_REPORT_PINK_COLOR;
                    }
                    else
                    {
                        dataGridView[e.ColumnIndex, e.RowIndex].Style.BackColor = STATISTIC_REPORT_WIGHT_COLOR;
                    }
                }
                if (semObj != null && semObj.Performance != null)
                {
                    var perfPhoenixBase = semObj.Performance;
                    if (perfPhoenixBase != null)
                    {
                        switch (columnNamePerformance)
                        {
                            //点击
                            case PhoenixPerformanceProperty.Clicks:
                                // Clicks, Cost and AvgCPC are shown as formatted values as they
                                // are. The remaining metrics go through GetDisplayValue, which can
                                // mask them while performance data is incomplete.
                                e.Value = PhoenixObjectUtils.GetValue(perfPhoenixBase.Clicks);
                                break;
                            //花费
                            case PhoenixPerformanceProperty.Cost:
                                e.Value = PhoenixObjectUtils.GetValue(perfPhoenixBase.Cost);
                                break;
                            //平均点击价格
                            case PhoenixPerformanceProperty.AvgCPC:
                                e.Value = PhoenixObjectUtils.GetValue(perfPhoenixBase.AvgCPC);
                                break;
                            //转化总数
                            case PhoenixPerformanceProperty.Conversion:
                                e.Value = GetDisplayValue(perfPhoenixBase, PhoenixObjectUtils.GetValue(perfPhoenixBase.Conversion));
                                break;
                            //平均千次展现成本
                            case PhoenixPerformanceProperty.AvgCPM:
                                e.Value = GetDisplayValue(perfPhoenixBase, PhoenixObjectUtils.GetValue(perfPhoenixBase.AvgCPM));
                                break;
                            //平均位置
                            case PhoenixPerformanceProperty.AvgPosition:
                                e.Value = GetDisplayValue(perfPhoenixBase, PhoenixObjectUtils.GetValue(perfPhoenixBase.AvgPosition));
                                break;
                            //ctr
                            case PhoenixPerformanceProperty.CTR:
                                // CTR is formatted as a percent rather than as a plain value
                                // before the completeness check.
                                e.Value = GetDisplayValue(perfPhoenixBase, PhoenixObjectUtils.GetPercent(perfPhoenixBase.CTR));
                                break;
                            //展现数
                            case PhoenixPerformanceProperty.Impressions:
                                e.Value = GetDisplayValue(perfPhoenixBase, PhoenixObjectUtils.GetValue(perfPhoenixBase.Impressions));
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds new column objects on every call and stores them in performanceColumns, replacing
        /// any earlier set. The array order is what CultureChangedHandler indexes into.
        /// </summary>
        protected DataGridViewColumn[] GetPerformanceColumn()
        {

            DataGridViewColumn dataGridViewPerformanceCost = GenerateNewDataGridViewTextColumn(
                PhoenixPerformanceProperty.Cost.ToString(),
                SR.Performance_Column_Cost,
                SR.Performance_Column_Cost,
                DataGridViewColumnSortMode.Automatic,
                true);

            DataGridViewColumn dataGridViewPerformanceAvgCPC = GenerateNewDataGridViewTextColumn(
                PhoenixPerformanceProperty.AvgCPC.ToString(),
                SR.Performance_Column_AvgCPC,
                SR.Performance_Column_AvgCPC,
                DataGridViewColumnSortMode.Automatic,
                true);

            DataGridViewColumn dataGridViewPerformanceClicks = GenerateNewDataGridViewTextColumn(
                   PhoenixPerformanceProperty.Clicks.ToString(),
                SR.Performance_Column_Clicks,
                SR.Performance_Column_Clicks,
                DataGridViewColumnSortMode.Automatic,
                true);

            DataGridViewColumn dataGridViewPerformanceImpressions = GenerateNewDataGridViewTextColumn(
                PhoenixPerformanceProperty.Impressions.ToString(),
                SR.Performance_Column_Impressions,
                SR.Performance_Column_Impressions,
                DataGridViewColumnSortMode.Automatic,
                true);

            DataGridViewColumn dataGridViewPerformanceCTR = GenerateNewDataGridViewTextColumn(
                PhoenixPerformanceProperty.CTR.ToString(),
                SR.Performance_Column_CTR,
                SR.Performance_Column_CTR,
                DataGridViewColumnSortMode.Automatic,
                true);

            DataGridViewColumn dataGridViewPerformanceAvgCPM = GenerateNewDataGridViewTextColumn(
                PhoenixPerformanceProperty.AvgCPM.ToString(),
                SR.Performance_Column_AvgCPM,
                SR.Performance_Column_AvgCPM,
                DataGridViewColumnSortMode.Automatic,
                true);

            DataGridViewColumn dataGridViewPerformanceTransaction = GenerateNewDataGridViewTextColumn(
                PhoenixPerformanceProperty.Conversion.ToString(),
                SR.Performance_Trans,
                SR.Performance_Trans,
                DataGridViewColumnSortMode.Automatic,
                true);

            // Tag holds the same localized label as the header, so code that reads Tag gets the
            // display name for the metric.
            dataGridViewPerformanceCost.Tag = SR.Performance_Column_Cost;
            dataGridViewPerformanceAvgCPC.Tag = SR.Performance_Column_AvgCPC;
            dataGridViewPerformanceClicks.Tag = SR.Performance_Column_Clicks;
            dataGridViewPerformanceImpressions.Tag = SR.Performance_Column_Impressions;
            dataGridViewPerformanceCTR.Tag = SR.Performance_Column_CTR;
            dataGridViewPerformanceAvgCPM.Tag = SR.Performance_Column_AvgCPM;
            dataGridViewPerformanceTransaction.Tag = SR.Performance_Trans;

            // For ad group performance the Conversion column is built but left out of the array,
            // so it never reaches the grid.
            if (ObjectDetailType == SEMObjectDetailType.AdgroupPerformanceOfPhoenix)
            {
                performanceColumns = new[] { dataGridViewPerformanceCost, dataGridViewPerformanceAvgCPC, 
                dataGridViewPerformanceClicks, dataGridViewPerformanceImpressions, 
                dataGridViewPerformanceCTR, dataGridViewPerformanceAvgCPM};
            }
            else
            {
                performanceColumns = new[] { dataGridViewPerformanceCost, dataGridViewPerformanceAvgCPC, 
                dataGridViewPerformanceClicks, dataGridViewPerformanceImpressions, 
                dataGridViewPerformanceCTR, dataGridViewPerformanceTransaction, dataGridViewPerformanceAvgCPM};
            }

            return performanceColumns;
        }

        /// <summary>
        /// Stores the result in requiredColumns, so calling this again replaces the columns that
        /// the culture handler refreshes.
        /// </summary>
        protected DataGridViewColumn[] GetRequiredColumn()
        {
            //状态
            DataGridViewImageColumn localStatusImageColumn = GenerateNewDataGridViewImageColumn(
                PhoenixAdGroupProperty.LocalStatus.ToString(),
                string.Empty,
                SR.Ad_Column_LocalStatus,
                DataGridViewColumnSortMode.Automatic,
                true);

            //状态 
            DataGridViewImageColumn localStateImageColumn = GenerateNewDataGridViewImageColumn(
                PhoenixAdGroupProperty.LocalState.ToString(),
                string.Empty,
                SR.Ad_Column_LocalState,
                DataGridViewColumnSortMode.Automatic,
                true);

            // 必有列现加载
            return requiredColumns = new DataGridViewColumn[] { localStatusImageColumn, localStateImageColumn };
        }

        /// <summary>
        /// Built read-only and visible with a filter header; its visibility is later driven by
        /// UpdateParentCampaignColumnsVisible through the CampaignName column name.
        /// </summary>
        protected DataGridViewColumn GetCommonCampaignColumn()
        {
            DataGridViewColumn campaignNameTextColumn = GenerateNewDataGridViewTextColumn(
                PhoenixKeywordProperty.CampaignName.ToString(),
                SR.Campaign_Column_Name,
                SR.Campaign_Column_Name,
                DataGridViewColumnSortMode.Automatic,
                true,
                true);

            campaignNameTextColumn.Tag = SR.Filter_FieldObject_CampaignName;

            return campaignNameTextColumn;
        }

        /// <summary>
        /// The name AdGroupName ties this column to UpdateParentAdGroupColumnsVisible, which finds
        /// it by that string.
        /// </summary>
        protected DataGridViewColumn GetCommonAdGroupColumn()
        {
            DataGridViewColumn adGroupTextColumn = GenerateNewDataGridViewTextColumn(
                PhoenixKeywordProperty.AdGroupName.ToString(),
                SR.AdGroup_Column_Name,
                SR.AdGroup_Column_Name,
                DataGridViewColumnSortMode.Automatic,
                true,
                true);
            adGroupTextColumn.Tag = SR.Filter_FieldObject_AdGroupName;

            return adGroupTextColumn;
        }

        /// <summary>
        /// Overload that always makes the column visible.
        /// </summary>
        private DataGridViewColumn GenerateNewDataGridViewTextColumn(string name, string headerText, string toolTipText, DataGridViewColumnSortMode sortMode, bool isReadOnly)
        {
            return GenerateNewDataGridViewTextColumn(name, headerText, toolTipText, sortMode, isReadOnly, true);
        }

        /// <summary>
        /// Any column created here gets the filterable header cell when isIncludeFilterGridView is
        /// true, so a subclass that clears the flag must do so before its columns are created.
        /// </summary>
        protected DataGridViewColumn GenerateNewDataGridViewTextColumn(string name, string headerText, string toolTipText, DataGridViewColumnSortMode sortMode, bool isReadOnly, bool isVisible)
        {
            DataGridViewColumn col = new DataGridViewTextBoxColumn();
            if (isIncludeFilterGridView)
            {
                col.HeaderCell = new SageGridViewColumnFilterHeaderCell();
            }
            col.Name = name;
            col.HeaderText = headerText;
            col.ToolTipText = toolTipText;
            col.SortMode = sortMode;

            col.ReadOnly = isReadOnly;
            col.Visible = isVisible;

            return col;
        }

        /// <summary>
        /// Image columns get no filter header cell, unlike text columns. They are always visible,
        /// and with an empty header the tooltip is their only label.
        /// </summary>
        private DataGridViewImageColumn GenerateNewDataGridViewImageColumn(string name, string headerText, string toolTipText, DataGridViewColumnSortMode sortMode, bool isReadOnly)
        {
            DataGridViewImageColumn col = new DataGridViewImageColumn();

            col.HeaderText = headerText;
            col.Name = name;
            col.ToolTipText = toolTipText;
            col.SortMode = sortMode;

            col.ReadOnly = isReadOnly;
            col.DefaultCellStyle.NullValue = null; // dont show red circle when null

            return col;
        }

        /// <summary>
        /// Sets the row background from the server status only while the current account is a
        /// PhoenixAccount that has not reviewed server-side changes. In every other case it resets
        /// the row to the grid's default background.
        /// </summary>
        protected void ColorationRow(SEMObjectBase semObj, DataGridViewCellValueEventArgs e)
        {
            if (semObj != null)
            {
                var account = SEMObjectManagementManager.Manager.CurrentAccount as PhoenixAccount;
                if (account != null && !account.ReviewedServerSideChange)
                {
                    Color color;
                    // Any local status other than Unchanged counts as a local edit and changes the
                    // color chosen for some server states.
                    bool hasModify = semObj.LocalStatus != SEMObjectStatus.Unchanged;
                    switch (semObj.ServerStatus)
                    {
                        case SEMObjectServerStatus.Suspended:
                            // For example, a Failed object with a local edit gets the Conflict
                            // color, while an unedited Failed object gets the Publish color.
                            color = hasModify ? ServerStatusColorDefinition.Unpublish : ServerStatusColorDefinition.Publish;
                            break;
                        case SEMObjectServerStatus.Failed:
                            color = hasModify ? ServerStatusColorDefinition.Conflict : ServerStatusColorDefinition.Publish;
                            break;
                        case SEMObjectServerStatus.SuspendedFailed:
                            color = ServerStatusColorDefinition.Publish;
                            break;
                        case SEMObjectServerStatus.Unpublish:
                            color = hasModify ? ServerStatusColorDefinition.Unpublish : GridView.DefaultCellStyle.BackColor;
                            break;
                        default:
                            // Unlisted server statuses return early and leave whatever background
                            // the row already had, without resetting it.
                            return;
                    }
                    GridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = color;
                    return;
                }
            }
            GridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = GridView.DefaultCellStyle.BackColor;
        }
        #endregion

        #region cell event handler

        protected override void CellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            // Editing is allowed only when exactly one row is selected; with zero or several
            // selected rows the edit is cancelled.
            e.Cancel = !(dataGridView.Rows.GetRowCount(DataGridViewElementStates.Selected) == 1);
        }

        protected static readonly DataGridViewCellStyle StyleDisabledCell = new DataGridViewCellStyle() { BackColor = Color.Lavender, SelectionBackColor = Color.Lavender };
        protected static readonly DataGridViewCellStyle StyleDisabledCell2 = new DataGridViewCellStyle() { BackColor = Color.WhiteSmoke, SelectionBackColor = Color.WhiteSmoke };

        /// <summary>
        /// Only sets the cell's ReadOnly flag from the argument; the cell style is not changed.
        /// </summary>
        protected static void CellStylize(DataGridViewCell cell, bool isReadOnly)
        {
            if (isReadOnly)
            {
                cell.ReadOnly = true;
            }
            else
            {
                cell.ReadOnly = false;
            }
        }

        protected override void LoadCollection(string orderBy)
        {
            // The filter must be built before the collection, because the collection is created
            // with it and loads rows in chunks of chunk_Size.
            SEMObjectFilter = new SEMObjectFilter(MergeFilter().ToString(), ValidationOrderBy(orderBy), ObjectDetailType, MergeFilterPredict());
            // Performance data is requested only when the user filters on a performance column, as
            // decided by CheckFilterIncludePerf.
            SEMObjectFilter.IncludePerformance = CheckFilterIncludePerf();
            SEMObjectVirtualCollection<SEMObjectBase> collection = new SEMObjectVirtualCollection<SEMObjectBase>(SEMObjectParent, SEMObjectFilter, chunk_Size);
            collection.ShowStatistics = OnCheckShowPerformance();
            if (collection.ShowStatistics)
            {
                collection.ShowType = PerformanceBase.SelectedDistributionType;
                // SelectedDateRange is read as a pair: element 0 is the start date and element 1
                // is the end date.
                collection.StartDate = PerformanceBase.SelectedDateRange[0];
                collection.EndDate = PerformanceBase.SelectedDateRange[1];
            }
            // Assigning the new collection replaces the previous one, so later row lookups read
            // from the reloaded data.
            SEMObjectCollection = collection;
        }

        /// <summary>
        /// Subclasses can override this to hide or force statistics for their grid independently of
        /// the global switch.
        /// </summary>
        protected virtual bool OnCheckShowPerformance()
        {
            return PerformanceBase.ShowPerformance;
        }

        /// <summary>
        /// Returns true as soon as any filter column name matches a PhoenixPerformanceProperty
        /// member. It returns false when performance is hidden, when there is no filter, or when no
        /// name matches.
        /// </summary>
        private bool CheckFilterIncludePerf()
        {
            if (PerformanceBase.ShowPerformance && SourceObject.Filter != null)
            {
                foreach (string name in SourceObject.Filter.ColumnNames)
                {
                    if (Enum.IsDefined(typeof(PhoenixPerformanceProperty), name))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the formatted value when SourceObject reports complete performance. Otherwise a
        /// non-null Clicks value gives the invalid marker "-", and a null Clicks gives an empty
        /// string.
        /// </summary>
        protected string GetDisplayValue(SEMObjectSimplePerfBase perfPhoenix, string display)
        {
            if (SourceObject.PerformanceIsComplete)
            {
                return display;
            }
            if (perfPhoenix.Clicks != null)
            {
                return InvalidPerformanceDisplayValue;
            }
            return string.Empty;
        }

        /// <summary>
        /// The tooltip is written onto the specific cell, so each row can explain its own state
        /// image.
        /// </summary>
        protected void LocalStateCellNeedValue(DataGridViewCellValueEventArgs e, SEMObjectBase semObj)
        {
            string toolTipText;
            e.Value = GetImageAndToolTipByState(semObj.LocalState, out toolTipText);
            DataGridViewRow row = GridView.Rows[e.RowIndex];
            row.Cells[e.ColumnIndex].ToolTipText = toolTipText;
        }

        /// <summary>
        /// Sets the status image and tooltip and then the deleted or normal row style. An object
        /// counts as deleted if either its local or its server status is Deleted.
        /// </summary>
        protected void LocalStatusCellNeedValue(DataGridViewCellValueEventArgs e, SEMObjectBase semObj)
        {
            string toolTipText;
            e.Value = GetImageAndToolTipByLocalStatus(semObj.LocalStatus, out toolTipText);
            GridView[e.ColumnIndex, e.RowIndex].ToolTipText = toolTipText;
            DataGridViewRow row = GridView.Rows[e.RowIndex];
            if ((semObj.LocalStatus == SEMObjectStatus.Deleted) || (semObj.ServerStatus == SEMObjectServerStatus.Deleted))
            {
                SEMObjectDesignUtils.SetRowStyle(row, defaultCellStyle, SEMObjectStatus.Deleted);
            }
            else
            {
                SEMObjectDesignUtils.SetRowStyle(row, defaultCellStyle, SEMObjectStatus.Unchanged);
            }

            // Runs after SetRowStyle, so the server-status background it picks is applied last.
            ColorationRow(semObj, e);
        }

        protected ToolStripMenuItem CreateEditMenuItem(ContextMenuImage imgId, CommandID cmdId)
        {
            return PhoenixObjectUiUtils.CreateCommandMenuItem(imgId, cmdId, commandService);
        }

        /// <summary>
        /// Negative indexes, such as a header-row click, and indexes past the end of the collection
        /// are ignored.
        /// </summary>
        protected override void GotoParent(DataGridViewCellMouseEventArgs e)
        {
            if(SEMObjectCollection!=null && e.RowIndex >=0 && e.RowIndex < SEMObjectCollection.Count)
            {
                SEMObjectBase semObj = SEMObjectCollection[e.RowIndex];
                OnNeedShowSpecifySemObject(semObj);
            }
        }

        /// <summary>
        /// Lets subclasses give columns they build themselves the same filter header that
        /// GenerateNewDataGridViewTextColumn adds.
        /// </summary>
        protected void SetColumnFilterHeader(DataGridViewColumn column)
        {
            if (isIncludeFilterGridView)
            {
                column.HeaderCell = new SageGridViewColumnFilterHeaderCell();
            }
        }

        #endregion

        #region column filter support
        /// <summary>
        /// Field initializers run before any constructor body, so this is already true when
        /// column-building code runs during construction.
        /// </summary>
        protected bool isIncludeFilterGridView = true;

        #endregion

        #region Refresh column text

        /// <summary>
        /// Refreshes the text of the columns registered in ColumnTypeDict only; columns that are
        /// not in the dictionary keep their current text.
        /// </summary>
        protected void UpdateColumnsText()
        {
            foreach (KeyValuePair<DataGridViewColumn, ObjectColumnType> kv in ColumnTypeDict)
            {
                ObjectColumnTextDefinition.Manager.UpdateColumnText(kv.Key, kv.Value);
            }
        }

        #region 获取各对象关联广告组，计划的设备信息
        /// <summary>
        /// The default reports no device. Subclasses override it to give the campaign device that
        /// decides whether the PC URL can be edited.
        /// </summary>
        protected virtual DeviceStatus GetCampaignDevice(SEMObjectBase semObj)
        {
            return DeviceStatus.None;
        }
        #endregion

        /// <summary>
        /// Returns 0 when the edit button should show and -1 otherwise. It returns -1 when there is
        /// not exactly one selected object, when the object has no parent, or when the campaign
        /// device makes the PC URL control read-only.
        /// </summary>
        protected int CheckPCUrlCellShowEditButton()
        {
            SEMObjectBase semObj;
            if (TryCheckShowCellEditButton(out semObj))
            {
                if (semObj.Parent == null)
                {
                    return -1;
                }
                if (!DeviceUtils.CheckPCUrlEditControlReadOnly(GetCampaignDevice(semObj)))
                {
                    return 0; // 可编辑
                }
            }
            return -1; // 不可编辑
        }

        protected virtual bool TryCheckShowCellEditButton(out SEMObjectBase semObj)
        {
            semObj = null;

            // Both zero and several selected rows fail here, so only a single selected row goes on
            // to the lookup.
            if (SEMObjectCollection == null || GetSelectedRowCount() > 1 || GetSelectedRowCount() <= 0)
            {
                return false;
            }
            semObj = SEMObjectCollection[GetFirstSelectedRowIndex()];
            if (semObj == null)
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Cuts target in place to at most maxLength characters: "abcdef" with a limit of 4 becomes
        /// "abcd", while shorter strings are left as they are. target must not be null.
        /// </summary>
        protected void TrimString(ref string target, int maxLength)
        {
            if (target.Length > maxLength)
            {
                target = target.Substring(0, maxLength);
            }
        }
        #endregion
        #region copy to clipboard handler

        /// <summary>
        /// For the PC and mobile link URL columns, maps the displayed state image to a short code
        /// for the clipboard. Every other column, or an image that is not recognized, goes to the
        /// base conversion.
        /// </summary>
        protected override bool TryGetCopyToClipboardColumnValue(string columnName, object inValue, out string outValue)
        {

            if (columnName == PhoenixKeywordProperty.PCLinkUrl.ToString() || columnName == PhoenixKeywordProperty.MobileLinkUrl.ToString())
            {
                if (inValue != null)
                {
                    // The == here compares object references, so only the exact cached image
                    // instances from DicContextMenuImages match, not images that merely look the
                    // same.
                    if (inValue == SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ReviewPassedChangeImage] ||
                        inValue == SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.UploadFailedChangeImage] ||
                        inValue == SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.SuccessfulChangeImage])
                    {
                        outValue = "1";
                        return true;
                    }
                    if (inValue == SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.NotFirstReviewChangeImage] ||
                        inValue == SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.NotFirstFailedChangeImage])
                    {
                        outValue = "2";
                        return true;
                    }
                    if (inValue == SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ReviewFailedChangeImage])
                    {
                        outValue = "3";
                        return true;
                    }
                    // The placeholder image for an empty value copies as "-".
                    if (inValue == EditorGraphicsUtils.NoneValueImage.Image)
                    {
                        outValue = "-";
                        return true;
                    }
                }
            }

            return base.TryGetCopyToClipboardColumnValue(columnName, inValue, out outValue);
        }
        #endregion
    }
}

/*
 * Shows the sites under Beidou ad groups as a grid and lets the user edit each site's address and
 * price. BuildColumns lays out the columns: required ones, then address, campaign, ad group and
 * price, then performance columns. FillGridViewCell turns each column name back into a
 * BeidouSiteProperty to pick the value for each cell. Edits come back through PushCellValue, which
 * calls TryGetEditedValue and then UpdateSelectedObject. The LocalState cell fill is where row.Tag
 * gets the site object, and the edit-button and edit handlers read the site from that Tag. The
 * isSiteFilter field links the edit-button handler and the address cell: while it is false, an
 * excluded address is shown without its "(已过滤)" mark.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Beidou.Design.TabPages.ExcludeWordTabPage;
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects.Design.EditorGridView;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn;
using GarveRel.Shared.TraceControl;
using GarveRel.Beidou.Design.FilterObjects;

namespace GarveRel.Beidou.Design.TabPages.GroupMarketPages.SiteTabPage
{
    /// <summary>
    /// 网站推广网站列表。
    /// </summary>
    public class SiteGridView : BeidouDataGridViewBase
    {
        /// <summary>
        /// 添加菜单
        /// </summary>
        private ToolStripMenuItem addMenuItem;

        /// <summary>
        /// 删除菜单
        /// </summary>
        private ToolStripMenuItem deleteMenuItem;

        /// <summary>
        /// 从过滤网站列表中删除菜单
        /// </summary>
        private ToolStripMenuItem delFromExcludeMenuItem;

        /// <summary>
        /// 还原菜单
        /// </summary>
        private ToolStripMenuItem revertMenuItem;

        /// <summary>
        /// 默认显示的网站属性列
        /// </summary>
        private DataGridViewColumn[] TextCreativeColumns;

        /// <summary>
        /// 网站编辑框出现模式
        /// </summary>
        private bool isSiteFilter = true;

        /// <summary>
        /// 提示Text
        /// </summary>
        private string tipText = "该网站已存在于\"过滤网站\"列表中，是否确定从\"过滤网站\"列表中删除并添加？";

        /// <summary>
        /// 构造函数
        /// </summary>
        public SiteGridView()
            : this(null, string.Empty)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="parent">对象的父级</param>
        /// <param name="filter">面包线</param>
        public SiteGridView(SEMObjectBase parent, string filter)
            : base(SEMObjectDetailType.BeidouSiteAdd, null, parent, filter)
        {
        }

        /// <summary>
        /// 构造函数，仅系统使用记住编辑器使用
        /// </summary>
        /// <param name="sourceObj">恢复点的根节点</param>
        public SiteGridView(QuickEditorSourceObject sourceObj)
            : base(sourceObj, SEMObjectDetailType.BeidouSiteAdd, null)
        {
        }

        /// <summary>
        /// 单击属性名称列时，跳转到上一层级中
        /// </summary>
        /// <param name="e">触发单击事件的数据对象</param>
        protected override void GotoParent(DataGridViewCellMouseEventArgs e)
        {
            // The column-header row has RowIndex -1, so the range check skips it and also skips
            // clicks past the end of the collection.
            BeidouSite site = null;
            if (SEMObjectCollection != null && e.RowIndex >= 0 && e.RowIndex < SEMObjectCollection.Count)
            {
                site = (BeidouSite)SEMObjectCollection[e.RowIndex];
                OnNeedShowSpecifySemObject(site);
            }
        }

        /// <summary>
        /// 创建列集合时需要添加过滤列，创建过滤列在此处添加
        /// </summary>
        /// <returns>布局列列表</returns>
        protected override DataGridViewColumn[] BuildColumns()
        {
            // The list is cleared first so that building the columns again does not add them
            // twice.
            gridColumns.Clear();
            gridColumns.AddRange(GetRequiredColumn());
            // Each column's Name is a BeidouSiteProperty name, so FillGridViewCell and
            // TryGetEditedValue can Enum.Parse it back. Only this address column gets both
            // edit-button delegates: ShowDisplayEditButton decides whether the button shows, and
            // SiteEditClickEventHandler runs when it is clicked. Tag carries the filter condition
            // for this column.
            EditorGridViewTextBoxEditButtonColumn siteUrlColumn = new EditorGridViewTextBoxEditButtonColumn();
            siteUrlColumn.IsFilterColumn = true;
            siteUrlColumn.Name = BeidouSiteProperty.URL.ToString();
            siteUrlColumn.ToolTipText = siteUrlColumn.HeaderText = SR.GridView_Site;
            siteUrlColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            siteUrlColumn.ReadOnly = false;
            siteUrlColumn.EditButtonClickHandler = new EditButtonClickFunc(SiteEditClickEventHandler);
            siteUrlColumn.ShowEditButtonFuncHandler = new ShowColumnEditButtonFunc(ShowDisplayEditButton);
            siteUrlColumn.MaxInputLength = 1024;
            siteUrlColumn.Tag = BeidouConditionObject.SiteURL;
            gridColumns.Add(siteUrlColumn);

            // Campaign and ad group are read-only here, because their values come from the site's
            // parent chain in FillGridViewCell.
            EditorGridViewTextBoxColumn campaignColumn = new EditorGridViewTextBoxColumn();
            campaignColumn.IsFilterColumn = true;
            campaignColumn.Name = BeidouSiteProperty.CampaignName.ToString();
            campaignColumn.ToolTipText = campaignColumn.HeaderText = SR.GridView_Campaign;
            campaignColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            campaignColumn.ReadOnly = true;
            campaignColumn.Tag = BeidouConditionObject.CampaignName;
            gridColumns.Add(campaignColumn);

            EditorGridViewTextBoxColumn adgroupColumn = new EditorGridViewTextBoxColumn();
            adgroupColumn.IsFilterColumn = true;
            adgroupColumn.Name = BeidouSiteProperty.AdGroupName.ToString();
            adgroupColumn.ToolTipText = adgroupColumn.HeaderText = SR.GridView_AdGroup;
            adgroupColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            adgroupColumn.ReadOnly = true;
            adgroupColumn.Tag = BeidouConditionObject.AdGroupName;
            gridColumns.Add(adgroupColumn);

            // Price can be typed in directly, up to 6 characters. It has no edit-button delegates,
            // and TryGetEditedValue checks that the text is numeric.
            EditorGridViewTextBoxEditButtonColumn sitePriceColumn = new EditorGridViewTextBoxEditButtonColumn();
            sitePriceColumn.IsFilterColumn = true;
            sitePriceColumn.Name = BeidouSiteProperty.Price.ToString();
            sitePriceColumn.ToolTipText = sitePriceColumn.HeaderText = SR.GridView_Price;
            sitePriceColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            sitePriceColumn.ReadOnly = false;
            sitePriceColumn.MaxInputLength = 6;
            sitePriceColumn.Tag = BeidouConditionObject.SitePrice;
            gridColumns.Add(sitePriceColumn);

            // GetDefaultColumns reads this array when not in performance mode, so BuildColumns
            // must have run before it.
            TextCreativeColumns = new DataGridViewColumn[] { siteUrlColumn, campaignColumn, adgroupColumn, sitePriceColumn };

            gridColumns.AddRange(GetPerformanceColumn());

            return gridColumns.ToArray();
        }

        /// <summary>
        /// 网站列 单元格 点击事件程序
        /// </summary>
        /// <param name="columnIndex">列全局序号</param>
        /// <param name="rowIndex">行序号</param>
        private int SiteEditClickEventHandler(int columnIndex, int rowIndex)
        {
            // The site comes from row.Tag, which FillGridViewCell sets while it fills the
            // LocalState column of that row.
            BeidouSite site = GridView.Rows[rowIndex].Tag as BeidouSite;
            BeidouAdGroup adgroup = site.Parent as BeidouAdGroup;
            List<string> siteFilters = null;
            // Exclude entries already marked Deleted are left out of the list, so an address whose
            // exclude entry is pending deletion goes straight into editing.
            if (adgroup != null)
            {
                siteFilters = adgroup.AdgroupExcludeSite.Where(j => !(j.LocalStatus == SEMObjectStatus.Deleted)).Select(j => j.URL).ToList();//已过滤网站url 列表
            }
            // For example, if site "a.com" sits under an ad group with a live exclude entry
            // "a.com", the user is asked whether to remove that entry before going on.
            if (siteFilters != null && siteFilters.Contains(site.URL))
            {
                using (MsgForm msfForm = new MsgForm(MsgFormMode.SiteAdd))
                {
                    DialogResult res = msfForm.Show(tipText);
                    if (res == DialogResult.OK)
                    {
                        // This match includes entries already marked Deleted. Every exclude entry
                        // with the same address is set to Deleted through the manager in one call.
                        // On this path no edit is started.
                        IEnumerable<SEMObjectBase> delfilters = adgroup.AdgroupExcludeSite.Where(j => j.URL == site.URL).Cast<SEMObjectBase>();
                        if (delfilters != null && delfilters.Count() > 0)
                        {
                            SEMObjectManagementManager.Manager.UpdateObjects(delfilters, "LocalStatus", SEMObjectStatus.Deleted);
                        }
                    }
                    else
                    {
                        // With isSiteFilter false, the cell that the edit reads shows the bare
                        // address rather than "address(已过滤)", so the edit box holds the plain
                        // text.
                        isSiteFilter = false;
                        GridView.BeginEdit(false);
                    }
                }
            }
            else
            {
                GridView.BeginEdit(false);
            }
            // The flag is set back to true on every path, so the excluded mark only disappears
            // while BeginEdit runs above. The return value is always 0.
            isSiteFilter = true;
            return 0;
        }

        /// <summary>
        /// 构建菜单项
        /// </summary>
        protected override void BuildMenuItem()
        {
            // The strip is cleared first so that rebuilding does not stack duplicate items. Each
            // item is tied to its command ID through commandService, and that ID drives the item's
            // action and enabled state.
            ContentContextMenuStrip.Items.Clear();

            addMenuItem = new TraceToolStripMenuItem("SiteGridView->addMenuItem");
            addMenuItem.Text = "添加网站";
            addMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.BeidouAddsite];
            addMenuItem.ToolTipText = "添加网站";
            commandService.AddUICommand(addMenuItem, SEMObjectDesignUtils.BEIDOU_ADD_SITEADD_COMMAND);

            deleteMenuItem = new TraceToolStripMenuItem("SiteGridView->deleteMenuItem");
            deleteMenuItem.Text = "停止投放网站";
            deleteMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.BeidouDelSite];
            deleteMenuItem.ToolTipText = "停止投放网站";
            commandService.AddUICommand(deleteMenuItem, SEMObjectDesignUtils.BEIDOU_DEL_SITEADD_COMMAND);

            delFromExcludeMenuItem = new TraceToolStripMenuItem("SiteGridView->delFromExcludeMenuItem", "从过滤列表删除");
            delFromExcludeMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.BatchRevert];
            commandService.AddUICommand(delFromExcludeMenuItem, SEMObjectDesignUtils.BEIDOU_HELL_SITEADD_COMMAND);

            revertMenuItem = new TraceToolStripMenuItem("SiteGridView->revertMenuItem", "还原网站");
            revertMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.BeidouRevertSite];
            commandService.AddUICommand(revertMenuItem, SEMObjectDesignUtils.BEIDOU_REVERT_SITEADD_COMMAND);

            ContentContextMenuStrip.Items.Add(addMenuItem);
            ContentContextMenuStrip.Items.Add(deleteMenuItem);
            ContentContextMenuStrip.Items.Add(delFromExcludeMenuItem);
            ContentContextMenuStrip.Items.Add(revertMenuItem);
            // The base class runs after the four site items are already on the strip.
            base.BuildMenuItem();
        }

        /// <summary>
        /// 根据对象集合中的目标列的值填充指定单元格值
        /// </summary>
        /// <param name="e">填充事件</param>
        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            // The base class fills the cell first. Only columns whose names are BeidouSiteProperty
            // values get replaced below, so performance columns keep what the base class set.
            base.FillGridViewCell(e);
            BeidouSite beidouSite = null;
            if (SEMObjectCollection != null && e.RowIndex < SEMObjectCollection.Count && SEMObjectCollection[e.RowIndex] is BeidouSite)
            {
                beidouSite = SEMObjectCollection[e.RowIndex] as BeidouSite;
            }
            if (beidouSite != null && Enum.IsDefined(typeof(BeidouSiteProperty), GridView.Columns[e.ColumnIndex].Name))
            {
                // A site whose parent is not an ad group has no excluded sites to mark.
                BeidouAdGroup adGroup = beidouSite.Parent as BeidouAdGroup;
                // The list of live excluded addresses is rebuilt on every cell request, so the
                // mark follows changes to the exclude list without a separate refresh.
                List<String> siteFilterSet = adGroup == null ? new List<String>() : adGroup.AdgroupExcludeSite.Where(j => !(j.LocalStatus == SEMObjectStatus.Deleted)).Select(z => z.URL).ToList();
                BeidouSiteProperty beidouSiteProperty = (BeidouSiteProperty)Enum.Parse(typeof(BeidouSiteProperty), GridView.Columns[e.ColumnIndex].Name);
                string toolTip;
                bool isLessThanHighlimit = false;
                switch (beidouSiteProperty)
                {
                    // Besides the state icon, this case restyles the whole row as deleted or
                    // normal. It is also the only place row.Tag is set to the site.
                    case BeidouSiteProperty.LocalState:
                        e.Value = GetImageAndToolTipByState(beidouSite.LocalState, out toolTip);
                        DataGridViewRow row = GridView.Rows[e.RowIndex];
                        row.Cells[e.ColumnIndex].ToolTipText = toolTip;
                        if (beidouSite.LocalStatus == SEMObjectStatus.Deleted)
                        {
                            SEMObjectDesignUtils.SetRowStyle(row, defaultCellStyle, SEMObjectStatus.Deleted);
                        }
                        else
                        {
                            SEMObjectDesignUtils.SetRowStyle(row, defaultCellStyle, SEMObjectStatus.Normal);
                        }
                        row.Tag = beidouSite;
                        break;
                    case BeidouSiteProperty.LocalStatus:
                        e.Value = GetImageAndToolTipByLocalStatus(beidouSite.LocalStatus, out toolTip);
                        GridView[e.ColumnIndex, e.RowIndex].ToolTipText = toolTip;
                        break;
                    case BeidouSiteProperty.URL:
                        // Example: a site "a.com" with a live exclude entry "a.com" shows as
                        // "a.com(已过滤)", unless isSiteFilter is false. An empty address is never
                        // marked.
                        if (siteFilterSet.Contains(beidouSite.URL) && !string.IsNullOrEmpty(beidouSite.URL))
                        {
                            e.Value = isSiteFilter ? beidouSite.URL + "(已过滤)" : beidouSite.URL;
                        }
                        else
                        {
                            e.Value = beidouSite.URL;
                        }
                        DataGridViewCell siteUrlCell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        // Only sites whose status is New keep an editable address cell; the row
                        // may hold another site after a sort or refresh, so the cell follows the
                        // site shown now.
                        if (siteUrlCell.ReadOnly != (beidouSite.LocalStatus != SEMObjectStatus.New))
                        {
                            siteUrlCell.ReadOnly = beidouSite.LocalStatus != SEMObjectStatus.New;
                        }
                        break;
                    case BeidouSiteProperty.CampaignName:
                        // A site with no grandparent shows no campaign name, and a site with no
                        // parent shows no ad group name.
                        e.Value = beidouSite.Parent != null && beidouSite.Parent.Parent != null ? beidouSite.CampaignName : null;
                        break;
                    case BeidouSiteProperty.AdGroupName:
                        e.Value = beidouSite.Parent != null ? beidouSite.AdGroupName : null;
                        break;
                    case BeidouSiteProperty.Price:
                        // GetBeidouSitePrice returns the price text and sets the flag and the
                        // tooltip. When the flag is set, the value is wrapped in angle brackets;
                        // for example, a prefix of "0.5" with tooltip T shows "<0.5>" and its
                        // tooltip reads "<T:0.5>".
                        string prefix = BeidouObjectUtils.GetBeidouSitePrice(beidouSite, out isLessThanHighlimit, out toolTip);
                        if (!isLessThanHighlimit)
                        {
                            e.Value = prefix;
                        }
                        else
                        {
                            e.Value = "<" + prefix + ">";
                            GridView[e.ColumnIndex, e.RowIndex].ToolTipText = "<" + toolTip + ":" + prefix + ">";
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 执行编辑更新
        /// </summary>
        /// <param name="e">单元格值变更事件</param>
        protected override void PushCellValue(DataGridViewCellValueEventArgs e)
        {
            string propertyName;
            object propertyValue;
            // A null cell value is passed on as an empty string, so TryGetEditedValue always gets
            // text.
            if (TryGetEditedValue(e.RowIndex, e.ColumnIndex, e.Value == null ? String.Empty : e.Value.ToString(), out propertyName, out propertyValue))
            {
                // UpdateSelectedObject is only reached when TryGetEditedValue reports a real
                // change, so leaving a cell unchanged writes nothing.
                UpdateSelectedObject(propertyName, propertyValue);
                if (!String.IsNullOrEmpty(propertyName) && propertyName.Equals(BeidouSiteProperty.URL.ToString()))
                {
                    // Changing the address makes the earlier industry link invalid, so TradeId
                    // is reset to -1 together with it.
                    UpdateSelectedObject(BeidouSiteProperty.TradeId.ToString(), -1L);
                }
            }
        }

        /// <summary>
        /// 根据单元格属性和值获得编辑后数据
        /// </summary>
        /// <param name="rowIndex">行序号</param>
        /// <param name="columnIndex">列序号</param>
        /// <param name="cellValue">单元格数据</param>
        /// <param name="propertyName">属性名称</param>
        /// <param name="propertyValue">编辑后的属性值</param>
        /// <returns>是否有属性需要变动</returns>
        protected override bool TryGetEditedValue(int rowIndex, int columnIndex, string cellValue, out string propertyName, out object propertyValue)
        {
            // Enum.Parse throws ArgumentException for a column name that is not a
            // BeidouSiteProperty, so only the site columns should reach this method.
            propertyValue = String.Empty;
            BeidouSiteProperty siteProperty = (BeidouSiteProperty)Enum.Parse(typeof(BeidouSiteProperty), GridView.Columns[columnIndex].Name);
            propertyName = siteProperty.ToString();
            BeidouSite site = dataGridView.Rows[rowIndex].Tag as BeidouSite;
            // The text is normalized before it is compared, so input that differs only in what
            // NormalizedString changes counts as no change.
            cellValue = BeidouObjectUtils.NormalizedString(cellValue);
            switch (siteProperty)
            {
                case BeidouSiteProperty.URL:
                    propertyValue = cellValue;
                    // The new address is always returned in propertyValue, but it only counts as a
                    // change when it differs from the site's current URL.
                    return site.URL != cellValue;
                case BeidouSiteProperty.Price:
                    // When the text is not a valid number, an error is shown and false is
                    // returned, so nothing is written.
                    if (!BeidouObjectUtils.TryGetDoubleValue(cellValue, out propertyValue))
                    {
                        ShowError(SR.Validation_Currency(SR.AdGroup_Column_MaxPrice, cellValue));
                        return false;
                    }
                    double? originalPrice = site.Price;
                    double? price = (double?)propertyValue;
                    // Comparing two nullable doubles with == is true when both are null or both
                    // hold the same value. For example, an old value of 0.5 and a new value of 0.5
                    // give false, while null and 0.3 give true.
                    return (!(originalPrice == price) || !(originalPrice.HasValue == price.HasValue));
                default:
                    return false;
            }
        }

        /// <summary>
        /// 是否显示编辑按钮事件
        /// </summary>
        /// <returns>返回1,显示编辑按钮,是0不显示,不验证默认为-1</returns>
        private int ShowDisplayEditButton()
        {
            // The button only gets a decision when exactly one row is selected. Zero or several
            // selected rows give -1.
            if (SEMObjectCollection == null || GetSelectedRowCount() > 1 || GetSelectedRowCount() <= 0)
            {
                return -1;
            }
            // The selected row's index is used directly as the index into SEMObjectCollection.
            SEMObjectBase site = SEMObjectCollection[GetFirstSelectedRowIndex()];
            if (site == null)
            {
                return -1;
            }
            // A New site returns 0, and every other case returns -1, as the summary above
            // describes.
            if (site.LocalStatus == SEMObjectStatus.New)
            {
                return 0;
            }
            return -1;
        }

        /// <summary>
        /// 从过滤列表中删除
        /// </summary>
        public virtual bool CanDelFromExclude()
        {
            // With nothing selected, removing from the exclude list is not offered.
            if (selectedObject == null || selectedObject.SEMObjects == null || selectedObject.SEMObjects.Count <= 0)
            {
                return false;
            }
            BeidouAdGroup beidouAdGroup = null;
            List<string> siteFilterSet = null;
            // The exclude list comes only from the first selected object's parent and is used for
            // every selected site. Unlike the click handler, this list also counts entries marked
            // Deleted.
            beidouAdGroup = selectedObject.SEMObjects.FirstOrDefault().Parent as BeidouAdGroup;
            if (beidouAdGroup != null)
            {
                siteFilterSet = beidouAdGroup.AdgroupExcludeSite.Select(j => j.URL).ToList();//已过滤网站url 列表
            }
            foreach (SEMObjectBase site in selectedObject.SEMObjects)
            {
                // Becomes true as soon as one selected site is on the list; when the first object
                // has no ad group parent, there is no list and the result is false.
                if (site is BeidouSite && siteFilterSet != null && siteFilterSet.Contains((site as BeidouSite).URL))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 获得默认有的必须的列名
        /// </summary>
        /// <returns>默认列集合</returns>
        protected override List<string> GetDefaultColumns()
        {
            // The required columns' names always come first in the list.
            List<string> solidCol = new List<string>();
            solidCol.AddRange(requiredColumns.Select(j => j.Name));
            // Performance mode uses a fixed list of address, campaign, ad group and six
            // performance metrics, leaving out price. Otherwise the four site columns stored by
            // BuildColumns are used.
            if (isBeidouPerfMode)
            {
                solidCol.Add(BeidouSiteProperty.URL.ToString());
                solidCol.Add(BeidouSiteProperty.CampaignName.ToString());
                solidCol.Add(BeidouSiteProperty.AdGroupName.ToString());
                solidCol.Add(BeidouPerfProperty.Srchs.ToString());
                solidCol.Add(BeidouPerfProperty.Clicks.ToString());
                solidCol.Add(BeidouPerfProperty.CTR.ToString());
                solidCol.Add(BeidouPerfProperty.Cost.ToString());
                solidCol.Add(BeidouPerfProperty.ACP.ToString());
                solidCol.Add(BeidouPerfProperty.DirectTrans.ToString());
            }
            else
            {
                solidCol.AddRange(TextCreativeColumns.Select(j => j.Name));
            }
            return solidCol;
        }
    }
}

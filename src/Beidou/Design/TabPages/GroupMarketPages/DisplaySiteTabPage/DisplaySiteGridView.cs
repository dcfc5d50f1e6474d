/*
 * Shows display sites in a grid and offers two context-menu commands that add the selected sites
 * to their parent ad group, either as selected sites or as excluded sites. BuildColumns creates
 * three read-only text columns between the required and performance columns, and keeps them in
 * TextCreativeColumns for GetDefaultColumns. FillGridViewCell supplies cell values on demand and
 * marks each URL that the parent ad group already excludes or selects. AddToSelect and
 * AddToExclude group the new objects by parent ad group inside an action handed to TaskRunner.
 * They then refresh the grid and close the progress tasks they opened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects.Design.EditorGridView;
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjects;
using GarveRel.Beidou.Design.FilterObjects;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn;
using GarveRel.Shared;
using GarveRel.SEMObjectManagement;
using GarveRel.Shared.ProgressTask;
using GarveRel.Shared.TraceControl;

namespace GarveRel.Beidou.Design.TabPages.GroupMarketPages.DisplaySiteTabPage
{
    public class DisplaySiteGridView : BeidouDisplayMaterialDataGridViewBase
    {
        private ToolStripMenuItem addToSelectMenuItem;
        private ToolStripMenuItem addToExcludeMenuItem;

        /// <summary>
        /// Set only by BuildColumns and read by GetDefaultColumns outside performance mode, so
        /// BuildColumns must run first or that read throws a NullReferenceException.
        /// </summary>
        private DataGridViewColumn[] TextCreativeColumns;

        #region DisplaySiteGridView构造函数
        /// <summary>
        /// DisplaySiteGridView构造函数
        /// </summary>
        /// <param name="sourceObj"></param>
        public DisplaySiteGridView(QuickEditorSourceObject sourceObj)
            : base(sourceObj)
        {
        }
        #endregion

        #region GoToParent
        /// <summary>
        /// 选中父对象
        /// </summary>
        protected override void GotoParent(DataGridViewCellMouseEventArgs e)
        {
            BeidouDisplaySite site = null;
            // The bounds check skips header clicks (RowIndex -1) and indexes past the end of the
            // collection, so only real site rows navigate.
            if (SEMObjectCollection != null && e.RowIndex >= 0 && e.RowIndex < SEMObjectCollection.Count)
            {
                site = (BeidouDisplaySite)SEMObjectCollection[e.RowIndex];
                this.OnNeedShowSpecifySemObject(site);
            }
        }
        #endregion

        #region Build Columns
        /// <summary>
        /// Build Columns
        /// </summary>
        /// <returns></returns>
        protected override DataGridViewColumn[] BuildColumns()
        {
            // Cleared first so that rebuilding the columns does not append a second copy of every
            // column.
            gridColumns.Clear();

            gridColumns.AddRange(GetRequiredColumn());

            EditorGridViewTextBoxEditButtonColumn displaySite = new EditorGridViewTextBoxEditButtonColumn();
            displaySite.IsFilterColumn = true;
            // Each column Name is an enum member name, because FillGridViewCell and
            // TryGetEditedValue parse the Name back into an enum value; renaming a column breaks
            // that lookup.
            displaySite.Name = ((BeidouDisplaySiteProperty)BeidouDisplaySiteProperty.URL).ToString();
            displaySite.ToolTipText = displaySite.HeaderText = SR.GridView_Site;
            displaySite.SortMode = DataGridViewColumnSortMode.Automatic;
            displaySite.ReadOnly = true;
            displaySite.EditButtonClickHandler = new EditButtonClickFunc(SiteEditClickEventHandler);
            displaySite.ShowEditButtonFuncHandler = new ShowColumnEditButtonFunc(ShowDisplayEditButton);
            displaySite.MaxInputLength = 1024;
            // The Tag carries the filter condition this column maps to when IsFilterColumn is set.
            displaySite.Tag = BeidouConditionObject.DisplaySiteName;
            gridColumns.Add(displaySite);

            EditorGridViewTextBoxColumnBase campaignName = new EditorGridViewTextBoxColumnBase();
            campaignName.IsFilterColumn = true;
            campaignName.Name = ((BeidouDisplaySiteProperty)BeidouDisplaySiteProperty.CampaignName).ToString();
            campaignName.ToolTipText = campaignName.HeaderText = SR.GridView_Campaign;
            campaignName.SortMode = DataGridViewColumnSortMode.Automatic;
            campaignName.ReadOnly = true;
            campaignName.Tag = BeidouConditionObject.CampaignName;
            gridColumns.Add(campaignName);

            EditorGridViewTextBoxColumnBase adgroupName = new EditorGridViewTextBoxColumnBase();
            adgroupName.IsFilterColumn = true;
            adgroupName.Name = ((BeidouDisplaySiteProperty)BeidouDisplaySiteProperty.AdGroupName).ToString();
            adgroupName.ToolTipText = adgroupName.HeaderText = SR.GridView_AdGroup;
            adgroupName.SortMode = DataGridViewColumnSortMode.Automatic;
            adgroupName.ReadOnly = true;
            adgroupName.Tag = BeidouConditionObject.AdGroupName;
            gridColumns.Add(adgroupName);

            // Only these three columns are kept, so the non-performance default layout shows the
            // required columns plus site, campaign and ad group.
            TextCreativeColumns = new DataGridViewColumn[] { displaySite, campaignName, adgroupName };

            gridColumns.AddRange(GetPerformanceColumn());

            return gridColumns.ToArray();
        }
        #endregion

        private int SiteEditClickEventHandler(int columnIndex, int rowIndex)
        {
            return 0;
        }

        #region 构建右键菜单
        /// <summary>
        /// 构建右键菜单
        /// </summary>
        protected override void BuildMenuItem()
        {
            // Items are cleared before they are added so that repeated builds do not stack
            // duplicate menu entries.
            this.ContentContextMenuStrip.Items.Clear();

            addToSelectMenuItem = new TraceToolStripMenuItem("DisplaySiteGridView->addMenuItem");
            addToSelectMenuItem.Text = SR.DisplaySite_AddToSelect;
            addToSelectMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.LinkSelect];
            addToSelectMenuItem.ToolTipText = SR.DisplaySite_AddToSelect;
            // The item is registered with commandService under the select command id rather than
            // given a Click handler.
            commandService.AddUICommand(addToSelectMenuItem, SEMObjectDesignUtils.BEIDOU_ADDTOSELECT_DISPLAYSITE_COMMAND);

            addToExcludeMenuItem = new TraceToolStripMenuItem("DisplaySiteGridView->deleteMenuItem");
            addToExcludeMenuItem.Text = SR.DisplaySite_AddToExclude;
            addToExcludeMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.LinkUnSelect];
            addToExcludeMenuItem.ToolTipText = SR.DisplaySite_AddToExclude;
            commandService.AddUICommand(addToExcludeMenuItem, SEMObjectDesignUtils.BEIDOU_ADDTOEXCLUDE_DISPLAYSITE_COMMAND);

            this.ContentContextMenuStrip.Items.Add(addToSelectMenuItem);
            this.ContentContextMenuStrip.Items.Add(addToExcludeMenuItem);

            // Called after the two site items are added, so those two items come before whatever
            // it appends.
            BuildMenuItemOnlySelectAll();
        }
        #endregion

        #region Grid Cell Value
        /// <summary>
        /// Grid Cell Value
        /// </summary>
        /// <param name="e"></param>
        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            //这里要先调用，否则由createdDate，lastModified 首次引起的updateall会导致datagridview的数据显示不全
            base.FillGridViewCell(e);

            BeidouDisplaySite displaySite = null;

            if (this.SEMObjectCollection != null &&
                e.RowIndex < SEMObjectCollection.Count &&
                this.SEMObjectCollection[e.RowIndex] is BeidouDisplaySite)
            {
                displaySite = this.SEMObjectCollection[e.RowIndex] as BeidouDisplaySite;
            }

            // Enum.IsDefined with a string matches member names exactly, so performance and other
            // columns whose names are not BeidouSiteProperty members keep the value the base call
            // set.
            if (displaySite != null && Enum.IsDefined(typeof(BeidouSiteProperty), GridView.Columns[e.ColumnIndex].Name))
            {
                BeidouSiteProperty propertyIndex = (BeidouSiteProperty)Enum.Parse(typeof(BeidouSiteProperty), GridView.Columns[e.ColumnIndex].Name);
                switch (propertyIndex)
                {
                    case BeidouSiteProperty.LocalState:
                        #region 状态
                        string stateToolTip;
                        e.Value = GetImageAndToolTipByState(displaySite.LocalState, out stateToolTip);
                        // The row style is reapplied each time the state cell is filled, so a site
                        // whose status becomes Deleted is redrawn in the deleted style on the next
                        // repaint.
                        DataGridViewRow row = GridView.Rows[e.RowIndex];
                        row.Cells[e.ColumnIndex].ToolTipText = stateToolTip;

                        if (displaySite.LocalStatus == SEMObjectStatus.Deleted)
                        {
                            SEMObjectDesignUtils.SetRowStyle(row, defaultCellStyle, SEMObjectStatus.Deleted);

                        }
                        else
                        {
                            SEMObjectDesignUtils.SetRowStyle(row, defaultCellStyle, SEMObjectStatus.Default);
                        }

                        // The row Tag holds the site object drawn in this row.
                        row.Tag = displaySite;
                        #endregion
                        break;
                    case BeidouSiteProperty.LocalStatus:
                        string toolTip;
                        e.Value = GetImageAndToolTipByLocalStatus(displaySite.LocalStatus, out toolTip);
                        this.GridView[e.ColumnIndex, e.RowIndex].ToolTipText = toolTip;
                        break;
                    case BeidouSiteProperty.URL:
                        #region 显示网址
                        // Exclusions whose LocalStatus is Deleted are ignored. For example, if the
                        // parent excludes "a.com", the cell shows "a.com" followed by the
                        // already-excluded text in parentheses, and exclusion wins over selection.
                        List<string> existURLs = (displaySite.Parent as BeidouAdGroup).AdgroupExcludeSite.Where(j => !(j.LocalStatus == SEMObjectStatus.Deleted)).Select(z => z.URL).ToList();
                        //单元层级-区域/网盟
                        List<string> siteURLs = ((displaySite.Parent as BeidouAdGroup).TargetRangeType == AdgroupTargetRangeType.All
                                               && (displaySite.Parent as BeidouAdGroup).CampDevice == DeviceType.All)
                                               ? (displaySite.Parent as BeidouAdGroup).AdgroupSite.Where(j => !(j.LocalStatus == SEMObjectStatus.Deleted)).Select(z => z.URL).ToList()
                                               : new List<string>();

                        // An empty or null URL never gets a suffix, even if the parent holds an
                        // entry with an empty URL.
                        if (existURLs.Contains(displaySite.URL) && !string.IsNullOrEmpty(displaySite.URL))
                        {
                            e.Value = displaySite.URL + string.Format("({0})", SR.Beidou_AlreadyExclude);
                        }
                        else if (siteURLs.Contains(displaySite.URL) && !string.IsNullOrEmpty(displaySite.URL))
                        {
                            e.Value = displaySite.URL + string.Format("({0})", SR.Beidou_AlreadySelect);
                        }
                        else
                        {
                            e.Value = displaySite.URL;
                        }
                        #endregion
                        break;
                    case BeidouSiteProperty.CampaignName:
                        // The campaign name is shown only when the site has both an ad group and a
                        // grandparent; otherwise the cell is blank.
                        e.Value = (displaySite.Parent != null && displaySite.Parent.Parent != null) ? displaySite.CampaignName : null;
                        break;
                    case BeidouSiteProperty.AdGroupName:
                        // The ad group name is blank when the site has no parent.
                        e.Value = (displaySite.Parent != null) ? displaySite.AdGroupName : null;
                        break;
                }
            }
        }
        #endregion

        #region 902整改(列表新增可编辑列)
        /// <summary>
        /// Parses the column Name into a BeidouDisplaySiteProperty (Enum.Parse throws
        /// ArgumentException for a non-member name), reports it as propertyName and returns false
        /// with an empty propertyValue.
        /// </summary>
        protected override bool TryGetEditedValue(int rowIndex, int columnIndex, string cellValue, out string propertyName, out Object propertyValue)
        {
            //这是为了公用的方法里解决data怎么拿到，传过来的是“默认”这两个字，需要自己拿一次数据。
            propertyValue = string.Empty;

            BeidouDisplaySiteProperty sitePropertyIndex = (BeidouDisplaySiteProperty)Enum.Parse(typeof(BeidouDisplaySiteProperty), GridView.Columns[columnIndex].Name);
            propertyName = sitePropertyIndex.ToString();

            return false;
        }
        #endregion

        /// <summary>
        /// Supplied as the site column's ShowEditButtonFuncHandler; returns -1 whatever the row.
        /// </summary>
        private int ShowDisplayEditButton()
        {
            return -1;
        }

        #region 添加至选择 选是否可用
        /// <summary>
        /// True once any selected object is a display site whose parent ad group targets the All
        /// range on All devices. The same test gates creation in AddToSelect, so a selection made
        /// only of other sites yields false.
        /// </summary>
        public virtual Boolean CanAddToSelect()
        {
            if (selectedObject == null || selectedObject.SEMObjects == null || selectedObject.SEMObjects.Count <= 0)
            {
                return false;
            }

            foreach (var semObject in selectedObject.SEMObjects)
            {
                if (semObject is BeidouDisplaySite &&
                    (semObject.Parent as BeidouAdGroup).TargetRangeType == AdgroupTargetRangeType.All &&
                    (semObject.Parent as BeidouAdGroup).CampDevice == DeviceType.All)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region 添加至排除 选是否可用
        /// <summary>
        /// True for any non-empty selection; unlike CanAddToSelect, it does not check the parent's
        /// targeting.
        /// </summary>
        public virtual Boolean CanStop()
        {
            if (selectedObject == null || selectedObject.SEMObjects == null || selectedObject.SEMObjects.Count <= 0)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region 添加至选择
        public void AddToSelect()
        {
            #region 获取即将删除的已排除URLs
            // Gathers the parent ad group's exclusions whose Name equals a selected site's Name,
            // including those already Deleted, because selecting a site conflicts with excluding
            // it.
            List<SEMObjectBase> toDelSites = new List<SEMObjectBase>();
            foreach (var semObject in selectedObject.SEMObjects)
            {
                toDelSites.AddRange((semObject.Parent as BeidouAdGroup).AdgroupExcludeSite.Where(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(semObject.Name)).Cast<SEMObjectBase>());
            }

            if (toDelSites.Count > 0)
            {
                // Unless the HellForm dialog returns OK, the list is emptied: the exclusions
                // remain, and the add continues anyway.
                HellForm form = new HellForm(toDelSites);
                if (form.ShowDialog() != DialogResult.OK)
                {
                    toDelSites.Clear();
                }
            }
            #endregion

            // The 0.1 task is opened and closed at once, and the 0.9 task pt is closed after the
            // refresh; every Begin here has a matching End at the bottom, and the pairs must stay
            // matched.
            TaskRunner.TaskRunnerInstance.BeginAllProgressTasks();
            TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();
            TaskRunner.TaskRunnerInstance.ReportMessage(this, SR.DisplaySite_AddToSelect);

            TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.1));

            ProgressTask pt = TaskRunner.TaskRunnerInstance.AddProgressTask(0.9);

            Action act = () =>
            {
                Dictionary<SEMObjectBase, List<SEMObjectBase>> preCreate = new Dictionary<SEMObjectBase, List<SEMObjectBase>>();
                Dictionary<SEMObjectBase, HashSet<String>> adgroupSite = new Dictionary<SEMObjectBase, HashSet<String>>();

                // Distinct leaves one entry per ad group when several selected sites share a
                // parent.
                List<SEMObjectBase> parents = this.SelectedObject.SEMObjects.Select(x => x.Parent).Distinct().ToList();

                if (toDelSites.Count > 0)
                {
                    // This runs before the creation loop, because that loop skips any site that
                    // still has a non-deleted exclusion with the same name.
                    SEMObjectManagementManager.Manager.UpdateObjects(toDelSites, BeidouExcludeSiteProperty.LocalStatus.ToString(), SEMObjectStatus.Deleted);
                }

                foreach (var parent in parents)
                {
                    if ((parent as BeidouAdGroup).TargetRangeType == AdgroupTargetRangeType.All
                     && (parent as BeidouAdGroup).CampDevice == DeviceType.All)
                    {
                        // Only ad groups targeting the All range on All devices get a key. It
                        // holds the names of their non-deleted selected sites, and sites under
                        // other ad groups fail the ContainsKey test below.
                        adgroupSite.Add(parent, new HashSet<string>());
                        foreach (var ss in (parent as BeidouAdGroup).AdgroupSite)
                        {
                            if (ss.LocalStatus != SEMObjectStatus.Deleted)
                            {
                                adgroupSite[parent].Add(ss.Name);
                            }
                        }
                    }
                }

                foreach (var semObject in selectedObject.SEMObjects)
                {
                    BeidouAdGroup adGroup = semObject.Parent as BeidouAdGroup;
                    if (adGroup == null) { return; }

                    List<BeidouExcludeSite> existSiteLinks = adGroup.AdgroupExcludeSite.ToList();

                    // A site is created only if its ad group targets All/All, the ad group does
                    // not already select that name, and no non-deleted exclusion has that name.
                    // For example, with "b.com" already selected, choosing "b.com" and "c.com"
                    // creates only "c.com".
                    if (adGroup.TargetRangeType == AdgroupTargetRangeType.All
                     && adgroupSite.ContainsKey(semObject.Parent)
                     && !adgroupSite[semObject.Parent].Contains(semObject.Name)
                     && adGroup.CampDevice == DeviceType.All
                     && !existSiteLinks.Exists(x => x.LocalStatus != SEMObjectStatus.Deleted && semObject.Name.Equals((x).Name)))
                    {
                        BeidouSite obj = new BeidouSite();
                        obj.URL = semObject.Name;

                        // New sites are grouped by parent ad group, so CreateObjects runs once per
                        // ad group with all of its new sites.
                        if (preCreate.ContainsKey(semObject.Parent))
                        {
                            preCreate[semObject.Parent].Add(obj);
                        }
                        else
                        {
                            preCreate.Add(semObject.Parent, new List<SEMObjectBase> { obj });
                        }
                    }
                }

                foreach (var crtObj in preCreate)
                {
                    SEMObjectManagementManager.Manager.CreateObjects(crtObj.Key, crtObj.Value);
                }
            };

            // The grid refresh follows the action so that the new "already selected" and "already
            // excluded" suffixes appear.
            TaskRunner.TaskRunnerInstance.RunAction_TotallyAsyn(act, false, true, SR.DisplaySite_AddToSelect, 0, true);

            this.RefreshGrid();

            TaskRunner.TaskRunnerInstance.EndProgressTask(pt);
            TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
            TaskRunner.TaskRunnerInstance.EndAllProgressTasks();
        }
        #endregion

        #region 添加至排除
        public void AddToExclude()
        {
            TaskRunner.TaskRunnerInstance.BeginAllProgressTasks();
            TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();
            TaskRunner.TaskRunnerInstance.ReportMessage(this, SR.DisplaySite_AddToExclude);

            TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.1));

            ProgressTask pt = TaskRunner.TaskRunnerInstance.AddProgressTask(0.9);

            Action act = () =>
            {
                Dictionary<SEMObjectBase, List<SEMObjectBase>> preCreate = new Dictionary<SEMObjectBase, List<SEMObjectBase>>();

                foreach (var semObject in selectedObject.SEMObjects)
                {
                    BeidouAdGroup adGroup = semObject.Parent as BeidouAdGroup;
                    List<BeidouExcludeSite> existSiteLinks = adGroup.AdgroupExcludeSite.ToList();

                    // This matches exclusions by URL, whereas AddToSelect matches by Name. A name
                    // is skipped only when a non-deleted exclusion with the same URL exists, so a
                    // deleted exclusion does not prevent a new one.
                    if (!existSiteLinks.Exists(x => !string.IsNullOrEmpty(x.URL) && x.URL.Equals(semObject.Name) && !(x.LocalStatus == SEMObjectStatus.Deleted)))
                    {
                        BeidouExcludeSite obj = new BeidouExcludeSite();
                        obj.URL = semObject.Name;
                        if (preCreate.ContainsKey(semObject.Parent))
                        {
                            preCreate[semObject.Parent].Add(obj);
                        }
                        else
                        {
                            preCreate.Add(semObject.Parent, new List<SEMObjectBase> { obj });
                        }
                    }
                }

                foreach (var crtObj in preCreate)
                {
                    SEMObjectManagementManager.Manager.CreateObjects(crtObj.Key, crtObj.Value);
                }
            };

            TaskRunner.TaskRunnerInstance.RunAction_TotallyAsyn(act, false, true, SR.DisplaySite_AddToExclude, 0, true);

            this.RefreshGrid();

            TaskRunner.TaskRunnerInstance.EndProgressTask(pt);
            TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
            TaskRunner.TaskRunnerInstance.EndAllProgressTasks();

        }
        #endregion

        #region Default DataGridView Columns
        /// <summary>
        /// Default DataGridView Columns
        /// </summary>
        /// <returns>DataGridViewColumns</returns>
        protected override List<String> GetDefaultColumns()
        {
            List<String> defaultColumns = new List<string>();

            // Required columns always come first; the rest depends on isBeidouPerfMode.
            defaultColumns.AddRange(requiredColumns.Select(j => j.Name));

            if (isBeidouPerfMode)
            {
                // In performance mode, the three site columns are followed by seven fixed
                // performance columns, in this order.
                defaultColumns.Add(BeidouDisplaySiteProperty.URL.ToString());
                defaultColumns.Add(BeidouDisplaySiteProperty.CampaignName.ToString());
                defaultColumns.Add(BeidouDisplaySiteProperty.AdGroupName.ToString());

                defaultColumns.Add(BeidouPerfProperty.Srchs.ToString());
                defaultColumns.Add(BeidouPerfProperty.Clicks.ToString());
                defaultColumns.Add(BeidouPerfProperty.Cost.ToString());
                defaultColumns.Add(BeidouPerfProperty.ACP.ToString());
                defaultColumns.Add(BeidouPerfProperty.CTR.ToString());
                defaultColumns.Add(BeidouPerfProperty.CPM.ToString());
                defaultColumns.Add(BeidouPerfProperty.DirectTrans.ToString());

            }
            else
            {
                defaultColumns.AddRange(TextCreativeColumns.Select(j => j.Name));
            }

            return defaultColumns;
        }
        #endregion
    }
}

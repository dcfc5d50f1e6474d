/*
 * Shows a parent object's excluded sites as grid rows, reading each cell's value on demand from
 * SEMObjectCollection by row index. BuildColumns puts the base class's required columns first and
 * adds a URL column plus read-only campaign and ad group columns. It keeps those three in
 * ExcludeSiteColumns for GetDefaultColumns, so it must run before that method. FillGridViewCell
 * supplies the values, keeps the URL cell writable only for locally new sites and stores each site
 * in its row's Tag, which TryGetEditedValue later reads to compare an edit with the stored URL.
 * The context menu carries add, delete and revert items whose actions are bound to command ids
 * through commandService.
 */
namespace GarveRel.Beidou.Design.TabPages.GroupMarketPages.ExcludeSiteTabPage
{
    using GarveRel.Beidou.Entity;
    using GarveRel.SEMObjectManagement;
    using GarveRel.SEMObjects;
    using GarveRel.SEMObjects.Design;
    using GarveRel.SEMObjects.Design.EditorGridView;
    using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn;
    using GarveRel.Shared.TraceControl;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using System.Resources;
    using System.Windows.Forms;
    using SR = GarveRel.Beidou.Design.SR;

    public class ExcludeSiteGridView : BeidouDataGridViewBase
    {
        /// <summary>
        /// Holds only the three columns this view adds, not the required ones; it stays null until
        /// BuildColumns runs, and GetDefaultColumns reads it.
        /// </summary>
        private DataGridViewColumn[] ExcludeSiteColumns;
        private ToolStripMenuItem addMenuItem;
        private ToolStripMenuItem deleteMenuItem;
        private ToolStripMenuItem revertMenuItem;
        //添加过滤网站菜单，删除过滤网站菜单，还原过滤网站菜单

        public ExcludeSiteGridView() : this(null, string.Empty)
        {
        }

        public ExcludeSiteGridView(SEMObjectBase parent, string filter) : base(SEMObjectDetailType.BeidouExcludeSite, null, parent, filter)
        {
        }

        public ExcludeSiteGridView(QuickEditorSourceObject sourceObj) : base(sourceObj, SEMObjectDetailType.BeidouExcludeSite, null)
        {
        }

        /// <summary>
        /// Acts only when the clicked row lies inside the collection, so header clicks (row -1) and
        /// rows past Count do nothing; the site on that row itself is what gets passed to
        /// OnNeedShowSpecifySemObject.
        /// </summary>
        protected override void GotoParent(DataGridViewCellMouseEventArgs e)
        {
            BeidouExcludeSite site = null;
            if (((base.SEMObjectCollection != null) && (e.RowIndex >= 0)) && (e.RowIndex < base.SEMObjectCollection.Count))
            {
                site = (BeidouExcludeSite)base.SEMObjectCollection[e.RowIndex];
                base.OnNeedShowSpecifySemObject(site);
            }
        }

        protected override DataGridViewColumn[] BuildColumns()
        {
            // Clearing first lets BuildColumns run again without duplicating columns; the required
            // columns always come first, ahead of the three added here.
            this.gridColumns.Clear();
            this.gridColumns.AddRange(this.GetRequiredColumn());
            // 创建列 过滤网站
            EditorGridViewTextBoxEditButtonColumn column = new EditorGridViewTextBoxEditButtonColumn();
            // The URL column is the only one marked editable here; whether its edit button shows
            // is decided per selection by ShowDisplayEditButton, and its Tag names the matching
            // filter condition.
            column.IsFilterColumn = true;
            column.Name = BeidouExcludeSiteProperty.ExcludeSiteURL.ToString();
            column.ToolTipText = column.HeaderText = "过滤网站";
            column.SortMode = DataGridViewColumnSortMode.Automatic;
            column.ReadOnly = false;
            column.MaxInputLength = 1024;
            column.ShowEditButtonFuncHandler = new ShowColumnEditButtonFunc(this.ShowDisplayEditButton);
            column.Tag = FilterObjects.BeidouConditionObject.ExcludeSiteURL;
            this.gridColumns.Add(column);

            EditorGridViewTextBoxColumn campaignNameColumn = new EditorGridViewTextBoxColumn();
            campaignNameColumn.IsFilterColumn = true;
            campaignNameColumn.Name = BeidouExcludeSiteProperty.CampaignName.ToString();
            campaignNameColumn.ToolTipText = campaignNameColumn.HeaderText = SR.GridView_Campaign;
            campaignNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            // Campaign and ad group names cannot be typed in; FillGridViewCell derives them from
            // the site's parents.
            campaignNameColumn.ReadOnly = true;
            campaignNameColumn.Tag = FilterObjects.BeidouConditionObject.CampaignName;
            this.gridColumns.Add(campaignNameColumn);

            EditorGridViewTextBoxColumn adGroupNameColumn = new EditorGridViewTextBoxColumn();
            adGroupNameColumn.IsFilterColumn = true;
            adGroupNameColumn.Name = BeidouExcludeSiteProperty.AdGroupName.ToString();
            adGroupNameColumn.ToolTipText = adGroupNameColumn.HeaderText = SR.GridView_AdGroup;
            adGroupNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            adGroupNameColumn.ReadOnly = true;
            adGroupNameColumn.Tag = FilterObjects.BeidouConditionObject.AdGroupName;
            this.gridColumns.Add(adGroupNameColumn);

            this.ExcludeSiteColumns = new DataGridViewColumn[] { 
                column,
                campaignNameColumn,
                adGroupNameColumn
            };

            // List.ToArray returns a new array, so callers changing it do not alter gridColumns.
            return this.gridColumns.ToArray();

        }

        protected override bool TryGetEditedValue(int rowIndex, int columnIndex, string cellValue, out string propertyName, out object propertyValue)
        {
            propertyValue = string.Empty;
            // The column name must match an enum member name; Enum.Parse throws for any other
            // column.
            BeidouExcludeSiteProperty currentProperty = (BeidouExcludeSiteProperty)Enum.Parse(typeof(BeidouExcludeSiteProperty), this.GridView.Columns[columnIndex].Name);
            propertyName = currentProperty.ToString();
            // The site comes from the row Tag that FillGridViewCell sets while filling the
            // LocalState column, not from SEMObjectCollection.
            BeidouExcludeSite excludeSite = this.dataGridView.Rows[rowIndex].Tag as BeidouExcludeSite;
            cellValue = BeidouObjectUtils.NormalizedString(cellValue);
            switch (currentProperty)
            {
                case BeidouExcludeSiteProperty.ExcludeSiteURL:
                    propertyValue = cellValue;
                    // Only the URL column reports a change, and only when the normalized text
                    // differs from the site's current URL; an edit that normalizes to the stored
                    // URL returns false, and every other column returns false with an empty value.
                    return (excludeSite.URL != cellValue);
            }
            return false;
        }

        protected override void BuildMenuItem()
        {
            // Clearing the strip first keeps repeated builds from adding the items twice.
            base.ContentContextMenuStrip.Items.Clear();
            //添加过滤网站
            this.addMenuItem = new TraceToolStripMenuItem("ExcludeSiteGridView->addMenuItem");
            this.addMenuItem.Text = "添加过滤网站";
            this.addMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ModifyAccountAddUserName];
            this.addMenuItem.ToolTipText = "添加过滤网站";
            // Clicks are not handled in this class; the item is bound to the add command id
            // through commandService.
            commandService.AddUICommand(this.addMenuItem, SEMObjectDesignUtils.BEIDOU_ADD_SITEDEL_COMMAND);
            //删除过滤网站
            this.deleteMenuItem = new TraceToolStripMenuItem("ExcludeSiteGridView->deleteMenuItem");
            this.deleteMenuItem.Text = "删除过滤网站";
            this.deleteMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ModifyAccountDelUserName];
            this.deleteMenuItem.ToolTipText = "删除过滤网站";
            commandService.AddUICommand(this.deleteMenuItem, SEMObjectDesignUtils.BEIDOU_DEL_SITEDEL_COMMAND);
            //还原过滤网站
            this.revertMenuItem = new TraceToolStripMenuItem("ExcludeSiteGridView->revertMenuItem", "还原过滤网站");
            this.revertMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.DelEditRevert];
            commandService.AddUICommand(this.revertMenuItem, SEMObjectDesignUtils.BEIDOU_REVERT_SITEDEL_COMMAND);

            // Items appear in add, delete, revert order, followed by what BuildMenuItemNoCopyTool
            // adds.
            base.ContentContextMenuStrip.Items.Add(this.addMenuItem);
            base.ContentContextMenuStrip.Items.Add(this.deleteMenuItem);
            base.ContentContextMenuStrip.Items.Add(this.revertMenuItem);

            BuildMenuItemNoCopyTool();
        }

        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            // Base values are filled first; this override then overwrites only columns named after
            // a BeidouExcludeSiteProperty member.
            base.FillGridViewCell(e);
            BeidouExcludeSite excludeSite = null;
            // Rows past the collection end, or rows holding another object type, leave excludeSite
            // null, so the base values stand.
            if (((base.SEMObjectCollection != null) && (e.RowIndex < base.SEMObjectCollection.Count)) && (base.SEMObjectCollection[e.RowIndex] is BeidouExcludeSite))
            {
                excludeSite = base.SEMObjectCollection[e.RowIndex] as BeidouExcludeSite;
            }
            // Enum.IsDefined guards the Parse below, which would throw for a column not named
            // after a property.
            if ((excludeSite != null) && Enum.IsDefined(typeof(BeidouExcludeSiteProperty), GridView.Columns[e.ColumnIndex].Name))
            {
                BeidouExcludeSiteProperty currentProperty = (BeidouExcludeSiteProperty)Enum.Parse(typeof(BeidouExcludeSiteProperty), GridView.Columns[e.ColumnIndex].Name);
                string toolTip;
                switch (currentProperty)
                {
                    case BeidouExcludeSiteProperty.ExcludeSiteURL:
                        e.Value = excludeSite.URL;
                        DataGridViewCell cell = this.dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        // Only sites added locally stay editable; the row may hold another site
                        // after a sort or refresh, so the URL cell follows the site shown now.
                        if (cell.ReadOnly != (excludeSite.LocalStatus != SEMObjectStatus.New))
                        {
                            cell.ReadOnly = excludeSite.LocalStatus != SEMObjectStatus.New;
                        }
                        return;

                    case BeidouExcludeSiteProperty.CampaignName:
                        // The campaign name is shown only when the site has both a parent and a
                        // grandparent; otherwise the cell is left blank.
                        e.Value = ((excludeSite.Parent == null) || (excludeSite.Parent.Parent == null)) ? null : excludeSite.CampaignName;
                        return;

                    case BeidouExcludeSiteProperty.AdGroupName:
                        // The ad group name needs only a parent.
                        e.Value = (excludeSite.Parent == null) ? null : excludeSite.AdGroupName;
                        return;

                    case BeidouExcludeSiteProperty.LocalStatus:
                        // The status icon and its tooltip come from the base helper; the tooltip
                        // is then set directly on this cell.
                        e.Value = base.GetImageAndToolTipByLocalStatus(excludeSite.LocalStatus, out toolTip);
                        GridView[e.ColumnIndex, e.RowIndex].ToolTipText = toolTip;
                        return;
                    case BeidouExcludeSiteProperty.LocalState:
                        e.Value = this.GetImageAndToolTipByState(excludeSite.LocalState, out toolTip);
                        DataGridViewRow sitedeleterow = this.GridView.Rows[e.RowIndex];
                        sitedeleterow.Cells[e.ColumnIndex].ToolTipText = toolTip;
                        // Filling this column also restyles the whole row: deleted sites get the
                        // deleted style, all others the modified style.
                        if (excludeSite.LocalStatus == SEMObjectStatus.Deleted)
                        {
                            SEMObjectDesignUtils.SetRowStyle(sitedeleterow, this.defaultCellStyle, SEMObjectStatus.Deleted);
                        }
                        else
                        {
                            SEMObjectDesignUtils.SetRowStyle(sitedeleterow, this.defaultCellStyle, SEMObjectStatus.Modified);
                        }
                        // Stores the site in the row Tag that TryGetEditedValue reads back.
                        sitedeleterow.Tag = excludeSite;
                        return;
                }
            }
        }

        /// <summary>
        /// Returns 0 only when the collection exists, exactly one row is selected and that row's
        /// object is locally new; every other case returns -1. Example: two selected rows return -1
        /// at the first check, while one selected modified site returns -1 at the last check.
        /// </summary>
        private int ShowDisplayEditButton()
        {
            if ((base.SEMObjectCollection == null) || (this.GetSelectedRowCount() > 1))
                return -1;
            if (this.GetSelectedRowCount() <= 0)
                return -1;

            SEMObjectBase semObject = this.SEMObjectCollection[this.GetFirstSelectedRowIndex()];
            if (semObject == null)
                return -1;
            if (semObject.LocalStatus == SEMObjectStatus.New)
                return 0;
            else
                return -1;
        }

        /// <summary>
        /// Lists the required column names first, then the three added names; ExcludeSiteColumns
        /// must already have been set by BuildColumns.
        /// </summary>
        protected override List<string> GetDefaultColumns()
        {
            List<string> items = new List<string>();
            items.AddRange(Enumerable.Select<DataGridViewColumn, string>(this.requiredColumns, delegate(DataGridViewColumn j)
            {
                return j.Name;
            }));
            items.AddRange(Enumerable.Select<DataGridViewColumn, string>(this.ExcludeSiteColumns, delegate(DataGridViewColumn j)
            {
                return j.Name;
            }));
            return items;
        }
    }
}

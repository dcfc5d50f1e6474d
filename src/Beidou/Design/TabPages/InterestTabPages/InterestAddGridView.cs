/*
 * Shows the Beidou interests of an ad group in a grid, with their interest names, a sub-interest
 * count, campaign, ad group, price and performance columns, and a context menu that issues add,
 * stop and revert interest commands. BuildColumns names each descriptive column after a
 * BeidouInterestProperty member, and FillGridViewCell parses that name back into the enum to
 * choose the value of each cell it is asked for. Filling the LocalState cell also stores the
 * interest in the row's Tag, which the sub-interest edit button later reads. Sub-interest edits
 * run through a dialog and are applied through SEMObjectManagementManager.Manager.
 * GetDefaultColumns reads columns saved by BuildColumns, so BuildColumns has to run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects.Design.EditorGridView;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn;
using GarveRel.Beidou.Design;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Design.EditTool.InterestEditor;
using GarveRel.Beidou.Design.FilterObjects;
using GarveRel.Beidou.Interest;
using GarveRel.Shared.TraceControl;

namespace GarveRel.Beidou.Design.TabPages.InterestTabPages
{
    public class InterestAddGridView : BeidouDataGridViewBase
    {
        private ToolStripMenuItem addMenuItem;
        private ToolStripMenuItem deleteMenuItem;
        private ToolStripMenuItem revertMenuItem;
        /// <summary>
        /// The four descriptive columns created in BuildColumns; null until BuildColumns runs, and
        /// read by GetDefaultColumns outside performance mode.
        /// </summary>
        private DataGridViewColumn[] TextCreativeColumns;

        /// <summary>
        /// Delegates with no parent and an empty filter string.
        /// </summary>
        public InterestAddGridView() : this(null, string.Empty) { }

        public InterestAddGridView(SEMObjectBase parent, string filter)
            : base(SEMObjectDetailType.BeidouInterest, null, parent, filter)
        { }

        public InterestAddGridView(QuickEditorSourceObject sourceObj)
            : base(sourceObj, SEMObjectDetailType.BeidouInterest, null)
        { }

        /// <summary>
        /// Clicks on a header row (RowIndex -1) or past the end of the collection are ignored; any
        /// other row's object is cast to BeidouInterest and passed on to be shown.
        /// </summary>
        protected override void GotoParent(DataGridViewCellMouseEventArgs e)
        {
            BeidouInterest item = null;
            if (this.SEMObjectCollection != null && e.RowIndex >= 0 && e.RowIndex < this.SEMObjectCollection.Count)
            {
                item = (BeidouInterest)this.SEMObjectCollection[e.RowIndex];
                OnNeedShowSpecifySemObject(item);
            }
        }

        /// <summary>
        /// Columns come in a fixed order: required columns, the four descriptive columns, then
        /// performance columns. Each descriptive column's Name is an enum member name, and
        /// FillGridViewCell depends on that to map cells to properties.
        /// </summary>
        protected override DataGridViewColumn[] BuildColumns()
        {
            // The shared list is cleared first so that rebuilding does not duplicate columns.
            gridColumns.Clear();
            gridColumns.AddRange(GetRequiredColumn());

            EditorGridViewTextBoxColumn interestNameColumn = new EditorGridViewTextBoxColumn()
            {
                IsFilterColumn = true,
                Name = BeidouInterestProperty.InterestName.ToString()
            };
            interestNameColumn.ToolTipText = interestNameColumn.HeaderText = "一级兴趣/组合";
            interestNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            interestNameColumn.ReadOnly = true;
            // The three filter columns carry a BeidouConditionObject in Tag; the sub-interest
            // column is not a filter column and has no Tag.
            interestNameColumn.Tag = BeidouConditionObject.InterestName;
            gridColumns.Add(interestNameColumn);

            EditorGridViewTextBoxEditButtonColumn subInterestColumn = new EditorGridViewTextBoxEditButtonColumn()
            {
                Name = BeidouInterestProperty.Name.ToString()
            };
            subInterestColumn.ToolTipText = subInterestColumn.HeaderText = "二级兴趣";
            subInterestColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            subInterestColumn.ReadOnly = true;
            // The column is read-only, so its text cannot be typed into; changes go only through
            // the edit button handler.
            subInterestColumn.EditButtonClickHandler = SubInterestClickEventHandler;
            gridColumns.Add(subInterestColumn);

            EditorGridViewTextBoxColumn campaignColumn = new EditorGridViewTextBoxColumn()
            {
                IsFilterColumn = true,
                Name = BeidouInterestProperty.CampaignName.ToString()
            };
            campaignColumn.ToolTipText = campaignColumn.HeaderText = SR.GridView_Campaign;
            campaignColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            campaignColumn.ReadOnly = true;
            campaignColumn.Tag = BeidouConditionObject.CampaignName;
            gridColumns.Add(campaignColumn);

            EditorGridViewTextBoxColumn adGroupColumn = new EditorGridViewTextBoxColumn()
            {
                IsFilterColumn = true,
                Name = BeidouInterestProperty.AdGroupName.ToString()
            };
            adGroupColumn.ToolTipText = adGroupColumn.HeaderText = SR.GridView_AdGroup;
            adGroupColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            adGroupColumn.ReadOnly = true;
            adGroupColumn.Tag = BeidouConditionObject.AdGroupName;
            gridColumns.Add(adGroupColumn);

            TextCreativeColumns = new DataGridViewColumn[] { 
                interestNameColumn,
                subInterestColumn,
                campaignColumn,
                adGroupColumn
            };

            gridColumns.AddRange(GetPerformanceColumn());

            return gridColumns.ToArray();
        }
        /// <summary>
        /// Clears the menu, creates three traced items and registers each with the command service
        /// under its command constant. The base call comes last, so base items follow these three.
        /// </summary>
        protected override void BuildMenuItem()
        {
            ContentContextMenuStrip.Items.Clear();

            addMenuItem = new TraceToolStripMenuItem("InterestAddGridView->addMenuItem");
            addMenuItem.Text = addMenuItem.ToolTipText = "添加/编辑兴趣";
            addMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.BeidouAddInterest];
            commandService.AddUICommand(addMenuItem, SEMObjectDesignUtils.BEIDOU_ADD_INTEREST_COMMAND);

            deleteMenuItem = new TraceToolStripMenuItem("InterestAddGridView->deleteMenuItem");
            deleteMenuItem.Text = deleteMenuItem.ToolTipText = "停止投放兴趣";
            deleteMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.BeidouDeleteInterest];
            commandService.AddUICommand(deleteMenuItem, SEMObjectDesignUtils.BEIDOU_DEL_INTEREST_COMMAND);

            // The second constructor argument is given, but Text is then set explicitly.
            revertMenuItem = new TraceToolStripMenuItem("InterestAddGridView->revertMenuItem", SR.Button_Revert);

            revertMenuItem.Text = "还原兴趣";
            revertMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.BeidouRevertInterest];
            commandService.AddUICommand(revertMenuItem, SEMObjectDesignUtils.BEIDOU_REVERT_INTEREST_COMMAND);

            ContentContextMenuStrip.Items.Add(addMenuItem);
            ContentContextMenuStrip.Items.Add(deleteMenuItem);
            ContentContextMenuStrip.Items.Add(revertMenuItem);

            base.BuildMenuItem();
        }

        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            // The base fills the cell first; the code below overwrites e.Value only for columns
            // named after interest properties.
            base.FillGridViewCell(e);

            BeidouInterest link = null;
            if (SEMObjectCollection != null && e.RowIndex < SEMObjectCollection.Count && SEMObjectCollection[e.RowIndex] is BeidouInterest)
            {
                link = SEMObjectCollection[e.RowIndex] as BeidouInterest;
            }

            // Only columns whose Name is a BeidouInterestProperty member are handled here;
            // performance columns keep whatever the base set.
            if (link != null && Enum.IsDefined(typeof(BeidouInterestProperty), GridView.Columns[e.ColumnIndex].Name))
            {
                BeidouInterestProperty t = (BeidouInterestProperty)Enum.Parse(typeof(BeidouInterestProperty), GridView.Columns[e.ColumnIndex].Name);
                string toolTip;
                // Counts the interests in the same ad group that are not Deleted and whose
                // ParentInterestID equals this interest's InterestID. This is computed for every
                // cell, whatever its column.
                var adgroup = link.Parent as BeidouAdGroup;
                int activeSubInterestCount = adgroup.AdgroupInterest
                    .Where(j => j.LocalStatus != SEMObjectStatus.Deleted && j.ParentInterestID == link.InterestID)
                    .Count();
                // Zero for Single interests, or when Interest or its Children are missing. For
                // example, 5 children with 2 active siblings shows "2/5" in the Name column, and
                // zero shows "-".
                int subInterestCount = link.InterestType == BeidouInterestType.Single ? 0
                    : link.Interest == null ? 0
                    : link.Interest.Children == null ? 0
                    : link.Interest.Children.Count;
                switch (t)
                {
                    case BeidouInterestProperty.LocalState:
                        // Besides the icon and tooltip, this case styles the whole row as Deleted
                        // or Normal and puts the interest in row.Tag for
                        // SubInterestClickEventHandler.
                        e.Value = GetImageAndToolTipByState(link.LocalState, out toolTip);
                        var row = GridView.Rows[e.RowIndex];
                        row.Cells[e.ColumnIndex].ToolTipText = toolTip;

                        if (link.LocalStatus == SEMObjectStatus.Deleted)
                        {
                            SEMObjectDesignUtils.SetRowStyle(row, defaultCellStyle, SEMObjectStatus.Deleted);
                        }
                        else
                        {
                            SEMObjectDesignUtils.SetRowStyle(row, defaultCellStyle, SEMObjectStatus.Normal);
                        }

                        row.Tag = link;
                        break;
                    case BeidouInterestProperty.LocalStatus:
                        e.Value = GetImageAndToolTipByLocalStatus(link.LocalStatus, out toolTip);
                        GridView[e.ColumnIndex, e.RowIndex].ToolTipText = toolTip;
                        break;
                    case BeidouInterestProperty.InterestName:
                        // Shows ParentInterestName when it is set, otherwise the interest's own
                        // Name.
                        if (string.IsNullOrEmpty(link.ParentInterestName))
                        {
                            e.Value = link.Name;
                        }
                        else
                        {
                            e.Value = link.ParentInterestName;
                        }
                        break;

                    case BeidouInterestProperty.Name:
                        if (subInterestCount == 0)
                        {
                            e.Value = "-";
                        }
                        else
                        {
                            e.Value = activeSubInterestCount + "/" + subInterestCount;
                        }
                        break;
                    case BeidouInterestProperty.CampaignName:
                        e.Value = link.CampaignName;
                        break;

                    case BeidouInterestProperty.AdGroupName:
                        e.Value = link.AdGroupName;
                        break;
                    case BeidouInterestProperty.Price:
                        {
                            // GetInterestPrice returns the price text and sets isAdgroup. When
                            // isAdgroup has a value the text is wrapped in angle brackets. The
                            // tooltip is set only when link.Price is null, true and false choosing
                            // different texts, and cleared when Price has a value. For example,
                            // price "1.5" with isAdgroup true and no Price shows "<1.5>" with the
                            // ad group tooltip.
                            bool? isAdgroup = null;
                            string price = BeidouObjectUtils.GetInterestPrice(link, out isAdgroup);
                            e.Value = isAdgroup.HasValue ? "<" + price + ">" : price;
                            if (!link.Price.HasValue)
                            {
                                if (isAdgroup.HasValue && isAdgroup.Value)
                                    GridView[e.ColumnIndex, e.RowIndex].ToolTipText = "<使用推广组出价:" + price + ">";
                                else if (isAdgroup.HasValue && !isAdgroup.Value)
                                    GridView[e.ColumnIndex, e.RowIndex].ToolTipText = "<使用一级兴趣出价:" + price + ">";
                            }
                            else
                                GridView[e.ColumnIndex, e.RowIndex].ToolTipText = string.Empty;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Returns 0 on every path. Takes the interest from row.Tag, which is set when the
        /// LocalState cell is filled. It returns without a dialog if the interest is Deleted or its
        /// parent is not a BeidouAdGroup. It also returns early when there is a current
        /// BeidouAccount and StaticInterestDict has no entry whose ParentID equals the interest's
        /// InterestID. With no such account, that check is skipped.
        /// </summary>
        private int SubInterestClickEventHandler(int columnIndex, int rowIndex)
        {
            BeidouInterest item = GridView.Rows[rowIndex].Tag as BeidouInterest;
            if (item.LocalStatus == SEMObjectStatus.Deleted)
            {
                return 0;
            }
            var adgroup = item.Parent as BeidouAdGroup;
            BeidouAccount acc = null;
            if (adgroup == null)
            {
                return 0;
            }
            acc = SEMObjectManagementManager.Manager.CurrentAccount as BeidouAccount;

            if (acc != null &&
                BeidouInterestEngine.Instance.StaticInterestDict.Values.Where(j => j.ParentID == item.InterestID).Count() <= 0)
            {
                return 0;
            }
            var adder = new AddBeidouSubInterestDlg(item, SEMObjectType.Interest);

            if (adder.ShowDialog() == DialogResult.OK)
            {
                List<SEMObjectBase> toAdd = null;
                List<SEMObjectBase> toDel = null;

                // Fills the lists of objects to create and to mark deleted.
                adder.GetResult(out toAdd, out toDel);

                // When the dialog reports IsNullChoose, DeleteObjects is called and the two lists
                // are not applied.
                if (adder.IsNullChoose)
                {
                    DeleteObjects();
                }
                else
                {
                    //Now handle deleted item
                    if (toDel.Count > 0)
                    {
                        // Deletions are applied as a LocalStatus update to Deleted before new
                        // objects are created under item.Parent.
                        SEMObjectManagementManager.Manager.UpdateObjects(toDel, "LocalStatus", SEMObjectStatus.Deleted);
                    }

                    //Now handle newly added Interests                    
                    if (toAdd.Count > 0)
                    {
                        SEMObjectManagementManager.Manager.CreateObjects(item.Parent, toAdd);
                    }

                    //now let's handle parent status
                    if (adder.HasParentUpdate && item.LocalStatus != SEMObjectStatus.New)
                    {
                        SEMObjectManagementManager.Manager.UpdateObject(item, BeidouInterestProperty.LocalStatus.ToString(), SEMObjectStatus.Changed);
                        SEMObjectManagementManager.Manager.UpdateParentsStatusByChildren(new List<SEMObjectBase> { item });
                    }
                }
            }

            return 0;
        }


        /// <summary>
        /// Returns 0 only when exactly one row is selected and its object has LocalStatus New;
        /// otherwise -1.
        /// </summary>
        private int ShowDisplayEditButton()
        {
            if (SEMObjectCollection == null || GetSelectedRowCount() > 1 || GetSelectedRowCount() <= 0) return -1;
            SEMObjectBase selectedObject = SEMObjectCollection[GetFirstSelectedRowIndex()];
            if (selectedObject == null) return -1;
            if (selectedObject.LocalStatus == SEMObjectStatus.New) return 0;
            return -1;
        }

        /// <summary>
        /// Objects are created only under a BeidouAdGroup parent; for any other parent nothing is
        /// created.
        /// </summary>
        protected override void AddSEMObjectRange(SEMObjectBase parent, IList<SEMObjectBase> defaultSEMObject)
        {
            if (parent is BeidouAdGroup)
            {
                SEMObjectManagementManager.Manager.CreateObjects(parent, defaultSEMObject);
            }
        }

        /// <summary>
        /// After creating the objects, the grid is reloaded from SourceObject so that the new rows
        /// appear.
        /// </summary>
        public override void NewSEMObjectRange(SEMObjectBase parent, List<SEMObjectBase> semobjects)
        {
            AddSEMObjectRange(parent, semobjects);
            ShowSEMObjects(this.SourceObject);
        }

        /// <summary>
        /// Required column names come first. In performance mode the four descriptive columns are
        /// followed by five performance columns, named from BeidouPerfProperty. Otherwise the names
        /// come from TextCreativeColumns, so BuildColumns must already have run. Neither list
        /// includes Price.
        /// </summary>
        protected override List<string> GetDefaultColumns()
        {
            var cols = new List<string>();
            cols.AddRange(requiredColumns.Select(j => j.Name));
            if (isBeidouPerfMode)
            {
                cols.Add(BeidouInterestProperty.InterestName.ToString());
                cols.Add(BeidouInterestProperty.Name.ToString());

                cols.Add(BeidouInterestProperty.CampaignName.ToString());
                cols.Add(BeidouInterestProperty.AdGroupName.ToString());


                cols.Add(BeidouPerfProperty.Srchs.ToString());
                cols.Add(BeidouPerfProperty.Clicks.ToString());
                cols.Add(BeidouPerfProperty.CTR.ToString());
                cols.Add(BeidouPerfProperty.Cost.ToString());
                cols.Add(BeidouPerfProperty.DirectTrans.ToString());
            }
            else
            {
                cols.AddRange(TextCreativeColumns.Select(j => j.Name));
            }
            return cols;
        }
    }
}

/*
 * Shows the excluded interests of Beidou ad groups in an editable grid, with columns for the
 * first-level interest or combination, a sub-interest count, the campaign and the ad group.
 * BuildColumns defines the columns and records the four custom ones, and GetDefaultColumns later
 * reads that record, so BuildColumns must run first. FillGridViewCell supplies each cell value on
 * request by parsing the column name back into a BeidouExcludeInterestProperty. The LocalState
 * cell also stores the row's object in row.Tag, and the sub-interest edit button reads it back
 * from there. Dialog results and new objects are applied through SEMObjectManagementManager, and
 * the context menu items are bound to command ids.
 */
#region using
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Beidou.Design.EditTool.InterestEditor;
using GarveRel.Beidou.Design.FilterObjects;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Interest;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

using GarveRel.SEMObjects.Design.EditorGridView;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn;
using GarveRel.Shared.TraceControl;

#endregion

namespace GarveRel.Beidou.Design.TabPages.InterestTabPages
{
    /// <summary>
    /// Grid bound to the BeidouExcludeInterest detail type. Every constructor passes that type to
    /// the base class.
    /// </summary>
    public class InterestDelGridView : BeidouDataGridViewBase
    {
        #region field

        /// <summary>
        /// These menu items are created fresh in every BuildMenuItem call and then handed to the
        /// command service.
        /// </summary>
        private ToolStripMenuItem addMenuItem;
        private ToolStripMenuItem deleteMenuItem;
        private ToolStripMenuItem revertMenuItem;

        /// <summary>
        /// Filled by BuildColumns and read by GetDefaultColumns. It is null until BuildColumns has
        /// run.
        /// </summary>
        private DataGridViewColumn[] TextCreativeColumns;
        #endregion

        #region constructor
        /// <summary>
        /// Chains to the parent/filter constructor with no parent and an empty filter.
        /// </summary>
        public InterestDelGridView()
            : this(null, string.Empty)
        { }
        public InterestDelGridView(SEMObjectBase parent, string filter)
            : base(SEMObjectDetailType.BeidouExcludeInterest, null, parent, filter)
        {
        }
        /// <summary>
        /// Builds the grid from a quick-editor source object instead of a parent and filter pair.
        /// </summary>
        public InterestDelGridView(QuickEditorSourceObject sourceObj)
            : base(sourceObj, SEMObjectDetailType.BeidouExcludeInterest, null)
        {
        }
        #endregion

        #region 跳转至父节点
        /// <summary>
        /// The bounds check skips header clicks (RowIndex -1) and rows beyond the collection. The
        /// row's own exclude-interest object is passed to OnNeedShowSpecifySemObject, not its
        /// Parent.
        /// </summary>
        protected override void GotoParent(DataGridViewCellMouseEventArgs e)
        {
            BeidouExcludeInterest beidouexcludeinterest = null;
            if (SEMObjectCollection != null && (e.RowIndex >= 0 && e.RowIndex < SEMObjectCollection.Count))
            {
                beidouexcludeinterest = (BeidouExcludeInterest)SEMObjectCollection[e.RowIndex];
                OnNeedShowSpecifySemObject(beidouexcludeinterest);
            }
        }
        #endregion

        #region 列

        /// <summary>
        /// Clearing gridColumns first keeps repeated calls from adding duplicate columns. Required
        /// columns come first, then four read-only columns. Each column Name is a
        /// BeidouExcludeInterestProperty member name, and FillGridViewCell parses it back, so
        /// renaming a column breaks its value lookup.
        /// </summary>
        protected override DataGridViewColumn[] BuildColumns()
        {
            gridColumns.Clear();
            gridColumns.AddRange(GetRequiredColumn());

            EditorGridViewTextBoxColumn colInterestName = new EditorGridViewTextBoxColumn();
            colInterestName.IsFilterColumn = true;
            colInterestName.Name = BeidouExcludeInterestProperty.ParentInterestName.ToString();
            colInterestName.ToolTipText = colInterestName.HeaderText = "一级兴趣/组合";
            colInterestName.SortMode = DataGridViewColumnSortMode.Automatic;
            colInterestName.ReadOnly = true;
            // Tag pairs this filter column with its BeidouConditionObject value.
            colInterestName.Tag = BeidouConditionObject.ExcludeInterestName;
            gridColumns.Add(colInterestName);

            // This column is not a filter column. It shows a "current/total" count, and its edit
            // button runs SubInterestClickEventHandler.
            EditorGridViewTextBoxEditButtonColumn colSubInterestType = new EditorGridViewTextBoxEditButtonColumn();

            colSubInterestType.Name = BeidouExcludeInterestProperty.Name.ToString();
            colSubInterestType.ToolTipText = colSubInterestType.HeaderText = "二级兴趣";
            colSubInterestType.SortMode = DataGridViewColumnSortMode.Automatic;
            colSubInterestType.ReadOnly = true;
            colSubInterestType.EditButtonClickHandler = SubInterestClickEventHandler;
            gridColumns.Add(colSubInterestType);

            EditorGridViewTextBoxColumn colCampaign = new EditorGridViewTextBoxColumn();
            colCampaign.IsFilterColumn = true;
            colCampaign.Name = BeidouExcludeInterestProperty.CampaignName.ToString();
            colCampaign.ToolTipText = colCampaign.HeaderText = SR.GridView_Campaign;
            colCampaign.SortMode = DataGridViewColumnSortMode.Automatic;
            colCampaign.ReadOnly = true;
            colCampaign.Tag = BeidouConditionObject.CampaignName;
            gridColumns.Add(colCampaign);


            EditorGridViewTextBoxColumn colAdgroup = new EditorGridViewTextBoxColumn();
            colAdgroup.IsFilterColumn = true;
            colAdgroup.Name = BeidouExcludeInterestProperty.AdGroupName.ToString();
            colAdgroup.ToolTipText = colAdgroup.HeaderText = SR.GridView_AdGroup;
            colAdgroup.SortMode = DataGridViewColumnSortMode.Automatic;
            colAdgroup.ReadOnly = true;
            colAdgroup.Tag = BeidouConditionObject.AdGroupName;
            gridColumns.Add(colAdgroup);

            // Only these four columns are kept here. GetDefaultColumns adds the required columns
            // separately.
            TextCreativeColumns = new DataGridViewColumn[] { 
                colInterestName, 
                colSubInterestType,
                colCampaign,
                colAdgroup,
            };



            return gridColumns.ToArray();
        }


        /// <summary>
        /// Clears the strip before re-adding the items, so repeated calls don't duplicate them.
        /// Clicks go to the command handlers registered for each command id. The strip order is
        /// add, delete, revert.
        /// </summary>
        protected override void BuildMenuItem()
        {
            ContentContextMenuStrip.Items.Clear();

            addMenuItem = new TraceToolStripMenuItem("InterestDelGridView->addMenuItem");
            addMenuItem.Text = addMenuItem.ToolTipText = "添加排除兴趣";
            addMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.InterestDelAdd];
            commandService.AddUICommand(addMenuItem, SEMObjectDesignUtils.BEIDOU_ADD_INTERESTDEL_COMMAND);

            deleteMenuItem = new TraceToolStripMenuItem("InterestDelGridView->deleteMenuItem");
            deleteMenuItem.Text = deleteMenuItem.ToolTipText = "删除排除兴趣";
            deleteMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.InterestDelDel];

            commandService.AddUICommand(deleteMenuItem, SEMObjectDesignUtils.BEIDOU_DEL_INTERESTDEL_COMMAND);

            // This constructor takes the text as its second argument. The tooltip is not set for
            // this item.
            revertMenuItem = new TraceToolStripMenuItem("InterestDelGridView->revertMenuItem", "还原排除兴趣");
            revertMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.InterestDelRevert];
            commandService.AddUICommand(revertMenuItem, SEMObjectDesignUtils.BEIDOU_REVERT_INTERESTDEL_COMMAND);

            ContentContextMenuStrip.Items.Add(addMenuItem);
            ContentContextMenuStrip.Items.Add(deleteMenuItem);
            ContentContextMenuStrip.Items.Add(revertMenuItem);

            BuildMenuItemNoCopyTool();
        }
        #endregion

        #region 列填充
        /// <summary>
        /// The base class fills the cell first. The switch below overwrites the value only for
        /// columns named after a BeidouExcludeInterestProperty member and only when the row holds a
        /// BeidouExcludeInterest.
        /// </summary>
        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            base.FillGridViewCell(e);

            BeidouExcludeInterest beidouExcludeInterest = null;
            if (SEMObjectCollection != null && e.RowIndex < SEMObjectCollection.Count && SEMObjectCollection[e.RowIndex] is BeidouExcludeInterest)
            {
                beidouExcludeInterest = SEMObjectCollection[e.RowIndex] as BeidouExcludeInterest;
            }

            // Required columns whose names are not members of the enum keep the value the base
            // class wrote.
            if (beidouExcludeInterest != null && Enum.IsDefined(typeof(BeidouExcludeInterestProperty), GridView.Columns[e.ColumnIndex].Name))
            {
                BeidouExcludeInterestProperty property = (BeidouExcludeInterestProperty)Enum.Parse(typeof(BeidouExcludeInterestProperty), GridView.Columns[e.ColumnIndex].Name);
                string tooltip = string.Empty;
                var adgroup = beidouExcludeInterest.Parent as BeidouAdGroup;
                SEMObjectCollection<BeidouExcludeInterest> collection = adgroup.AdgroupExcludeInterest;
                // Counts the entries in the same ad group that are not Deleted and whose
                // ParentInterestID is this row's InterestID. Both counts are computed for every
                // cell, even though only the Name column uses them.
                int currentresult = collection.Where(_ => _.LocalStatus != SEMObjectStatus.Deleted && _.ParentInterestID == beidouExcludeInterest.InterestID).Count();
                // Total sub-interests available: zero for Composition interests or when Interest or
                // its Children is null; otherwise the child count. With 3 of 5 children still
                // excluded the cell reads "3/5".
                int originalresult = beidouExcludeInterest.InterestType == BeidouInterestType.Composition ? 0 : (beidouExcludeInterest.Interest == null || beidouExcludeInterest.Interest.Children == null ? 0 : beidouExcludeInterest.Interest.Children.Count);

                switch (property)
                {
                    case BeidouExcludeInterestProperty.LocalState:
                        {
                            // Besides the icon, this case styles the whole row by its deleted
                            // state. It also stores the object in row.Tag, which
                            // SubInterestClickEventHandler reads, so the edit button depends on
                            // this cell having been filled for the row.
                            e.Value = GetImageAndToolTipByState(beidouExcludeInterest.LocalState, out tooltip);
                            DataGridViewRow row = GridView.Rows[e.RowIndex];
                            row.Cells[e.ColumnIndex].ToolTipText = tooltip;
                            if (beidouExcludeInterest.LocalStatus == SEMObjectStatus.Deleted)
                            {
                                SEMObjectDesignUtils.SetRowStyle(row, defaultCellStyle, SEMObjectStatus.Deleted);
                            }
                            else
                            {
                                SEMObjectDesignUtils.SetRowStyle(row, defaultCellStyle, SEMObjectStatus.Normal);
                            }
                            row.Tag = beidouExcludeInterest;
                        } break;

                    case BeidouExcludeInterestProperty.LocalStatus:
                        {
                            e.Value = GetImageAndToolTipByLocalStatus(beidouExcludeInterest.LocalStatus, out tooltip);
                            GridView[e.ColumnIndex, e.RowIndex].ToolTipText = tooltip;
                        } break;

                    case BeidouExcludeInterestProperty.ParentInterestName:
                        {
                            // With no parent interest name the entry is top-level, so its own Name
                            // is shown in the first-level column.
                            if (string.IsNullOrEmpty(beidouExcludeInterest.ParentInterestName))
                            {
                                e.Value = beidouExcludeInterest.Name;
                            }
                            else
                            {
                                e.Value = beidouExcludeInterest.ParentInterestName;
                            }
                        } break;

                    case BeidouExcludeInterestProperty.Name:
                        {
                            // "-" means there are no sub-interests to count: the entry is a
                            // Composition, or it has no loaded children.
                            if (originalresult == 0)
                            {
                                e.Value = "-";
                            }
                            else
                            {
                                e.Value = currentresult + "/" + originalresult;
                            }
                        } break;

                    case BeidouExcludeInterestProperty.CampaignName:
                        {
                            e.Value = beidouExcludeInterest.CampaignName;
                        } break;

                    case BeidouExcludeInterestProperty.AdGroupName:
                        {
                            e.Value = beidouExcludeInterest.AdGroupName;
                        } break;


                    // Properties without a case keep the value the base class wrote.
                    default: return;
                }
            }


        }

        #endregion

        #region 子兴趣编辑界面
        /// <summary>
        /// Returns 0 on every path. It does nothing for deleted rows, for rows whose parent is not
        /// a BeidouAdGroup, and, when the current account is a BeidouAccount, for interests with no
        /// children in StaticInterestDict. If there is no such account, that child check is skipped
        /// and the dialog still opens.
        /// </summary>
        private int SubInterestClickEventHandler(int columnIndex, int rowIndex)
        {
            BeidouExcludeInterest target = GridView.Rows[rowIndex].Tag as BeidouExcludeInterest;

            if (target.LocalStatus == SEMObjectStatus.Deleted)
            {
                return 0;
            }

            BeidouAdGroup AdGroup = target.Parent as BeidouAdGroup;
            BeidouAccount Account = null;
            if (AdGroup == null)
            {
                return 0;
            }
            else
            {
                Account = SEMObjectManagementManager.Manager.CurrentAccount as BeidouAccount;

                if (Account != null)
                {
                    if (BeidouInterestEngine.Instance.StaticInterestDict.Values.Where(i => i.ParentID == target.InterestID).Count() <= 0)
                    {
                        return 0;
                    }
                }
            }
            AddBeidouSubInterestDlg dlg = new AddBeidouSubInterestDlg(target, SEMObjectType.ExcludeInterest);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                List<SEMObjectBase> updateInterest;
                List<SEMObjectBase> unchangedInterests;
                // updateInterest receives objects to create under the target's parent.
                // unchangedInterests receives objects to mark Deleted.
                dlg.GetResult(out updateInterest, out unchangedInterests);

                if (dlg.IsNullChoose)
                {
                    // When the dialog reports an empty choice, DeleteObjects is called and neither
                    // result list is applied.
                    DeleteObjects();
                }
                else
                {
                    // Marking entries Deleted runs before creating new ones, so the counts
                    // computed in FillGridViewCell skip the removed entries.
                    if (unchangedInterests.Count > 0)
                    {
                        SEMObjectManagementManager.Manager.UpdateObjects(unchangedInterests, "LocalStatus", SEMObjectStatus.Deleted);
                    }

                    if (updateInterest.Count > 0)
                    {
                        SEMObjectManagementManager.Manager.CreateObjects(target.Parent, updateInterest);
                    }

                    // An object still New is not marked Changed. Otherwise the target is flagged
                    // Changed and its parents' status is recomputed from this child.
                    if (dlg.HasParentUpdate && target.LocalStatus != SEMObjectStatus.New)
                    {
                        SEMObjectManagementManager.Manager.UpdateObject(target, BeidouTradeProperty.LocalStatus.ToString(), SEMObjectStatus.Changed);
                        SEMObjectManagementManager.Manager.UpdateParentsStatusByChildren(new List<SEMObjectBase>() { target });
                    }
                }
            }
            return 0;
        }

        #endregion

        #region 特殊列管理

        /// <summary>
        /// Returns 0 only when exactly one row is selected and its object has LocalStatus New.
        /// Every other case returns -1, including a null collection, no selection, several selected
        /// rows or a null object.
        /// </summary>
        private int ShowDisplayEditButton()
        {
            if (SEMObjectCollection == null)
            {
                return -1;
            }
            if (GetSelectedRowCount() > 1)
            {
                return -1;
            }
            else if (GetSelectedRowCount() <= 0)
            {
                return -1;
            }
            // The first selected row index is used directly as the collection index.
            SEMObjectBase selected = SEMObjectCollection[GetFirstSelectedRowIndex()];
            if (selected == null)
            {
                return -1;
            }
            if (selected.LocalStatus == SEMObjectStatus.New)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        #endregion

        #region 新建

        /// <summary>
        /// Objects are created only under a BeidouAdGroup parent. For any other parent the call
        /// does nothing.
        /// </summary>
        protected override void AddSEMObjectRange(SEMObjectBase parent, IList<SEMObjectBase> defaultSEMObject)
        {
            if (parent is BeidouAdGroup)
            {
                SEMObjectManagementManager.Manager.CreateObjects(parent, defaultSEMObject);
            }
        }

        public override void NewSEMObjectRange(SEMObjectBase parent, List<SEMObjectBase> semobjects)
        {
            AddSEMObjectRange(parent, semobjects);
            // Reloads the grid from SourceObject so the newly created objects appear.
            ShowSEMObjects(SourceObject);
        }
        #endregion

        #region Overrides of BeidouDataGridViewBase

        /// <summary>
        /// Required column names come first, then the four custom ones. This needs BuildColumns to
        /// have set TextCreativeColumns.
        /// </summary>
        protected override List<string> GetDefaultColumns()
        {
            List<string> ret = new List<string>();
            ret.AddRange(requiredColumns.Select(_ => _.Name));
            ret.AddRange(TextCreativeColumns.Select(_ => _.Name));
            return ret;
        }
        #endregion
    }
}

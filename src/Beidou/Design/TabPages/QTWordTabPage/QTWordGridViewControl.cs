/*
 * Shows keyword objects in a grid: each row is one keyword from the shared SEMObjectCollection,
 * with its campaign, ad group, status and performance values. BuildColumns sets the column layout,
 * and FillGridViewCell supplies each cell's value from the keyword at that row index. A keyword's
 * name is marked when a live exclude word in its ad group has the same name. New keywords can be
 * renamed through an edit button, with a confirmation first if the name is already excluded.
 * TryGetEditedValue checks each edit before it is written back, and context-menu commands add,
 * delete or revert keywords or remove matching exclude words.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;

using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using GarveRel.Shared.TraceControl;
using GarveRel.SEMObjectManagement;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Design.FilterObjects;
using GarveRel.Beidou.MaterialStatus;
using GarveRel.Beidou.Design.TabPages.ExcludeWordTabPage;

namespace GarveRel.Beidou.Design.TabPages.QTWordTabPage
{
    public class QTWordGridViewControl : BeidouDataGridViewBase
    {
        /// <summary>
        /// Last keyword property whose column the user entered; EnterCell updates it only for
        /// columns named after a BeidouQTWordProperty member.
        /// </summary>
        private BeidouQTWordProperty? editProperty;

        private ToolStripMenuItem addMenuItem;
        private ToolStripMenuItem deleteMenuItem;
        private ToolStripMenuItem revertMenuItem;
        /// <summary>
        /// Context-menu item for removing, from the ad group's exclude list, the words that match
        /// the selected keywords.
        /// </summary>
        private ToolStripMenuItem delFromExclude;
        /// <summary>
        /// The four keyword-specific columns, set only by BuildColumns; the non-performance branch
        /// of GetDefaultColumns reads it, so BuildColumns must run first.
        /// </summary>
        DataGridViewColumn[] QTWordColumns;
        /// <summary>
        /// Confirmation text shown by NameEditClickEventHandler when the name being edited already
        /// appears in the exclude list.
        /// </summary>
        string tipText = "该关键词已存在于\"已排除关键词\"列表中，是否确定从\"已排除关键词\"列表中删除并添加？";
        /// <summary>
        /// While true, FillGridViewCell adds the excluded marker to matching names;
        /// NameEditClickEventHandler sets it false only around a BeginEdit, then back to true.
        /// </summary>
        bool isSiteFilter = true;

        /// <summary>
        /// Chains to the two-argument constructor with no parent and an empty filter.
        /// </summary>
        public QTWordGridViewControl()
            : this(null, string.Empty)
        { }

        public QTWordGridViewControl(SEMObjectBase parent, string filter)
            : base(SEMObjectDetailType.BeidouQTWord, null, parent, filter)
        { }


        public QTWordGridViewControl(QuickEditorSourceObject sourceObj)
            : base(sourceObj, SEMObjectDetailType.BeidouQTWord, null)
        {
            
        }


        /// <summary>
        /// Uses the row's keyword, not its ad group, as the object to show; clicks outside the
        /// collection's bounds, such as on the header row (-1), are ignored.
        /// </summary>
        protected override void GotoParent(DataGridViewCellMouseEventArgs e)
        {
            BeidouQTWord QTWordTmp = null;
            if (SEMObjectCollection != null && e.RowIndex >= 0 && e.RowIndex < SEMObjectCollection.Count)
            {
                QTWordTmp = (BeidouQTWord)SEMObjectCollection[e.RowIndex];
                base.OnNeedShowSpecifySemObject(QTWordTmp);
            }
        }


        /// <summary>
        /// 构造Colunm，减少SingleKeywordGridView类中构造函数的复杂度
        /// </summary>
        /// <returns></returns>
        protected override DataGridViewColumn[] BuildColumns()
        {
            //一次RefreshGrid的时候是要清除已有列内容的
            gridColumns.Clear();
            // Column order is required columns, then the four keyword columns, then performance
            // columns; the grid shows them in this order.
            gridColumns.AddRange(GetRequiredColumn());

            #region Colunm
            //“关键词”列用于显示关键词文本
            EditorGridViewTextBoxEditButtonColumn QTWordColumn = new EditorGridViewTextBoxEditButtonColumn();
            //该列为搜索列
            QTWordColumn.IsFilterColumn = true;
            QTWordColumn.Name = BeidouQTWordProperty.Name.ToString();
            QTWordColumn.ToolTipText = QTWordColumn.HeaderText = SR.QTWord_Colunm_Name;
            QTWordColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            QTWordColumn.ReadOnly = false;
            QTWordColumn.Width = 300;
            // Limits the name to 40 characters as typed; TryGetEditedValue separately rejects
            // names whose normalized byte count exceeds 40.
            QTWordColumn.MaxInputLength = 40;
            // The edit button is offered only when ShowKeywordNameEditButton returns 0; clicking
            // it runs NameEditClickEventHandler.
            QTWordColumn.ShowEditButtonFuncHandler = ShowKeywordNameEditButton;
            QTWordColumn.EditButtonClickHandler = NameEditClickEventHandler;
            QTWordColumn.Tag = BeidouConditionObject.QTWordName;
            gridColumns.Add(QTWordColumn);

            //推广计划
            EditorGridViewTextBoxColumn campaignNameColumn = new EditorGridViewTextBoxColumn();
            campaignNameColumn.IsFilterColumn = true;
            campaignNameColumn.Name = BeidouQTWordProperty.CampaignName.ToString();
            campaignNameColumn.ToolTipText = campaignNameColumn.HeaderText = SR.QTWord_Column_CampaignName;
            campaignNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            campaignNameColumn.ReadOnly = true;
            campaignNameColumn.Tag = BeidouConditionObject.CampaignName;
            gridColumns.Add(campaignNameColumn);

            //推广单元
            EditorGridViewTextBoxColumn adgroupNameColumn = new EditorGridViewTextBoxColumn();
            adgroupNameColumn.IsFilterColumn = true;
            adgroupNameColumn.Name = BeidouQTWordProperty.AdgroupName.ToString();
            adgroupNameColumn.ToolTipText = adgroupNameColumn.HeaderText = SR.QTWord_Column_AdgroupName;
            adgroupNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            adgroupNameColumn.ReadOnly = true;
            adgroupNameColumn.Tag = BeidouConditionObject.AdGroupName;
            gridColumns.Add(adgroupNameColumn);

            //资质问题状态
            EditorGridViewTextBoxColumn QTWordQualificationColumn = new EditorGridViewTextBoxColumn();
            QTWordQualificationColumn.IsFilterColumn = true;
            QTWordQualificationColumn.Name = BeidouQTWordProperty.DisplayStatus.ToString();
            QTWordQualificationColumn.ToolTipText = QTWordQualificationColumn.HeaderText = SR.QTWord_Colunm_Qualification;
            QTWordQualificationColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            QTWordQualificationColumn.ReadOnly = true;
            QTWordQualificationColumn.Tag = BeidouConditionObject.QTWordDisplayStatus;
            gridColumns.Add(QTWordQualificationColumn);

            // Kept so GetDefaultColumns can list these columns' names when performance mode is
            // off.
            QTWordColumns = new DataGridViewColumn[] { QTWordColumn, campaignNameColumn, adgroupNameColumn, QTWordQualificationColumn };
            #endregion Colunm

            gridColumns.AddRange(GetPerformanceColumn());

            return gridColumns.ToArray();
        }

        protected override void BuildMenuItem()
        {
            // Clearing first keeps repeated builds from adding duplicate items before the base
            // adds its own.
            ContentContextMenuStrip.Items.Clear();

            addMenuItem = new TraceToolStripMenuItem("QTWordGridViewControl->addMenuItem");
            addMenuItem.Text = SR.QTWord_ToolStrip_Add;
            addMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Add];
            addMenuItem.ToolTipText = SR.QTWord_ToolStrip_Add;
            // Each item is bound to a command ID through commandService, which receives its
            // clicks.
            commandService.AddUICommand(addMenuItem, SEMObjectDesignUtils.BEIDOU_ADD_QTWORD_COMMAND);

            deleteMenuItem = new TraceToolStripMenuItem("QTWordGridViewControl->deleteMenuItem");
            deleteMenuItem.Text = SR.QTWord_ToolStrip_Delete;
            deleteMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Delete];
            deleteMenuItem.ToolTipText = SR.QTWord_ToolStrip_Delete;
            commandService.AddUICommand(deleteMenuItem, SEMObjectDesignUtils.BEIDOU_DELETE_QTWORD_COMMAND);

            revertMenuItem = new TraceToolStripMenuItem("QTWordGridViewControl->revertMenuItem", SR.Campaign_ToolStrip_Revert);
            revertMenuItem.Text = SR.QTWord_ToolStrip_Revert;
            revertMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Revert];
            revertMenuItem.ToolTipText = SR.QTWord_ToolStrip_Revert;
            commandService.AddUICommand(revertMenuItem, SEMObjectDesignUtils.BEIDOU_REVERT_QTWORD_COMMAND);

            // Unlike the other items, this caption is a literal string rather than a resource.
            delFromExclude = new TraceToolStripMenuItem("QTWordGridViewControl->delFromExcludeMenuItem", "从排除列表中删除");
            delFromExclude.Text = "从排除列表中删除";
            delFromExclude.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.DelFromExcludeList];
            delFromExclude.ToolTipText = "从排除列表中删除";
            commandService.AddUICommand(delFromExclude, SEMObjectDesignUtils.BEIDOU_DELFROMEX_QTWORD_COMMAND);

            ContentContextMenuStrip.Items.Add(addMenuItem);
            ContentContextMenuStrip.Items.Add(deleteMenuItem);
            ContentContextMenuStrip.Items.Add(revertMenuItem);
            ContentContextMenuStrip.Items.Add(delFromExclude);
            base.BuildMenuItem();
        }

        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            //获取数据源对象
            //当SEMObjectCollection为null时，Grid一直为空白，基本不可能发生。
            //当SEMObjectCollection而e.RowIndex大于等于SEMObjectCollection.Count时，说明Grid上已经设置的行数>SEMObjectCollection.Count，也不太可能发生
            base.FillGridViewCell(e);
            // Rows past the end of the collection, or holding another object type, leave QTWordTmp
            // null, so no value is set.
            BeidouQTWord QTWordTmp = null;
            if (SEMObjectCollection != null && e.RowIndex < SEMObjectCollection.Count && SEMObjectCollection[e.RowIndex] is BeidouQTWord)
                QTWordTmp = SEMObjectCollection[e.RowIndex] as BeidouQTWord;
            bool isFilted = false;
            BeidouAdGroup group = null;
            // Only columns named after a BeidouQTWordProperty member are handled here; performance
            // and required columns are left to the base call above.
            if (QTWordTmp != null && Enum.IsDefined(typeof(BeidouQTWordProperty), GridView.Columns[e.ColumnIndex].Name))
            {
                if (QTWordTmp.Parent != null)
                {
                    group = QTWordTmp.Parent as BeidouAdGroup;
                    if (group.AdGroupExWordTarget != null && group.AdGroupExWordTarget.Count > 0)
                    {
                        // The match is an exact, case-sensitive name comparison against exclude
                        // words that are not marked Delete and have a name.
                        isFilted = group.AdGroupExWordTarget.Where(j => j.LocalStatus != SEMObjectStatus.Delete
                            && !string.IsNullOrEmpty(j.Name) && j.Name.Equals(QTWordTmp.Name)).Count() > 0;
                    }
                }
                BeidouQTWordProperty colName = (BeidouQTWordProperty)Enum.Parse(typeof(BeidouQTWordProperty),
                    GridView.Columns[e.ColumnIndex].Name);
                switch (colName)
                {
                    case BeidouQTWordProperty.LocalState:
                        {
                            string tooltip;
                            e.Value = GetImageAndToolTipByState(QTWordTmp.LocalState, out tooltip);
                            DataGridViewRow gridRow = GridView.Rows[e.RowIndex];
                            gridRow.Cells[e.ColumnIndex].ToolTipText = tooltip;
                            // The row Tag is set only when the LocalState cell is filled;
                            // TryGetEditedValue and NameEditClickEventHandler read it and fall
                            // back to the collection index if it is still null.
                            gridRow.Tag = QTWordTmp;
                            if (QTWordTmp.LocalStatus == SEMObjectStatus.Delete)
                            {
                                // Deleted keywords get the Delete row style, and every other
                                // status resets the row, so styling stays right when the row is
                                // reused.
                                SEMObjectDesignUtils.SetRowStyle(gridRow, defaultCellStyle, SEMObjectStatus.Delete);
                            }
                            else
                            {
                                //列样式变为原样
                                SEMObjectDesignUtils.SetRowStyle(gridRow, defaultCellStyle, SEMObjectStatus.Normal);
                            }

                            break;
                        }
                    case BeidouQTWordProperty.LocalStatus:
                        {
                            string tooltip;
                            e.Value = GetImageAndToolTipByLocalStatus(QTWordTmp.LocalStatus, out tooltip);
                            GridView[e.ColumnIndex, e.RowIndex].ToolTipText = tooltip;
                            break;
                        }
                    case BeidouQTWordProperty.Name:
                        {
                            if (isFilted)
                            {
                                // When isSiteFilter is false the plain name is returned, so an
                                // editor started with BeginEdit receives the name without the
                                // marker.
                                e.Value = isSiteFilter ? QTWordTmp.Name + "(已排除)" : QTWordTmp.Name;
                            }
                            else
                            {
                                e.Value = QTWordTmp.Name;
                            }
                            DataGridViewCell cell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                            // Only keywords still in New status keep an editable name; the row may
                            // hold another keyword after a sort or refresh, so the cell follows the
                            // keyword shown now.
                            if (cell.ReadOnly != (QTWordTmp.LocalStatus != SEMObjectStatus.New))
                                cell.ReadOnly = QTWordTmp.LocalStatus != SEMObjectStatus.New;
                            break;
                        }
                    case BeidouQTWordProperty.AdgroupName:
                        // The name comes from the BeidouGroupTargetBase view of the keyword and is
                        // shown only when it has a parent; a keyword with no parent shows an empty
                        // cell.
                        e.Value = QTWordTmp.Parent != null ? ((BeidouGroupTargetBase)QTWordTmp).AdgroupName : null;
                        break;
                    case BeidouQTWordProperty.CampaignName:
                        // The campaign name needs both a parent and a grandparent; otherwise the
                        // cell is empty.
                        e.Value = (QTWordTmp.Parent != null && QTWordTmp.Parent.Parent != null) ? ((BeidouGroupTargetBase)QTWordTmp).CampaignName : null;
                        break;
                    case BeidouQTWordProperty.DisplayStatus:
                        e.Value = MaterialStatusEngine.GetQTWordDisplayStatusText(QTWordTmp.DisplayStatus);
                        break;
                }
            }
        }

        /// <summary>
        /// Returns 0 only when exactly one row is selected and its object has New status; in every
        /// other case it returns -1.
        /// </summary>
        private int ShowKeywordNameEditButton()
        {
            if (SEMObjectCollection == null || GetSelectedRowCount() > 1 || GetSelectedRowCount() <= 0)
                return -1;
            SEMObjectBase selectedObj = SEMObjectCollection[GetFirstSelectedRowIndex()];
            if (selectedObj == null) return -1;
            if (selectedObj.LocalStatus == SEMObjectStatus.New)
                return 0;

            return -1;
        }

        protected override void EnterCell(DataGridViewCellEventArgs e)
        {
            //更新editProperty
            if (Enum.IsDefined(typeof(BeidouQTWordProperty), GridView.Columns[e.ColumnIndex].Name))
            {
                // Leaving a non-property column does not clear editProperty; the previous value
                // stays.
                editProperty = (BeidouQTWordProperty)Enum.Parse(typeof(BeidouQTWordProperty), GridView.Columns[e.ColumnIndex].Name);
            }

        }


        /// <summary>
        /// 如果单元格编辑文本改变了，返回true，表示需要开始更新数据源了
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="columnIndex"></param>
        /// <param name="cellValue"></param>
        /// <param name="propertyName"></param>
        /// <param name="propertyValue"></param>
        /// <returns></returns>
        protected override bool TryGetEditedValue(int rowIndex, int columnIndex, string cellValue, out string propertyName, out object propertyValue)
        {
            //此处Value为什么选择string.Empty，因为Data=null不支持且穷举了所有可能
            propertyValue = string.Empty;

            // The column name must be a BeidouQTWordProperty member name, or Enum.Parse throws.
            BeidouQTWordProperty property = (BeidouQTWordProperty)Enum.Parse(typeof(BeidouQTWordProperty), GridView.Columns[columnIndex].Name);
            propertyName = property.ToString();
            BeidouQTWord currentQTWord = dataGridView.Rows[rowIndex].Tag as BeidouQTWord;
            // The row Tag is set when the LocalState cell is filled; until then the keyword is
            // looked up by row index.
            if (currentQTWord == null && SEMObjectCollection != null && rowIndex >= 0 && rowIndex < SEMObjectCollection.Count)
                currentQTWord = SEMObjectCollection[rowIndex] as BeidouQTWord;
            //处理不同类型的editProperty，返回cellValue和propertyValue是否相等
            switch (property)
            {
                case BeidouQTWordProperty.Name:
                    // The value is normalized before both the length check and the comparison. For
                    // example, if the normalized text equals the current name, false is returned
                    // and nothing is written.
                    cellValue = BeidouObjectUtils.NormalizedString(cellValue);
                    // A value whose byte count is over 40 is rejected by returning false, so the
                    // data source is not updated.
                    if (BeidouObjectUtils.GetByteCount(cellValue) > 40)
                        return false;
                    propertyValue = cellValue;
                    return currentQTWord.Name != cellValue;
            }

            // Every column except Name is read-only, so any other property reports no change.
            return false;
        }

        protected override void ShowEditControl(DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridViewComboxControl comboControl = e.Control as DataGridViewComboxControl;
            if (comboControl != null)
            {
                // Empties the item list of any combo editor that opens in this grid.
                comboControl.Items.Clear();
            }
        }


        #region 右键逻辑

        /// <summary>
        /// 是否能从排除列表删除
        /// </summary>
        public bool CanDeleteFromExcludeWord()
        {
            if (SelectedObject == null || SelectedObject.SEMObjects == null) return false;

            BeidouAdGroup group = null;
            // Grouping by parent lets each ad group's exclude list be looked up only once for all
            // its selected keywords.
            var dictGroupItem = from j in SelectedObject.SEMObjects
                                group j by j.Parent;
            foreach (var item in dictGroupItem)
            {
                group = item.Key as BeidouAdGroup;
                var names = group.AdGroupExWordTarget.Select(j => j.Name);

                // Names are compared against every exclude word, whatever its LocalStatus.
                if (item.Any(j => names.Contains(j.Name)))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 从排除列表删除，释放出多余的词
        /// </summary>
        public void DelFromExcludeWord()
        {
            if (SelectedObject == null || SelectedObject.SEMObjects == null) return;

            BeidouAdGroup group = null;
            var dictGroupItem = from j in SelectedObject.SEMObjects
                                group j by j.Parent;

            List<SEMObjectBase> tobeDel = new List<SEMObjectBase>();

            foreach (var item in dictGroupItem)
            {
                group = item.Key as BeidouAdGroup;
                var names = item.Select(j => j.Name);
                // Collects each exclude word in the group whose name matches any selected keyword
                // in that group, so words from several ad groups can end up in one list.
                tobeDel.AddRange(group.AdGroupExWordTarget.Where(j => names.Contains(j.Name)).Cast<SEMObjectBase>());
            }

            Action action;

            if (tobeDel.Count > 0)
            {
                //删除对象
                action = new Action(() =>
                {
                    // UpdateObjectsWithDiffParent is used because the collected exclude words can
                    // belong to different ad groups.
                    SEMObjectManagementManager.Manager.UpdateObjectsWithDiffParent(tobeDel, "LocalStatus", SEMObjectStatus.Delete);
                });

                // The deletion goes through TaskRunner with a progress caption, and the grid is
                // then refreshed to pick up the changed marks.
                TaskRunner.TaskRunnerInstance.RunAction_TotallyAsyn(action, false, true, "正在处理", 0, true);
                RefreshGrid();
            }
        }
        #endregion

        private int NameEditClickEventHandler(int columnIndex, int rowIndex)
        {
            BeidouQTWord item = GridView.Rows[rowIndex].Tag as BeidouQTWord;
            if (item == null && SEMObjectCollection != null && rowIndex >= 0 && rowIndex < SEMObjectCollection.Count)
                item = SEMObjectCollection[rowIndex] as BeidouQTWord;
            // Returns 0 even when no keyword is found; the return value does not tell the caller
            // whether an edit started.
            if (item == null) return 0;
            BeidouAdGroup group = item.Parent as BeidouAdGroup;
            List<string> names = null;
            if (group != null)
            {
                names = group.AdGroupExWordTarget.Where(j => j.LocalStatus != SEMObjectStatus.Delete).Select(j => j.Name).ToList();
            }

            // The edit starts straight away when the name is not among the group's live exclude
            // words; otherwise the user is asked first.
            if (names != null && names.Contains(item.Name))
            {
                MsgForm msg = new MsgForm(MsgFormMode.QtWord);
                try
                {
                    DialogResult result = msg.Show(tipText);

                    if (result == DialogResult.OK)
                    {
                        // Every exclude word with this name is matched, including ones already
                        // marked Delete, and all of them are set to Delete.
                        var sameKeywords = group.AdGroupExWordTarget.Where(j => j.Name == item.Name).Cast<SEMObjectBase>();

                        if (sameKeywords != null && sameKeywords.Count() > 0)
                        {
                            SEMObjectManagementManager.Manager.UpdateObjects(sameKeywords, "LocalStatus", SEMObjectStatus.Delete);
                        }
                    }
                    else
                    {
                        // With the marker turned off, the editor started next is filled with the
                        // plain name rather than the suffixed one.
                        isSiteFilter = false;
                        GridView.BeginEdit(false);
                    }
                }
                finally
                {
                    // The dialog is disposed on every path, even when showing it or deleting
                    // objects throws.
                    msg.Dispose();
                }
            }
            else
            {
                GridView.BeginEdit(false);
            }

            // Reset on every path, so later cell fills show the excluded marker again.
            isSiteFilter = true;
            return 0;
        }

        /// <summary>
        /// 获取默认显示列
        /// </summary>
        /// <returns></returns>
        protected override List<string> GetDefaultColumns()
        {
            List<string> colList = new List<string>();
            colList.AddRange(requiredColumns.Select(j => j.Name));

            // In performance mode the defaults are the name, campaign and ad-group columns plus
            // four performance metrics; the status column is left out.
            if (isBeidouPerfMode)
            {
                //关键词\推广计划\推广单元\关键词质量\创意数\符合条件创意数\展现\点击\点击率\花费\手机首位\手机指定\本地流量质量度
                colList.Add(BeidouQTWordProperty.Name.ToString());
                colList.Add(BeidouQTWordProperty.CampaignName.ToString());
                colList.Add(BeidouQTWordProperty.AdgroupName.ToString());

                colList.Add(BeidouPerfProperty.Srchs.ToString());
                colList.Add(BeidouPerfProperty.Clicks.ToString());
                colList.Add(BeidouPerfProperty.CTR.ToString());
                colList.Add(BeidouPerfProperty.Cost.ToString());
            }
            else
            {
                // Outside performance mode the defaults are the four keyword columns set by
                // BuildColumns.
                colList.AddRange(QTWordColumns.Select(j => j.Name));
            }
            return colList;
        }


    }
}

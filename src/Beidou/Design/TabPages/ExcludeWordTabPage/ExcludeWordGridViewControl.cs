/*
 * Shows Beidou exclude words in a grid whose cells are filled on demand from SEMObjectCollection
 * by row index, with filterable name, campaign and ad group columns, a context menu of
 * command-bound items, and in-place renaming of new words. FillGridViewCell also stores each row's
 * word in the row Tag, and TryGetEditedValue reads it back when an edit is committed. BuildColumns
 * must run before GetDefaultColumns, because it fills QTWordColumns. AddChooseFromExword can ask
 * for confirmation first. It then starts AddToQtword, which creates targeted words and marks the
 * source words deleted on a background task, and returns to the UI thread through Invoke to
 * refresh the grid.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Beidou.Design.FilterObjects;
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn;
using GarveRel.Shared;
using GarveRel.Shared.TraceControl;

#endregion

namespace GarveRel.Beidou.Design.TabPages.ExcludeWordTabPage
{
    public class ExcludeWordGridViewControl : BeidouDataGridViewBase
    {
        /// <summary>
        /// Holds the last entered column as a BeidouQTWordProperty. It stays null until EnterCell
        /// meets a column whose name parses to that enum, and is left unchanged when other columns
        /// are entered. ShowEditControl reads it to choose combo box items.
        /// </summary>
        private BeidouQTWordProperty? editProperty;
        private ToolStripMenuItem addMenuItem;
        private ToolStripMenuItem deleteMenuItem;
        private ToolStripMenuItem revertMenuItem;
        private ToolStripMenuItem addChooseMenuItem;

        /// <summary>
        /// Holds the name, campaign and ad group columns, in that order, as set by BuildColumns.
        /// GetDefaultColumns appends their names after the required columns, so it needs
        /// BuildColumns to have run first.
        /// </summary>
        private DataGridViewColumn[] QTWordColumns;

        /// <summary>
        /// Chains to the filter constructor with a null parent and an empty filter.
        /// </summary>
        public ExcludeWordGridViewControl()
            : this(null, string.Empty)
        {
        }

        /// <summary>
        /// Confirmation text that AddChooseFromExword shows when the manager's BeidouNeedTip flag
        /// is set.
        /// </summary>
        private string tipText = "选中的关键词添加到所在推广组的\"已选择关键词\"列表中,并在\"已排除关键词\"列表中自动删除。";

        /// <summary>
        ///  构造函数
        /// </summary>
        public ExcludeWordGridViewControl(SEMObjectBase parent, string filter)
            : base(SEMObjectDetailType.BeidouExcludeWord, null, parent, filter)
        {
        }

        /// <summary>
        /// Builds the grid from a quick editor source object instead of a parent and filter.
        /// </summary>
        public ExcludeWordGridViewControl(QuickEditorSourceObject sourceObj)
            : base(sourceObj, SEMObjectDetailType.BeidouExcludeWord, null)
        {
        }

        /// <summary>
        /// Despite its name, this passes the clicked row's own exclude word, not that word's
        /// parent, to OnNeedShowSpecifySemObject.
        /// </summary>
        protected override void GotoParent(DataGridViewCellMouseEventArgs e)
        {
            BeidouExcludeWord excludeWord = null;
            // Header clicks give RowIndex -1, and rows beyond the collection are ignored too, so
            // either case does nothing.
            if (base.SEMObjectCollection != null && e.RowIndex >= 0 && e.RowIndex < SEMObjectCollection.Count)
            {
                excludeWord = (BeidouExcludeWord)SEMObjectCollection[e.RowIndex];
                base.OnNeedShowSpecifySemObject(excludeWord);
            }
        }

        //子魔灯按钮是否显示
        private int ShowMMEditButton()
        {
            // Returns -1 unless exactly one row is selected.
            if (this.SEMObjectCollection == null
                || this.GetSelectedRowCount() > 1 || this.GetSelectedRowCount() <= 0)
            {
                return -1;
            }
            var exword = this.SEMObjectCollection[this.GetFirstSelectedRowIndex()] as BeidouQTWord;

            if (exword == null)
            {
                return -1;
            }
            // With one row selected, -1 means the item is not a BeidouQTWord, 0 means any match
            // model other than Standard, and -2 means Standard.
            if (exword.MatchModel != MatchingModel.Standard)
            {
                return 0;
            }
            else
            {
                return -2;
            }
        }

        protected override void BuildMenuItem()
        {
            // Clears the menu first so that repeated calls rebuild it rather than stacking
            // duplicate items.
            this.ContentContextMenuStrip.Items.Clear();

            this.addMenuItem = new TraceToolStripMenuItem("ExcludeWordGridViewControl->addMenuItem");
            this.addMenuItem.Text = "添加排除关键词";
            this.addMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ExcludeWordAdd];
            this.addMenuItem.ToolTipText = "添加排除关键词";

            // Binds the item to its command id through commandService rather than wiring a click
            // handler here.
            this.commandService.AddUICommand(this.addMenuItem, SEMObjectDesignUtils.BEIDOU_ADD_EXCLUDEWORD_COMMAND);

            this.deleteMenuItem = new TraceToolStripMenuItem("ExcludeWordGridViewControl->deleteMenuItem");

            this.deleteMenuItem.Text = "删除排除关键词";
            this.deleteMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ExcludeWordDelete];
            this.deleteMenuItem.ToolTipText = "删除排除关键词";

            this.commandService.AddUICommand(this.deleteMenuItem, SEMObjectDesignUtils.BEIDOU_DELETE_EXCLUDEWORD_COMMAND);

            this.addChooseMenuItem = new TraceToolStripMenuItem("ExcludeWordGridViewControl->addChooseMenuItem", SR.Campaign_ToolStrip_Revert);
            this.addChooseMenuItem.Text = "添加为正选关键词";
            this.addChooseMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AddToQTWord];
            this.addChooseMenuItem.ToolTipText = "添加为正选关键词";

            this.commandService.AddUICommand(this.addChooseMenuItem, SEMObjectDesignUtils.BEIDOU_ADDCHOOSE_EXCLUDEWORD_COMMAND);

            this.revertMenuItem = new TraceToolStripMenuItem("ExcludeWordGridViewControl->revertMenuItem", SR.Campaign_ToolStrip_Revert);
            this.revertMenuItem.Text = "还原排除关键词";
            this.revertMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Renew];
            this.revertMenuItem.ToolTipText = "还原排除关键词";

            this.commandService.AddUICommand(this.revertMenuItem, SEMObjectDesignUtils.BEIDOU_REVERT_EXCLUDEWORD_COMMAND);

            // Items appear in the order add, delete, add-as-targeted, revert;
            // BuildMenuItemNoCopyTool runs last, after these four are in place.
            this.ContentContextMenuStrip.Items.Add(this.addMenuItem);
            this.ContentContextMenuStrip.Items.Add(this.deleteMenuItem);
            this.ContentContextMenuStrip.Items.Add(this.addChooseMenuItem);
            this.ContentContextMenuStrip.Items.Add(this.revertMenuItem);

            this.BuildMenuItemNoCopyTool();
        }

        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            // The base fills the cell first, and this override then overwrites the value for
            // exclude-word columns.
            base.FillGridViewCell(e);

            BeidouExcludeWord word = null;

            // A row past the collection's end, or one holding another object type, leaves word
            // null, so only the base value is kept.
            if (this.SEMObjectCollection != null && e.RowIndex < this.SEMObjectCollection.Count
                && this.SEMObjectCollection[e.RowIndex] is BeidouExcludeWord)
            {
                word = this.SEMObjectCollection[e.RowIndex] as BeidouExcludeWord;
            }

            // Columns are matched to BeidouExcludeWordProperty by name; a column whose Name is not
            // a member of that enum is left as the base filled it.
            if (word != null && Enum.IsDefined(typeof(BeidouExcludeWordProperty), this.GridView.Columns[e.ColumnIndex].Name))
            {
                var property = (BeidouExcludeWordProperty)Enum.Parse(typeof(BeidouExcludeWordProperty)
                                                                , this.GridView.Columns[e.ColumnIndex].Name);
                string toolTipText;
                DataGridViewRow row;
                DataGridViewCell cell;

                switch (property)
                {
                    case BeidouExcludeWordProperty.AdgroupName:
                        // The ad group name needs a parent and the campaign name also needs a
                        // grandparent; otherwise the cell is empty.
                        e.Value = word.Parent != null ? word.AdgroupName : null;
                        break;

                    case BeidouExcludeWordProperty.CampaignName:
                        e.Value = (word.Parent != null && word.Parent.Parent != null)
                                      ? word.CampaignName
                                      : null;
                        break;

                    case BeidouExcludeWordProperty.LocalState:
                        // Besides the state image, this case sets the row Tag to the word, which
                        // TryGetEditedValue relies on. It also restyles the whole row, giving
                        // deleted words the Delete style and all others Normal. This happens only
                        // when this column's value is requested.
                        e.Value = this.GetImageAndToolTipByState(word.LocalState, out toolTipText);
                        row = this.GridView.Rows[e.RowIndex];

                        row.Cells[e.ColumnIndex].ToolTipText = toolTipText;
                        row.Tag = word;

                        if (word.LocalStatus == SEMObjectStatus.Delete)
                        {
                            SEMObjectDesignUtils.SetRowStyle(row, this.defaultCellStyle, SEMObjectStatus.Delete);
                        }
                        else
                        {
                            SEMObjectDesignUtils.SetRowStyle(row, this.defaultCellStyle, SEMObjectStatus.Normal);
                        }

                        break;

                    case BeidouExcludeWordProperty.LocalStatus:
                        e.Value = this.GetImageAndToolTipByLocalStatus(word.LocalStatus, out toolTipText);
                        // The tooltip is set directly on the grid cell, because the event args
                        // carry only the value.
                        this.GridView[e.ColumnIndex, e.RowIndex].ToolTipText = toolTipText;

                        break;

                    case BeidouExcludeWordProperty.Name:

                        e.Value = word.Name;
                        cell = this.dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];

                        // Only words that are still new keep an editable name; the row may hold
                        // another word after a sort or refresh, so the cell follows the word shown.
                        if (cell.ReadOnly != (word.LocalStatus != SEMObjectStatus.New))
                        {
                            cell.ReadOnly = word.LocalStatus != SEMObjectStatus.New;
                        }

                        break;
                }
            }
        }

        protected override DataGridViewColumn[] BuildColumns()
        {
            // Clears gridColumns first, so a second call replaces the columns instead of
            // appending. Required columns come first, then the name, campaign and ad group
            // columns.
            this.gridColumns.Clear();

            this.gridColumns.AddRange(this.GetRequiredColumn());

            EditorGridViewTextBoxEditButtonColumn keywordNameColumn
                = new EditorGridViewTextBoxEditButtonColumn();

            keywordNameColumn.IsFilterColumn = true;

            // Column names must equal enum member names, because FillGridViewCell, EnterCell and
            // TryGetEditedValue parse them back with Enum.Parse.
            keywordNameColumn.Name = BeidouExcludeWordProperty.Name.ToString();
            keywordNameColumn.ToolTipText = keywordNameColumn.HeaderText = SR.QTWord_Colunm_Name;
            keywordNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            keywordNameColumn.ReadOnly = false;
            keywordNameColumn.Width = 300;
            // This limits the characters that can be typed. TryGetEditedValue separately rejects
            // values whose BeidouObjectUtils.GetByteCount exceeds 40, so text under 40 characters
            // can still fail.
            keywordNameColumn.MaxInputLength = 40;
            // Whether the edit button shows is decided per call by ShowKeywordNameEditButton from
            // the current selection.
            keywordNameColumn.ShowEditButtonFuncHandler = this.ShowKeywordNameEditButton;

            // The Tag carries the filter condition that this column stands for.
            keywordNameColumn.Tag = BeidouConditionObject.ExcludeQTWordName;
            gridColumns.Add(keywordNameColumn);

            EditorGridViewTextBoxColumnBase campaignNameColumn = new EditorGridViewTextBoxColumnBase();
            campaignNameColumn.IsFilterColumn = true;

            campaignNameColumn.Name = BeidouQTWordProperty.CampaignName.ToString();
            campaignNameColumn.ToolTipText = campaignNameColumn.HeaderText = SR.QTWord_Column_CampaignName;
            campaignNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            campaignNameColumn.ReadOnly = true;

            campaignNameColumn.Tag = BeidouConditionObject.CampaignName;
            gridColumns.Add(campaignNameColumn);

            EditorGridViewTextBoxColumnBase adgroupNameColumn = new EditorGridViewTextBoxColumnBase();
            adgroupNameColumn.IsFilterColumn = true;

            adgroupNameColumn.Name = BeidouQTWordProperty.AdgroupName.ToString();
            adgroupNameColumn.ToolTipText = adgroupNameColumn.HeaderText = SR.QTWord_Column_AdgroupName;
            adgroupNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;

            adgroupNameColumn.ReadOnly = true;
            adgroupNameColumn.Tag = BeidouConditionObject.AdGroupName;
            gridColumns.Add(adgroupNameColumn);

            // Kept so that GetDefaultColumns can list these three names without the required
            // columns being counted twice.
            QTWordColumns = new DataGridViewColumn[] { keywordNameColumn, campaignNameColumn, adgroupNameColumn };

            return this.gridColumns.ToArray();
        }

        //关键词重命名按钮是否显示
        private int ShowKeywordNameEditButton()
        {
            // Returns 0 only when a single row is selected and its object is New; otherwise it
            // returns -1. This matches FillGridViewCell, which leaves only new words' names
            // editable.
            if (this.SEMObjectCollection == null
                   || this.GetSelectedRowCount() > 1 || this.GetSelectedRowCount() <= 0)
            {
                return -1;
            }

            var qtWord = this.SEMObjectCollection[this.GetFirstSelectedRowIndex()];
            if (qtWord == null || qtWord.LocalStatus != SEMObjectStatus.New)
            {
                return -1;
            }

            return 0;
        }

        protected override void EnterCell(DataGridViewCellEventArgs e)
        {
            // Columns whose name is not a BeidouQTWordProperty member leave editProperty at its
            // previous value.
            if (Enum.IsDefined(typeof(BeidouQTWordProperty), this.GridView.Columns[e.ColumnIndex].Name))
            {
                this.editProperty = (BeidouQTWordProperty)
                    Enum.Parse(typeof(BeidouQTWordProperty), this.GridView.Columns[e.ColumnIndex].Name);
            }
        }

        protected override bool TryGetEditedValue(int rowIndex, int columnIndex, string cellValue, out string propertyName, out object propertyValue)
        {
            propertyValue = String.Empty;

            // Assumes the edited column's Name is a BeidouExcludeWordProperty member, since
            // Enum.Parse is called without a check.
            BeidouExcludeWordProperty property =
                (BeidouExcludeWordProperty)Enum.Parse(typeof(BeidouExcludeWordProperty), this.GridView.Columns[columnIndex].Name);
            propertyName = property.ToString();

            // The word comes from the row Tag set when the LocalState cell was filled, not from
            // the collection index.
            BeidouExcludeWord word = this.dataGridView.Rows[rowIndex].Tag as BeidouExcludeWord;

            switch (property)
            {
                case BeidouExcludeWordProperty.Name:
                    // The value is normalized before it is checked and compared, so the normalized
                    // text is what gets validated and stored.
                    cellValue = BeidouObjectUtils.NormalizedString(cellValue);
                    // Rejects the value when it is over 40 bytes or when BeidouKeywordRegex finds
                    // a match; a match marks the value invalid.
                    if (BeidouObjectUtils.GetByteCount(cellValue) > 40 || SEMObjectValidationUtility.BeidouKeywordRegex.Match(cellValue).Success)
                    {
                        this.ShowError(@"关键词仅支持中文、大小写的英文字母、阿拉伯数字、空格、“－”、 “.”、“+”、“/”、“#”，您所添加的关键词不合法，请修改。");

                        return false;
                    }

                    propertyValue = cellValue;

                    // Returns true only when the normalized value differs from the current name.
                    // For example, if normalizing a typed name gives the current "abc", the result
                    // is false even though propertyValue is set to "abc".
                    return word.Name != cellValue;
            }

            // Any column other than Name never yields an edited value.
            return false;
        }

        protected override void ShowEditControl(DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridViewComboxControl editComboBoxControl = e.Control as DataGridViewComboxControl;
            if (editComboBoxControl != null)
            {
                // Items are cleared for every combo box shown and refilled only when the last
                // entered column is MatchModel.
                editComboBoxControl.Items.Clear();
                if (this.editProperty != null)
                {
                    switch (this.editProperty)
                    {
                        case BeidouQTWordProperty.MatchModel:
                            editComboBoxControl.Items.AddRange(BeidouObjectUtils.QTWORD_MATCHMODEL);
                            break;
                    }
                }
            }
        }

        public void AddChooseFromExword()
        {
            // Does nothing when nothing is selected.
            if (SelectedObject == null || SelectedObject.SEMObjects.Count == 0) return;

            if (SEMObjectManagementManager.Manager.BeidouNeedTip)
            {
                // The dialog is disposed after use, and the move runs only if it returns OK; when
                // no tip is needed, the move runs directly.
                using (MsgForm frm = new MsgForm(MsgFormMode.ExcludeWord))
                {
                    DialogResult result = frm.Show(tipText);
                    if (result == DialogResult.OK)    //点击的确定按钮
                    {
                        AddToQtword();
                    }
                }
            }
            else
            {
                this.AddToQtword();
            }
        }

        private void RefreshData(IEnumerable<SEMObjectBase> newObjects)
        {
            // Runs on the UI thread through Invoke from AddToQtword. The set lets the collection's
            // Remove drop all the given objects at once.
            var objSet = new HashSet<SEMObjectBase>(newObjects);
            if (this.SEMObjectCollection != null)
            {
                this.SEMObjectCollection.Remove(objSet);
                // Cached rows are cleared only when the count shrank. For example, with a total of
                // 10 and 3 removed, the rows are cleared and the row count is set to 7.
                if (this.TotalCount > this.SEMObjectCollection.Count)
                {
                    this.GridView.Rows.Clear();
                }
                this.TotalCount = this.SEMObjectCollection.Count;
                this.GridView.SetRowCount(this.TotalCount);
                this.GridRefresh();
                // Marks selection handling as complete once the grid has been refreshed.
                SelectedCompleted = true;
            }
        }

        public bool CanAddChoose()
        {
            // A null selection or a null object list disables the command.
            if (SelectedObject == null || SelectedObject.SEMObjects == null) return false;
            // Add-choose is enabled only if at least one selected word is not deleted,
            // disapproved, modified or renamed, and at least one selected word belongs to a
            // keyword-targeting (Query) ad group. These are the same filters AddToQtword applies.
            if (SelectedObject.SEMObjects.Where(j => j.LocalStatus != SEMObjectStatus.Delete &&
                                                     (j.LocalState & SEMObjectStates.AUDITERROR) != SEMObjectStates.AUDITERROR &&
                                                     (j.LocalState & SEMObjectStates.Modified) != SEMObjectStates.Modified &&
                                                     (j.LocalState & SEMObjectStates.Renamed) != SEMObjectStates.Renamed).Count() <= 0)
            {
                return false;
            }
            // One selected word in a Query ad group is enough here, even if it is not the word
            // that passed the state filter above.
            if (SelectedObject.SEMObjects.Any(j => (j.Parent as BeidouAdGroup).AdGroupTargetType == AdgroupTargetInfoType.Query)) return true;
            return false;
        }

        private void AddToQtword()
        {
            // The query is deferred, so it is evaluated again each time objs is enumerated inside
            // the background action, and the filters then see the objects' current state. Only
            // words whose parent is a keyword-targeting (Query) ad group and which are not disapproved,
            // modified, renamed or deleted are moved.
            var objs = SelectedObject.SEMObjects
                   .Where(r => r.Parent is BeidouAdGroup && (r.Parent as BeidouAdGroup).AdGroupTargetType == AdgroupTargetInfoType.Query);
            objs = objs.Where(r => (r.LocalState & SEMObjectStates.AUDITERROR) != SEMObjectStates.AUDITERROR && (r.LocalState & SEMObjectStates.Modified) != SEMObjectStates.Modified &&
                                   (r.LocalState & SEMObjectStates.Renamed) != SEMObjectStates.Renamed && r.LocalStatus != SEMObjectStatus.Delete);

            // This body runs on a background task; it touches the grid only through Invoke at the
            // end.
            Action action = () =>
            {
                //排除正选词的推广组中的正选词，解决审核驳回错误
                List<SEMObjectBase> wordsToTarget = new List<SEMObjectBase>();

                // Grouping by parent ad group means each group's targeted names are read once.
                var query = objs.GroupBy(item => item.Parent);

                List<string> targetedNames = null;
                foreach (var item in query)
                {
                    // These are the names of the group's targeted words that are not deleted. A
                    // selected word whose name is already among them is not created again, but it
                    // is still marked deleted below.
                    targetedNames = (item.Key as BeidouAdGroup).AdGroupQTTarget.Where(j => j.LocalStatus != SEMObjectStatus.Delete).Select(j => j.Name).ToList();

                    wordsToTarget.AddRange(from k in item
                                           where !targetedNames.Contains(k.Name)
                                           select k);
                }

                // Converts the remaining exclude words into new targeted word objects.
                List<SEMObjectBase> newQTWord = BeidouObjectUtils.CreateQTWord(wordsToTarget.Cast<BeidouExcludeWord>().ToList());

                SEMObjectManagementManager.Manager.CreateObjects(newQTWord);
                // New targeted words are created first. Then every filtered source word, not only
                // those that were recreated, gets LocalStatus Delete.
                SEMObjectManagementManager.Manager.UpdateObjects(objs, BeidouExcludeWordProperty.LocalStatus.ToString(), SEMObjectStatus.Delete);

                // Invoke blocks the background task until RefreshData has run on the UI thread.
                this.Invoke(new Action<IEnumerable<SEMObjectBase>>(RefreshData), objs.Where(j => j.LocalStatus == SEMObjectStatus.New));
            };

            // Starts the action through TaskRunner with a processing caption.
            TaskRunner.TaskRunnerInstance.RunAction_TotallyAsyn(action, false, true, "正在处理", 0, true);
        }

        protected override List<string> GetDefaultColumns()
        {
            List<string> defaultColumns = new List<string>();
            // Lists the required column names first, then the name, campaign and ad group columns.
            defaultColumns.AddRange(this.requiredColumns.Select(j => j.Name));
            defaultColumns.AddRange(this.QTWordColumns.Select(j => j.Name));
            return defaultColumns;
        }
    }
}

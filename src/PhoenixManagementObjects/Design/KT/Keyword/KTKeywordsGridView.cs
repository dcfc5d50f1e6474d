/*
 * Shows a list of keywords in a virtual-mode grid: rows hold no data, and FillGridViewCell reads
 * each cell's value from the keywords collection by row index. The host hands in data through
 * SetKeywords. It supplies context through the public delegates, above all GetCurrentCategory,
 * which many handlers call. Edits, deletes and pastes go to KTDataService first; the grid is then
 * rebuilt from the updated or reloaded collection, and tree nodes or the mediator are notified.
 * Sorting reorders the collection itself, so a row index always maps straight to the same position
 * in keywords. The last sort column is kept so that the order is applied again each time new data
 * arrives.
 */
namespace GarveRel.PhoenixManagementObjects.Design.KT.Keyword
{
    using GarveRel.PhoenixManagementObjects.KT;
    using GarveRel.Search.Presentation.Controls;
    using GarveRel.SEMObjects;
    using GarveRel.SEMObjects.Design;
    using GarveRel.SEMObjects.Design.EditorGridView;
    using GarveRel.SEMObjects.Design.EditorGridView.EditorGridView;
    using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn;
    using GarveRel.SEMObjectManagement.KT;
    using GarveRel.SEMObjectManagement.KT.Service;
    using GarveRel.Shared;
    using GarveRel.Shared.CultureChanger;
    using GarveRel.Shared.TraceControl;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using SR = GarveRel.PhoenixManagementObjects.Design.SR;

    public class KTKeywordsGridView : EditorGridView
    {
        /// <summary>
        /// The keyword column gets this width when the POS and PV columns are shown. When they are
        /// hidden, AdjustDataGridViewColumn stretches it to fill the control instead.
        /// </summary>
        private const int KEYWORD_COLUMN_WIDTH = 380;
        private const int POS_COLUMN_WIDTH = 100;
        private const int PV_COLUMN_WIDTH = 150;
        /// <summary>
        /// Backing store for the virtual rows: row i shows keywords[i]. Null means no data and zero
        /// rows. SortKTKeywords swaps in a newly built, reordered collection rather than sorting in
        /// place.
        /// </summary>
        private SEMKTObjectCollection<SEMLocalKeywordBase> keywords;
        /// <summary>
        /// Name of the column last sorted, or empty when there is no active sort. SortKTKeywords
        /// sets it, and TryGetSortOrderColumn reads it so SetKeywords can apply the same order
        /// again to new data.
        /// </summary>
        private string currentSortColumnName;
        /// <summary>
        /// Callbacks assigned by the host. NeedUpdateTreeNode and NeedShowSpecifyCategory are
        /// raised only when assigned. GetCurrentCategory is called without a null check in most
        /// handlers, so it must be set before the grid is used. IsQuerying is optional.
        /// </summary>
        public Action<SEMCategoryBase> NeedUpdateTreeNode;
        public Action<SEMCategoryBase> NeedShowSpecifyCategory;
        public Action OnRowSelectionChanged;
        public Func<SEMCategoryBase> GetCurrentCategory;
        public Func<bool> IsQuerying;

        /// <summary>
        /// Native calls used only in CopyToSystemClipboard's error path, to find and log the title
        /// of the window that holds the clipboard open.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern System.IntPtr GetOpenClipboardWindow();
        [DllImport("user32.dll")]
        public static extern int GetWindowText(System.IntPtr handle, System.Text.StringBuilder text, int maxCount);

        public int HeaderRowHeight
        {
            get { return this.GridView.ColumnHeadersHeight; }
        }

        public SEMKTObjectCollection<SEMLocalKeywordBase> Keywords
        {
            get
            {
                return this.keywords;
            }
        }

        /// <summary>
        /// InitControl runs first so the columns exist before InitData sets ColumnCount and clears
        /// their sort glyphs. BuildMenuItem creates the named items that SetMenuItemStatus later
        /// looks up.
        /// </summary>
        public KTKeywordsGridView()
            : base()
        {
            this.InitControl();
            this.InitData();
            this.BuildMenuItem();
        }

        /// <summary>
        /// Row count comes from the collection, or is zero when it is null, as it is at
        /// construction. Virtual mode means cell values are supplied on demand rather than stored.
        /// Sort state is reset, so a freshly initialised grid shows no sort glyph.
        /// </summary>
        private void InitData()
        {
            if (null == this.keywords)
            {
                this.GridView.RowCount = 0;
            }
            else
            {
                this.GridView.RowCount = this.keywords.Count;
            }
            this.GridView.ColumnCount = this.GridColumns.Length;

            this.GridView.VirtualMode = true;
            this.GridView.Refresh();

            this.currentSortColumnName = string.Empty;
            this.ClearColumnSortState();
        }

        /// <summary>
        /// Creates the columns from BuildColumns and wires the grid events. Editing is handled by
        /// CellBeginEdit and CellValuePushed, and navigation by the double-click handler.
        /// </summary>
        private void InitControl()
        {
            this.StyleName = "KRUserControlWithNoBorder";
            this.GridView.StyleName = "GridViewWithNoBorder";

            this.CreateGridviewColumns(this.BuildColumns());

            this.SetColumnSelectionBtnDisable();

            this.GridView.SelectionChanged += DataGridView_SelectionChanged;
            this.GridView.CellValuePushed += dataGridView_CellValuePushed;
            this.GridView.CellBeginEdit += dataGridView_CellBeginEdit;
            this.GridView.CellMouseDoubleClick += dataGridView_CellMouseDoubleClick;
            this.GridView.KeyDown += OnKeyDown;
        }

        /// <summary>
        /// Ctrl+C and Ctrl+X act only when rows are selected. Ctrl+V is checked on its own against
        /// IsAllowPaste, so it can work with nothing selected. Delete acts only without Ctrl, and
        /// DeleteKeywords returns early when nothing is selected.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                bool selectedRows = this.GridView.SelectedRows.Count > 0;

                if (selectedRows)
                {
                    if (e.KeyCode == Keys.C)
                    {
                        this.CopyKeywords(ClipboardType.Copy);
                    }
                    else if (e.KeyCode == Keys.X)
                    {
                        this.CopyKeywords(ClipboardType.Cut);
                    }
                }

                if (e.KeyCode == Keys.V && this.IsAllowPaste())
                {
                    PasteKeywords();
                }
            }
            else if (e.KeyCode == Keys.Delete)
            {
                DeleteKeywords();
            }
        }

        /// <summary>
        /// Double-click navigation applies only when the current node is not a plain Category, such
        /// as an aggregate view. In that case it asks the host to show the keyword's own parent,
        /// looked up in KTCategoryCache by ParentID.
        /// </summary>
        private void dataGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (SEMObjectType.Category == GetCurrentCategory().ObjectType)
            {
                return;
            }

            // Skipped while a cell is being edited and for the header row, where RowIndex is -1.
            if (!this.GridView.IsCurrentCellInEditMode && e.RowIndex >= 0)
            {
                KTLocalKeyword ktKeyword = null;
                if (this.keywords != null && e.RowIndex < this.keywords.Count)
                {
                    ktKeyword = this.keywords[e.RowIndex] as KTLocalKeyword;
                    OnNeedShowSpecifyCategory(KTCategoryCache.Instance.Get(ktKeyword.ParentID));
                }
            }
        }

        private void OnNeedShowSpecifyCategory(SEMCategoryBase category)
        {
            if (this.NeedShowSpecifyCategory != null)
            {
                this.NeedShowSpecifyCategory(category);
            }
        }

        /// <summary>
        /// The host is notified only on a category's first change. Status moves from None to Edit,
        /// so later edits to the same category, now already Edit, raise nothing further.
        /// </summary>
        private void OnNeedUpdateTreeNode(SEMCategoryBase parent)
        {
            if (parent.Status == CategoryStatus.None)
            {
                parent.Status = CategoryStatus.Edit;

                if (this.NeedUpdateTreeNode != null)
                {
                    this.NeedUpdateTreeNode(parent);
                }
            }
        }

        #region EVENT: DataGridView CellValuePushed

        /// <summary>
        /// Called when an edited keyword cell is committed in virtual mode. This is the only path
        /// by which a rename reaches the data service. Other columns are read-only, so only the
        /// keyword column is handled.
        /// </summary>
        private void dataGridView_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            KTLocalKeyword keyword = this.keywords[e.RowIndex] as KTLocalKeyword;
            if (null == keyword)
            {
                return;
            }

            if (this.GridView.Columns[e.ColumnIndex].Name == KTKeywordProperty.Keyword.ToString())
            {
                // Blank or whitespace-only input is dropped without a message, so the old keyword
                // stays.
                if (string.IsNullOrEmpty(e.Value as string) || string.IsNullOrEmpty((e.Value as string).Trim()))
                {
                    return;
                }

                if (keyword.Keyword.Trim().Equals(e.Value.ToString()))
                {
                    return;
                }

                //Check duplicate
                if (KTObjectUtil.IsDuplicateKeyword(e.Value.ToString(), keyword))
                {
                    SageMessageBox.Show(SR.KT_Keywords_Duplicated, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.GridView.BeginEdit(false);

                    return;
                }

                // A value that is too long shows an error and is dropped, but unlike the duplicate
                // case the editor is not reopened.
                if(!KTObjectValidation.ValidateKeywordMaxLength(e.Value.ToString()))
                {
                    SageMessageBox.Show(SR.KT_Keywords_Toolong, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    return;
                }

                //Do update ui
                keyword.Keyword = e.Value.ToString();
                // POS and PV belong to the old text, so they are reset to unknown: PV becomes -1
                // and its update time becomes DateTime.MinValue. They are reset before
                // UpdateKeyword persists the keyword.
                keyword.POS = POS.Unknown;
                keyword.PV = -1;
                keyword.PVLastUpdateTime = DateTime.MinValue;
                KTDataService.KeywordServiceInstance.UpdateKeyword(keyword);

                // The tree node to mark depends on the view. In a real Category node it is that
                // category. In an aggregate view it is the keyword's parent, taken from the cache.
                SEMCategoryBase parent = this.GetCurrentCategory();
                if (parent.ObjectType != SEMObjectType.Category)
                {
                    parent = KTCategoryCache.Instance.Get(keyword.Parent.ID);
                }

                this.OnNeedUpdateTreeNode(parent);
                this.GridView.Refresh();
            }
        }

        private void dataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Editing is allowed only when exactly one row is selected. With several rows
            // selected, e.g. three, the edit is cancelled. This matches the Modify menu item,
            // which is enabled under the same rule.
            e.Cancel = !(this.GridView.Rows.GetRowCount(DataGridViewElementStates.Selected) == 1);
            return;

        }

        #endregion

        /// <summary>
        /// Forwards selection changes so the host can refresh anything that depends on the selected
        /// rows.
        /// </summary>
        private void DataGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (null != this.OnRowSelectionChanged)
            {
                this.OnRowSelectionChanged();
            }
        }

        /// <summary>
        /// Replaces the grid's data. When called from another thread, it re-enters itself on the UI
        /// thread through Invoke and returns. Passing null or an empty collection clears the grid.
        /// Otherwise the row count is reset, the last sort is applied again, and the first row is
        /// selected.
        /// </summary>
        public void SetKeywords(SEMKTObjectCollection<SEMLocalKeywordBase> allKeywords)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<SEMKTObjectCollection<SEMLocalKeywordBase>>(SetKeywords), allKeywords);
                return;
            }
            else
            {
                // Turns off WinForms cross-thread call checking for the whole process, not only
                // for this control.
                Control.CheckForIllegalCrossThreadCalls = false;

                if (allKeywords == null || 0 >= allKeywords.Count)
                {
                    keywords = null;
                    this.GridView.RowCount = 0;
                    this.GridView.Refresh();
                    return;
                }

                // Dropping to zero rows before the new count is set makes the grid discard its
                // existing rows instead of resizing over them.
                if (this.GridView.Rows.GetRowCount(DataGridViewElementStates.Displayed) != 0)
                {
                    this.GridView.RowCount = 0;
                }

                // Assigned before the row count is set, because setting RowCount can already
                // trigger cell value requests that read keywords.
                keywords = allKeywords;
                this.GridView.RowCount = allKeywords.Count;

                string sortColumnName;
                SortOrder oldSortOrder;
                // If a sort column was remembered, that column's current header glyph decides the
                // order. A glyph of None leaves the new collection in the order it was given.
                if (!this.TryGetSortOrderColumn(out sortColumnName, out oldSortOrder))
                {
                    this.currentSortColumnName = string.Empty;
                    ClearColumnSortState();
                }
                else
                {
                    SortKTKeywords(sortColumnName, oldSortOrder);
                }

                if (0 < this.GridView.RowCount)
                {
                    this.GridView.ClearSelection();
                    this.GridView.Rows[0].Selected = true;
                }

                this.GridView.Refresh();
            }
        }

        /// <summary>
        /// Four columns in a fixed order: blank, keyword, POS, PV. CopyToSystemClipboard reads the
        /// keyword from cell index 1, and AdjustDataGridViewColumn assumes the blank column is 20
        /// pixels wide, so reordering or resizing here affects both.
        /// </summary>
        protected override DataGridViewColumn[] BuildColumns()
        {
            DataGridViewColumn[] gridViewColumns = new DataGridViewColumn[4];

            //blank column for place holder
            DataGridViewColumn blankColumn = new DataGridViewTextBoxColumn();
            // The blank column has no Name, so SortDataGridColumn ignores clicks on it even though
            // its SortMode is Automatic. FillGridViewCell also leaves its cells empty.
            blankColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            blankColumn.ReadOnly = true;
            blankColumn.Resizable = DataGridViewTriState.False;
            blankColumn.Frozen = true;
            blankColumn.Width = 20;
            gridViewColumns[0] = blankColumn;

            //the keyword column
            DataGridViewTextBoxColumn keywordIDColumn = new EditorGridViewTextBoxEditButtonColumn();
            // Column names are the KTKeywordProperty names. FillGridViewCell, GetSortFunc and
            // CellValuePushed all identify columns by parsing or comparing these names.
            keywordIDColumn.Name = KTKeywordProperty.Keyword.ToString();
            keywordIDColumn.ToolTipText = keywordIDColumn.HeaderText = SR.KT_Keywords;
            keywordIDColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            keywordIDColumn.ReadOnly = false;
            // Limits typing in the editor to 40 characters. Pushed values are still checked
            // against KTObjectValidation.ValidateKeywordMaxLength.
            keywordIDColumn.MaxInputLength = 40;
            keywordIDColumn.Width = KEYWORD_COLUMN_WIDTH;
            gridViewColumns[1] = keywordIDColumn;

            //the pos column
            DataGridViewTextBoxColumn posColumn = new DataGridViewTextBoxColumn();
            posColumn.Name = KTKeywordProperty.POS.ToString();
            posColumn.HeaderText = SR.KT_Keywords_POS;
            posColumn.ToolTipText = SR.KT_Keywords_POS_Tip;
            posColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            posColumn.ReadOnly = true;
            posColumn.Width = POS_COLUMN_WIDTH;
            gridViewColumns[2] = posColumn;

            DataGridViewColumn pvColumn = new EditorGridViewTextBoxMarkColumn();
            pvColumn.Name = KTKeywordProperty.PV.ToString();
            pvColumn.HeaderText = SR.KT_Keywords_PV;
            pvColumn.ToolTipText = SR.KT_Keywords_PV_Tip;
            pvColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            pvColumn.ReadOnly = true;

            pvColumn.Width = PV_COLUMN_WIDTH;
            gridViewColumns[3] = pvColumn;

            return gridViewColumns;
        }

        /// <summary>
        /// Supplies cell values for virtual mode. Requests with a bad index, or for a row whose
        /// item is not a KTLocalKeyword, are logged and left empty. The column's Name is parsed
        /// into KTKeywordProperty to choose the field, so unnamed columns fall through with no
        /// value.
        /// </summary>
        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            KTLocalKeyword keyWord = null;

            if (null == this.keywords || this.keywords.Count == 0)
            {
                return;
            }

            if (null == this.GridColumns ||
                e.ColumnIndex < 0 || e.ColumnIndex >= this.GridColumns.Length ||
                e.RowIndex >= this.keywords.Count || e.RowIndex < 0 ||
                null == (keyWord = this.keywords[e.RowIndex] as KTLocalKeyword))
            {
                LogUtil.Info("FillGridViewCell(DataGridViewCellValueEventArgs e) argument error");
                return;
            }

            try
            {
                if (keyWord != null && Enum.IsDefined(typeof(KTKeywordProperty), this.GridView.Columns[e.ColumnIndex].Name))
                {
                    KTKeywordProperty krKeywordProperty = (KTKeywordProperty)Enum.Parse(typeof(KTKeywordProperty), this.GridView.Columns[e.ColumnIndex].Name);

                    DataGridViewRow row;
                    row = this.GridView.Rows[e.RowIndex];
                    switch (krKeywordProperty)
                    {
                        case KTKeywordProperty.Keyword:
                            e.Value = keyWord.Keyword;
                            row.Cells[e.ColumnIndex].ToolTipText = keyWord.Keyword;
                            // Each row's Tag is set to its keyword only when the keyword cell is
                            // requested, so Tag stays unset until that cell has been asked for.
                            row.Tag = keyWord;
                            break;

                        case KTKeywordProperty.POS:
                            e.Value = keyWord.POSDisplayText;
                            break;

                        case KTKeywordProperty.PV:
                            // PV is shown as a plain number, so a keyword renamed in this grid
                            // shows -1 until PV is filled in again.
                            e.Value = keyWord.PV.ToString();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.Fatal(ex.ToString());
            }
        }

        /// <summary>
        /// Each item gets a Name, because SetMenuItemStatus finds items by these exact names.
        /// Renaming one here without updating it there would break the lookup.
        /// </summary>
        protected override void BuildMenuItem()
        {
            this.contextMenuStripContent = new SageContextMenuStrip();
            ((SageContextMenuStrip)this.contextMenuStripContent).StyleName = "ContextMenu";

            //Modify
            ToolStripMenuItem modifyItem = new TraceToolStripMenuItem("KTKeywordsGridView->modifyItem", SR.KT_Modify_Keywords);
            modifyItem.ToolTipText = SR.KT_Modify_Category_Tip;
            modifyItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Modify];
            modifyItem.Name = "Modify";
            modifyItem.Click += (object sender, EventArgs e) => { this.GridView.BeginEdit(false); };
            this.contextMenuStripContent.Items.Add(modifyItem);

            //Delete
            ToolStripMenuItem deleteItem = new TraceToolStripMenuItem("KTKeywordsGridView->deleteItem", SR.KT_Delete_Keywords);
            deleteItem.ToolTipText = SR.KT_Delete_Keywords;
            deleteItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Delete];
            deleteItem.Name = "Delete";
            deleteItem.Click += (object sender, EventArgs e) => { this.DeleteKeywords(); };
            this.contextMenuStripContent.Items.Add(deleteItem);

            this.contextMenuStripContent.Items.Add(new ToolStripSeparator());

            //Copy
            ToolStripMenuItem copyItem = new TraceToolStripMenuItem("KTKeywordsGridView->copyItem", SR.KT_Copy_Keywords);
            copyItem.Name = "Copy";
            copyItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Copy];
            copyItem.Click += (object sender, EventArgs e) => { this.CopyKeywords(ClipboardType.Copy); };
            this.contextMenuStripContent.Items.Add(copyItem);

            //Paste
            ToolStripMenuItem pasteItem = new TraceToolStripMenuItem("KTKeywordsGridView->pasteItem", SR.KT_Paste_Keywords);
            pasteItem.Name = "Paste";
            pasteItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Paste];
            pasteItem.Click += (object sender, EventArgs e) => { this.PasteKeywords(); };
            this.contextMenuStripContent.Items.Add(pasteItem);

            //Cut
            ToolStripMenuItem cutItem = new TraceToolStripMenuItem("KTKeywordsGridView->cutItem", SR.KT_Cut_Keywords);
            cutItem.Name = "Cut";
            cutItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Cut];
            cutItem.Click += (object sender, EventArgs e) => { this.CopyKeywords(ClipboardType.Cut); };
            this.contextMenuStripContent.Items.Add(cutItem);

            this.contextMenuStripContent.Items.Add(new ToolStripSeparator());

            //Select All
            ToolStripMenuItem selectAllItem = new TraceToolStripMenuItem("KTKeywordsGridView->allSelectedItem", SR.KT_Select_All);
            selectAllItem.Name = "Select_All";
            selectAllItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.SelectAll];
            selectAllItem.Click += (object sender, EventArgs e) => { this.GridView.SelectAll(); };
            this.contextMenuStripContent.Items.Add(selectAllItem);
        }

        /// <summary>
        /// Enabling rules: Modify needs exactly one selected row, matching CellBeginEdit. Paste
        /// follows IsAllowPaste. Copy, Cut and Delete need at least one selected row.
        /// </summary>
        protected override void SetMenuItemStatus()
        {
            /////Modify:only 1 row selected
            this.contextMenuStripContent.Items["Modify"].Enabled = (this.GridView.SelectedRows.Count == 1);

            // Paste
            this.contextMenuStripContent.Items["Paste"].Enabled = this.IsAllowPaste();

            bool recordSelected = this.GridView.SelectedRows.Count > 0;
            this.contextMenuStripContent.Items["Copy"].Enabled = recordSelected;
            this.contextMenuStripContent.Items["Cut"].Enabled = recordSelected;
            this.contextMenuStripContent.Items["Delete"].Enabled = recordSelected;
        }

        /// <summary>
        /// Progressive loading is requested only in the all-categories view, when the host supplies
        /// IsQuerying and it reports false, and only while the category is not yet loaded.
        /// </summary>
        protected override bool NeedProgressiveLoad
        {
            get
            {
                SEMCategoryBase category = this.GetCurrentCategory();
                //如果正在刷关键词则不做进度纺车
                if (IsQuerying != null && category.ObjectType == SEMObjectType.AllCategory && !IsQuerying() && !category.HasLoaded())
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Loads in a batch and then refetches every keyword of the current category through
        /// SetKeywords, so the existing sort is applied again. The batch limit is the larger of
        /// 50000 and a fifth of the current count. For 400000 rows that is 80000; for 100000 rows
        /// it is 50000.
        /// </summary>
        protected override void ProgressiveLoad()
        {
            Cursor oldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            ProgressiveLoadService svc = new ProgressiveLoadService();
            int oldCount = keywords.Count;
            svc.Limit = Math.Max(50000, oldCount / 5);
            svc.Load();

            //拿新数据
            var newKeywords = KTDataService.KeywordServiceInstance.GetAllKeywords(this.GetCurrentCategory());
            SetKeywords(newKeywords);
            this.Cursor = oldCursor;
        }

        /// <summary>
        /// Paste is allowed only when no category edit is in progress, the shared clipboard holds
        /// objects of type OrderItem, and the current node is a real Category rather than an
        /// aggregate view. CopyKeywords tags its objects as OrderItem, so keywords copied from this
        /// grid qualify.
        /// </summary>
        private bool IsAllowPaste()
        {
            if (SyncCheckUtil.HasCategoryEditing())
            {
                return false;
            }

            ClipboardObject clipboardObject = ClipboardObject.SingletonInstance;
            SEMCategoryBase currentCategory = this.GetCurrentCategory();
            if ((null != clipboardObject.CopiedObjects) &&
                (SEMObjectType.OrderItem == clipboardObject.ObjectType) &&
                (null != currentCategory) &&
                (SEMObjectType.Category == currentCategory.ObjectType))
            {
                return true;
            }

            return false;
        }

        //复制并保留到System.Clipboard
        private void CopyKeywords(ClipboardType type)
        {
            SelectedObject selectedObject = new SelectedObject();
            List<SEMObjectBase> kts = new List<SEMObjectBase>();
            kts.AddRange(GetSelectedKeywords().Cast<SEMObjectBase>());
            selectedObject.SEMObjects = kts;

            // The mode follows the number of selected keywords. With zero it is None and with one
            // it is Single. With more, it is All when every cell is selected and Multiple
            // otherwise. For example, five of ten rows selected gives Multiple.
            if (0 == kts.Count)
            {
                selectedObject.SelectMode = SourceMode.None;
            }
            else if (1 == kts.Count)
            {
                selectedObject.SelectMode = SourceMode.Single;
            }
            else
            {
                if (this.GridView.AreAllCellsSelected(true))
                {
                    selectedObject.SelectMode = SourceMode.All;
                }
                else
                {
                    selectedObject.SelectMode = SourceMode.Multiple;
                }
            }

            // With nothing selected, the shared clipboard object is left unchanged, so an earlier
            // copy stays available for pasting.
            if (null == selectedObject || 0 >= selectedObject.SEMObjects.Count)
            {
                return;
            }

            ClipboardObject clipboardObject = ClipboardObject.SingletonInstance;
            clipboardObject.CopiedObjects = selectedObject;
            clipboardObject.CampaignLevel = false;
            // Cut and Copy differ only in this type. PasteKeywords deletes the source keywords
            // when it sees Cut.
            clipboardObject.ClipboardType = type;
            clipboardObject.ObjectDetailType = SEMObjectDetailType.PhoenixKeyword;
            clipboardObject.ObjectType = SEMObjectType.OrderItem;
            clipboardObject.DeepCopy = true; // 只有这样复制，粘贴时才产生新的对象
            // 保存到系统剪贴板
            this.CopyToSystemClipboard();
        }

        /// <summary>
        /// Writes the selected keywords to the system clipboard as plain Unicode text. Each keyword
        /// comes from cell 1 and is followed by a newline, so rows "a" and "b" give "a", newline,
        /// "b", newline. The grid's copy mode is enabled only for the duration and set back to
        /// Disable in finally.
        /// </summary>
        private void CopyToSystemClipboard()
        {
            try
            {
                this.GridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;

                DataGridViewSelectedRowCollection dataGridViewSelectedRowCollection = this.GridView.SelectedRows;
                if (null == dataGridViewSelectedRowCollection || 0 >= dataGridViewSelectedRowCollection.Count)
                {
                    return;
                }

                // 只复制关键词
                StringBuilder clipboardText = new StringBuilder();
                DataGridViewColumnCollection columns = this.GridView.Columns;

                if (null != columns)
                {
                    foreach (DataGridViewRow row in dataGridViewSelectedRowCollection)
                    {
                        Object val = row.Cells[1].Value;
                        clipboardText.Append(val == null ? string.Empty : val.ToString());
                        clipboardText.Append(Environment.NewLine);
                    }

                    if (null != clipboardText && 0 < clipboardText.Length)
                    {
                        Clipboard.SetText(clipboardText.ToString(), TextDataFormat.UnicodeText);
                    }
                }
            }
            catch (Exception ex)
            {
                // When writing fails, the title of the window holding the clipboard open is looked
                // up, up to 1000 characters, and logged if there is one. The exception is then
                // passed to ExceptionHandler.
                StringBuilder pid = new StringBuilder(1000);
                //getting the window that holds the clipboard open
                IntPtr Ptr = GetOpenClipboardWindow();

                //getting its title
                GetWindowText(Ptr, pid, 1000);

                if (!string.IsNullOrEmpty(pid.ToString()))
                {
                    LogUtil.Error("Clipboard is locked by " + pid.ToString());
                }
                ExceptionHandler.LogError(ex);
            }
            finally
            {
                this.GridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            }
        }

        /// <summary>
        /// Runs the paste as a TaskRunner action and blocks on the event until that action ends.
        /// The event is set in finally, so an exception in the action cannot leave the caller
        /// waiting. The outer progress levels are closed and validation runs only afterwards.
        /// </summary>
        private void PasteKeywords()
        {
            AutoResetEvent resetEvent = new AutoResetEvent(false);
            SEMCategoryBase currCategory = this.GetCurrentCategory();

            Action waitPasteAction = () =>
            {
                try
                {
                    // Gives the thread running the action the application's culture, so messages
                    // reported from it use the same language as the UI.
                    Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = CultureChanger.CurrentCultureInfo;
                    TaskRunner.TaskRunnerInstance.BeginAllProgressTasks();
                    TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();
                    TaskRunner.TaskRunnerInstance.ReportMessage(this, SR.KT_Pasting_keywords_Progress_Msg);
                    //Delete keyword first.

                    TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.30));
                    ClipboardObject clipboardObject = ClipboardObject.SingletonInstance;
                    IEnumerable<KTLocalKeyword> kws = clipboardObject.CopiedObjects.SEMObjects.Cast<KTLocalKeyword>();
                    // For a cut, the source keywords are deleted before the copies are created.
                    // The clipboard is then switched to Copy, so pasting again makes more copies
                    // instead of deleting again.
                    if (clipboardObject.ClipboardType == ClipboardType.Cut)
                    {
                        KTDataService.KeywordServiceInstance.DeleteKeywords(kws);
                        clipboardObject.ClipboardType = ClipboardType.Copy;
                    }
                    List<KTLocalKeyword> copiedKeywords = new List<KTLocalKeyword>();

                    // Each keyword is copied through KTObjectUtil.CopyKeyword before creation, and
                    // the copies are created under the category that was current when the paste
                    // began.
                    foreach (KTLocalKeyword temp in kws)
                    {
                        copiedKeywords.Add(KTObjectUtil.CopyKeyword(temp));
                    }

                    TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.30));

                    KTDataService.KeywordServiceInstance.CreateKeywords(currCategory, copiedKeywords);
                    TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.40));

                    /////更新关键词:节点上的计数
                    this.OnNeedUpdateTreeNode(currCategory);

                    //Display keywords in GUI
                    this.SetKeywords(KTDataService.KeywordServiceInstance.GetAllKeywords(currCategory));
                }
                finally
                {
                    resetEvent.Set();
                }
            };

            TaskRunner.TaskRunnerInstance.RunAction(waitPasteAction, false, true, true);
            resetEvent.WaitOne();
            TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
            TaskRunner.TaskRunnerInstance.EndAllProgressTasks();

            KTObjectValidation.Validate();
        } // end of PasteKeywords()

        /// <summary>
        /// Resets the header glyph of every column, so TryGetSortOrderColumn will later read None
        /// for any column.
        /// </summary>
        private void ClearColumnSortState()
        {
            if ((null != this.GridView) && (null != this.GridView.Columns))
            {
                foreach (DataGridViewColumn col in this.GridView.Columns)
                {
                    if (null != col && null != col.HeaderCell)
                    {
                        col.HeaderCell.SortGlyphDirection = SortOrder.None;
                    }
                }
            }
        }

        /// <summary>
        /// Handles a header click. RefreshColumnSortState updates the glyph first, and the
        /// collection is then reordered to match. Selection is cleared afterwards, because the same
        /// row indices now point at different keywords.
        /// </summary>
        protected override void SortDataGridColumn(int sortColumnIndex)
        {
            string columnName = this.GridView.Columns[sortColumnIndex].Name;
            if (!string.IsNullOrEmpty(columnName))
            {
                //update the keyword state
                SortOrder sortOrder = this.RefreshColumnSortState(columnName);

                if (this.VirtualMode)
                {
                    SortKTKeywords(columnName, sortOrder);
                    this.GridView.ClearSelection();
                    this.GridView.Refresh();
                }
            }
        }

        /// <summary>
        /// update the key data structure which show the column state:ascending or descending
        /// </summary>
        /// <param name="columnName">the sort column name</param>
        /// <returns>the new column sort order</returns>
        protected override SortOrder RefreshColumnSortState(string columnName)
        {
            if (string.IsNullOrEmpty(columnName))
            {
                return SortOrder.None;
            }

            SortOrder oldSortOrder = SortOrder.None;
            foreach (DataGridViewColumn col in this.GridView.Columns)
            {
                if (DataGridViewColumnSortMode.NotSortable != col.SortMode)
                {
                    if (col.Name.Equals(columnName))
                    {
                        oldSortOrder = col.HeaderCell.SortGlyphDirection;
                        switch (oldSortOrder)
                        {
                            case SortOrder.Descending:
                                col.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                                break;
                            case SortOrder.None:
                            case SortOrder.Ascending:
                                col.HeaderCell.SortGlyphDirection = SortOrder.Descending;
                                break;
                        }
                        oldSortOrder = col.HeaderCell.SortGlyphDirection;
                    }
                    else
                    {
                        col.HeaderCell.SortGlyphDirection = SortOrder.None;
                    }
                }
            }

            return oldSortOrder;
        }

        /// <summary>
        /// Builds a new collection in the requested order and replaces keywords with it. The sort
        /// column is remembered only for Ascending or Descending. An unknown column, or an order of
        /// None, leaves both the data and the remembered column unchanged.
        /// </summary>
        private void SortKTKeywords(string columnName, SortOrder sortOrder)
        {
            SEMKTObjectCollection<SEMLocalKeywordBase> tempCollection = new SEMKTObjectCollection<SEMLocalKeywordBase>();

            Func<SEMLocalKeywordBase, object> sortFunc = GetSortFunc(columnName);
            if (null == sortFunc)
            {
                return;
            }

            if (null != this.keywords)
            {
                switch (sortOrder)
                {
                    case SortOrder.Ascending:
                        tempCollection.AddRange(this.keywords.OrderBy(sortFunc).AsEnumerable<SEMLocalKeywordBase>());
                        this.keywords = tempCollection;
                        this.currentSortColumnName = columnName;
                        break;
                    case SortOrder.Descending:
                        tempCollection.AddRange(this.keywords.OrderByDescending(sortFunc).AsEnumerable<SEMLocalKeywordBase>());
                        this.keywords = tempCollection;
                        this.currentSortColumnName = columnName;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the key selector for a column name, or null for any name that is not one of the
        /// three KTKeywordProperty columns. POS sorts by its code from GetPOSCode rather than by
        /// the text shown.
        /// </summary>
        private Func<SEMLocalKeywordBase, object> GetSortFunc(string columnName)
        {
            if (string.IsNullOrEmpty(columnName))
            {
                return null;
            }

            Func<SEMLocalKeywordBase, object> sortFunc = null;

            if (columnName.Equals(KTKeywordProperty.Keyword.ToString()))
            {
                sortFunc = item => (item as KTLocalKeyword).Keyword;
            }
            else if (columnName.Equals(KTKeywordProperty.POS.ToString()))
            {
                //按关键词类型排序
                sortFunc = item => (item as KTLocalKeyword).POS.GetPOSCode();
            }
            else if (columnName.Equals(KTKeywordProperty.PV.ToString()))
            {
                sortFunc = item => (item as KTLocalKeyword).PV;
            }
            return sortFunc;
        }

        /// <summary>
        /// Succeeds only when a sort column is remembered and a sortable column with that name
        /// still exists. It returns that column's current glyph, which may be None if the glyphs
        /// were cleared.
        /// </summary>
        protected bool TryGetSortOrderColumn(out string sortColumnName, out SortOrder sortOrder)
        {
            sortColumnName = string.Empty;
            sortOrder = SortOrder.None;

            if (string.IsNullOrEmpty(this.currentSortColumnName))
            {
                return false;
            }

            foreach (DataGridViewColumn col in this.GridView.Columns)
            {
                if (DataGridViewColumnSortMode.NotSortable != col.SortMode)
                {
                    if (col.Name.Equals(this.currentSortColumnName))
                    {
                        sortOrder = col.HeaderCell.SortGlyphDirection;
                        sortColumnName = currentSortColumnName;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Maps each selected row index straight to the same index in keywords, which works because
        /// sorting reorders the collection itself. Items come in the order of the grid's
        /// SelectedRows collection. Returns null, not an empty list, when there is no data.
        /// </summary>
        public List<KTLocalKeyword> GetSelectedKeywords()
        {
            if (null == this.keywords || null == this.GridView.SelectedRows)
            {
                return null;
            }

            List<KTLocalKeyword> tempList = new List<KTLocalKeyword>();
            DataGridViewSelectedRowCollection rowCollection = this.GridView.SelectedRows;
            foreach (DataGridViewRow row in rowCollection)
            {
                tempList.Add(this.keywords[row.Index] as KTLocalKeyword);
            }

            return tempList;
        }

        public int GetSelectedKeywordsCount()
        {
            return this.GridView.SelectedRows.Count;
        }

        /// <summary>
        /// When hideKRTool is true, POS and PV are shown and the keyword column is 380 wide. When
        /// false, both are hidden and the keyword column takes the control's width minus the
        /// 20-pixel blank column.
        /// </summary>
        public void AdjustDataGridViewColumn(bool hideKRTool)
        {
            DataGridViewColumn pvColumn = this.GridView.Columns[KTKeywordProperty.PV.ToString()];
            DataGridViewColumn posColumn = this.GridView.Columns[KTKeywordProperty.POS.ToString()];
            DataGridViewColumn keywordColumn = this.GridView.Columns[KTKeywordProperty.Keyword.ToString()];

            pvColumn.Visible = hideKRTool;
            posColumn.Visible = hideKRTool;

            if (hideKRTool)
            {
                keywordColumn.Width = KEYWORD_COLUMN_WIDTH;
            }
            else
            {
                keywordColumn.Width = this.Width - 20;
            }
        }

        /// <summary>
        /// After the user confirms, the selected keywords are deleted through the data service.
        /// They are then removed from the local collection and the grid is rebuilt from it with
        /// SetKeywords, which applies the sort again and selects the first row. The progress
        /// weights are 0.40 for the setup and 0.60 for the delete.
        /// </summary>
        public void DeleteKeywords()
        {
            List<KTLocalKeyword> selectedKeywords = GetSelectedKeywords();
            if (selectedKeywords == null || selectedKeywords.Count == 0)
            {
                return;
            }
            if (SageMessageBox.Show(SR.KT_Delete_Keywords_Info, SR.MessageBox_Caption_Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                TaskRunner.TaskRunnerInstance.BeginAllProgressTasks();
                TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();
                TaskRunner.TaskRunnerInstance.ReportMessage(this, SR.KT_Deleting_Keywords);
                TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.40));

                var totalPT = TaskRunner.TaskRunnerInstance.AddProgressTask(0.60);

                Action deleteKeywordsAction = () =>
                {
                    KTDataService.KeywordServiceInstance.DeleteKeywords(selectedKeywords);
                };

                TaskRunner.TaskRunnerInstance.RunAction_TotallyAsyn(deleteKeywordsAction, false, true, SR.KT_Deleting_Keywords, 0, true);
                TaskRunner.TaskRunnerInstance.EndProgressTask(totalPT);
                TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
                TaskRunner.TaskRunnerInstance.EndAllProgressTasks();

                // The same keyword objects are removed from the held collection, so the grid
                // updates without reloading from the service.
                foreach (KTLocalKeyword keyword in selectedKeywords)
                {
                    this.Keywords.Remove(keyword);
                }
                this.SetKeywords(this.keywords);

                if (this.GetCurrentCategory != null)
                {
                    var category = this.GetCurrentCategory();
                    // Only KTCategory nodes raise the children-changed message. Aggregate views do
                    // not.
                    if (category != null && category.ObjectDetailType == SEMObjectDetailType.KTCategory)
                    {
                        KTMessageMediator.OnCategoryChildrenChanged(category);
                    }
                }
            }
        }

        /// <summary>
        /// Drops the data and lets SetKeywords empty the grid, since null means zero rows.
        /// </summary>
        public void Clear()
        {
            if (keywords != null)
            {
                keywords = null;
            }
            this.SetKeywords(keywords);
        }
    }
}

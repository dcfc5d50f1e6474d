/*
 * Shows the items of one optimisation idea in a virtual-mode WinForms grid and lets the user edit,
 * sort, filter and act on them. SetDataSource stores an AOIdeaBase and builds the visible list
 * aoItems from idea.DataItems through a compiled predicate made of FilterExpression and
 * QuickSearchText. It then applies the remembered column sort and, on first use, builds a column
 * layout chosen by the idea's ID. The grid pulls each cell through FillGridViewCell, which reads
 * by column name from the item's Properties or from its Target object; edits go back through
 * TryGetEditedValue and PushCellValue. Grid row i and aoItems[i] are the same item, so each caller
 * that rebuilds or re-orders aoItems follows up with SetRowCount or GridRefresh. Columns persist
 * across SetDataSource calls, so ResetInitialState or RemoveAllColumns must run before an idea
 * with a different layout is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Linq.Expressions;

using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects.Design.EditorGridView;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewCell;
using System.Data;
using GarveRel.PhoenixManagementObjects.MaterialStatus;
using com.phoenix.v2;
using GarveRel.SEMObjectManagement;
using GarveRel.PhoenixManagementObjects.AO;
using GarveRel.Shared.TraceControl;
using GarveRel.DataAccess.FastReflection;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// Grid control over a list of AOIdeaItemBase. Several base hooks are overridden with empty
    /// bodies, so collection loading, customer settings, menu status and key handling add nothing
    /// here. The rest of the behaviour hangs on the invariant that a grid row index is also a
    /// position in aoItems.
    /// </summary>
    public class AOGridView : SEMObjectGridViewBase
    {
        /// <summary>
        /// Actions offered in the suggestion column of idea 401. None means the cell is left empty.
        /// </summary>
        private enum SuggestionOperationType
        {
            /// <summary>
            /// None gives an empty cell text in GetSuggestionOperation and matches no case in
            /// SuggestionBtnClickEventHandler, so a click on such a cell does nothing and triggers
            /// no refresh.
            /// </summary>
            None = 0,
            /// <summary>
            /// ActivateKeyword starts the background activation task, but
            /// SuggestionBtnClickEventHandler only does so for a keyword whose IsActive is false.
            /// </summary>
            ActivateKeyword = 1,
            EnableKeyword = 2,
            /// <summary>
            /// AddAd opens the ad editor dialog under the keyword's parent ad group. The dialog
            /// result is not checked, so this action does not refresh the grid.
            /// </summary>
            AddAd = 3,
            /// <summary>
            /// OptimizeQuality invokes the ModifyAd callback, the same callback the quality
            /// column's edit button uses in the 401 layout.
            /// </summary>
            OptimizeQuality = 4,
            /// <summary>
            /// OptimizePrice either writes a suggested bid straight to the keyword or opens the bid
            /// dialog. OptimizePrice makes that choice, and GetSuggestionOperation uses the same
            /// condition to pick the cell text.
            /// </summary>
            OptimizePrice = 5,
            /// <summary>
            /// The two budget actions differ in how far SuggestionBtnClickEventHandler walks up
            /// Parent from the keyword: three levels for the account budget and two for the
            /// campaign budget.
            /// </summary>
            UpAccountBudget = 6,
            UpCampBudget = 7
        }

        #region Constructor
        /// <summary>
        /// The culture subscription made here is removed again in Dispose. An event subscription on
        /// the CultureChanger instance holds a delegate that references this control, so the two
        /// calls must stay paired.
        /// </summary>
        public AOGridView()
        {
            this.InitializeComponent();

            //Subscribe culture changed event
            this.SubscribeCultureChangedEvent();

            this.InitControl();

            // BuildMenuItem is empty in this class, so the control starts with no context-menu
            // items. ReBuildMenuItem fills the menu once an idea's suggestion type is known.
            this.BuildMenuItem();
        }

        /// <summary>
        /// Runs once, from the constructor, after the culture subscription. It sets the grid style
        /// options and attaches the scroll hook.
        /// </summary>
        private void InitControl()
        {
            //init datagridview default cell style
            this.defaultCellStyle = this.GridView.DefaultCellStyle;

            this.GridView.StyleName = "EditorGridView";
            this.GridView.OffSetWidth = false;
            this.BtnHead_CorrectX = 6;
            // Every scroll re-evaluates whether the last row is visible, so ScrollToEnd listeners
            // can react when the user reaches the bottom, for example to load more data.
            this.GridView.Scroll += (sender, e) => this.CheckScrollToEnd();

        }
        #endregion

        #region public Function
        /// <summary>
        /// Raised when the grid is scrolled and by CheckScrollToEnd: true when its last row is shown.
        /// </summary>
        public event Action<bool> ScrollToEnd;

        /// <summary>
        /// Tells ScrollToEnd whether the last row is shown now (also true when there is no row).
        /// </summary>
        public void CheckScrollToEnd()
        {
            // The delegate is copied to a local before the null check. A handler removed by
            // another thread between the check and the call then cannot cause a null invocation.
            Action<bool> handler = this.ScrollToEnd;
            if (handler != null)
            {
                int rowCount = this.GridView.RowCount;
                // DisplayedRowCount(false) counts only fully shown rows. Example: with 50 rows,
                // first displayed row 40 and 10 full rows shown, 40 + 10 >= 50 gives true. If the
                // last row is only partly visible, 9 full rows give 49, and the result is false.
                handler(rowCount == 0
                    || this.GridView.FirstDisplayedScrollingRowIndex + this.GridView.DisplayedRowCount(false) >= rowCount);
            }
        }

        /// <summary>
        /// Refresh datagridview
        /// </summary>
        public void RefreshGrid()
        {
            // When called from a worker thread, the refresh and the selection publish are
            // marshalled to the UI thread.
            if (this.InvokeRequired)
            {
                // Control.Invoke blocks the calling thread until the UI thread has run the block,
                // so by the time RefreshGrid returns the refresh and the selection publish are
                // done.
                this.Invoke(new Action(() =>
                {
                    this.GridView.Refresh();
                    // Setting SelectedCompleted to true re-reads the selected rows and raises both
                    // the selection-changed and the count-changed notifications, so listeners see
                    // the state after the refresh.
                    SelectedCompleted = true;
                    return;
                }));
            }
            else
            {
                this.GridView.Refresh();
                SelectedCompleted = true;
            }
        }

        /// <summary>
        /// Set Datasource from the idea.
        /// If set successed, set RowCount
        /// </summary>
        /// <param name="idea"></param>
        public void SetDataSource(SEMObjects.AOIdeaBase idea)
        {
            // Any open edit is cancelled first so that it cannot be pushed into an item of the new
            // list.
            this.CancelEdit();

            // The idea is stored before anything else because ContainsQuery, SortIdeaItemList and
            // the 401 layout in BuildColumns read this.idea rather than the argument.
            this.idea = idea;
            // A fresh list replaces aoItems. Code that holds a reference to the previous list
            // keeps the old contents rather than seeing the new ones.
            this.aoItems = new List<AOIdeaItemBase>();

            string orderByColumn = string.Empty;
            // The predicate is compiled once here and then applied to every item of
            // idea.DataItems.
            Func<AOIdeaItemBase, bool> check = this.BuildFilterExpression();
            // For idea 303, items are pre-ordered by quality rank before filtering. A user column
            // sort that follows replaces this order.
            if (this.idea.ID == 303)
            {
                // sorted by quality
                aoItems.AddRange(idea.DataItems.OrderBy(x => GetQualityRank(x.Properties.ContainsKey("showqstat") ? (int)x.Properties["showqstat"] : 0)).Where(check));
            }
            else
            {
                // Ideas other than 303 keep the source order of idea.DataItems among the items
                // that pass the predicate.
                aoItems.AddRange(idea.DataItems.Where(check));
            }
            

            // The column sort is applied only when the remembered sort column exists among the
            // current grid columns and is sortable. A remembered column left over from another
            // idea is ignored.
            if (this.TryGetSortOrderColumn(out orderByColumn))
            {
                // SortIdeaItemList reads the stored orderType, so the direction remembered from
                // the last header click is reused for the new data. Example: orderByColumn
                // "showword" with orderType Descending lists the new idea's keywords in descending
                // order right away.
                SortIdeaItemList(orderByColumn);
            }
            
            // TotalCount is the upper bound that GetSelectedIdeaItems and GetSelectedObjects apply
            // to selected row indexes, so it must match aoItems.Count before any selection is
            // read.
            this.TotalCount = aoItems.Count;

            // Resetting RowCount to 0 makes the virtual-mode grid drop its cached rows, so
            // SetRowCount then requests every cell again from the new list.
            if (this.dataGridView.Rows.GetRowCount(DataGridViewElementStates.Displayed) != 0)
            {
                this.dataGridView.RowCount = 0;
            }

            // Columns are built only the first time. When switching to an idea with a different
            // layout, call RemoveAllColumns or ResetInitialState first, or the old columns stay in
            // place.
            if (this.GridViewColumns == null || this.GridViewColumns.Count() <= 0)
            {
                // The built array is kept in GridViewColumns, which SetColumnMinWidth,
                // UpdateRegion and CultureChangedHandler read later.
                this.GridViewColumns = BuildColumns(this.idea);
            }
            
            // Runs only after aoItems, TotalCount and the columns all reflect the new idea.
            SetRowCount();

            // Only idea 401 has the region-rank column whose header depends on the idea's region
            // property.
            if (this.idea.ID == 401)
            {
                // UpdateRegion also covers the case where the columns were kept from an earlier
                // call. The region header then shows this idea's region rather than the one in
                // effect when the column was built.
                UpdateRegion(this.idea);
            }
        }

        /// <summary>
        /// The text is stored before DoFilter because the compiled predicate reads QuickSearchText.
        /// An empty or null text removes the search condition. SetDataSource must have run first,
        /// since DoFilter reads idea.DataItems. A column sort in effect is not reapplied.
        /// </summary>
        public void SetSearch(string quickSearch)
        {
            this.QuickSearchText = quickSearch;
            DoFilter();
        }

        /// <summary>
        /// Null removes the external filter. The expression is combined with the quick search and
        /// compiled again on each rebuild rather than cached, and the list returns to source order.
        /// </summary>
        public void SetFilter(Expression<Func<AOIdeaItemBase, bool>> filterExp)
        {
            this.FilterExpression = filterExp;
            DoFilter();
        }

        /// <summary>
        /// Get Selected AO Items
        /// </summary>
        /// <returns></returns>
        public List<SEMObjects.AOIdeaItemBase> GetSelectedIdeaItems()
        {
            // selectedCount only bounds the number of loop steps. The rows visited come from the
            // GetNextRow walk, in grid order.
            int selectedCount = GetSelectedRowCount();
            List<AOIdeaItemBase> result = new List<AOIdeaItemBase>(selectedCount);
            List<int> selectedRowIndexs = new List<int>(selectedCount);

            // GetFirstRow returns -1 when no row is selected. With selectedCount 0 the loop does
            // not run anyway, so the empty case returns an empty list.
            int nextrow = GetFirstSelectedRowIndex();
            using (WaitCursor cursor = new WaitCursor(this))
            {
                for (int i = 0; i < selectedCount; i++)
                {
                    // A selected row index can lie beyond the filtered item count, or belong to a
                    // hidden row. Such rows are skipped, so the result can hold fewer items than
                    // selectedCount.
                    if (nextrow < this.TotalCount && nextrow >= 0 && GridView.Rows[nextrow].Visible)
                    {
                        // aoItems is indexed by the grid row index, which relies on the one-to-one
                        // mapping between grid rows and list positions.
                        result.Add(aoItems[nextrow]);
                    }

                    // GetNextRow returns -1 when no further selected row exists. The range check
                    // above then skips the remaining iterations.
                    nextrow = GridView.Rows.GetNextRow(nextrow, DataGridViewElementStates.Selected);
                }
            }

            // Example: selected rows 2, 5 and 9 with TotalCount 8 return the items at 2 and 5
            // only, provided both rows are visible. Row 9 lies beyond the list and is skipped.
            return result;
        }

        /// <summary>
        ///  Remove all columns.
        /// </summary>
        public void RemoveAllColumns()
        {
            // Nulling GridViewColumns is what makes the next SetDataSource or DoFilter call
            // BuildColumns again. Clearing only the grid's own columns would leave the old layout
            // recorded here.
            this.GridViewColumns = null;
            this.GridView.Columns.Clear();
            this.GridView.Rows.Clear();
        }

        /// <summary>
        /// Returns the control to its initial state for the next idea: columns, rows, search,
        /// filter and sort are all cleared.
        /// </summary>
        public void ResetInitialState()
        {
            // EndEdit commits any open edit to the current item before the layout is torn down.
            // SetDataSource, by contrast, cancels the edit.
            this.dataGridView.EndEdit();
            RemoveAllColumns();
            // The backing field is cleared directly, which has the same effect as setting
            // QuickSearchText to an empty string.
            this.quickSearchText = string.Empty;
            this.FilterExpression = null;
            // The sort direction and both remembered sort names are cleared, so
            // TryGetSortOrderColumn finds nothing on the next SetDataSource. The current idea and
            // aoItems are left in place until then.
            this.orderType = SortOrder.None;
            this.orderBy = string.Empty;
            this.orderByColumn = string.Empty;
        }

        /// <summary>
        /// Drops the items whose Status is Deleted from both the visible list and the idea's source
        /// list, then shows the rest again. idea must already be set. Any column sort is lost,
        /// because DoFilter rebuilds in source order.
        /// </summary>
        public void RefreshAOIdea()
        {
            
            //the select keyword has been delete in data page.so remove them
            foreach(AOIdeaItemBase item in idea.DataItems.Where(x => x.Status == OptimizeStatus.Deleted))
            {
                // The loop enumerates idea.DataItems while removing from aoItems, which is a
                // different list, so the enumeration is not disturbed. The source list is changed
                // only after the loop has finished.
                aoItems.Remove(item);
            }
            // RemoveAll changes the idea's own data, so the deleted items are gone for every later
            // filter, search or sort on this idea, not only for this view.
            idea.DataItems.RemoveAll(x => x.Status == OptimizeStatus.Deleted);

            // When rows have disappeared, existing rows are cleared so that no stale virtual rows
            // point past the end of the shorter list.
            if (this.TotalCount > aoItems.Count)
            {
                this.GridView.Rows.Clear();
            }

            // TotalCount and the row count follow the trimmed list before DoFilter runs, so the
            // row count already matches the shorter list when the rebuild starts.
            this.TotalCount = aoItems.Count;

            this.SetRowCount();

            // DoFilter rebuilds aoItems from the cleaned source using the current filter and
            // search.
            this.DoFilter();
        }

        #endregion

        #region Orverride Function

        /// <summary>
        /// Fill one cell with appointed object
        /// </summary>
        /// <param name="e"></param>
        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            // aoItem stays null for a row index outside the list, and the whole body is then
            // skipped.
            AOIdeaItemBase aoItem = null;
            // In virtual mode the grid can ask for a row index beyond a list that has just shrunk.
            // Such requests leave the cell empty instead of throwing.
            if (this.aoItems != null && e.RowIndex < aoItems.Count)
            {
                aoItem = aoItems[e.RowIndex];
            }
            if (aoItem != null)
            {
                // Target is read once. Every branch below reads from it, from its parent, or from
                // aoItem.Properties.
                SEMObjectBase target = aoItem.Target;
                // An item without a target leaves every cell in its row empty.
                if (target == null)
                {
                    return;
                }

                // The column Name, not its header text, selects the branch. Renaming a column in
                // BuildColumns therefore also needs the matching branch here, in TryGetEditedValue
                // and in GetSortFunc.
                string propertyName = this.GridView.Columns[e.ColumnIndex].Name;

                IPropertyAccessor propertyAccessor = null;
                if(!string.IsNullOrEmpty(propertyName))
                {
                    ///states column no value
                    if (propertyName.Equals("LocalStatus"))
                    {
                        //get row for edit
                        DataGridViewRow row = GridView.Rows[e.RowIndex];
                        //save aoItem to tag
                        row.Tag = aoItem;
                        // e.Value is left unset, so the state column shows no text. The item is
                        // reached later through row.Tag.
                        return;
                    }
                    else if (propertyName.Equals("MatchType"))
                    {
                        // The accessor is looked up on every cell request. It reads the target
                        // property that has the same name as the column.
                        propertyAccessor = AOUtil.GetPropertyAccessor(target, propertyName);

                        // The boxed value is cast to the nullable match type, so a target without
                        // a match type reaches GetKeywordType as null instead of failing the cast.
                        e.Value = PhoenixObjectUtils.GetKeywordType((KeywordTypeMatchType?) propertyAccessor.GetValue(target));
                        return;
                    }
                    else if (propertyName.Equals("Pause"))
                    {
                        propertyAccessor = AOUtil.GetPropertyAccessor(target, propertyName);

                        // Same pattern with bool?: a target without a pause value passes null on
                        // to GetPaused.
                        e.Value = PhoenixObjectUtils.GetPaused((bool?)propertyAccessor.GetValue(target));
                        return;
                    }
                    else if (propertyName.Equals("Price"))
                    {
                        // The as cast gives null for targets that are not PhoenixOrderItem, and
                        // GetKeywordPrice receives that null.
                        e.Value = PhoenixObjectUtils.GetKeywordPrice(target as PhoenixOrderItem);
                        return;
                    }
                    else if (propertyName.Equals("CampaignName"))
                    {
                        // An item whose target has no parent shows the recommended campaign name
                        // stored in the item, because there is no real campaign to read it from.
                        if (target.Parent == null)
                        {
                            // The item must carry recmplanname when its target has no parent. The
                            // stored value is shown through ToString.
                            e.Value = aoItem.Properties[ "recmplanname" ].ToString( );
                            return;
                        }
                        else
                        {
                            propertyAccessor = AOUtil.GetPropertyAccessor(target, propertyName);
                            // A target with a parent supplies the name through its own
                            // CampaignName property, read via the accessor.
                            e.Value = propertyAccessor.GetValue(target).ToString();
                            return;
                        }
                    }
                    else if (propertyName.Equals("AdGroupName"))
                    {
                        // An item whose target has no parent shows the recommended ad-group name
                        // stored in the item.
                        if (target.Parent == null)
                        {
                            e.Value = aoItem.Properties[ "recmunitname" ].ToString( );
                            return;
                        }
                        else
                        {
                            propertyAccessor = AOUtil.GetPropertyAccessor(target, propertyName);
                            e.Value = propertyAccessor.GetValue(target).ToString();
                            return;
                        }
                    }
                    ///standard state
                    else if(propertyName.Equals("CampaignStatus"))
                    {
                        // Status text is filled only when the target is an ad group. For other
                        // target types the cell stays empty.
                        if(target.ObjectDetailType == SEMObjectDetailType.PhoenixAdGroup)
                        {
                            // For an ad-group target the campaign status comes from its Parent,
                            // cast to PhoenixCampaign, and is turned into display text.
                            e.Value = MaterialStatusEngine.GetCampaignStatusText((target.Parent as PhoenixCampaign).Status);
                            return;
                        }
                    }
                    else if(propertyName.Equals("AdGroupStatus"))
                    {
                        if(target.ObjectDetailType == SEMObjectDetailType.PhoenixAdGroup)
                        {
                            // Ad-group status is read from the target itself, which the check
                            // above has confirmed to be an ad group.
                            e.Value = MaterialStatusEngine.GetAdGroupStatusText((target as PhoenixAdGroup).Status);
                            return;
                        }
                    }
                    else if(propertyName.Equals("KeywordStatus"))
                    {
                        // Keyword status is filled only for keyword targets.
                        if (target.ObjectDetailType == SEMObjectDetailType.PhoenixKeyword)
                        {
                            e.Value = MaterialStatusEngine.GetKeywordStatusText((target as PhoenixOrderItem).Status);
                            return;
                        }
                    }
                    ///suggestion column
                    else if (propertyName.Equals("showqstat"))
                    {
                        // A missing quality value is passed on as null. The image and tooltip
                        // helpers then produce their own empty result.
                        int? quality = aoItem.Properties.ContainsKey(propertyName) ? (int?)aoItem.Properties[propertyName] : null;
                        // The image and the tooltip are both derived from the same quality value
                        // in one call, so they cannot disagree.
                        e.Value = PhoenixObjectUtils.GetQualityStarImage(quality);
                        // The tooltip is written onto the cell object during value fetching, not
                        // stored in aoItem.
                        this.GridView[e.ColumnIndex, e.RowIndex].ToolTipText = PhoenixObjectUtils.GetQualityTooltips(quality);
                        return;
                    }
                    else if(propertyName.Equals("kwc"))
                    {
                        // Competition is stored as an integer in hundredths. For example, 4500 is
                        // shown as 45.0 in the progress bar.
                        e.Value = (int)aoItem.Properties[propertyName] / 100.0;
                        return;
                    }
                    else if (propertyName.Equals("reason"))
                    {
                        // Reason ids without a mapping in GetReason show as an empty string.
                        int reasonid = (int)aoItem.Properties[ propertyName];
                        e.Value = GetReason( reasonid);
                        return;
                    }
                    else if (propertyName.Equals("suggeststate"))
                    {
                        // This branch has no return. It falls through to the end of the method,
                        // which has the same effect.
                        e.Value = PhoenixObjectUtils.GetPaused((bool)aoItem.Properties["suggeststate"]);
                    }
                    else if (propertyName.Equals("recmwmatch"))
                    {
                        // Unlike the MatchType column, the recommended match is read from
                        // Properties and cast to the non-nullable enum, so the key must hold a
                        // KeywordTypeMatchType value.
                        e.Value = PhoenixObjectUtils.GetKeywordType((KeywordTypeMatchType)aoItem.Properties[propertyName]);
                        return;
                    }
                    else if (propertyName.Equals("provavgrank"))
                    {
                        // Negative and zero ranks map to fixed status texts in
                        // GetRegionRankPosition.
                        e.Value = GetRegionRankPosition((int)aoItem.Properties[propertyName]);
                        return;
                    }
                    else if (propertyName.Equals("SuggestionOperaion"))
                    {
                        //jump page or popup dialog
                        SuggestionOperationType optType = GetOperationType(aoItem);

                        // The operation type is cached in the cell Tag while the cell is being
                        // filled. SuggestionBtnClickEventHandler reads it back from the Tag
                        // instead of recomputing it, so a click only works on a cell that has
                        // already been painted at least once.
                        this.dataGridView[e.ColumnIndex, e.RowIndex].Tag = optType;

                        // The text comes from GetSuggestionOperation, including its one-character
                        // prefix. Sorting on this column uses the same text through GetSortFunc.
                        e.Value = GetSuggestionOperation(optType, aoItem);
                    }
                    else
                    {

                        // Every other column is read straight from Properties by column name. A
                        // column whose key is missing on an item throws KeyNotFoundException.
                        e.Value = aoItem.Properties[propertyName].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Set column minimum width
        /// </summary>
        /// <param name="columns"></param>
        protected override void SetColumnMinWidth(DataGridViewColumn[] columns)
        {
            // A null or empty array leaves every column untouched.
            if (columns != null && columns.Length > 0)
            {
                foreach (DataGridViewColumn column in columns)
                {
                    // The state columns are pinned at 30 pixels and frozen. All other columns may
                    // shrink to 2 pixels.
                    if (column.Name != "LocalStatus" && column.Name != "LocalState")
                    {
                        // A minimum of 2 pixels lets the user narrow any data column almost to
                        // nothing without removing it.
                        column.MinimumWidth = 2;
                    }
                    else
                    {
                        // This relies on the state column being first, which BuildColumns
                        // guarantees by adding it before the switch. GridViewColumns must already
                        // be set when this runs.
                        column.Width = GridViewColumns[0].MinimumWidth = 30;
                        // A state column that cannot be resized and is frozen stays fixed at the
                        // left edge while the grid scrolls horizontally.
                        column.Resizable = DataGridViewTriState.False;
                        column.Frozen = true;
                    }
                }

                // Turning off auto-size on the last column stops it from stretching to fill the
                // remaining width.
                columns[columns.Length - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            }
        }

        /// <summary>
        /// Left empty because the menu depends on the idea's SuggestType, which the control does
        /// not have at construction. ReBuildMenuItem builds the menu instead.
        /// </summary>
        protected override void BuildMenuItem()
        {
        }

        /// <summary>
        /// this methed was existed ,because every datagridview custom right-context.
        /// </summary>
        /// <param name="idea"></param>
        protected void ReBuildMenuItem(AOIdeaBase idea)
        {
            //we must clear the context and reset the event on
            this.ContentContextMenuStrip.Items.Clear();
            // The fields are nulled so that EnableAdopt, EnableTransfer, EnableIgnore and
            // EnableRevert report false and ignore writes for items that the new menu does not
            // contain.
            adoptMenuItem = null;
            shiftMenuItem = null;
            ignoreMenuItem = null;
            revertMenuItem = null;

            // Each suggestion type gets only its own action items. Unknown types get just the
            // separator and Select All.
            switch (idea.SuggestType)
            {
                // AdoptBid offers a single accept item, which calls adoptSuggestions.
                case SuggestType.AdoptBid:
                    this.adoptMenuItem = new TraceToolStripMenuItem("AOGridView->adoptMenuItem", SR.AO_Operaton_Accept_Bid);
                    this.adoptMenuItem.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AddKeywordsAccept];
                    // The handlers are re-created each time the menu is rebuilt. The delegate is
                    // read at click time, so it may be assigned after the menu is built.
                    this.adoptMenuItem.Click += delegate(object sender, EventArgs e)
                    {
                        if (this.adoptSuggestions != null)
                        {
                            this.adoptSuggestions();
                        }
                    };
                    this.ContentContextMenuStrip.Items.Add(this.adoptMenuItem);
                    break;
                // Transfer is the only type that offers transfer, ignore and revert items, each
                // calling its own callback field.
                case SuggestType.Transfer:
                    this.shiftMenuItem = new TraceToolStripMenuItem("AOGridView->shiftMenuItem", SR.AO_Operaton_Keyword_Transfer);
                    this.shiftMenuItem.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.PayAction];
                    this.shiftMenuItem.Click += delegate(object sender, EventArgs e)
                    {
                        if (this.shiftKeywords != null)
                        {
                            this.shiftKeywords();
                        }
                    };
                    this.ContentContextMenuStrip.Items.Add(this.shiftMenuItem);

                    this.ignoreMenuItem = new TraceToolStripMenuItem("AOGridView->ignoreMenuItem", SR.AO_Operaton_Ignore);
                    this.ignoreMenuItem.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Overtake];
                    this.ignoreMenuItem.Click += delegate(object sender, EventArgs e)
                    {
                        if (this.ignoreKeywords != null)
                        {
                            this.ignoreKeywords();
                        }
                    };
                    this.ContentContextMenuStrip.Items.Add(this.ignoreMenuItem);

                    this.revertMenuItem = new TraceToolStripMenuItem("AOGridView->revertMenuItem", SR.AO_Operaton_Revert);
                    this.revertMenuItem.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Default];
                    // Revert starts disabled. The owner turns it on through EnableRevert once
                    // there is something to revert.
                    this.revertMenuItem.Enabled = false;
                    this.revertMenuItem.Click += delegate(object sender, EventArgs e)
                    {
                        if (this.revertKeywords != null)
                        {
                            this.revertKeywords();
                        }
                    };
                    this.ContentContextMenuStrip.Items.Add(this.revertMenuItem);
                    break;
                // AdoptMatch uses the same adoptMenuItem field and adoptSuggestions callback as
                // AdoptBid; only the text and the image differ.
                case SuggestType.AdoptMatch:
                    this.adoptMenuItem = new TraceToolStripMenuItem("AOGridView->adoptMenuItem", SR.AO_Operaton_Accept_Match);
                    this.adoptMenuItem.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AddPausedKeywordsAccept];
                    this.adoptMenuItem.Click += delegate(object sender, EventArgs e)
                    {
                        if (this.adoptSuggestions != null)
                        {
                            this.adoptSuggestions();
                        }
                    };
                    this.ContentContextMenuStrip.Items.Add(this.adoptMenuItem);
                    break;
                // AdoptState also reuses adoptMenuItem and adoptSuggestions, so EnableAdopt
                // controls whichever accept item the current type created.
                case SuggestType.AdoptState:
                    this.adoptMenuItem = new TraceToolStripMenuItem("AOGridView->adoptMenuItem", SR.AO_Operaton_Accept_State);
                    this.adoptMenuItem.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AddPausedKeywordsAccept];
                    this.adoptMenuItem.Click += delegate(object sender, EventArgs e)
                    {
                        if (this.adoptSuggestions != null)
                        {
                            this.adoptSuggestions();
                        }
                    };
                    this.ContentContextMenuStrip.Items.Add(this.adoptMenuItem);
                    break;
            }

            // Select All is created again on every rebuild and is added last, after a separator,
            // for every suggestion type, including types with no case above.
            this.selectAllMenuItem = new TraceToolStripMenuItem("AOGridView->selectAllMenuItem", SR.Keyword_Column_SelectAll);
            this.selectAllMenuItem.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.OptionSelectAll];
            this.selectAllMenuItem.Click += new System.EventHandler(this.selectAll_Click);

            this.ContentContextMenuStrip.Items.Add(new ToolStripSeparator());
            this.ContentContextMenuStrip.Items.Add(this.selectAllMenuItem);
        }

        /// <summary>
        /// Rows here come from aoItems, which the shown methods fill from the idea passed to
        /// SetDataSource, so this hook loads nothing.
        /// </summary>
        protected override void LoadCollection()
        {

        }

        /// <summary>
        /// No per-customer settings are applied to this grid.
        /// </summary>
        protected override void ApplyCustomerSettings()
        {

        }

        /// <summary>
        /// Menu item enablement is set from outside through the EnableAdopt, EnableTransfer,
        /// EnableIgnore and EnableRevert properties instead.
        /// </summary>
        protected override void SetMenuItemStatus()
        {
        }

        /// <summary>
        /// Nothing is released here; aoItems and the idea are not disposed by this control.
        /// </summary>
        public override void DisposeCollection()
        {

        }

        /// <summary>
        /// Setting this property to true publishes the current selection. A null selection is
        /// replaced with an empty SelectedObject, so listeners always receive an instance.
        /// </summary>
        public override bool SelectedCompleted
        {
            get
            {
                // pressMouseUp belongs to the base class. The getter only reports the last value
                // that was set.
                return pressMouseUp;
            }

            set
            {
                // Setting false only stores the flag and publishes nothing.
                pressMouseUp = value;
                if (pressMouseUp)
                {
                    SelectedObject selectedObject = GetObjectFromSelectedRows();
                    selectedObject = selectedObject ?? new SelectedObject();

                    // The published object is also kept in the selectedObject field.
                    this.selectedObject = selectedObject;
                    // Listeners receive the selection before the count notification below.
                    this.OnSelectObjectsChanged(selectedObject);

                    int selectedCount = 0;
                    if (selectedObject.SEMObjects != null)
                    {
                        selectedCount = selectedObject.SEMObjects.Count;
                    }

                    // The current row is kept as the previous selection only when exactly one
                    // object is selected. A multi-selection clears it.
                    if (1 == selectedCount)
                    {
                        dataGridView.PreviousSelectedRow = dataGridView.CurrentRow;// keep the only selected row.
                    }
                    else
                    {
                        dataGridView.PreviousSelectedRow = null;
                    }

                    // GetAllRowCount counts visible rows only. Example: 12 selected objects with
                    // 10 visible rows are reported as 10 selected out of 10.
                    int gridRowCount = GetAllRowCount();
                    // The selected count reported is never larger than the number of visible rows.
                    if (selectedCount > gridRowCount)
                    {
                        selectedCount = gridRowCount;
                    }

                    OnSelectObjectsCountChanged(selectedCount, gridRowCount);
                }
            }
        }

        protected override void CellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            // Editing is allowed only when exactly one row is selected. This keeps an edit from
            // appearing to apply to a multi-selection.
            e.Cancel = !(this.dataGridView.Rows.GetRowCount(DataGridViewElementStates.Selected) == 1);
        }

        /// <summary>
        /// Key presses get no extra handling in this grid.
        /// </summary>
        protected override void PressDownKey(KeyEventArgs e)
        {
        }

        protected override void ShowEditControl(DataGridViewEditingControlShowingEventArgs e)
        {
            // Combo items are reloaded every time an editor is shown, because one editing control
            // is reused for both the pause and match-type columns.
            DataGridViewComboxControl control = e.Control as DataGridViewComboxControl;
            // Other editing controls, such as text boxes, are left as they are.
            if (control != null)
            {
                control.Items.Clear();

                // editProperty is null until the first EnterCell, and in that case the combo stays
                // empty.
                if (editProperty != null)
                {
                    if (editProperty.Equals("Pause"))
                    {
                        // The PAUSED and KEYWORD_MATCHTYPE lists supply the texts that
                        // TryGetEditedValue later parses back with GetPaused and GetKeywordType.
                        control.Items.AddRange(PhoenixObjectUtils.PAUSED);
                    }
                    else if (editProperty.Equals("MatchType"))
                    {
                        control.Items.AddRange(PhoenixObjectUtils.KEYWORD_MATCHTYPE);
                    }
                }
            }
        }

        protected override void EnterCell(DataGridViewCellEventArgs e)
        {
            // The column name is remembered here so ShowEditControl knows which list to load.
            this.editProperty = this.GridView.Columns[e.ColumnIndex].Name;
        }

        protected override void PushCellValue(DataGridViewCellValueEventArgs e)
        {
            string propertyName;
            object propertyValue;
            // A null cell value is treated as an empty string before validation.
            if (this.TryGetEditedValue(e.RowIndex, e.ColumnIndex, e.Value == null ? string.Empty : e.Value.ToString(),
                out propertyName, out propertyValue))
            {
                // TryGetEditedValue has already returned false for a null target, so target is not
                // null here.
                SEMObjectBase target = this.aoItems[e.RowIndex].Target;
                // Saved objects (ID > 0) are updated through the management manager, except in
                // Transfer mode. New or transfer targets are changed in memory only, through the
                // property accessor.
                if (target.ID > 0 && this.idea != null && this.idea.SuggestType != SuggestType.Transfer)
                {
                    // UpdateObject receives the column name and the parsed value, for example
                    // "Price" with a double or "Pause" with the value GetPaused returned.
                    SEMObjectManagementManager.Manager.UpdateObject(target, propertyName, propertyValue);
                }
                else
                {
                    IPropertyAccessor accessor = AOUtil.GetPropertyAccessor(target, propertyName);
                    // The same name-based accessor that FillGridViewCell uses for reading is used
                    // here for writing.
                    accessor.SetValue(target, propertyValue);
                }
                // GridRefresh follows every successful write, whichever of the two paths was
                // taken.
                this.GridRefresh();
            }
        }
        #endregion

        #region event - IsValueChanged
        /// <summary>
        /// Raised when a target ad group changes. Listeners get no argument.
        /// </summary>
        public event Action ValueChanged;

        /// <summary>
        /// Only SelectPlanUnitClickEventHandler calls this in the shown code, and only when the
        /// chosen ad group differs from the current parent.
        /// </summary>
        private void OnValueChanged(AOIdeaItemBase item)
        {
            if (this.ValueChanged != null)
            {
                this.ValueChanged();
            }
        }
        #endregion

        #region protected function --- Keyword
        /// <summary>
        /// Returns true only when the parsed value differs from the current one, or when the
        /// current value is null. Unchanged edits therefore never write back. Columns other than
        /// Pause, MatchType and Price are never editable here.
        /// </summary>
        protected override bool TryGetEditedValue(int rowIndex, int columnIndex, string cellValue,
            out string propertyName, out object propertyValue)
        {
            // propertyValue starts as an empty string so that the out parameter is assigned on
            // every return path, including the null-target exit.
            propertyValue = string.Empty;
            propertyName = GridView.Columns[columnIndex].Name;

            // aoItems is indexed directly, so the row index must lie within the list.
            SEMObjectBase semObj = aoItems[rowIndex].Target;
            if (semObj == null)
            {
                return false;
            }

            IPropertyAccessor accessor = AOUtil.GetPropertyAccessor(semObj, propertyName);
            // The current value is fetched for every column, including columns that end up
            // returning false at the bottom.
            object orgValue = accessor.GetValue(semObj);

            // Normalisation happens before any parsing, so all three branches work on the same
            // cleaned text.
            cellValue = PhoenixObjectUtils.NormalizedString(cellValue);
            if (propertyName.Equals("Pause"))
            {
                propertyValue = PhoenixObjectUtils.GetPaused(cellValue);
                // Example: if the current value is true and the chosen text parses to true, the
                // result is false and nothing is written. If the target has no pause value yet,
                // any choice is written.
                return orgValue == null || (bool)orgValue != (bool)propertyValue;
            }
            else if (propertyName.Equals("MatchType"))
            {
                propertyValue = PhoenixObjectUtils.GetKeywordType(cellValue);
                // The same rule applies to match types: a choice equal to the current match type
                // returns false.
                return orgValue == null || (KeywordTypeMatchType)orgValue != (KeywordTypeMatchType)propertyValue;
            }
            else if (propertyName.Equals("Price"))
            {
                // An unparsable price shows a validation message and leaves the object unchanged.
                if (!PhoenixObjectUtils.TryGetDoubleValue(cellValue, out propertyValue) || propertyValue == null)
                {
                    // The message names the price column and repeats the rejected text. Returning
                    // false keeps PushCellValue from writing.
                    ShowError(SR.Validation_Currency(SR.Keyword_Column_Price, cellValue));
                    return false;
                }
                // Example: a current price of 1.5 and typed text that parses to 1.5 return false;
                // typed text of 2 returns true, and 2.0 is written.
                return orgValue == null || (double)orgValue != (double)propertyValue;
            }

            return false;
        }
        #endregion

        #region Sort
        /// <summary>
        /// Finds the remembered sort column among the live grid columns. It returns false when the
        /// column is absent or not sortable.
        /// </summary>
        protected bool TryGetSortOrderColumn(out string sortColumnName)
        {
            // The out value is empty whenever the method returns false.
            sortColumnName = string.Empty;
            foreach (DataGridViewColumn column in this.GridView.Columns)
            {
                // The first column with a matching name wins, and the name comparison is
                // case-sensitive. A column marked NotSortable, such as the state column, is never
                // chosen.
                if (column.SortMode != DataGridViewColumnSortMode.NotSortable && column.Name.Equals(this.orderByColumn))
                {
                    sortColumnName = column.Name;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the key selector for sorting. The lookup order is: the computed suggestion text
        /// for the operation column, then a raw entry in Properties, then the target object's own
        /// property. Keys of mixed runtime types in one column would make OrderBy throw when
        /// comparing, so every item in a column must yield the same type.
        /// </summary>
        private Func<AOIdeaItemBase, object> GetSortFunc(string columnName)
        {
            // A null or empty name yields no function, which SortIdeaItemList treats as nothing to
            // sort by.
            if (string.IsNullOrEmpty(columnName))
            {
                return null;
            }

            Func<AOIdeaItemBase, object> func = null;
            // The lambda captures columnName. OrderBy evaluates it once per item, so suggestion
            // texts are recomputed from each item's properties at sort time.
            func = new Func<AOIdeaItemBase, object>(x =>
            {
                if (columnName.Equals("SuggestionOperaion"))
                {
                    return GetSuggestionOperation(GetOperationType(x), x);
                }
                else if (x.Properties.ContainsKey(columnName))
                {
                    // Properties values are returned boxed and not converted, so the sort compares
                    // them through their own IComparable implementation: ints numerically and
                    // strings with the string comparison rules.
                    return x.Properties[columnName];
                }
                //some item is null,this is a trick
                else if (x.Target == null || x.Target.Parent == null)
                {
                    // Items without a parent fall back to the recommended names, which matches
                    // what FillGridViewCell shows for them.
                    if (columnName.Equals("CampaignName"))
                    {
                        return x.Properties[ "recmplanname" ];
                    }
                    else if (columnName.Equals("AdGroupName"))
                    {
                        return x.Properties[ "recmunitname" ];
                    }
                    else
                    {
                        if (x.Target != null)
                        {
                            return AOUtil.GetPropertyAccessor(x.Target, columnName).GetValue(x.Target);
                        }
                        // An item with neither a Properties entry nor a target sorts as an empty
                        // string.
                        return string.Empty;
                    }
                }
                else
                {
                    // Items whose target has a parent read the property straight from the target,
                    // as FillGridViewCell does for the accessor-based columns.
                    return AOUtil.GetPropertyAccessor(x.Target, columnName).GetValue(x.Target);
                }
            });

            return func;
        }

        /// <summary>
        /// The orderBy argument is not used. The stored orderByColumn decides the sort.
        /// </summary>
        protected override void SortSEMObjects(string orderBy)
        {
            // The stored orderType decides the direction here as well.
            SortIdeaItemList(this.orderByColumn);

            // The selection is cleared because row indexes now point at different items after
            // re-ordering.
            dataGridView.ClearSelection();

            // The refresh makes the grid re-read every visible cell from the re-ordered list.
            GridRefresh();
        }

        /// <summary>
        /// Re-orders aoItems in place by the given column. SortOrder.None rebuilds the list from
        /// the unsorted source through the current filter, so any earlier order is dropped.
        /// </summary>
        private void SortIdeaItemList(string columnName)
        {
            // Without a column name the list keeps its current order.
            if (string.IsNullOrEmpty(columnName))
            {
                return;
            }

            // The filter is needed only for SortOrder.None, where the list is rebuilt from the
            // source instead of re-ordered.
            Func<AOIdeaItemBase, bool> filter = this.BuildFilterExpression();
            List<AOIdeaItemBase> items = new List<AOIdeaItemBase>();
            Func<AOIdeaItemBase, object> func = GetSortFunc(columnName);

            if (func != null && this.aoItems != null)
            {
                switch (orderType)
                {
                    case SortOrder.Ascending:
                        // OrderBy is stable, so items with equal keys keep their current relative
                        // order. Example: items with keys 3, 1, 2 become 1, 2, 3.
                        items.AddRange(aoItems.OrderBy(func).AsEnumerable<AOIdeaItemBase>());
                        this.aoItems = items;
                        break;
                    case SortOrder.Descending:
                        // Descending sorting also keeps ties in their current relative order.
                        items.AddRange(aoItems.OrderByDescending(func).AsEnumerable<AOIdeaItemBase>());
                        this.aoItems = items;
                        break;
                    case SortOrder.None:
                        // For idea 303 this source order also drops the quality pre-ordering that
                        // SetDataSource applied.
                        items.AddRange(idea.DataItems.Where(filter));
                        this.aoItems = items;
                        break;
                }
            }
        }
        #endregion

        #region Filter/Search
        /// <summary>
        /// Starts from an always-true predicate, then adds the external filter and the quick search
        /// with And. With neither set, every item passes. The expression is compiled again on each
        /// call.
        /// </summary>
        private Func<AOIdeaItemBase, bool> BuildFilterExpression()
        {
            // Starting from an always-true predicate lets each condition be added with And,
            // without a special case for the first one.
            Expression<Func<AOIdeaItemBase, bool>> expression = PredicateExtensions.True<AOIdeaItemBase>();
            if (this.FilterExpression != null)
            {
                // An item must satisfy both the external filter and, if set, the quick search to
                // pass.
                expression = expression.And(FilterExpression);
            }
            if (!string.IsNullOrEmpty(this.QuickSearchText))
            {
                // The search predicate reads QuickSearchText when it is evaluated, not when it is
                // built.
                expression = expression.And<AOIdeaItemBase>(x => this.ContainsQuery(x));
            }
            return expression.Compile();
        }

        /// <summary>
        /// The search text is matched as a case-sensitive substring of the name field for the
        /// idea's object level. Idea types outside these three levels match nothing, so any
        /// non-empty search empties the list for them.
        /// </summary>
        private bool ContainsQuery(AOIdeaItemBase item)
        {
            // Example: the search "shoe" matches the keyword "red shoes" but not "Shoes", because
            // string.Contains compares ordinally and case-sensitively.
            if (this.idea != null)
            {
                // Each object level reads a different Properties key (unitname, planname or
                // showword), so the key for the idea's level must be present on every item.
                switch (this.idea.ObjectDetailType)
                {
                    case SEMObjectDetailType.PhoenixAdGroup:
                        return (item.Properties[ "unitname"] as string).Contains(this.QuickSearchText);
                    case SEMObjectDetailType.PhoenixCampaign:
                        return (item.Properties[ "planname"] as string).Contains(this.QuickSearchText);
                    case SEMObjectDetailType.PhoenixKeyword:
                        return (item.Properties[ "showword"] as string).Contains(this.QuickSearchText);
                }
            }

            // When no idea is set, no item matches either.
            return false;
        }

        /// <summary>
        /// Rebuilds the visible list from the full source in source order. A column sort is not
        /// reapplied here.
        /// </summary>
        private void DoFilter()
        {
            // The same predicate rules as in SetDataSource apply, so search and filter always act
            // together.
            Func<AOIdeaItemBase, bool> filter = this.BuildFilterExpression();

            aoItems = new List<AOIdeaItemBase>();

            // The quality pre-ordering that SetDataSource applies for idea 303 is not applied
            // here.
            aoItems.AddRange(idea.DataItems.Where(filter));
            // TotalCount follows the new count before the grid's row count is reset.
            this.TotalCount = aoItems.Count;

            if (this.dataGridView.Rows.GetRowCount(DataGridViewElementStates.Displayed) != 0)
            {
                this.dataGridView.RowCount = 0;
            }

            if (this.GridViewColumns == null || this.GridViewColumns.Count() <= 0)
            {
                // Columns are built here as well when absent, so a filter or search set after
                // RemoveAllColumns still gets a layout for the current idea.
                this.GridViewColumns = BuildColumns(this.idea);
            }

            SetRowCount();
        }
        #endregion

        #region Context menu
        /// <summary>
        /// Selecting all rows is followed by publishing the new selection at once, because no
        /// mouse-up follows a menu click.
        /// </summary>
        private void selectAll_Click(object sender, EventArgs e)
        {
            // SelectAll changes only the grid's selection state. SelectedCompleted then reads it
            // back.
            this.GridView.SelectAll();
            SelectedCompleted = true;
        }

        /// <summary>
        /// Returns null when nothing is selected. The active object is the first selected row in
        /// grid order.
        /// </summary>
        protected SelectedObject GetObjectFromSelectedRows()
        {
            // The result stays null when nothing is selected.
            SelectedObject selectedObject = null;

            SEMObjectBase fisrtSemObject = null;
            // SelectedCount is a shared property that every call to this method updates as a side
            // effect.
            this.SelectedCount = GetSelectedRowCount();
            if (this.SelectedCount > 0)
            {
                // The list follows grid order and can be shorter than SelectedCount when selected
                // rows lie beyond TotalCount.
                List<SEMObjectBase> firstDataList = GetSelectedObjects();

                int firstRow = GetFirstSelectedRowIndex();
                // The target of the first selected row in grid order becomes the active object,
                // even when several rows are selected.
                fisrtSemObject = GetSEMObjectByIndex(firstRow);

                SourceMode selectMode;
                // Example: one selected row gives SingleCell, two of five rows give MultiCell, and
                // ALLCell requires every cell, hidden ones included, to be selected.
                if (1 == SelectedCount)
                {
                    selectMode = SourceMode.SingleCell;
                }
                else if (this.GridView.AreAllCellsSelected(true))
                {
                    selectMode = SourceMode.ALLCell;
                }
                else
                {
                    selectMode = SourceMode.MultiCell;
                }

                // SEMObjectParent comes from the base class and is passed through unchanged.
                selectedObject = new SelectedObject(this.SEMObjectParent, firstDataList);
                selectedObject.SelectMode = selectMode;
                selectedObject.ActiveObject = fisrtSemObject;
            }
            return selectedObject;
        }

        /// <summary>
        /// Virtual so a derived grid can count the selection differently. Every selection walk in
        /// this class starts from this method and GetFirstSelectedRowIndex.
        /// </summary>
        protected virtual int GetSelectedRowCount()
        {
            return this.GridView.Rows.GetRowCount(DataGridViewElementStates.Selected);
        }

        protected virtual int GetFirstSelectedRowIndex()
        {
            // Returns -1 when no row is selected.
            return this.GridView.Rows.GetFirstRow(DataGridViewElementStates.Selected);
        }

        /// <summary>
        /// Counts only visible rows, so hidden rows are excluded from the totals reported to
        /// listeners.
        /// </summary>
        protected virtual int GetAllRowCount()
        {
            // A missing grid counts as 0 rows.
            int allRow = 0;
            if (this.GridView != null)
            {
                // Walks every row, so the cost grows with the row count each time a selection is
                // published.
                for (int i = 0; i < this.GridView.Rows.Count; i++)
                {
                    if (this.GridView.Rows[i].Visible)
                    {
                        allRow++;
                    }
                }
            }
            return allRow;
        }

        /// <summary>
        /// Unlike GetSelectedIdeaItems, this includes hidden selected rows as long as their index
        /// is within TotalCount.
        /// </summary>
        public List<SEMObjectBase> GetSelectedObjects()
        {
            // The walk mirrors GetSelectedIdeaItems but collects targets instead of items.
            int selectedCount = GetSelectedRowCount();
            List<SEMObjectBase> result = new List<SEMObjectBase>(selectedCount);
            List<int> selectedRowIndexs = new List<int>(selectedCount);

            int nextrow = GetFirstSelectedRowIndex();
            using (WaitCursor cursor = new WaitCursor(this))
            {
                for (int i = 0; i < selectedCount; i++)
                {
                    if (nextrow < this.TotalCount && nextrow >= 0)
                    {
                        // Each entry is the Target of the item at that row, which can be null for
                        // items without a target.
                        result.Add(GetSEMObjectByIndex(nextrow));
                    }

                    nextrow = GridView.Rows.GetNextRow(nextrow, DataGridViewElementStates.Selected);
                }
            }
            return result;
        }

        protected virtual SEMObjectBase GetSEMObjectByIndex(int index)
        {
            // Virtual so a derived grid can map rows to objects differently. Here the row index is
            // the position in aoItems.
            return this.aoItems[index].Target;
        }
        #endregion

        #region Column helper
        /// <summary>
        /// Only these reason ids have texts. Any other id gives an empty string.
        /// </summary>
        private string GetReason(int reasonid)
        {
            string reason = string.Empty;
            // Example: reasonid 3 gives AO_Reason3, while 2, 4 and 6 match no case and give an
            // empty string.
            switch (reasonid)
            {
                case 1:
                    reason = SR.AO_Reason1;
                    break;
                case 3:
                    reason = SR.AO_Reason3;
                    break;
                case 5:
                    reason = SR.AO_Reason5;
                    break;
                case 7:
                    reason = SR.AO_Reason7;
                    break;
                case 8:
                    reason = SR.AO_Reason8;
                    break;
                case 9:
                    reason = SR.AO_Reason9;
                    break;
                case 10:
                    reason = SR.AO_Reason10;
                    break;
                case 11:
                    reason = SR.AO_Reason11;
                    break;
            }
            return reason;
        }

        /// <summary>
        /// Maps quality states to ranks 1 to 6 for ordering. Unknown values get 0 and therefore
        /// sort first.
        /// </summary>
        private int GetQualityRank(int showQ)
        {
            // GetPCQualityType first turns the raw showqstat value into a quality type, and the
            // rank depends only on that type. Example: a value that maps to OneStarEasy gets 3 and
            // sorts before TwoStar at 4.
            switch (PhoenixKeywordQualityDefinition.GetPCQualityType(showQ))
            {
                case PhoenixKeywordQualityType.OneStarHard:
                    return 1;
                case PhoenixKeywordQualityType.OneStar:
                    return 2;
                case PhoenixKeywordQualityType.OneStarEasy:
                    return 3;
                case PhoenixKeywordQualityType.TwoStar:
                    return 4;
                case PhoenixKeywordQualityType.TwoStarEasy:
                    return 5;
                case PhoenixKeywordQualityType.ThreeStar:
                    return 6;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// get region information
        /// </summary>
        private string GetRegionRankPosition(int provavgrank)
        {
            // Example: 3 is formatted into AO_CoreWords_Postion_Left. 0, -1, -2 and -3 each map to
            // their own text, and -4 or lower gives an empty string.
            switch (provavgrank)
            {
                case 0:
                    return SR.AO_CoreWords_Postion_Right;
                case -1:
                    return SR.AO_CoreWords_Postion_NoRanking;
                case -2:
                    return SR.AO_CoreWords_Postion_NotPublish;
                case -3:
                    return SR.AO_CoreWords_Postion_NoEffectiveAd;
                default:
                    if (provavgrank > 0)
                    {
                        return string.Format(SR.AO_CoreWords_Postion_Left, provavgrank);
                    }
                    break;
            }
            return string.Empty;
        }

        private string GetSuggestionOperation(SuggestionOperationType optType,AOIdeaItemBase item)
        {     
            //the value is Placeholder and the Immediately activate is rank one.
            //Immediately activate LinkButtonCell has invalided.the solution is Placeholder.
            string paddingValue = "1";
            // Both prefixes become part of the cell value itself, so the link cell receives the
            // prefixed text, and price texts also carry the "-"-separated parts from
            // GetSuggestPriceStr.
            string sugPrice = "0";
            switch (optType)
            {
                case SuggestionOperationType.ActivateKeyword:
                    return paddingValue + SR.AO_Suggestion_Activate;
                case SuggestionOperationType.EnableKeyword:
                    return paddingValue + SR.AO_Suggestion_Enable;
                case SuggestionOperationType.AddAd:
                    return paddingValue + SR.AO_Suggestion_AddAd;
                case SuggestionOperationType.OptimizeQuality:
                    return paddingValue + SR.AO_Suggestion_Opt_Quality;
                case SuggestionOperationType.UpAccountBudget:
                    return paddingValue + SR.AO_Suggestion_Opt_Account_Budget;
                case SuggestionOperationType.UpCampBudget:
                    return paddingValue + SR.AO_Suggestion_Opt_Camp_Budget;
                case SuggestionOperationType.OptimizePrice:
                    // The item is consulted only for OptimizePrice. Every other operation type
                    // gives a fixed text.
                    if (AOUtil.IsInternalCustomer() 
                        && (item.Properties.ContainsKey("lefttopbid") || item.Properties.ContainsKey("leftscreenbid") || item.Properties.ContainsKey("invalidsearchbid")))
                    {
                        // This branch applies only to internal customers whose item carries at
                        // least one of the three bid keys. Otherwise the generic
                        // price-optimisation text is shown. The same condition in OptimizePrice
                        // decides whether clicking applies a bid directly or opens the bid dialog,
                        // so the two checks must stay identical.
                        return sugPrice + GetSuggestPriceStr(item);
                    }                        
                    else
                    {
                        return paddingValue + SR.AO_Suggestion_Opt_Price;
                    }                                            
                case SuggestionOperationType.None:
                    // None leaves the cell empty.
                    return string.Empty;
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds the text "&lt;optimise price&gt;-&lt;top bid&gt;-&lt;first-page
        /// bid&gt;-&lt;choice&gt;" from the keys that are present. For example, with only the
        /// first-page bid it gives "&lt;optimise price&gt;-&lt;first-page bid&gt;". The choice part
        /// appears only when both the top bid and the first-page bid exist.
        /// </summary>
        private string GetSuggestPriceStr(AOIdeaItemBase item)
        {
            // The builder collects the parts in a fixed order: generic text, top bid, first-page
            // bid, choice, invalid-search bid.
            StringBuilder operatoinStr = new StringBuilder();

            // The leading text and a "-" are written in every case. With only invalidsearchbid
            // present, the result is the generic text, a "-", then the invalid-search bid.
            operatoinStr.Append( SR.AO_Suggestion_Opt_Price + "-" );
            if ( item.Properties.ContainsKey( "lefttopbid" ) )
            {
                // Each bid value is formatted into its own pattern exactly as stored in
                // Properties.
                operatoinStr.Append( string.Format( SR.AO_Suggestion_Top_Price , item.Properties[ "lefttopbid" ] ) );
            }
            if (item.Properties.ContainsKey("leftscreenbid"))
            {
                // A "-" separates the first-page bid from the top bid only when the top bid was
                // written.
                if (item.Properties.ContainsKey("lefttopbid"))
                    operatoinStr.Append("-");
                operatoinStr.Append( string.Format( SR.AO_Suggestion_FirstPage_Price , item.Properties[ "leftscreenbid" ] ) );

                if (item.Properties.ContainsKey("lefttopbid") && item.Properties.ContainsKey("applylefttopbidfirst"))
                {
                    operatoinStr.Append("-");
                    // The stored choice is a bool, so this part reads "True" or "False".
                    operatoinStr.Append(item.Properties[ "applylefttopbidfirst"].ToString());
                }
            }
            // The invalid-search bid text is appended with no "-" separator.
            if ( item.Properties.ContainsKey( "invalidsearchbid" ) )
            {
                // Example: the top bid together with the invalid-search bid gives the generic
                // text, a "-", the top bid and then the invalid-search bid with nothing in
                // between.
                operatoinStr.Append( string.Format( SR.AO_Suggestion_Invalid_Search_Price , item.Properties[ "invalidsearchbid" ] ) );
            }

            return operatoinStr.ToString();

        }

        /// <summary>
        /// The checks run in order, and the first match wins. KeywordActivity combined with a
        /// no-show reason not listed here falls through to the reason and pause checks. "reason",
        /// "noshowreason" and, for the last branch, "pausestat" must all be present as ints, or the
        /// cast or lookup throws.
        /// </summary>
        private SuggestionOperationType GetOperationType(AOIdeaItemBase item)
        {
            // Example: KeywordActivity with GroupPause gives ActivateKeyword. UnitZero with any
            // no-show reason gives AddAd. A reason that matches no branch, with pausestat 1, gives
            // EnableKeyword.
            int reasonid = (int)item.Properties["reason"];
            int noshowreason = (int)item.Properties["noshowreason"];

            if (reasonid == (int)Reason.KeywordActivity && noshowreason == (int)NoShowReason.GroupPause)
            {
                return SuggestionOperationType.ActivateKeyword;
            }
            else if (reasonid == (int)Reason.KeywordActivity && noshowreason == (int)NoShowReason.AddAdGroupList)
            {
                return SuggestionOperationType.UpAccountBudget;
            }
            else if (reasonid == (int)Reason.KeywordActivity && noshowreason == (int)NoShowReason.UpdatePlanBudget)
            {
                return SuggestionOperationType.UpCampBudget;
            }
            else if (reasonid == (int)Reason.KeywordActivity && noshowreason == (int)NoShowReason.CurrentBid)
            {
                // OptimizePrice is reached either through KeywordActivity with CurrentBid or
                // through the three price reasons checked further down.
                return SuggestionOperationType.OptimizePrice;
            }
            else if (reasonid == (int)Reason.UnitZero)
            {
                return SuggestionOperationType.AddAd;
            }
            else if (reasonid == (int)Reason.Quality || reasonid == (int)Reason.LowQuality)
            {
                return SuggestionOperationType.OptimizeQuality;
            }
            else if (reasonid == (int)Reason.CurrentBidBelowFirstPage || reasonid == (int)Reason.KeywordPriceTooLow || reasonid == (int)Reason.CurrentIdealInvalidSearchBid)
            {
                return SuggestionOperationType.OptimizePrice;
            }
            else if ((int)item.Properties["pausestat"] == 1)
            {
                return SuggestionOperationType.EnableKeyword;
            }
            else
            {
                return SuggestionOperationType.None;
            }
        }


        #endregion

        #region Column Builder

        /// <summary>
        /// Column layout per idea id. The state column always comes first; SetColumnMinWidth
        /// depends on that. Ids with no case produce a grid containing only the state column.
        /// </summary>
        DataGridViewColumn[] BuildColumns(SEMObjects.AOIdeaBase idea)
        {
            // The list is turned into an array at the end, and that array becomes GridViewColumns.
            List<DataGridViewColumn> result = new List<DataGridViewColumn>();

            //move to outside to suit the other view gridview
            //left state
            var stateColumn = new DataGridViewTextBoxColumn();
            //init some property,all property will be write in column
            stateColumn.Name = "LocalStatus";
            // The state column has no header or tooltip text, so it shows as a blank header cell.
            stateColumn.ToolTipText = stateColumn.HeaderText = "";
            // The column is built 40 pixels wide. SetColumnMinWidth, when it runs on these
            // columns, narrows it to 30.
            stateColumn.Width = 40;
            stateColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            stateColumn.ReadOnly = true;
            //fix this column 
            stateColumn.Frozen = true;
            stateColumn.Resizable = DataGridViewTriState.False;
            result.Add(stateColumn);
            // After the state column, the layout depends on idea.ID alone; the suggestion type
            // plays no part here.
            switch (idea.ID)
            {
                // Keyword layout: keyword, campaign and ad-group names, an editable current bid,
                // the suggested bid and the reason.
                case 203:
                    DataGridViewTextBoxColumn showwordColumn = new DataGridViewTextBoxColumn();
                    showwordColumn.Name = "showword";
                    showwordColumn.ToolTipText = showwordColumn.HeaderText = SR.AO_Columns_Keyword;
                    showwordColumn.Width = 200;
                    showwordColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    showwordColumn.ReadOnly = true;
                    showwordColumn.Resizable = DataGridViewTriState.True;
                    showwordColumn.MaxInputLength = 40;
                    result.Add(showwordColumn);

                    DataGridViewTextBoxColumn planNameColumn = new DataGridViewTextBoxColumn();
                    planNameColumn.Name = "planname";
                    planNameColumn.ToolTipText = planNameColumn.HeaderText = SR.AO_Columns_Plan;
                    planNameColumn.Width = 150;
                    planNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    planNameColumn.ReadOnly = true;
                    planNameColumn.Resizable = DataGridViewTriState.True;
                    planNameColumn.MaxInputLength = 30;
                    result.Add(planNameColumn);

                    DataGridViewTextBoxColumn unitNameColumn = new DataGridViewTextBoxColumn();
                    unitNameColumn.Name = "unitname";
                    unitNameColumn.ToolTipText = unitNameColumn.HeaderText = SR.AO_Columns_Adgroup;
                    unitNameColumn.Width = 150;
                    unitNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    unitNameColumn.ReadOnly = true;
                    unitNameColumn.Resizable = DataGridViewTriState.True;
                    unitNameColumn.MaxInputLength = 30;
                    result.Add(unitNameColumn);

                    // Price is the only editable column in this layout. Its edits go through the
                    // Price branch of TryGetEditedValue and are validated as a currency value.
                    EditorGridViewTextBoxEditButtonColumn textBoxColumn1 = new EditorGridViewTextBoxEditButtonColumn();
                    textBoxColumn1.Name = "Price";
                    textBoxColumn1.Width = 120;
                    textBoxColumn1.ToolTipText = textBoxColumn1.HeaderText = SR.AO_Columns_Current_Bid;
                    textBoxColumn1.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxColumn1.ReadOnly = false;
                    textBoxColumn1.MaxInputLength = 10;
                    result.Add(textBoxColumn1);

                    DataGridViewTextBoxColumn textBoxColumn2 = new DataGridViewTextBoxColumn();
                    // recmbid is shown as stored in Properties through the default branch of
                    // FillGridViewCell.
                    textBoxColumn2.Name = "recmbid";
                    textBoxColumn2.Width = 150;
                    textBoxColumn2.ToolTipText = textBoxColumn2.HeaderText = SR.AO_Columns_Suggested_Bid;
                    textBoxColumn2.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxColumn2.ReadOnly = true;
                    textBoxColumn2.MaxInputLength = 10;
                    result.Add(textBoxColumn2);

                    DataGridViewTextBoxColumn reasonTextBoxColumn = new DataGridViewTextBoxColumn();
                    reasonTextBoxColumn.Name = "reason";
                    reasonTextBoxColumn.ToolTipText = reasonTextBoxColumn.HeaderText = SR.AO_Columns_Reason;
                    reasonTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    reasonTextBoxColumn.ReadOnly = true;
                    reasonTextBoxColumn.Width = 250;
                    // AllCells auto-sizing lets the column grow to its longest text, which takes
                    // precedence over the Width set above.
                    reasonTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    result.Add(reasonTextBoxColumn);
                    break;
                // Keyword layout built around the match type: names, an editable current match
                // type, the suggested match type and the reason.
                case 204:
                    showwordColumn = new DataGridViewTextBoxColumn();
                    showwordColumn.Name = "showword";
                    showwordColumn.ToolTipText = showwordColumn.HeaderText = SR.AO_Columns_Keyword;
                    showwordColumn.Width = 200;
                    showwordColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    showwordColumn.ReadOnly = true;
                    showwordColumn.Resizable = DataGridViewTriState.True;
                    showwordColumn.MaxInputLength = 40;
                    result.Add(showwordColumn);

                    planNameColumn = new DataGridViewTextBoxColumn();
                    planNameColumn.Name = "planname";
                    planNameColumn.ToolTipText = planNameColumn.HeaderText = SR.AO_Columns_Plan;
                    planNameColumn.Width = 150;
                    planNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    planNameColumn.ReadOnly = true;
                    planNameColumn.Resizable = DataGridViewTriState.True;
                    planNameColumn.MaxInputLength = 30;
                    result.Add(planNameColumn);


                    unitNameColumn = new DataGridViewTextBoxColumn();
                    unitNameColumn.Name = "unitname";
                    unitNameColumn.ToolTipText = unitNameColumn.HeaderText = SR.AO_Columns_Adgroup;
                    unitNameColumn.Width = 150;
                    unitNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    unitNameColumn.ReadOnly = true;
                    unitNameColumn.Resizable = DataGridViewTriState.True;
                    unitNameColumn.MaxInputLength = 30;
                    result.Add(unitNameColumn);

                    // The combo lists are filled by ShowEditControl when the editor opens, based
                    // on this column's name.
                    EditorGridViewComboxEditButtonColumn comboltextboxColumn = new EditorGridViewComboxEditButtonColumn();
                    comboltextboxColumn.Name = "MatchType";
                    comboltextboxColumn.ToolTipText = comboltextboxColumn.HeaderText = SR.AO_Columns_Current_Match;
                    comboltextboxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    comboltextboxColumn.ReadOnly = false;
                    comboltextboxColumn.Width = 120;
                    result.Add(comboltextboxColumn);

                    reasonTextBoxColumn = new DataGridViewTextBoxColumn();
                    // recmwmatch is turned into display text through GetKeywordType in
                    // FillGridViewCell.
                    reasonTextBoxColumn.Name = "recmwmatch";
                    reasonTextBoxColumn.Width = 150;
                    reasonTextBoxColumn.ToolTipText = reasonTextBoxColumn.HeaderText = SR.AO_Columns_Suggested_Match;
                    reasonTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    reasonTextBoxColumn.ReadOnly = true;
                    result.Add(reasonTextBoxColumn);

                    reasonTextBoxColumn = new DataGridViewTextBoxColumn();
                    reasonTextBoxColumn.Name = "reason";
                    reasonTextBoxColumn.ToolTipText = reasonTextBoxColumn.HeaderText = SR.AO_Columns_Reason;
                    reasonTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    reasonTextBoxColumn.ReadOnly = true;
                    reasonTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    reasonTextBoxColumn.Width = 250;
                    result.Add(reasonTextBoxColumn);
                    break;
                // New-keyword layout: keyword, target campaign and ad group with selector buttons,
                // and an editable bid and match type, both labelled as suggestions.
                case 205:
                    showwordColumn = new DataGridViewTextBoxColumn();
                    showwordColumn.Name = "showword";
                    showwordColumn.ToolTipText = showwordColumn.HeaderText = SR.AO_Columns_New_Keyword;
                    showwordColumn.Width = 200;
                    showwordColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    showwordColumn.ReadOnly = true;
                    showwordColumn.Resizable = DataGridViewTriState.True;
                    showwordColumn.MaxInputLength = 40;
                    result.Add(showwordColumn);

                    EditorGridViewTextBoxEditButtonColumn textBoxCombolColumn = new EditorGridViewTextBoxEditButtonColumn();
                    textBoxCombolColumn.Name = "CampaignName";
                    textBoxCombolColumn.ToolTipText = textBoxCombolColumn.HeaderText = SR.AO_Columns_Plan_Target;
                    textBoxCombolColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxCombolColumn.ReadOnly = true;
                    // The target name columns are read-only text. Their edit button opens the
                    // ad-group selector, which is the only way this grid changes them.
                    textBoxCombolColumn.EditButtonClickHandler = new EditButtonClickFunc(SelectPlanUnitClickEventHandler);
                    textBoxCombolColumn.Width = 150;
                    result.Add(textBoxCombolColumn);


                    textBoxCombolColumn = new EditorGridViewTextBoxEditButtonColumn();
                    textBoxCombolColumn.Name = "AdGroupName";
                    textBoxCombolColumn.ToolTipText = textBoxCombolColumn.HeaderText = SR.AO_Columns_Adgroup_Target;
                    textBoxCombolColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxCombolColumn.ReadOnly = true;
                    textBoxCombolColumn.EditButtonClickHandler = new EditButtonClickFunc(SelectPlanUnitClickEventHandler);
                    textBoxCombolColumn.Width = 150;
                    result.Add(textBoxCombolColumn);

                    textBoxCombolColumn = new EditorGridViewTextBoxEditButtonColumn();
                    // In this layout Price has the suggested-bid header, but edits still go to the
                    // target's own Price property.
                    textBoxCombolColumn.Name = "Price";
                    textBoxCombolColumn.Width = 150;
                    textBoxCombolColumn.ToolTipText = textBoxCombolColumn.HeaderText = SR.AO_Columns_Suggested_Bid;
                    textBoxCombolColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxCombolColumn.ReadOnly = false;
                    textBoxCombolColumn.MaxInputLength = 10;
                    result.Add(textBoxCombolColumn);

                    // MatchType is editable here as well and is filled from the KEYWORD_MATCHTYPE
                    // list when edited.
                    comboltextboxColumn = new EditorGridViewComboxEditButtonColumn();
                    comboltextboxColumn.Name = "MatchType";
                    comboltextboxColumn.ToolTipText = comboltextboxColumn.HeaderText = SR.AO_Columns_Suggested_Match;
                    comboltextboxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    comboltextboxColumn.ReadOnly = false;
                    comboltextboxColumn.Width = 150;
                    result.Add(comboltextboxColumn);

                    break;
                // Keyword layout with the begin, end and decr value columns followed by the
                // current and suggested match types.
                case 105:
                    showwordColumn = new DataGridViewTextBoxColumn();
                    showwordColumn.Name = "showword";
                    showwordColumn.ToolTipText = showwordColumn.HeaderText = SR.Keyword_Column_Name;
                    showwordColumn.Width = 200;
                    showwordColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    showwordColumn.ReadOnly = true;
                    showwordColumn.Resizable = DataGridViewTriState.True;
                    showwordColumn.MaxInputLength = 40;
                    result.Add(showwordColumn);

                    planNameColumn = new DataGridViewTextBoxColumn();
                    planNameColumn.Name = "planname";
                    planNameColumn.ToolTipText = planNameColumn.HeaderText = SR.AO_Columns_Plan;
                    planNameColumn.Width = 150;
                    planNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    planNameColumn.ReadOnly = true;
                    planNameColumn.Resizable = DataGridViewTriState.True;
                    planNameColumn.MaxInputLength = 30;
                    result.Add(planNameColumn);

                    unitNameColumn = new DataGridViewTextBoxColumn();
                    unitNameColumn.Name = "unitname";
                    unitNameColumn.ToolTipText = unitNameColumn.HeaderText = SR.AO_Columns_Adgroup;
                    unitNameColumn.Width = 150;
                    unitNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    unitNameColumn.ReadOnly = true;
                    unitNameColumn.Resizable = DataGridViewTriState.True;
                    unitNameColumn.MaxInputLength = 30;
                    result.Add(unitNameColumn);

                    DataGridViewTextBoxColumn beginvalueTextBoxColumn = new DataGridViewTextBoxColumn();
                    beginvalueTextBoxColumn.Name = "beginvalue";
                    // The begin and end headers are built from the idea's begindate and enddate
                    // properties; the decr header depends on the idea ID alone.
                    beginvalueTextBoxColumn.ToolTipText = beginvalueTextBoxColumn.HeaderText = GetBeginValueHeader(idea);
                    beginvalueTextBoxColumn.Width = 120;
                    beginvalueTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    beginvalueTextBoxColumn.ReadOnly = true;
                    beginvalueTextBoxColumn.Resizable = DataGridViewTriState.True;
                    beginvalueTextBoxColumn.MaxInputLength = 30;
                    result.Add(beginvalueTextBoxColumn);

                    DataGridViewTextBoxColumn endvalueTextBoxColumn = new DataGridViewTextBoxColumn();
                    endvalueTextBoxColumn.Name = "endvalue";
                    endvalueTextBoxColumn.ToolTipText = endvalueTextBoxColumn.HeaderText = GetEndValueHeader(idea);
                    endvalueTextBoxColumn.Width = 120;
                    endvalueTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    endvalueTextBoxColumn.ReadOnly = true;
                    beginvalueTextBoxColumn.Resizable = DataGridViewTriState.True;
                    endvalueTextBoxColumn.MaxInputLength = 30;
                    result.Add(endvalueTextBoxColumn);


                    DataGridViewTextBoxColumn decrTextBoxColumn = new DataGridViewTextBoxColumn();
                    decrTextBoxColumn.Name = "decr";
                    decrTextBoxColumn.ToolTipText = decrTextBoxColumn.HeaderText = GetDecrHeader(idea);
                    decrTextBoxColumn.Width = 120;
                    decrTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    decrTextBoxColumn.ReadOnly = true;
                    decrTextBoxColumn.Resizable = DataGridViewTriState.True;
                    decrTextBoxColumn.MaxInputLength = 30;
                    result.Add(decrTextBoxColumn);
                    comboltextboxColumn = new EditorGridViewComboxEditButtonColumn();
                    comboltextboxColumn.Name = "MatchType";
                    comboltextboxColumn.ToolTipText = comboltextboxColumn.HeaderText = SR.AO_Columns_Current_Match;
                    comboltextboxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    comboltextboxColumn.ReadOnly = false;
                    comboltextboxColumn.Width = 120;
                    result.Add(comboltextboxColumn);

                    reasonTextBoxColumn = new DataGridViewTextBoxColumn();
                    reasonTextBoxColumn.Name = "recmwmatch";
                    reasonTextBoxColumn.Width = 150;
                    reasonTextBoxColumn.ToolTipText = reasonTextBoxColumn.HeaderText = SR.AO_Columns_Suggested_Match;
                    reasonTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    reasonTextBoxColumn.ReadOnly = true;
                    result.Add(reasonTextBoxColumn);
                    break;
                // Campaign-level layout: no keyword column, and the editable column is Pause, next
                // to the suggested state.
                case 106:
                    planNameColumn = new DataGridViewTextBoxColumn();
                    planNameColumn.Name = "planname";
                    planNameColumn.ToolTipText = planNameColumn.HeaderText = SR.AO_Columns_Plan;
                    planNameColumn.Width = 200;
                    planNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    planNameColumn.ReadOnly = true;
                    planNameColumn.Resizable = DataGridViewTriState.True;
                    planNameColumn.MaxInputLength = 30;
                    result.Add(planNameColumn);

                    beginvalueTextBoxColumn = new DataGridViewTextBoxColumn();
                    beginvalueTextBoxColumn.Name = "beginvalue";
                    beginvalueTextBoxColumn.ToolTipText = beginvalueTextBoxColumn.HeaderText = GetBeginValueHeader(idea);
                    beginvalueTextBoxColumn.Width = 150;
                    beginvalueTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    beginvalueTextBoxColumn.ReadOnly = true;
                    beginvalueTextBoxColumn.Resizable = DataGridViewTriState.True;
                    beginvalueTextBoxColumn.MaxInputLength = 30;
                    result.Add(beginvalueTextBoxColumn);

                    endvalueTextBoxColumn = new DataGridViewTextBoxColumn();
                    endvalueTextBoxColumn.Name = "endvalue";
                    endvalueTextBoxColumn.ToolTipText = endvalueTextBoxColumn.HeaderText = GetEndValueHeader(idea);
                    endvalueTextBoxColumn.Width = 150;
                    endvalueTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    endvalueTextBoxColumn.ReadOnly = true;
                    beginvalueTextBoxColumn.Resizable = DataGridViewTriState.True;
                    endvalueTextBoxColumn.MaxInputLength = 30;
                    result.Add(endvalueTextBoxColumn);


                    decrTextBoxColumn = new DataGridViewTextBoxColumn();
                    decrTextBoxColumn.Name = "decr";
                    decrTextBoxColumn.ToolTipText = decrTextBoxColumn.HeaderText = GetDecrHeader(idea);
                    decrTextBoxColumn.Width = 150;
                    decrTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    decrTextBoxColumn.ReadOnly = true;
                    decrTextBoxColumn.Resizable = DataGridViewTriState.True;
                    decrTextBoxColumn.MaxInputLength = 30;
                    result.Add(decrTextBoxColumn);

                    EditorGridViewComboxEditButtonColumn comBoxColumn = new EditorGridViewComboxEditButtonColumn();
                    // Pause edits go through the Pause branch of TryGetEditedValue, and the combo
                    // lists the PAUSED texts.
                    comBoxColumn.Name = "Pause";
                    comBoxColumn.ToolTipText = comBoxColumn.HeaderText = SR.AO_Columns_Current_State;
                    comBoxColumn.Width = 120;
                    comBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    comBoxColumn.ReadOnly = false;
                    comBoxColumn.Resizable = DataGridViewTriState.True;
                    comBoxColumn.MaxInputLength = 30;
                    result.Add(comBoxColumn);

                    reasonTextBoxColumn = new DataGridViewTextBoxColumn();
                    // suggeststate holds a bool in Properties and is shown through GetPaused.
                    reasonTextBoxColumn.Name = "suggeststate";
                    reasonTextBoxColumn.ToolTipText = reasonTextBoxColumn.HeaderText = SR.AO_Columns_Suggested_State;
                    reasonTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    reasonTextBoxColumn.ReadOnly = true;
                    reasonTextBoxColumn.Width = 150;
                    reasonTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    reasonTextBoxColumn.MaxInputLength = 10;
                    result.Add(reasonTextBoxColumn);
                    break;
                // Keyword layout with target selectors, an editable bid and match type, and the
                // three value columns. planname comes last under the deleted-campaign header.
                case 107:
                    showwordColumn = new DataGridViewTextBoxColumn();
                    showwordColumn.Name = "showword";
                    showwordColumn.ToolTipText = showwordColumn.HeaderText = SR.AO_Columns_Recover_Keywords;
                    showwordColumn.Width = 200;
                    showwordColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    showwordColumn.ReadOnly = true;
                    showwordColumn.Resizable = DataGridViewTriState.True;
                    showwordColumn.MaxInputLength = 40;
                    result.Add(showwordColumn);

                    textBoxCombolColumn = new EditorGridViewTextBoxEditButtonColumn();
                    textBoxCombolColumn.Name = "CampaignName";
                    textBoxCombolColumn.ToolTipText = textBoxCombolColumn.HeaderText = SR.AO_Columns_Plan_Target;
                    textBoxCombolColumn.Width = 150;
                    textBoxCombolColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxCombolColumn.ReadOnly = true;
                    textBoxCombolColumn.Resizable = DataGridViewTriState.True;
                    textBoxCombolColumn.MaxInputLength = 40;
                    textBoxCombolColumn.EditButtonClickHandler = new EditButtonClickFunc(SelectPlanUnitClickEventHandler);
                    result.Add(textBoxCombolColumn);


                    textBoxCombolColumn = new EditorGridViewTextBoxEditButtonColumn();
                    textBoxCombolColumn.Name = "AdGroupName";
                    textBoxCombolColumn.ToolTipText = textBoxCombolColumn.HeaderText = SR.AO_Columns_Adgroup_Target;
                    textBoxCombolColumn.Width = 150;
                    textBoxCombolColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxCombolColumn.ReadOnly = true;
                    textBoxCombolColumn.Resizable = DataGridViewTriState.True;
                    textBoxCombolColumn.MaxInputLength = 40;
                    textBoxCombolColumn.EditButtonClickHandler = new EditButtonClickFunc(SelectPlanUnitClickEventHandler);
                    result.Add(textBoxCombolColumn);

                    textBoxCombolColumn = new EditorGridViewTextBoxEditButtonColumn();
                    textBoxCombolColumn.Name = "Price";
                    textBoxCombolColumn.ToolTipText = textBoxCombolColumn.HeaderText = SR.AO_Columns_Suggested_Bid;
                    textBoxCombolColumn.Width = 120;
                    textBoxCombolColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxCombolColumn.ReadOnly = false;
                    textBoxCombolColumn.Resizable = DataGridViewTriState.True;
                    textBoxCombolColumn.MaxInputLength = 40;
                    result.Add(textBoxCombolColumn);

                    comboltextboxColumn = new EditorGridViewComboxEditButtonColumn();
                    comboltextboxColumn.Name = "MatchType";
                    comboltextboxColumn.ToolTipText = comboltextboxColumn.HeaderText = SR.AO_Columns_Suggested_Match;
                    comboltextboxColumn.Width = 120;
                    comboltextboxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    comboltextboxColumn.ReadOnly = false;
                    comboltextboxColumn.Resizable = DataGridViewTriState.True;
                    comboltextboxColumn.MaxInputLength = 40;
                    result.Add(comboltextboxColumn);

                    beginvalueTextBoxColumn = new DataGridViewTextBoxColumn();
                    beginvalueTextBoxColumn.Name = "beginvalue";
                    beginvalueTextBoxColumn.ToolTipText = beginvalueTextBoxColumn.HeaderText = GetBeginValueHeader(idea);
                    beginvalueTextBoxColumn.Width = 120;
                    beginvalueTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    beginvalueTextBoxColumn.ReadOnly = true;
                    beginvalueTextBoxColumn.Resizable = DataGridViewTriState.True;
                    beginvalueTextBoxColumn.MaxInputLength = 30;
                    result.Add(beginvalueTextBoxColumn);

                    endvalueTextBoxColumn = new DataGridViewTextBoxColumn();
                    endvalueTextBoxColumn.Name = "endvalue";
                    endvalueTextBoxColumn.ToolTipText = endvalueTextBoxColumn.HeaderText = GetEndValueHeader(idea);
                    endvalueTextBoxColumn.Width = 120;
                    endvalueTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    endvalueTextBoxColumn.ReadOnly = true;
                    beginvalueTextBoxColumn.Resizable = DataGridViewTriState.True;
                    endvalueTextBoxColumn.MaxInputLength = 30;
                    result.Add(endvalueTextBoxColumn);


                    decrTextBoxColumn = new DataGridViewTextBoxColumn();
                    decrTextBoxColumn.Name = "decr";
                    decrTextBoxColumn.ToolTipText = decrTextBoxColumn.HeaderText = GetDecrHeader(idea);
                    decrTextBoxColumn.Width = 120;
                    decrTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    decrTextBoxColumn.ReadOnly = true;
                    decrTextBoxColumn.Resizable = DataGridViewTriState.True;
                    decrTextBoxColumn.MaxInputLength = 30;
                    result.Add(decrTextBoxColumn);

                    // planname is added last here and shows the campaign name stored in Properties
                    // under the deleted-campaign header.
                    planNameColumn = new DataGridViewTextBoxColumn();
                    planNameColumn.Name = "planname";
                    planNameColumn.ToolTipText = planNameColumn.HeaderText = SR.AO_Columns_Deleted_Camp;
                    planNameColumn.Width = 200;
                    planNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    planNameColumn.ReadOnly = true;
                    planNameColumn.Resizable = DataGridViewTriState.True;
                    planNameColumn.MaxInputLength = 40;
                    result.Add(planNameColumn);
                    break;
                // Ad-group-level layout: unit and campaign names, the three value columns, then
                // the current and the suggested state.
                case 108:
                    unitNameColumn = new DataGridViewTextBoxColumn();
                    unitNameColumn.Name = "unitname";
                    unitNameColumn.ToolTipText = unitNameColumn.HeaderText = SR.AO_Columns_Adgroup;
                    unitNameColumn.Width = 150;
                    unitNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    unitNameColumn.ReadOnly = true;
                    unitNameColumn.Resizable = DataGridViewTriState.True;
                    unitNameColumn.MaxInputLength = 30;
                    result.Add(unitNameColumn);

                    planNameColumn = new DataGridViewTextBoxColumn();
                    planNameColumn.Name = "planname";
                    planNameColumn.ToolTipText = planNameColumn.HeaderText = SR.AO_Columns_Plan;
                    planNameColumn.Width = 150;
                    planNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    planNameColumn.ReadOnly = true;
                    planNameColumn.Resizable = DataGridViewTriState.True;
                    planNameColumn.MaxInputLength = 30;
                    result.Add(planNameColumn);

                    beginvalueTextBoxColumn = new DataGridViewTextBoxColumn();
                    beginvalueTextBoxColumn.Name = "beginvalue";
                    beginvalueTextBoxColumn.ToolTipText = beginvalueTextBoxColumn.HeaderText = GetBeginValueHeader(idea);
                    beginvalueTextBoxColumn.Width = 120;
                    beginvalueTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    beginvalueTextBoxColumn.ReadOnly = true;
                    beginvalueTextBoxColumn.Resizable = DataGridViewTriState.True;
                    beginvalueTextBoxColumn.MaxInputLength = 30;
                    result.Add(beginvalueTextBoxColumn);

                    endvalueTextBoxColumn = new DataGridViewTextBoxColumn();
                    endvalueTextBoxColumn.Name = "endvalue";
                    endvalueTextBoxColumn.ToolTipText = endvalueTextBoxColumn.HeaderText = GetEndValueHeader(idea);
                    endvalueTextBoxColumn.Width = 120;
                    endvalueTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    endvalueTextBoxColumn.ReadOnly = true;

                    beginvalueTextBoxColumn.Resizable = DataGridViewTriState.True;
                    endvalueTextBoxColumn.MaxInputLength = 30;
                    result.Add(endvalueTextBoxColumn);


                    decrTextBoxColumn = new DataGridViewTextBoxColumn();
                    decrTextBoxColumn.Name = "decr";
                    decrTextBoxColumn.ToolTipText = decrTextBoxColumn.HeaderText = GetDecrHeader(idea);
                    decrTextBoxColumn.Width = 120;
                    decrTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    decrTextBoxColumn.ReadOnly = true;
                    decrTextBoxColumn.Resizable = DataGridViewTriState.True;
                    decrTextBoxColumn.MaxInputLength = 30;
                    result.Add(decrTextBoxColumn);

                    comBoxColumn = new EditorGridViewComboxEditButtonColumn();
                    comBoxColumn.Name = "Pause";
                    comBoxColumn.ToolTipText = comBoxColumn.HeaderText = SR.AO_Columns_Current_State;
                    comBoxColumn.Width = 120;
                    comBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    comBoxColumn.ReadOnly = false;
                    comBoxColumn.Resizable = DataGridViewTriState.True;
                    comBoxColumn.MaxInputLength = 30;
                    result.Add(comBoxColumn);

                    reasonTextBoxColumn = new DataGridViewTextBoxColumn();
                    reasonTextBoxColumn.Name = "suggeststate";
                    reasonTextBoxColumn.ToolTipText = reasonTextBoxColumn.HeaderText = SR.AO_Columns_Suggested_State;
                    reasonTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    reasonTextBoxColumn.ReadOnly = true;
                    reasonTextBoxColumn.Width = 150;
                    reasonTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    reasonTextBoxColumn.MaxInputLength = 10;
                    result.Add(reasonTextBoxColumn);
                    break;
                // Same order as 107 but ending with the ad-group name under the deleted-ad-group
                // header.
                case 109:
                    showwordColumn = new DataGridViewTextBoxColumn();
                    showwordColumn.Name = "showword";
                    showwordColumn.ToolTipText = showwordColumn.HeaderText = SR.AO_Columns_Recover_Keywords;
                    showwordColumn.Width = 200;
                    showwordColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    showwordColumn.ReadOnly = true;
                    showwordColumn.Resizable = DataGridViewTriState.True;
                    showwordColumn.MaxInputLength = 40;
                    result.Add(showwordColumn);

                    textBoxCombolColumn = new EditorGridViewTextBoxEditButtonColumn();
                    textBoxCombolColumn.Name = "CampaignName";
                    textBoxCombolColumn.ToolTipText = textBoxCombolColumn.HeaderText = SR.AO_Columns_Plan_Target;
                    textBoxCombolColumn.Width = 150;
                    textBoxCombolColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxCombolColumn.ReadOnly = true;
                    textBoxCombolColumn.Resizable = DataGridViewTriState.True;
                    textBoxCombolColumn.MaxInputLength = 40;
                    textBoxCombolColumn.EditButtonClickHandler = new EditButtonClickFunc(SelectPlanUnitClickEventHandler);
                    result.Add(textBoxCombolColumn);


                    textBoxCombolColumn = new EditorGridViewTextBoxEditButtonColumn();
                    textBoxCombolColumn.Name = "AdGroupName";
                    textBoxCombolColumn.ToolTipText = textBoxCombolColumn.HeaderText = SR.AO_Columns_Adgroup_Target;
                    textBoxCombolColumn.Width = 150;
                    textBoxCombolColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxCombolColumn.ReadOnly = true;
                    textBoxCombolColumn.Resizable = DataGridViewTriState.True;
                    textBoxCombolColumn.MaxInputLength = 40;
                    textBoxCombolColumn.EditButtonClickHandler = new EditButtonClickFunc(SelectPlanUnitClickEventHandler);
                    result.Add(textBoxCombolColumn);

                    textBoxCombolColumn = new EditorGridViewTextBoxEditButtonColumn();
                    textBoxCombolColumn.Name = "Price";
                    textBoxCombolColumn.ToolTipText = textBoxCombolColumn.HeaderText = SR.AO_Columns_Suggested_Bid;
                    textBoxCombolColumn.Width = 120;
                    textBoxCombolColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxCombolColumn.ReadOnly = false;
                    textBoxCombolColumn.Resizable = DataGridViewTriState.True;
                    textBoxCombolColumn.MaxInputLength = 40;
                    result.Add(textBoxCombolColumn);

                    comboltextboxColumn = new EditorGridViewComboxEditButtonColumn();
                    comboltextboxColumn.Name = "MatchType";
                    comboltextboxColumn.ToolTipText = comboltextboxColumn.HeaderText = SR.AO_Columns_Suggested_Match;
                    comboltextboxColumn.Width = 120;
                    comboltextboxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    comboltextboxColumn.ReadOnly = false;
                    comboltextboxColumn.Resizable = DataGridViewTriState.True;
                    comboltextboxColumn.MaxInputLength = 40;
                    result.Add(comboltextboxColumn);

                    beginvalueTextBoxColumn = new DataGridViewTextBoxColumn();
                    beginvalueTextBoxColumn.Name = "beginvalue";
                    beginvalueTextBoxColumn.ToolTipText = beginvalueTextBoxColumn.HeaderText = GetBeginValueHeader(idea);
                    beginvalueTextBoxColumn.Width = 120;
                    beginvalueTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    beginvalueTextBoxColumn.ReadOnly = true;
                    beginvalueTextBoxColumn.Resizable = DataGridViewTriState.True;
                    beginvalueTextBoxColumn.MaxInputLength = 30;
                    result.Add(beginvalueTextBoxColumn);


                    endvalueTextBoxColumn = new DataGridViewTextBoxColumn();
                    endvalueTextBoxColumn.Name = "endvalue";
                    endvalueTextBoxColumn.ToolTipText = endvalueTextBoxColumn.HeaderText = GetEndValueHeader(idea);
                    endvalueTextBoxColumn.Width = 120;
                    endvalueTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    endvalueTextBoxColumn.ReadOnly = true;
                    beginvalueTextBoxColumn.Resizable = DataGridViewTriState.True;
                    endvalueTextBoxColumn.MaxInputLength = 30;
                    result.Add(endvalueTextBoxColumn);


                    decrTextBoxColumn = new DataGridViewTextBoxColumn();
                    decrTextBoxColumn.Name = "decr";
                    decrTextBoxColumn.ToolTipText = decrTextBoxColumn.HeaderText = GetDecrHeader(idea);
                    decrTextBoxColumn.Width = 120;
                    decrTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    decrTextBoxColumn.ReadOnly = true;
                    decrTextBoxColumn.Resizable = DataGridViewTriState.True;
                    decrTextBoxColumn.MaxInputLength = 30;
                    result.Add(decrTextBoxColumn);


                    unitNameColumn = new DataGridViewTextBoxColumn();
                    unitNameColumn.Name = "unitname";
                    unitNameColumn.ToolTipText = unitNameColumn.HeaderText = SR.AO_Columns_Deleted_Unit;
                    unitNameColumn.Width = 150;
                    unitNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    unitNameColumn.ReadOnly = true;
                    unitNameColumn.Resizable = DataGridViewTriState.True;
                    unitNameColumn.MaxInputLength = 30;
                    result.Add(unitNameColumn);
                    break;
                // Expanded-keyword layout: target selectors, editable bid and match type,
                // showdownratio, the three value columns and the originating keyword.
                case 110:

                    showwordColumn = new DataGridViewTextBoxColumn();
                    showwordColumn.Name = "showword";
                    showwordColumn.ToolTipText = showwordColumn.HeaderText = SR.AO_Columns_Expanded_Keywords;
                    showwordColumn.Width = 200;
                    showwordColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    showwordColumn.ReadOnly = true;
                    showwordColumn.Resizable = DataGridViewTriState.True;
                    showwordColumn.MaxInputLength = 40;
                    result.Add(showwordColumn);

                    textBoxCombolColumn = new EditorGridViewTextBoxEditButtonColumn();
                    textBoxCombolColumn.Name = "CampaignName";
                    textBoxCombolColumn.ToolTipText = textBoxCombolColumn.HeaderText = SR.AO_Columns_Plan_Target;
                    textBoxCombolColumn.Width = 150;
                    textBoxCombolColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxCombolColumn.ReadOnly = true;
                    textBoxCombolColumn.Resizable = DataGridViewTriState.True;
                    textBoxCombolColumn.MaxInputLength = 40;
                    textBoxCombolColumn.EditButtonClickHandler = new EditButtonClickFunc(SelectPlanUnitClickEventHandler);
                    result.Add(textBoxCombolColumn);


                    textBoxCombolColumn = new EditorGridViewTextBoxEditButtonColumn();
                    textBoxCombolColumn.Name = "AdGroupName";
                    textBoxCombolColumn.ToolTipText = textBoxCombolColumn.HeaderText = SR.AO_Columns_Adgroup_Target;
                    textBoxCombolColumn.Width = 150;
                    textBoxCombolColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxCombolColumn.ReadOnly = true;
                    textBoxCombolColumn.Resizable = DataGridViewTriState.True;
                    textBoxCombolColumn.MaxInputLength = 40;
                    textBoxCombolColumn.EditButtonClickHandler = new EditButtonClickFunc(SelectPlanUnitClickEventHandler);
                    result.Add(textBoxCombolColumn);

                    textBoxCombolColumn = new EditorGridViewTextBoxEditButtonColumn();
                    textBoxCombolColumn.Name = "Price";
                    textBoxCombolColumn.ToolTipText = textBoxCombolColumn.HeaderText = SR.AO_Columns_Suggested_Bid;
                    textBoxCombolColumn.Width = 120;
                    textBoxCombolColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxCombolColumn.ReadOnly = false;
                    textBoxCombolColumn.Resizable = DataGridViewTriState.True;
                    textBoxCombolColumn.MaxInputLength = 40;
                    result.Add(textBoxCombolColumn);

                    comboltextboxColumn = new EditorGridViewComboxEditButtonColumn();
                    comboltextboxColumn.Name = "MatchType";
                    comboltextboxColumn.ToolTipText = comboltextboxColumn.HeaderText = SR.AO_Columns_Suggested_Match;
                    comboltextboxColumn.Width = 120;
                    comboltextboxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    comboltextboxColumn.ReadOnly = false;
                    comboltextboxColumn.Resizable = DataGridViewTriState.True;
                    comboltextboxColumn.MaxInputLength = 40;
                    result.Add(comboltextboxColumn);

                    reasonTextBoxColumn = new DataGridViewTextBoxColumn();
                    // showdownratio is read-only and comes straight from Properties.
                    reasonTextBoxColumn.Name = "showdownratio";
                    reasonTextBoxColumn.ToolTipText = reasonTextBoxColumn.HeaderText = SR.AO_Columns_Show_Down_Ratio;
                    reasonTextBoxColumn.Width = 120;
                    reasonTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    reasonTextBoxColumn.ReadOnly = true;
                    reasonTextBoxColumn.Resizable = DataGridViewTriState.True;
                    reasonTextBoxColumn.MaxInputLength = 30;
                    result.Add(reasonTextBoxColumn);

                    beginvalueTextBoxColumn = new DataGridViewTextBoxColumn();
                    beginvalueTextBoxColumn.Name = "beginvalue";
                    beginvalueTextBoxColumn.ToolTipText = beginvalueTextBoxColumn.HeaderText = GetBeginValueHeader(idea);
                    beginvalueTextBoxColumn.Width = 120;
                    beginvalueTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    beginvalueTextBoxColumn.ReadOnly = true;
                    beginvalueTextBoxColumn.Resizable = DataGridViewTriState.True;
                    beginvalueTextBoxColumn.MaxInputLength = 30;
                    result.Add(beginvalueTextBoxColumn);

                    endvalueTextBoxColumn = new DataGridViewTextBoxColumn();
                    endvalueTextBoxColumn.Name = "endvalue";
                    endvalueTextBoxColumn.ToolTipText = endvalueTextBoxColumn.HeaderText = GetEndValueHeader(idea);
                    endvalueTextBoxColumn.Width = 120;
                    endvalueTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    endvalueTextBoxColumn.ReadOnly = true;
                    beginvalueTextBoxColumn.Resizable = DataGridViewTriState.True;
                    endvalueTextBoxColumn.MaxInputLength = 30;
                    result.Add(endvalueTextBoxColumn);

                    decrTextBoxColumn = new DataGridViewTextBoxColumn();
                    decrTextBoxColumn.Name = "decr";
                    decrTextBoxColumn.ToolTipText = decrTextBoxColumn.HeaderText = GetDecrHeader(idea);
                    decrTextBoxColumn.Width = 120;
                    decrTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    decrTextBoxColumn.ReadOnly = true;
                    decrTextBoxColumn.Resizable = DataGridViewTriState.True;
                    decrTextBoxColumn.MaxInputLength = 30;
                    result.Add(decrTextBoxColumn);

                    reasonTextBoxColumn = new DataGridViewTextBoxColumn();
                    // origshowword shows the keyword stored in the item's Properties under the
                    // search-down header.
                    reasonTextBoxColumn.Name = "origshowword";
                    reasonTextBoxColumn.ToolTipText = reasonTextBoxColumn.HeaderText = SR.AO_Columns_Search_Down_Keywords;
                    reasonTextBoxColumn.Width = 200;
                    reasonTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    reasonTextBoxColumn.ReadOnly = true;
                    reasonTextBoxColumn.Resizable = DataGridViewTriState.True;
                    reasonTextBoxColumn.MaxInputLength = 40;
                    result.Add(reasonTextBoxColumn);
                    break;
                // Keyword layout with the three value columns, an editable current bid and the
                // suggested bid.
                case 111:
                    showwordColumn = new DataGridViewTextBoxColumn();
                    showwordColumn.Name = "showword";
                    showwordColumn.ToolTipText = showwordColumn.HeaderText = SR.AO_Columns_Keyword;
                    showwordColumn.Width = 200;
                    showwordColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    showwordColumn.ReadOnly = true;
                    showwordColumn.Resizable = DataGridViewTriState.True;
                    showwordColumn.MaxInputLength = 40;
                    result.Add(showwordColumn);

                    planNameColumn = new DataGridViewTextBoxColumn();
                    planNameColumn.Name = "planname";
                    planNameColumn.ToolTipText = planNameColumn.HeaderText = SR.AO_Columns_Plan;
                    planNameColumn.Width = 150;
                    planNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    planNameColumn.ReadOnly = true;
                    planNameColumn.Resizable = DataGridViewTriState.True;
                    planNameColumn.MaxInputLength = 40;
                    result.Add(planNameColumn);

                    unitNameColumn = new DataGridViewTextBoxColumn();
                    unitNameColumn.Name = "unitname";
                    unitNameColumn.ToolTipText = unitNameColumn.HeaderText = SR.AO_Columns_Adgroup;
                    unitNameColumn.Width = 150;
                    unitNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    unitNameColumn.ReadOnly = true;
                    unitNameColumn.Resizable = DataGridViewTriState.True;
                    unitNameColumn.MaxInputLength = 40;
                    result.Add(unitNameColumn);

                    beginvalueTextBoxColumn = new DataGridViewTextBoxColumn();
                    beginvalueTextBoxColumn.Name = "beginvalue";
                    beginvalueTextBoxColumn.ToolTipText = beginvalueTextBoxColumn.HeaderText = GetBeginValueHeader(idea);
                    beginvalueTextBoxColumn.Width = 120;
                    beginvalueTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    beginvalueTextBoxColumn.ReadOnly = true;
                    beginvalueTextBoxColumn.Resizable = DataGridViewTriState.True;
                    beginvalueTextBoxColumn.MaxInputLength = 30;
                    result.Add(beginvalueTextBoxColumn);

                    endvalueTextBoxColumn = new DataGridViewTextBoxColumn();
                    endvalueTextBoxColumn.Name = "endvalue";
                    endvalueTextBoxColumn.ToolTipText = endvalueTextBoxColumn.HeaderText = GetEndValueHeader(idea);
                    endvalueTextBoxColumn.Width = 120;
                    endvalueTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    endvalueTextBoxColumn.ReadOnly = true;
                    beginvalueTextBoxColumn.Resizable = DataGridViewTriState.True;
                    endvalueTextBoxColumn.MaxInputLength = 30;
                    result.Add(endvalueTextBoxColumn);

                    decrTextBoxColumn = new DataGridViewTextBoxColumn();
                    decrTextBoxColumn.Name = "decr";
                    decrTextBoxColumn.ToolTipText = decrTextBoxColumn.HeaderText = GetDecrHeader(idea);
                    decrTextBoxColumn.Width = 120;
                    decrTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    decrTextBoxColumn.ReadOnly = true;
                    decrTextBoxColumn.Resizable = DataGridViewTriState.True;
                    decrTextBoxColumn.MaxInputLength = 30;
                    result.Add(decrTextBoxColumn);

                    textBoxCombolColumn = new EditorGridViewTextBoxEditButtonColumn();
                    textBoxCombolColumn.Name = "Price";
                    textBoxCombolColumn.ToolTipText = textBoxCombolColumn.HeaderText = SR.AO_Columns_Current_Bid;
                    textBoxCombolColumn.Width = 120;
                    textBoxCombolColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxCombolColumn.ReadOnly = false;
                    textBoxCombolColumn.Resizable = DataGridViewTriState.True;
                    textBoxCombolColumn.MaxInputLength = 40;
                    result.Add(textBoxCombolColumn);

                    textBoxColumn2 = new DataGridViewTextBoxColumn();
                    textBoxColumn2.Name = "recmbid";
                    textBoxColumn2.Width = 150;
                    textBoxColumn2.ToolTipText = textBoxColumn2.HeaderText = SR.AO_Columns_Suggested_Bid;
                    textBoxColumn2.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxColumn2.ReadOnly = true;
                    textBoxColumn2.MaxInputLength = 10;
                    result.Add(textBoxColumn2);
                    break;
                // Ideas 112 and 113 share one layout, which is the 110 layout without the
                // showdownratio column.
                case 112:
                case 113:
                    showwordColumn = new DataGridViewTextBoxColumn();
                    showwordColumn.Name = "showword";
                    showwordColumn.ToolTipText = showwordColumn.HeaderText = SR.AO_Columns_Expanded_Keywords;
                    showwordColumn.Width = 200;
                    showwordColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    showwordColumn.ReadOnly = true;
                    showwordColumn.Resizable = DataGridViewTriState.True;
                    showwordColumn.MaxInputLength = 40;
                    result.Add(showwordColumn);

                    textBoxCombolColumn = new EditorGridViewTextBoxEditButtonColumn();
                    textBoxCombolColumn.Name = "CampaignName";
                    textBoxCombolColumn.ToolTipText = textBoxCombolColumn.HeaderText = SR.AO_Columns_Plan_Target;
                    textBoxCombolColumn.Width = 150;
                    textBoxCombolColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxCombolColumn.ReadOnly = true;
                    textBoxCombolColumn.Resizable = DataGridViewTriState.True;
                    textBoxCombolColumn.MaxInputLength = 40;
                    textBoxCombolColumn.EditButtonClickHandler = new EditButtonClickFunc(SelectPlanUnitClickEventHandler);
                    result.Add(textBoxCombolColumn);

                    textBoxCombolColumn = new EditorGridViewTextBoxEditButtonColumn();
                    textBoxCombolColumn.Name = "AdGroupName";
                    textBoxCombolColumn.ToolTipText = textBoxCombolColumn.HeaderText = SR.AO_Columns_Adgroup_Target;
                    textBoxCombolColumn.Width = 150;
                    textBoxCombolColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxCombolColumn.ReadOnly = true;
                    textBoxCombolColumn.Resizable = DataGridViewTriState.True;
                    textBoxCombolColumn.MaxInputLength = 40;
                    textBoxCombolColumn.EditButtonClickHandler = new EditButtonClickFunc(SelectPlanUnitClickEventHandler);
                    result.Add(textBoxCombolColumn);

                    textBoxCombolColumn = new EditorGridViewTextBoxEditButtonColumn();
                    textBoxCombolColumn.Name = "Price";
                    textBoxCombolColumn.ToolTipText = textBoxCombolColumn.HeaderText = SR.AO_Columns_Suggested_Bid;
                    textBoxCombolColumn.Width = 120;
                    textBoxCombolColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxCombolColumn.ReadOnly = false;
                    textBoxCombolColumn.Resizable = DataGridViewTriState.True;
                    textBoxCombolColumn.MaxInputLength = 40;
                    result.Add(textBoxCombolColumn);

                    comboltextboxColumn = new EditorGridViewComboxEditButtonColumn();
                    comboltextboxColumn.Name = "MatchType";
                    comboltextboxColumn.ToolTipText = comboltextboxColumn.HeaderText = SR.AO_Columns_Suggested_Match;
                    comboltextboxColumn.Width = 120;
                    comboltextboxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    comboltextboxColumn.ReadOnly = false;
                    comboltextboxColumn.Resizable = DataGridViewTriState.True;
                    comboltextboxColumn.MaxInputLength = 40;
                    result.Add(comboltextboxColumn);

                    beginvalueTextBoxColumn = new DataGridViewTextBoxColumn();
                    beginvalueTextBoxColumn.Name = "beginvalue";
                    beginvalueTextBoxColumn.ToolTipText = beginvalueTextBoxColumn.HeaderText = GetBeginValueHeader(idea);
                    beginvalueTextBoxColumn.Width = 120;
                    beginvalueTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    beginvalueTextBoxColumn.ReadOnly = true;
                    beginvalueTextBoxColumn.Resizable = DataGridViewTriState.True;
                    beginvalueTextBoxColumn.MaxInputLength = 30;
                    result.Add(beginvalueTextBoxColumn);

                    endvalueTextBoxColumn = new DataGridViewTextBoxColumn();
                    endvalueTextBoxColumn.Name = "endvalue";
                    endvalueTextBoxColumn.ToolTipText = endvalueTextBoxColumn.HeaderText = GetEndValueHeader(idea);
                    endvalueTextBoxColumn.Width = 120;
                    endvalueTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    endvalueTextBoxColumn.ReadOnly = true;
                    beginvalueTextBoxColumn.Resizable = DataGridViewTriState.True;
                    endvalueTextBoxColumn.MaxInputLength = 30;
                    result.Add(endvalueTextBoxColumn);

                    decrTextBoxColumn = new DataGridViewTextBoxColumn();
                    decrTextBoxColumn.Name = "decr";
                    decrTextBoxColumn.ToolTipText = decrTextBoxColumn.HeaderText = GetDecrHeader(idea);
                    decrTextBoxColumn.Width = 120;
                    decrTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    decrTextBoxColumn.ReadOnly = true;
                    decrTextBoxColumn.Resizable = DataGridViewTriState.True;
                    decrTextBoxColumn.MaxInputLength = 30;
                    result.Add(decrTextBoxColumn);

                    reasonTextBoxColumn = new DataGridViewTextBoxColumn();
                    reasonTextBoxColumn.Name = "origshowword";
                    reasonTextBoxColumn.ToolTipText = reasonTextBoxColumn.HeaderText = SR.AO_Columns_Search_Down_Keywords;
                    reasonTextBoxColumn.Width = 200;
                    reasonTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    reasonTextBoxColumn.ReadOnly = true;
                    reasonTextBoxColumn.Resizable = DataGridViewTriState.True;
                    reasonTextBoxColumn.MaxInputLength = 40;
                    result.Add(reasonTextBoxColumn);
                    break;
                // Same order as 109, but the last column shows the keyword under the
                // deleted-keywords header.
                case 115:
                    showwordColumn = new DataGridViewTextBoxColumn();
                    showwordColumn.Name = "showword";
                    showwordColumn.ToolTipText = showwordColumn.HeaderText = SR.AO_Columns_Recover_Keywords;
                    showwordColumn.Width = 200;
                    showwordColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    showwordColumn.ReadOnly = true;
                    showwordColumn.Resizable = DataGridViewTriState.True;
                    showwordColumn.MaxInputLength = 40;
                    result.Add(showwordColumn);

                    textBoxCombolColumn = new EditorGridViewTextBoxEditButtonColumn();
                    textBoxCombolColumn.Name = "CampaignName";
                    textBoxCombolColumn.ToolTipText = textBoxCombolColumn.HeaderText = SR.AO_Columns_Plan_Target;
                    textBoxCombolColumn.Width = 150;
                    textBoxCombolColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxCombolColumn.ReadOnly = true;
                    textBoxCombolColumn.Resizable = DataGridViewTriState.True;
                    textBoxCombolColumn.MaxInputLength = 40;
                    textBoxCombolColumn.EditButtonClickHandler = new EditButtonClickFunc(SelectPlanUnitClickEventHandler);
                    result.Add(textBoxCombolColumn);

                    textBoxCombolColumn = new EditorGridViewTextBoxEditButtonColumn();
                    textBoxCombolColumn.Name = "AdGroupName";
                    textBoxCombolColumn.ToolTipText = textBoxCombolColumn.HeaderText = SR.AO_Columns_Adgroup_Target;
                    textBoxCombolColumn.Width = 150;
                    textBoxCombolColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxCombolColumn.ReadOnly = true;
                    textBoxCombolColumn.Resizable = DataGridViewTriState.True;
                    textBoxCombolColumn.MaxInputLength = 40;
                    textBoxCombolColumn.EditButtonClickHandler = new EditButtonClickFunc(SelectPlanUnitClickEventHandler);
                    result.Add(textBoxCombolColumn);

                    textBoxCombolColumn = new EditorGridViewTextBoxEditButtonColumn();
                    textBoxCombolColumn.Name = "Price";
                    textBoxCombolColumn.ToolTipText = textBoxCombolColumn.HeaderText = SR.AO_Columns_Suggested_Bid;
                    textBoxCombolColumn.Width = 120;
                    textBoxCombolColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxCombolColumn.ReadOnly = false;
                    textBoxCombolColumn.Resizable = DataGridViewTriState.True;
                    textBoxCombolColumn.MaxInputLength = 40;
                    result.Add(textBoxCombolColumn);

                    comboltextboxColumn = new EditorGridViewComboxEditButtonColumn();
                    comboltextboxColumn.Name = "MatchType";
                    comboltextboxColumn.ToolTipText = comboltextboxColumn.HeaderText = SR.AO_Columns_Suggested_Match;
                    comboltextboxColumn.Width = 120;
                    comboltextboxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    comboltextboxColumn.ReadOnly = false;
                    comboltextboxColumn.Resizable = DataGridViewTriState.True;
                    comboltextboxColumn.MaxInputLength = 40;
                    result.Add(comboltextboxColumn);

                    beginvalueTextBoxColumn = new DataGridViewTextBoxColumn();
                    beginvalueTextBoxColumn.Name = "beginvalue";
                    beginvalueTextBoxColumn.ToolTipText = beginvalueTextBoxColumn.HeaderText = GetBeginValueHeader(idea);
                    beginvalueTextBoxColumn.Width = 120;
                    beginvalueTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    beginvalueTextBoxColumn.ReadOnly = true;
                    beginvalueTextBoxColumn.Resizable = DataGridViewTriState.True;
                    beginvalueTextBoxColumn.MaxInputLength = 30;
                    result.Add(beginvalueTextBoxColumn);

                    endvalueTextBoxColumn = new DataGridViewTextBoxColumn();
                    endvalueTextBoxColumn.Name = "endvalue";
                    endvalueTextBoxColumn.ToolTipText = endvalueTextBoxColumn.HeaderText = GetEndValueHeader(idea);
                    endvalueTextBoxColumn.Width = 120;
                    endvalueTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    endvalueTextBoxColumn.ReadOnly = true;
                    beginvalueTextBoxColumn.Resizable = DataGridViewTriState.True;
                    endvalueTextBoxColumn.MaxInputLength = 30;
                    result.Add(endvalueTextBoxColumn);

                    decrTextBoxColumn = new DataGridViewTextBoxColumn();
                    decrTextBoxColumn.Name = "decr";
                    decrTextBoxColumn.ToolTipText = decrTextBoxColumn.HeaderText = GetDecrHeader(idea);
                    decrTextBoxColumn.Width = 120;
                    decrTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    decrTextBoxColumn.ReadOnly = true;
                    decrTextBoxColumn.Resizable = DataGridViewTriState.True;
                    decrTextBoxColumn.MaxInputLength = 30;
                    result.Add(decrTextBoxColumn);

                    // This second column is also named showword, so it shows the same Properties
                    // value as the first, and name lookups such as TryGetSortOrderColumn find the
                    // first one.
                    showwordColumn = new DataGridViewTextBoxColumn();
                    showwordColumn.Name = "showword";
                    showwordColumn.ToolTipText = showwordColumn.HeaderText = SR.AO_Columns_Deleted_Keywords;
                    showwordColumn.Width = 200;
                    showwordColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    showwordColumn.ReadOnly = true;
                    showwordColumn.Resizable = DataGridViewTriState.True;
                    showwordColumn.MaxInputLength = 40;
                    result.Add(showwordColumn);
                    break;
                // Same order as 111 with the reason column added. For idea 116 the value headers
                // use the click measure.
                case 116:
                    showwordColumn = new DataGridViewTextBoxColumn();
                    showwordColumn.Name = "showword";
                    showwordColumn.ToolTipText = showwordColumn.HeaderText = SR.AO_Columns_Keyword;
                    showwordColumn.Width = 200;
                    showwordColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    showwordColumn.ReadOnly = true;
                    showwordColumn.Resizable = DataGridViewTriState.True;
                    showwordColumn.MaxInputLength = 40;
                    result.Add(showwordColumn);

                    planNameColumn = new DataGridViewTextBoxColumn();
                    planNameColumn.Name = "planname";
                    planNameColumn.ToolTipText = planNameColumn.HeaderText = SR.AO_Columns_Plan;
                    planNameColumn.Width = 150;
                    planNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    planNameColumn.ReadOnly = true;
                    planNameColumn.Resizable = DataGridViewTriState.True;
                    planNameColumn.MaxInputLength = 40;
                    result.Add(planNameColumn);

                    unitNameColumn = new DataGridViewTextBoxColumn();
                    unitNameColumn.Name = "unitname";
                    unitNameColumn.ToolTipText = unitNameColumn.HeaderText = SR.AO_Columns_Adgroup;
                    unitNameColumn.Width = 150;
                    unitNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    unitNameColumn.ReadOnly = true;
                    unitNameColumn.Resizable = DataGridViewTriState.True;
                    unitNameColumn.MaxInputLength = 40;
                    result.Add(unitNameColumn);

                    beginvalueTextBoxColumn = new DataGridViewTextBoxColumn();
                    beginvalueTextBoxColumn.Name = "beginvalue";
                    beginvalueTextBoxColumn.ToolTipText = beginvalueTextBoxColumn.HeaderText = GetBeginValueHeader(idea);
                    beginvalueTextBoxColumn.Width = 120;
                    beginvalueTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    beginvalueTextBoxColumn.ReadOnly = true;
                    beginvalueTextBoxColumn.Resizable = DataGridViewTriState.True;
                    beginvalueTextBoxColumn.MaxInputLength = 30;
                    result.Add(beginvalueTextBoxColumn);

                    endvalueTextBoxColumn = new DataGridViewTextBoxColumn();
                    endvalueTextBoxColumn.Name = "endvalue";
                    endvalueTextBoxColumn.ToolTipText = endvalueTextBoxColumn.HeaderText = GetEndValueHeader(idea);
                    endvalueTextBoxColumn.Width = 120;
                    endvalueTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    endvalueTextBoxColumn.ReadOnly = true;
                    beginvalueTextBoxColumn.Resizable = DataGridViewTriState.True;
                    endvalueTextBoxColumn.MaxInputLength = 30;
                    result.Add(endvalueTextBoxColumn);

                    decrTextBoxColumn = new DataGridViewTextBoxColumn();
                    decrTextBoxColumn.Name = "decr";
                    decrTextBoxColumn.ToolTipText = decrTextBoxColumn.HeaderText = GetDecrHeader(idea);
                    decrTextBoxColumn.Width = 120;
                    decrTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    decrTextBoxColumn.ReadOnly = true;
                    decrTextBoxColumn.Resizable = DataGridViewTriState.True;
                    decrTextBoxColumn.MaxInputLength = 30;
                    result.Add(decrTextBoxColumn);

                    textBoxColumn1 = new EditorGridViewTextBoxEditButtonColumn();
                    textBoxColumn1.Name = "Price";
                    textBoxColumn1.Width = 120;
                    textBoxColumn1.ToolTipText = textBoxColumn1.HeaderText = SR.AO_Columns_Current_Bid;
                    textBoxColumn1.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxColumn1.ReadOnly = false;
                    textBoxColumn1.MaxInputLength = 10;
                    result.Add(textBoxColumn1);

                    textBoxColumn2 = new DataGridViewTextBoxColumn();
                    textBoxColumn2.Name = "recmbid";
                    textBoxColumn2.Width = 150;
                    textBoxColumn2.ToolTipText = textBoxColumn2.HeaderText = SR.AO_Columns_Suggested_Bid;
                    textBoxColumn2.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxColumn2.ReadOnly = true;
                    textBoxColumn2.MaxInputLength = 10;
                    result.Add(textBoxColumn2);

                    reasonTextBoxColumn = new DataGridViewTextBoxColumn();
                    reasonTextBoxColumn.Name = "reason";
                    reasonTextBoxColumn.ToolTipText = reasonTextBoxColumn.HeaderText = SR.AO_Columns_Reason;
                    reasonTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    reasonTextBoxColumn.ReadOnly = true;
                    reasonTextBoxColumn.Width = 200;
                    reasonTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    result.Add(reasonTextBoxColumn);
                    break;
                // Same order as 108 but starting with the keyword.
                case 114:
                    showwordColumn = new DataGridViewTextBoxColumn();
                    showwordColumn.Name = "showword";
                    showwordColumn.ToolTipText = showwordColumn.HeaderText = SR.AO_Columns_Keyword;
                    showwordColumn.Width = 200;
                    showwordColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    showwordColumn.ReadOnly = true;
                    showwordColumn.Resizable = DataGridViewTriState.True;
                    showwordColumn.MaxInputLength = 40;
                    result.Add(showwordColumn);

                    planNameColumn = new DataGridViewTextBoxColumn();
                    planNameColumn.Name = "planname";
                    planNameColumn.ToolTipText = planNameColumn.HeaderText = SR.AO_Columns_Plan;
                    planNameColumn.Width = 150;
                    planNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    planNameColumn.ReadOnly = true;
                    planNameColumn.Resizable = DataGridViewTriState.True;
                    planNameColumn.MaxInputLength = 40;
                    result.Add(planNameColumn);

                    unitNameColumn = new DataGridViewTextBoxColumn();
                    unitNameColumn.Name = "unitname";
                    unitNameColumn.ToolTipText = unitNameColumn.HeaderText = SR.AO_Columns_Adgroup;
                    unitNameColumn.Width = 150;
                    unitNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    unitNameColumn.ReadOnly = true;
                    unitNameColumn.Resizable = DataGridViewTriState.True;
                    unitNameColumn.MaxInputLength = 40;
                    result.Add(unitNameColumn);

                    beginvalueTextBoxColumn = new DataGridViewTextBoxColumn();
                    beginvalueTextBoxColumn.Name = "beginvalue";
                    beginvalueTextBoxColumn.ToolTipText = beginvalueTextBoxColumn.HeaderText = GetBeginValueHeader(idea);
                    beginvalueTextBoxColumn.Width = 120;
                    beginvalueTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    beginvalueTextBoxColumn.ReadOnly = true;
                    beginvalueTextBoxColumn.Resizable = DataGridViewTriState.True;
                    beginvalueTextBoxColumn.MaxInputLength = 30;
                    result.Add(beginvalueTextBoxColumn);

                    endvalueTextBoxColumn = new DataGridViewTextBoxColumn();
                    endvalueTextBoxColumn.Name = "endvalue";
                    endvalueTextBoxColumn.ToolTipText = endvalueTextBoxColumn.HeaderText = GetEndValueHeader(idea);
                    endvalueTextBoxColumn.Width = 120;
                    endvalueTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    endvalueTextBoxColumn.ReadOnly = true;
                    beginvalueTextBoxColumn.Resizable = DataGridViewTriState.True;
                    endvalueTextBoxColumn.MaxInputLength = 30;
                    result.Add(endvalueTextBoxColumn);

                    decrTextBoxColumn = new DataGridViewTextBoxColumn();
                    decrTextBoxColumn.Name = "decr";
                    decrTextBoxColumn.ToolTipText = decrTextBoxColumn.HeaderText = GetDecrHeader(idea);
                    decrTextBoxColumn.Width = 120;
                    decrTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    decrTextBoxColumn.ReadOnly = true;
                    decrTextBoxColumn.Resizable = DataGridViewTriState.True;
                    decrTextBoxColumn.MaxInputLength = 30;
                    result.Add(decrTextBoxColumn);

                    EditorGridViewComboxEditButtonColumn comBoxColumn1 = new EditorGridViewComboxEditButtonColumn();
                    comBoxColumn1.Name = "Pause";
                    comBoxColumn1.ToolTipText = comBoxColumn1.HeaderText = SR.AO_Columns_Current_State;
                    comBoxColumn1.Width = 120;
                    comBoxColumn1.SortMode = DataGridViewColumnSortMode.Automatic;
                    comBoxColumn1.ReadOnly = false;
                    comBoxColumn1.Resizable = DataGridViewTriState.True;
                    comBoxColumn1.MaxInputLength = 30;
                    result.Add(comBoxColumn1);

                    reasonTextBoxColumn = new DataGridViewTextBoxColumn();
                    reasonTextBoxColumn.Name = "suggeststate";
                    reasonTextBoxColumn.ToolTipText = reasonTextBoxColumn.HeaderText = SR.AO_Columns_Suggested_State;
                    reasonTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    reasonTextBoxColumn.ReadOnly = true;
                    reasonTextBoxColumn.Width = 150;
                    reasonTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    reasonTextBoxColumn.MaxInputLength = 10;
                    result.Add(reasonTextBoxColumn);
                    break;
                // Ad-group layout with status columns: ad-group name and status, campaign name and
                // status.
                case 302:
                    unitNameColumn = new DataGridViewTextBoxColumn();
                    unitNameColumn.Name = "unitname";
                    unitNameColumn.ToolTipText = unitNameColumn.HeaderText = SR.AO_Columns_Adgroup;
                    unitNameColumn.Width = 200;
                    unitNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    unitNameColumn.ReadOnly = true;
                    unitNameColumn.Resizable = DataGridViewTriState.True;
                    unitNameColumn.MaxInputLength = 40;
                    result.Add(unitNameColumn);

                    DataGridViewTextBoxColumn unitstateTextBoxColumn = new DataGridViewTextBoxColumn();
                    // AdGroupStatus is filled only for ad-group targets and stays empty for other
                    // target types.
                    unitstateTextBoxColumn.Name = "AdGroupStatus";
                    unitstateTextBoxColumn.ToolTipText = unitstateTextBoxColumn.HeaderText = SR.AO_Columns_Adgroup_Status;
                    unitstateTextBoxColumn.Width = 200;
                    unitstateTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    unitstateTextBoxColumn.ReadOnly = true;
                    unitstateTextBoxColumn.Resizable = DataGridViewTriState.True;
                    unitstateTextBoxColumn.MaxInputLength = 40;
                    result.Add(unitstateTextBoxColumn);

                    planNameColumn = new DataGridViewTextBoxColumn();
                    planNameColumn.Name = "planname";
                    planNameColumn.ToolTipText = planNameColumn.HeaderText = SR.AO_Columns_Plan;
                    planNameColumn.Width = 200;
                    planNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    planNameColumn.ReadOnly = true;
                    planNameColumn.Resizable = DataGridViewTriState.True;
                    planNameColumn.MaxInputLength = 30;
                    result.Add(planNameColumn);

                    DataGridViewTextBoxColumn planstateTextBoxColumn = new DataGridViewTextBoxColumn();
                    // CampaignStatus reads the status of the target's parent campaign.
                    planstateTextBoxColumn.Name = "CampaignStatus";
                    planstateTextBoxColumn.ToolTipText = planstateTextBoxColumn.HeaderText = SR.AO_Columns_Plan_Status;
                    planstateTextBoxColumn.Width = 200;
                    planstateTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    planstateTextBoxColumn.ReadOnly = true;
                    planstateTextBoxColumn.Resizable = DataGridViewTriState.True;
                    planstateTextBoxColumn.MaxInputLength = 30;
                    result.Add(planstateTextBoxColumn);
                    break;
                // Keyword layout with the quality image column. SetDataSource pre-orders this idea
                // by quality rank.
                case 303:
                    showwordColumn = new DataGridViewTextBoxColumn();
                    showwordColumn.Name = "showword";
                    showwordColumn.ToolTipText = showwordColumn.HeaderText = SR.AO_Columns_Keyword;
                    showwordColumn.Width = 200;
                    showwordColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    showwordColumn.ReadOnly = true;
                    showwordColumn.Resizable = DataGridViewTriState.True;
                    showwordColumn.MaxInputLength = 40;
                    result.Add(showwordColumn);

                    planNameColumn = new DataGridViewTextBoxColumn();
                    planNameColumn.Name = "planname";
                    planNameColumn.ToolTipText = planNameColumn.HeaderText = SR.AO_Columns_Plan;
                    planNameColumn.Width = 200;
                    planNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    planNameColumn.ReadOnly = true;
                    planNameColumn.Resizable = DataGridViewTriState.True;
                    planNameColumn.MaxInputLength = 30;
                    result.Add(planNameColumn);

                    unitNameColumn = new DataGridViewTextBoxColumn();
                    unitNameColumn.Name = "unitname";
                    unitNameColumn.ToolTipText = unitNameColumn.HeaderText = SR.AO_Columns_Adgroup;
                    unitNameColumn.Width = 200;
                    unitNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    unitNameColumn.ReadOnly = true;
                    unitNameColumn.Resizable = DataGridViewTriState.True;
                    unitNameColumn.MaxInputLength = 40;
                    result.Add(unitNameColumn);

                    DataGridViewImageColumn qualityImageColumn = new DataGridViewImageColumn();
                    // Setting NullValue to null keeps a cell without an image blank instead of
                    // showing the image column's default placeholder.
                    qualityImageColumn.Name = "showqstat";
                    qualityImageColumn.ToolTipText = qualityImageColumn.HeaderText = SR.Keyword_Column_Quality;
                    qualityImageColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    qualityImageColumn.ReadOnly = true;
                    qualityImageColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    qualityImageColumn.DefaultCellStyle.NullValue = null;
                    qualityImageColumn.Width = 150;
                    result.Add(qualityImageColumn);
                    break;
                // Keyword page layout: hidden plan and unit columns, keyword status, last-day cost
                // and clicks, region rank, quality, pause, current bid and the suggestion column.
                case 401:
                    showwordColumn = new DataGridViewTextBoxColumn();
                    showwordColumn.Name = "showword";
                    showwordColumn.ToolTipText = showwordColumn.HeaderText = SR.AO_Columns_Keyword;
                    showwordColumn.Width = 180;
                    showwordColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    showwordColumn.ReadOnly = true;
                    showwordColumn.Resizable = DataGridViewTriState.True;

                    showwordColumn.MaxInputLength = 40;
                    result.Add(showwordColumn);

                    planNameColumn = new DataGridViewTextBoxColumn();
                    planNameColumn.Name = "planname";
                    planNameColumn.ToolTipText = planNameColumn.HeaderText = SR.AO_Columns_Plan;
                    planNameColumn.Width = 120;
                    planNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    planNameColumn.ReadOnly = true;
                    planNameColumn.Resizable = DataGridViewTriState.True;
                    planNameColumn.MaxInputLength = 30;
                    // The campaign and ad-group columns stay in the list but are hidden, so
                    // culture refresh and lookups by name still find them.
                    planNameColumn.Visible = false;
                    result.Add(planNameColumn);

                    unitNameColumn = new DataGridViewTextBoxColumn();
                    unitNameColumn.Name = "unitname";
                    unitNameColumn.ToolTipText = unitNameColumn.HeaderText = SR.AO_Columns_Adgroup;
                    unitNameColumn.Width = 120;
                    unitNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    unitNameColumn.ReadOnly = true;
                    unitNameColumn.Resizable = DataGridViewTriState.True;
                    unitNameColumn.MaxInputLength = 30;
                    unitNameColumn.Visible = false;
                    result.Add(unitNameColumn);

                    DataGridViewTextBoxColumn keywordStateColumn = new DataGridViewTextBoxColumn();
                    // KeywordStatus is filled only for keyword targets.
                    keywordStateColumn.Name = "KeywordStatus";
                    keywordStateColumn.ToolTipText = keywordStateColumn.HeaderText = SR.Keyword_Column_Status;
                    keywordStateColumn.Width = 120;
                    keywordStateColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    keywordStateColumn.ReadOnly = true;
                    keywordStateColumn.Resizable = DataGridViewTriState.True;
                    keywordStateColumn.MaxInputLength = 40;
                    result.Add(keywordStateColumn);

                    reasonTextBoxColumn = new DataGridViewTextBoxColumn();
                    // paysum and clks are read-only Properties values shown through the default
                    // branch.
                    reasonTextBoxColumn.Name = "paysum";
                    reasonTextBoxColumn.ToolTipText = reasonTextBoxColumn.HeaderText = SR.AO_Columns_LastDay_Cost;
                    reasonTextBoxColumn.Width = 120;
                    reasonTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    reasonTextBoxColumn.ReadOnly = true;
                    reasonTextBoxColumn.Resizable = DataGridViewTriState.True;
                    reasonTextBoxColumn.MaxInputLength = 30;
                    result.Add(reasonTextBoxColumn);

                    DataGridViewTextBoxColumn clickTextBoxColumn = new DataGridViewTextBoxColumn();
                    clickTextBoxColumn.Name = "clks";
                    clickTextBoxColumn.ToolTipText = clickTextBoxColumn.HeaderText = SR.AO_Columns_LastDay_Click;
                    clickTextBoxColumn.Width = 120;
                    clickTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    clickTextBoxColumn.ReadOnly = true;
                    clickTextBoxColumn.Resizable = DataGridViewTriState.True;
                    clickTextBoxColumn.MaxInputLength = 30;
                    result.Add(clickTextBoxColumn);

                    EditorGridViewTextBoxColumn RegionRankColumn = new EditorGridViewTextBoxColumn( );
                    // The shift header cell is required, because ChangeRegionClickEventHandler and
                    // CultureChangedHandler cast the header to this type.
                    RegionRankColumn.HeaderCell = new EditorGridViewShiftColumnHeaderCell( );
                    // Clicking this header raises changeRegion with the header location, so the
                    // owner can place a region picker there.
                    RegionRankColumn.HeaderClick = new HeaderClickHandler( ChangeRegionClickEventHandler );
                    RegionRankColumn.Name = "provavgrank";
                    // GetRegion reads this.idea, not the idea argument. The two are the same
                    // object when BuildColumns is called from SetDataSource or DoFilter.
                    RegionRankColumn.HeaderText = GetRegion(this.idea);
                    RegionRankColumn.Width = 200;
                    RegionRankColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    RegionRankColumn.ReadOnly = true;
                    // The region column has a fixed width.
                    RegionRankColumn.Resizable = DataGridViewTriState.False;
                    RegionRankColumn.MaxInputLength = 30;
                    result.Add( RegionRankColumn );

                    // The variable declared as a plain image column now holds the button variant,
                    // so the cast on the next statement is needed to reach EditButtonClickHandler.
                    qualityImageColumn = new EditorGridViewImageEditButtonColumn();
                    qualityImageColumn.Name = "showqstat";
                    qualityImageColumn.ToolTipText = qualityImageColumn.HeaderText = SR.Keyword_Column_Quality;
                    qualityImageColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    qualityImageColumn.ReadOnly = true;
                    qualityImageColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    qualityImageColumn.DefaultCellStyle.NullValue = null;
                    qualityImageColumn.Width = 90;
                    (qualityImageColumn as EditorGridViewImageEditButtonColumn).EditButtonClickHandler += new EditButtonClickFunc(ModifyAdClickEventHandler);
                    result.Add(qualityImageColumn);

                    comBoxColumn = new EditorGridViewComboxEditButtonColumn();
                    comBoxColumn.Name = "Pause";
                    // Pause has the enable-material header in this layout, and
                    // CultureChangedHandler resets it to the same text.
                    comBoxColumn.ToolTipText = comBoxColumn.HeaderText = SR.AO_Columns_EnableMaterial;
                    comBoxColumn.Width = 90;
                    comBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    comBoxColumn.ReadOnly = false;
                    comBoxColumn.Resizable = DataGridViewTriState.True;
                    comBoxColumn.MaxInputLength = 30;
                    result.Add(comBoxColumn);

                    textBoxCombolColumn = new EditorGridViewTextBoxEditButtonColumn();
                    textBoxCombolColumn.Name = "Price";
                    textBoxCombolColumn.Width = 90;
                    textBoxCombolColumn.ToolTipText = textBoxCombolColumn.HeaderText = SR.AO_Columns_Current_Bid;
                    textBoxCombolColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxCombolColumn.ReadOnly = false;
                    textBoxCombolColumn.MaxInputLength = 10;
                    result.Add(textBoxCombolColumn);

                    // The suggestion column is read-only. Its actions run through the button and
                    // radio handlers, not through PushCellValue.
                    EditorGridViewTextBoxLinkEditButtonColumn suggestionColumn = new EditorGridViewTextBoxLinkEditButtonColumn();
                    suggestionColumn.Name = "SuggestionOperaion";
                    suggestionColumn.ToolTipText = suggestionColumn.HeaderText = SR.AO_Columns_Suggestion_Operation;
                    suggestionColumn.Width = 250;
                    suggestionColumn.ReadOnly = true;
                    suggestionColumn.Resizable = DataGridViewTriState.True;
                    suggestionColumn.MaxInputLength = 30;
                    // The button dispatches on the operation type that FillGridViewCell cached in
                    // the cell Tag.
                    suggestionColumn.EditButtonClickHandler = new EditButtonClickFunc(SuggestionBtnClickEventHandler);
                    // The radio choice in this cell selects between the top bid and the first-page
                    // bid. See SuggestionRadioBtnClickEventHandler.
                    suggestionColumn.RadioButtonClickHandler = new RadioButtonClickFunc(SuggestionRadioBtnClickEventHandler);
                    result.Add(suggestionColumn);
                    break;
                // Keyword-suggestion layout for four ideas: keyword, daily page views, competition
                // bar, editable bid and match type, and target selectors.
                case 501:
                case 502:
                case 504:
                case 505:
                    showwordColumn = new DataGridViewTextBoxColumn();
                    showwordColumn.Name = "showword";
                    showwordColumn.ToolTipText = showwordColumn.HeaderText = SR.AO_Columns_Keyword;
                    showwordColumn.Width = 200;
                    showwordColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    showwordColumn.ReadOnly = true;
                    showwordColumn.Resizable = DataGridViewTriState.True;
                    showwordColumn.MaxInputLength = 40;
                    result.Add(showwordColumn);

                    clickTextBoxColumn = new DataGridViewTextBoxColumn();
                    // dailypv is a read-only Properties value shown through the default branch.
                    clickTextBoxColumn.Name = "dailypv";
                    clickTextBoxColumn.ToolTipText = clickTextBoxColumn.HeaderText = SR.AO_Columns_DailyPV;
                    clickTextBoxColumn.Width = 150;
                    clickTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    clickTextBoxColumn.ReadOnly = true;
                    clickTextBoxColumn.MaxInputLength = 40;
                    result.Add(clickTextBoxColumn);

                    DataGridViewColumn propertyBarColumn = new EditorGridViewProgressbarColumn();
                    // kwc is drawn as a progress bar from the hundredths value that
                    // FillGridViewCell converts.
                    propertyBarColumn.Name = "kwc";
                    propertyBarColumn.HeaderText = SR.AO_Columns_Competition;
                    propertyBarColumn.ToolTipText = SR.AO_Columns_Competition;
                    propertyBarColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    propertyBarColumn.ReadOnly = true;
                    propertyBarColumn.Width = 150;
                    result.Add(propertyBarColumn);

                    textBoxCombolColumn = new EditorGridViewTextBoxEditButtonColumn();
                    textBoxCombolColumn.Name = "Price";
                    textBoxCombolColumn.Width = 150;
                    textBoxCombolColumn.ToolTipText = textBoxCombolColumn.HeaderText = SR.AO_Columns_Suggested_Bid;
                    textBoxCombolColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxCombolColumn.ReadOnly = false;
                    textBoxCombolColumn.MaxInputLength = 10;
                    result.Add(textBoxCombolColumn);

                    comboltextboxColumn = new EditorGridViewComboxEditButtonColumn();
                    comboltextboxColumn.Name = "MatchType";
                    comboltextboxColumn.ToolTipText = comboltextboxColumn.HeaderText = SR.AO_Columns_Suggested_Match;
                    comboltextboxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    comboltextboxColumn.ReadOnly = false;
                    comboltextboxColumn.Width = 150;
                    result.Add(comboltextboxColumn);


                    textBoxCombolColumn = new EditorGridViewTextBoxEditButtonColumn();
                    textBoxCombolColumn.Name = "CampaignName";
                    textBoxCombolColumn.ToolTipText = textBoxCombolColumn.HeaderText = SR.AO_Columns_Plan_Target;
                    textBoxCombolColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxCombolColumn.ReadOnly = true;
                    textBoxCombolColumn.EditButtonClickHandler = new EditButtonClickFunc(SelectPlanUnitClickEventHandler);
                    textBoxCombolColumn.Width = 150;
                    result.Add(textBoxCombolColumn);

                    textBoxCombolColumn = new EditorGridViewTextBoxEditButtonColumn();
                    textBoxCombolColumn.Name = "AdGroupName";
                    textBoxCombolColumn.ToolTipText = textBoxCombolColumn.HeaderText = SR.AO_Columns_Adgroup_Target;
                    textBoxCombolColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxCombolColumn.ReadOnly = true;
                    textBoxCombolColumn.EditButtonClickHandler = new EditButtonClickFunc(SelectPlanUnitClickEventHandler);
                    textBoxCombolColumn.Width = 150;
                    result.Add(textBoxCombolColumn);
                    break;
                // Same columns as the 501 group with the seed keyword inserted after the keyword.
                case 301:
                case 503:
                    showwordColumn = new DataGridViewTextBoxColumn();
                    showwordColumn.Name = "showword";
                    // Ideas 301 and 503 share the layout and differ only in the keyword header
                    // text.
                    showwordColumn.ToolTipText = showwordColumn.HeaderText = idea.ID == 301 ? SR.AO_Columns_New_Keyword : SR.AO_Columns_Keyword;
                    showwordColumn.Width = 200;
                    showwordColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    showwordColumn.ReadOnly = true;
                    showwordColumn.Resizable = DataGridViewTriState.True;
                    showwordColumn.MaxInputLength = 40;
                    result.Add(showwordColumn);

                    reasonTextBoxColumn = new DataGridViewTextBoxColumn();
                    reasonTextBoxColumn.Name = "origshowword";
                    reasonTextBoxColumn.ToolTipText = reasonTextBoxColumn.HeaderText = SR.AO_Columns_Seed_Keyword;
                    reasonTextBoxColumn.Width = 200;
                    reasonTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    reasonTextBoxColumn.ReadOnly = true;
                    reasonTextBoxColumn.MaxInputLength = 40;
                    result.Add(reasonTextBoxColumn);

                    clickTextBoxColumn = new DataGridViewTextBoxColumn();
                    clickTextBoxColumn.Name = "dailypv";
                    clickTextBoxColumn.ToolTipText = clickTextBoxColumn.HeaderText = SR.AO_Columns_DailyPV;
                    clickTextBoxColumn.Width = 150;
                    clickTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    clickTextBoxColumn.ReadOnly = true;
                    clickTextBoxColumn.MaxInputLength = 40;
                    result.Add(clickTextBoxColumn);

                    propertyBarColumn = new EditorGridViewProgressbarColumn();
                    propertyBarColumn.Name = "kwc";
                    propertyBarColumn.HeaderText = SR.AO_Columns_Competition;
                    propertyBarColumn.ToolTipText = SR.AO_Columns_Competition;
                    propertyBarColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    propertyBarColumn.ReadOnly = true;
                    propertyBarColumn.Width = 150;
                    result.Add(propertyBarColumn);

                    textBoxCombolColumn = new EditorGridViewTextBoxEditButtonColumn();
                    textBoxCombolColumn.Name = "Price";
                    textBoxCombolColumn.Width = 150;
                    textBoxCombolColumn.ToolTipText = textBoxCombolColumn.HeaderText = SR.AO_Columns_Suggested_Bid;
                    textBoxCombolColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxCombolColumn.ReadOnly = false;
                    textBoxCombolColumn.MaxInputLength = 10;
                    result.Add(textBoxCombolColumn);

                    comboltextboxColumn = new EditorGridViewComboxEditButtonColumn();
                    comboltextboxColumn.Name = "MatchType";
                    comboltextboxColumn.ToolTipText = comboltextboxColumn.HeaderText = SR.AO_Columns_Suggested_Match;
                    comboltextboxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    comboltextboxColumn.ReadOnly = false;
                    comboltextboxColumn.Width = 150;
                    result.Add(comboltextboxColumn);

                    textBoxCombolColumn = new EditorGridViewTextBoxEditButtonColumn();
                    textBoxCombolColumn.Name = "CampaignName";
                    textBoxCombolColumn.ToolTipText = textBoxCombolColumn.HeaderText = SR.AO_Columns_Plan_Target;
                    textBoxCombolColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxCombolColumn.ReadOnly = true;
                    textBoxCombolColumn.EditButtonClickHandler = new EditButtonClickFunc(SelectPlanUnitClickEventHandler);
                    textBoxCombolColumn.Width = 150;
                    result.Add(textBoxCombolColumn);

                    textBoxCombolColumn = new EditorGridViewTextBoxEditButtonColumn();
                    textBoxCombolColumn.Name = "AdGroupName";
                    textBoxCombolColumn.ToolTipText = textBoxCombolColumn.HeaderText = SR.AO_Columns_Adgroup_Target;
                    textBoxCombolColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    textBoxCombolColumn.ReadOnly = true;
                    textBoxCombolColumn.EditButtonClickHandler = new EditButtonClickFunc(SelectPlanUnitClickEventHandler);
                    textBoxCombolColumn.Width = 150;
                    result.Add(textBoxCombolColumn);
                    break;
                // Unlisted ideas get only the state column.
                default:
                    break;
            }

            return result.ToArray();
        }

        /// <summary>
        /// If the begin date cannot be parsed, TryParse resets the date to DateTime.MinValue, so
        /// the header shows "01-01". Idea 116 measures clicks; every other idea measures
        /// impressions.
        /// </summary>
        private string GetBeginValueHeader(AOIdeaBase idea)
        {
            // The Now default never survives, because TryParse writes its out value on success and
            // on failure alike.
            DateTime beginDate = DateTime.Now;
            DateTime.TryParse(idea.Properties["begindate"], out beginDate);
            string beginDateStr = beginDate.ToString("MM-dd");
            string type = (idea.ID == 116) ? SR.AO_Click_DecrType : SR.AO_Show_DecrType;
            // The format receives the date text first and the measure type second.
            return string.Format(SR.AO_Columns_Decr_Date, beginDateStr, type);
        }

        /// <summary>
        /// The end-date header follows the same parsing rule as the begin-date header. A date that
        /// fails to parse shows as "01-01".
        /// </summary>
        private string GetEndValueHeader(AOIdeaBase idea)
        {
            DateTime endDate = DateTime.Now;
            DateTime.TryParse(idea.Properties["enddate"], out endDate);
            string endDateStr = endDate.ToString("MM-dd");
            string type = (idea.ID == 116) ? SR.AO_Click_DecrType : SR.AO_Show_DecrType;
            return string.Format(SR.AO_Columns_Decr_Date, endDateStr, type);
        }

        /// <summary>
        /// Unlike the two date headers, this one carries only the measure type: clicks for idea 116
        /// and impressions otherwise.
        /// </summary>
        private string GetDecrHeader(AOIdeaBase idea)
        {
            string type = (idea.ID == 116) ? SR.AO_Click_DecrType : SR.AO_Show_DecrType;
            return string.Format(SR.AO_Columns_Decr, type);
        }

        /// <summary>
        /// The region id falls back to 1 when the property is missing or not an integer.
        /// </summary>
        private string GetRegion(AOIdeaBase idea)
        {
            //save regionId in property ,just get it
            int regionId = 1;
            // The property value is a string parsed with int.TryParse. Example: "12" gives region
            // 12, while "abc" or a missing key gives 1.
            string region = "currentwregion";
            if ( idea.Properties.ContainsKey( region ) )
            {
                if( !int.TryParse(idea.Properties[ region ], out regionId))
                    regionId = 1;
            }


            // CodeToName turns the id into the region name that goes into the header pattern.
            return string.Format(SR.AO_Columns_Show_Position,
                AOCwGeoTargetEngine.Instance.CodeToName(regionId));
        }

        /// <summary>
        /// The header cell is invalidated because changing HeaderText alone may not repaint a
        /// custom header cell.
        /// </summary>
        private void UpdateRegion(AOIdeaBase idea)
        {
            // GridViewColumns must already be set by BuildColumns; before that the method does
            // nothing.
            if (this.GridViewColumns != null)
            {
                foreach (DataGridViewColumn column in this.GridViewColumns)
                {
                    if (column.Name == "provavgrank")
                    {
                        column.HeaderText = GetRegion(idea);
                        this.GridView.InvalidateCell(column.HeaderCell);
                    }
                }
            }
        }
        #endregion

        #region EventHandler
        /// <summary>
        /// Shared by the campaign and ad-group target columns. ValueChanged is raised only when a
        /// different ad group is chosen, but the parent is reassigned and the grid refreshed on
        /// every confirmed choice.
        /// </summary>
        private int SelectPlanUnitClickEventHandler(int columnIndex, int rowIndex)
        {
            // The row's target is read first because its current parent, which may be null, seeds
            // the dialog.
            SEMObjectBase semObj = this.aoItems[rowIndex].Target;
            using (AdGroupSelectorDialog adGroupSelector = new AdGroupSelectorDialog(semObj.Parent))
            {
                // Cancel, or OK with no ad group chosen, changes nothing.
                if (DialogResult.OK == adGroupSelector.ShowDialog() && adGroupSelector.SelectedAdGroup != null)
                {
                    if (semObj.Parent == null || semObj.Parent.ID != adGroupSelector.SelectedAdGroup.ID)
                    {
                        this.OnValueChanged(this.aoItems[rowIndex]);
                    }

                    // The target's Parent is reassigned directly rather than through
                    // SEMObjectManagementManager.
                    semObj.Parent = adGroupSelector.SelectedAdGroup;
                    this.GridRefresh();
                }
            }

            // Returns 0 whatever the outcome.
            return 0;
        }

        /// <summary>
        /// AdoptState always un-pauses the target. The bid and match types copy the recommended
        /// value from the item.
        /// </summary>
        private int AdoptBtnClickEventHandler(int columnIndex, int rowIndex)
        {
            // The row index must lie within aoItems.
            AOIdeaItemBase item = this.aoItems[rowIndex];
            SEMObjectBase target = item.Target;

            switch (this.idea.SuggestType)
            {
                case SuggestType.AdoptMatch:
                    // The recommended value is passed exactly as stored in Properties, without
                    // conversion.
                    SEMObjectManagementManager.Manager.UpdateObject(target, "MatchType", item.Properties["recmwmatch"]);
                    break;
                case SuggestType.AdoptBid:
                    SEMObjectManagementManager.Manager.UpdateObject(target, "Price", item.Properties["recmbid"]);
                    break;
                case SuggestType.AdoptState:
                    SEMObjectManagementManager.Manager.UpdateObject(target, "Pause", false);
                    break;
            }

            // The grid refreshes even for suggestion types with no case, where nothing was
            // updated.
            this.GridRefresh();
            return 0;
        }

        /// <summary>
        /// Wired to the quality column's button in the 401 layout. Nothing happens when no ModifyAd
        /// callback is attached.
        /// </summary>
        private int ModifyAdClickEventHandler( int columnIndex , int rowIndex )
        {
            if (this.ModifyAd != null)
            {
                ModifyAd();
            }
            return 0;
        }

        /// <summary>
        /// Wired as the header click handler of the provavgrank column.
        /// </summary>
        private void ChangeRegionClickEventHandler( int columnIndex , int rowIndex )
        {
            if ( this.changeRegion != null )
            {
                // The cast relies on BuildColumns giving the provavgrank column an
                // EditorGridViewShiftColumnHeaderCell.
                this.changeRegion((this.dataGridView.Columns[columnIndex].HeaderCell as EditorGridViewShiftColumnHeaderCell).GetHeaderCellLocation( ));
            }
        }

        /// <summary>
        /// The row and column come from the link cell's button, so they identify a cell that is on
        /// screen.
        /// </summary>
        private int SuggestionBtnClickEventHandler(int columnIndex, int rowIndex)
        {
            AOIdeaItemBase aoItem = this.aoItems[rowIndex];
            SEMObjectBase semObj = aoItem.Target;
            // This reads the type cached by FillGridViewCell. A cell that was never filled has a
            // null Tag, and unboxing it throws.
            SuggestionOperationType optType = (SuggestionOperationType)this.GridView[columnIndex, rowIndex].Tag;
            // refresh stays false for the paths that open dialogs or change nothing.
            bool refresh = false;

            switch (optType)
            {
                case SuggestionOperationType.ActivateKeyword:
                    // Activation runs only for inactive keywords, so repeated clicks do not queue
                    // the same work again.
                    if (!(semObj as PhoenixOrderItem).IsActive)
                    {
                        // refresh is set right after the activation call returns.
                        ActivateKeyword(semObj);
                        refresh = true;
                    }
                    break;
                case SuggestionOperationType.AddAd:
                    // Dialog actions return without a refresh; only the paths that change the
                    // keyword directly set refresh.
                    AddAd(semObj);
                    break;
                case SuggestionOperationType.OptimizeQuality:
                    if (ModifyAd!=null)
                    {
                        ModifyAd();
                    }
                    break;
                case SuggestionOperationType.UpAccountBudget:
                    //unit->camp->account
                    OptimizeBudget(semObj.Parent.Parent.Parent);
                    break;
                case SuggestionOperationType.UpCampBudget:
                    //unit->camp
                    OptimizeBudget(semObj.Parent.Parent);
                    break;
                case SuggestionOperationType.OptimizePrice:
                    // OptimizePrice sets refresh itself: true after a direct bid write or an OK
                    // from the bid dialog.
                    OptimizePrice(aoItem, out refresh);
                    break;
                case SuggestionOperationType.EnableKeyword:
                    // A keyword whose pause state is unknown is treated as paused and is enabled.
                    if (!(semObj as PhoenixOrderItem).Pause.HasValue || (semObj as PhoenixOrderItem).Pause.Value == true)
                    {
                        // PhoenixKeywordProperty.Pause.ToString() gives the enum member name
                        // "Pause", the same name the Pause column uses.
                        SEMObjectManagementManager.Manager.UpdateObject(semObj, PhoenixKeywordProperty.Pause.ToString(), false);
                        refresh = true;
                    }
                    break;
            }

            if(refresh)
            {
                // Only a direct change to the keyword triggers this refresh.
                this.GridRefresh();
            }

            return 0;
        }
        /// <summary>
        /// Wired to the radio choice of the suggestion cells in the 401 layout.
        /// </summary>
        private void SuggestionRadioBtnClickEventHandler( int columnIndex , int rowIndex )
        {
            AOIdeaItemBase aoItem = this.aoItems[ rowIndex ];

            // The cell must be the link-button cell type; its ApplyTopFirst reports the radio
            // choice.
            EditorGridViewTextBoxLinkEditButtonCell cell = this.GridView[columnIndex , rowIndex ] as EditorGridViewTextBoxLinkEditButtonCell;

            // The choice is stored on the item so that GetSuggestedPrice and GetSuggestPriceStr
            // both use it. The refresh then repaints the text.
            aoItem.Properties[ "applylefttopbidfirst" ] = cell.ApplyTopFirst;

            // The refresh repaints the text with the new choice and the new bid.
            this.GridRefresh( );
        }

        /// <summary>
        /// Activates one keyword through a progress-tracked task with nested progress levels.
        /// </summary>
        private void ActivateKeyword(SEMObjectBase keyword)
        {
            // Progress tasks nest: all tasks, then a new level, then two child tasks weighted 0.1
            // and 0.9. The End calls at the bottom close them in reverse order, so each Begin must
            // keep its End.
            TaskRunner.TaskRunnerInstance.BeginAllProgressTasks();
            TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();

            // The first tenth of the progress is marked done at once. The activation call accounts
            // for the remaining 0.9.
            TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.1));
            // The 0.9 task stays open across RunAction and is closed only after it.
            GarveRel.Shared.ProgressTask.ProgressTask progressTask = TaskRunner.TaskRunnerInstance.AddProgressTask(0.9);



            TaskRunner.TaskRunnerInstance.RunAction(() =>
            {
                // The worker thread takes the UI culture so that messages it shows are in the
                // user's language.
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;
                // The progress message is reported before the activation call starts.
                TaskRunner.TaskRunnerInstance.ReportMessage(this, SR.AO_TaskRunner_Activing);

                try
                {
                    // ActiveObjects takes a list, so the single keyword is wrapped in a list of
                    // one.
                    List<SEMObjectBase> keywordList = new List<SEMObjectBase>();
                    keywordList.Add(keyword);
                    // Failures are logged and reported inside the task. The progress tasks below
                    // are ended either way.
                    SEMObjectManagementManager.Manager.ActiveObjects(keywordList);
                }
                catch (Exception ex)
                {
                    // The exception is logged and shown as an activation-failed message and is not
                    // rethrown.
                    ExceptionHandler.LogError(ex);
                    SageMessageBox.Show(this, SR.AO_MessageBox_Active_Failed, SR.MessageBox_Caption_Error);
                }
                
            }, false, true, true);

            // Closing order: the 0.9 child task, then the level, then all tasks, which mirrors the
            // opening order.
            TaskRunner.TaskRunnerInstance.EndProgressTask(progressTask);
            TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
            TaskRunner.TaskRunnerInstance.EndAllProgressTasks();
        }

        /// <summary>
        /// Opens the ad editor in add mode for the keyword's ad group.
        /// </summary>
        private void AddAd(SEMObjectBase keyword)
        {
            // The ad is created under the keyword's parent, with the keyword passed along. The
            // dialog result is not checked.
            using(WaitCursor cursor=new WaitCursor(this))
            using (AOAdEditDialog editAdDialog = new AOAdEditDialog(QuickEditorSourceObject.Instance, keyword.Parent, null, keyword,  OperaionType.Add))
            {
                editAdDialog.ShowDialog();
            }
        }

        /// <summary>
        /// The target is an account or a campaign depending on the caller, which walks up Parent
        /// from the keyword.
        /// </summary>
        private void OptimizeBudget(SEMObjectBase targetObj)
        {
            // The dialog result is ignored, so the grid is not refreshed afterwards.
            using (BudgetEditDialog dialog = new BudgetEditDialog(targetObj))
            {
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// For internal customers with bid suggestions, the chosen bid is written directly. A
        /// result of 0 means there is no suggestion, and an unchanged price is skipped. All other
        /// cases open the bid dialog, and refresh becomes true only when the dialog returns OK.
        /// </summary>
        private void OptimizePrice(AOIdeaItemBase item, out bool refresh)
        {
            // refresh starts false so that every early return reports no change.
            refresh = false;

            ////get normal price
            if (AOUtil.IsInternalCustomer() 
                && (item.Properties.ContainsKey("lefttopbid") || item.Properties.ContainsKey("leftscreenbid") || item.Properties.ContainsKey("invalidsearchbid")))
            {
                // A target that is not a PhoenixOrderItem ends the method with refresh still
                // false.
                PhoenixOrderItem keyword = item.Target as PhoenixOrderItem;
                if (keyword == null)
                {
                    return;
                }

                // Example: a top bid of 2.5 and a first-page bid of 1.8 with the stored choice
                // false give 1.8.
                double apply = GetSuggestedPrice(item);
                if(apply == 0)
                {
                    return;
                }

                // A price that already equals the suggestion is left alone, so repeated clicks
                // write at most once.
                if (keyword.Price != null && keyword.Price.Value == apply)
                {
                    return;
                }

                // PhoenixKeywordProperty.Price.ToString() gives "Price", the property name used by
                // the Price column.
                SEMObjectManagementManager.Manager.UpdateObject(keyword, PhoenixKeywordProperty.Price.ToString(),apply);
                refresh = true;
            }
            else
            {
                // The dialog receives the target as a keyword; a target of another type is passed
                // as null.
                using (KeywordBidEditDialog bidDialog = new KeywordBidEditDialog(item.Target as PhoenixOrderItem))
                {
                    if (DialogResult.OK == bidDialog.ShowDialog( ))
                    {
                        refresh = true;
                    }
                }
            }                
        }

        /// <summary>
        /// Precedence: when both the top bid and the first-page bid exist, the stored choice
        /// decides, and the top bid is used when no choice has been made. Otherwise the first key
        /// found among top, first-page and invalid-search is used. With none present the result is
        /// 0. The values must be boxed doubles, or the cast throws.
        /// </summary>
        public double GetSuggestedPrice( AOIdeaItemBase item )
        {
            // Stays 0 when none of the three bid keys exists.
            double result = 0;
            if ( item.Properties.ContainsKey( "lefttopbid" ) && item.Properties.ContainsKey( "leftscreenbid" ) )
            {
                bool applyTop = true;
                if ( item.Properties.ContainsKey( "applylefttopbidfirst" ) )
                {
                    applyTop = ( bool ) item.Properties[ "applylefttopbidfirst" ];
                }

                // Example: a top bid of 2.5, a first-page bid of 1.8 and a stored choice of true
                // give 2.5.
                result = applyTop ? ( double ) item.Properties[ "lefttopbid" ] : ( double ) item.Properties[ "leftscreenbid" ];
            }
            else if ( item.Properties.ContainsKey( "lefttopbid" ) )
            {
                result = ( double ) item.Properties[ "lefttopbid" ];
            }
            else if ( item.Properties.ContainsKey( "leftscreenbid" ) )
            {
                result = ( double ) item.Properties[ "leftscreenbid" ];
            }
            else if ( item.Properties.ContainsKey( "invalidsearchbid" ) )
            {
                // The invalid-search bid is used only when neither of the other two bids exists.
                result = ( double ) item.Properties[ "invalidsearchbid" ];
            }
            return result;
        }

        #endregion

        #region Subscribe Events
        /// <summary>
        /// Removing with a new delegate instance works because delegates compare equal when they
        /// have the same target and method.
        /// </summary>
        private void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= new CultureChangedEventHandler(CultureChangedHandler);
        }

        /// <summary>
        /// Called once, from the constructor. A second call would add a second handler, and the
        /// header texts would be reset twice per change.
        /// </summary>
        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(CultureChangedHandler);
        }
        #endregion

        /// <summary>
        /// Refresh column header text.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            // Headers are rebuilt only for idea 401. Other ideas keep the header text from the
            // culture they were built in.
            if (this.idea != null && this.idea.ID == 401 && this.GridViewColumns != null)
            {
                // Only the columns built by BuildColumns are visited, so headers are updated on
                // the same column objects the grid shows.
                foreach (DataGridViewColumn column in this.GridViewColumns)
                {
                    if (column.Name == "showword")
                    {
                        column.HeaderText = column.ToolTipText = SR.AO_Columns_Keyword;
                    }
                    else if (column.Name == "planname")
                    {
                        // The hidden plan and unit columns get new texts too.
                        column.HeaderText = column.ToolTipText = SR.AO_Columns_Plan;
                    }
                    else if (column.Name == "unitname")
                    {
                        column.HeaderText = column.ToolTipText = SR.AO_Columns_Adgroup;
                    }
                    else if (column.Name == "KeywordStatus")
                    {
                        column.HeaderText = column.ToolTipText = SR.Keyword_Column_Status;
                    }
                    else if (column.Name == "paysum")
                    {
                        column.HeaderText = column.ToolTipText = SR.AO_Columns_LastDay_Cost;
                    }
                    else if (column.Name == "clks")
                    {
                        column.HeaderText = column.ToolTipText = SR.AO_Columns_LastDay_Click;
                    }
                    else if (column.Name == "provavgrank")
                    {
                        // The region header is rebuilt through GetRegion and its link text is
                        // reset. The tooltip of this column is left as it was.
                        column.HeaderText = GetRegion(this.idea);
                        (column.HeaderCell as EditorGridViewShiftColumnHeaderCell).LinkText = SR.AO_Columns_Postion_Shift;
                    }
                    else if (column.Name == "showqstat")
                    {
                        column.HeaderText = column.ToolTipText = SR.Keyword_Column_Quality;
                    }
                    else if (column.Name == "Pause")
                    {
                        column.HeaderText = column.ToolTipText = SR.AO_Columns_EnableMaterial;
                    }
                    else if (column.Name == "Price")
                    {
                        // The Price header is reset to the current-bid text even for layouts that
                        // labelled this column as the suggested bid.
                        column.HeaderText = column.ToolTipText = SR.AO_Columns_Current_Bid;
                    }
                    else if (column.Name == "SuggestionOperaion")
                    {
                        column.HeaderText = column.ToolTipText = SR.AO_Columns_Suggestion_Operation;
                    }
                }
            }
        }

        #region Public Menu
        /// <summary>
        /// Until ReBuildMenuItem creates revertMenuItem, the getter reports false and the setter
        /// does nothing. Only the Transfer menu has a revert item.
        /// </summary>
        public bool EnableRevert
        {
            get
            {
                return this.revertMenuItem != null && this.revertMenuItem.Enabled;
            }
            set
            {
                if(this.revertMenuItem != null)
                {
                    this.revertMenuItem.Enabled = value;
                }
            }
        }

        /// <summary>
        /// adoptMenuItem exists after a rebuild for AdoptBid, AdoptMatch and AdoptState; for other
        /// types this property reports false.
        /// </summary>
        public bool EnableAdopt
        {
            get
            {
                return this.adoptMenuItem != null && this.adoptMenuItem.Enabled;
            }
            set
            {
                if (this.adoptMenuItem != null)
                {
                    this.adoptMenuItem.Enabled = value;
                }
            }
        }

        /// <summary>
        /// ignoreMenuItem exists only after a rebuild for the Transfer type.
        /// </summary>
        public bool EnableIgnore
        {
            get
            {
                return this.ignoreMenuItem != null && this.ignoreMenuItem.Enabled;
            }
            set
            {
                // The leading character is part of the value the sort function compares. Price
                // suggestions start with "0" and every other action starts with "1", so an
                // ascending sort on this column lists the bid-suggestion rows first. If the prefix
                // is changed, it must be changed together with whatever strips it for display.
                if (this.ignoreMenuItem != null)
                {
                    this.ignoreMenuItem.Enabled = value;
                }
            }
        }

        /// <summary>
        /// shiftMenuItem is the transfer item and exists only after a rebuild for the Transfer
        /// type.
        /// </summary>
        public bool EnableTransfer
        {
            get
            {
                return this.shiftMenuItem != null && this.shiftMenuItem.Enabled;
            }
            set
            {
                if (this.shiftMenuItem != null)
                {
                    this.shiftMenuItem.Enabled = value;
                }
            }
        }
        #endregion

        #region Designed by VS
        /// <summary>
        /// Disposes the container components and removes the culture subscription before the base
        /// class disposes the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The culture subscription is removed whenever the control is disposed.
            if (disposing)
            {
                if (components != null)
                {
                    this.components.Dispose();
                }
                UnsubscribeCultureChangedEvent();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Sets font-based autoscaling, the control name and a default size while layout is
        /// suspended.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AOGridView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AOGridView";
            this.Size = new System.Drawing.Size(257, 232);
            this.ResumeLayout(false);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Setting this property alone does not filter again. SetFilter sets it and then rebuilds
        /// the list.
        /// </summary>
        public Expression<Func<AOIdeaItemBase, bool>> FilterExpression
        {
            get;
            set;
        }

        /// <summary>
        /// Setting this alone does not filter again either; SetSearch sets it and rebuilds. An
        /// empty or null value disables the search condition.
        /// </summary>
        public string QuickSearchText
        {
            get { return quickSearchText; }
            set { quickSearchText = value; }
        }
        #endregion

        #region Fields
        private const int btnHead_correntX = 6;

        /// <summary>
        /// Created again by every ReBuildMenuItem. Its click selects all rows and publishes the
        /// selection.
        /// </summary>
        protected ToolStripMenuItem selectAllMenuItem;

        /// <summary>
        /// Name of the column last entered, read by ShowEditControl to choose the combo list.
        /// </summary>
        private string editProperty;

        /// <summary>
        /// Backing field for QuickSearchText, cleared directly by ResetInitialState.
        /// </summary>
        private string quickSearchText;

        /// <summary>
        /// The idea last passed to SetDataSource, and null until then.
        /// </summary>
        private AOIdeaBase idea;

        /// <summary>
        /// Filtered and ordered items, where position i is the item in grid row i. Rebuilds replace
        /// the whole list instance rather than editing it, except in RefreshAOIdea.
        /// </summary>
        public List<AOIdeaItemBase> aoItems;

        /// <summary>
        /// The last selection published through SelectedCompleted. It is not null once a selection
        /// has been published.
        /// </summary>
        SelectedObject selectedObject;

        /// <summary>
        /// Invoked by the accept menu item. When null, a click does nothing.
        /// </summary>
        public Action adoptSuggestions;

        /// <summary>
        /// Invoked by the transfer menu item.
        /// </summary>
        public Action shiftKeywords;

        /// <summary>
        /// Invoked by the ignore menu item.
        /// </summary>
        public Action ignoreKeywords;

        /// <summary>
        /// Invoked by the revert menu item, which starts disabled.
        /// </summary>
        public Action revertKeywords;

        /// <summary>
        /// Invoked by the quality column's button and by the OptimizeQuality suggestion.
        /// </summary>
        public Action ModifyAd;

        /// <summary>
        /// Receives the region header's location when that header is clicked.
        /// </summary>
        public Action<Rectangle> changeRegion;

        /// <summary>
        /// Null until ReBuildMenuItem creates it for an accept suggestion type.
        /// </summary>
        private ToolStripMenuItem adoptMenuItem;

        /// <summary>
        /// Null unless the menu was rebuilt for Transfer.
        /// </summary>
        private ToolStripMenuItem shiftMenuItem;

        /// <summary>
        /// Null unless the menu was rebuilt for Transfer.
        /// </summary>
        private ToolStripMenuItem ignoreMenuItem;

        /// <summary>
        /// Null unless the menu was rebuilt for Transfer.
        /// </summary>
        private ToolStripMenuItem revertMenuItem;

        /// <summary>
        /// Set from the grid's DefaultCellStyle in InitControl.
        /// </summary>
        private DataGridViewCellStyle defaultCellStyle;

        /// <summary>
        /// Disposed in Dispose when not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion
    }
}

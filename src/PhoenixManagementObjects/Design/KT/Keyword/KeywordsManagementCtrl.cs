/*
 * A WinForms control that places a keyword toolbar above a keyword grid, passes grid and toolbar
 * events out through public delegates, and runs a capped keyword attribute query on a worker
 * thread. The host calls SetKeywordCollection to store the category and fill the grid; grid
 * selection changes then drive the toolbar state. A refresh checks the category, the per-user
 * update total and the password, then hands the flagged keywords to KeywordAttrService on a
 * background thread while Monitor shows progress. Cancel and progress flow through the shared
 * KeywordAttrService singleton and Monitor instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.KT;
using GarveRel.SEMObjectManagement.KT;
using GarveRel.SEMObjectManagement.KT.Monitor;
using GarveRel.SEMObjectManagement.KT.Service;
using GarveRel.SEMObjects;
using GarveRel.Search.Presentation.Controls;
using GarveRel.PhoenixManagementObjects.Design.KT.ToolStrip;
using GarveRel.Shared.CultureChanger;
using System.Linq;
using Monitor = GarveRel.SEMObjectManagement.KT.Monitor.Monitor;

namespace GarveRel.PhoenixManagementObjects.Design.KT.Keyword
{
    public class KeywordsManagementCtrl : SageUserControl
    {
        /// <summary>
        /// Per-user ceiling on keyword attribute updates: OnRefresh refuses once the stored total
        /// reaches it, and DoRefresh uses the remainder as the query quota.
        /// </summary>
        private const long MAX_KW_ATTR_UPDATE_COUNT = 50000;

        private KTKeywordsGridView gridView;

        private KTKeywordToolStrip toolStrip;

        private SEMCategoryBase currCategory;

        /// <summary>
        /// Backing delegate for BulkKRRequest; OnRecommend invokes it with the text of the selected
        /// keywords.
        /// </summary>
        private Action<string[]> bulkKRRequest;

        public event Action<string[]> BulkKRRequest
        {
            add { bulkKRRequest += value; }

            remove { bulkKRRequest -= value; }
        }

        /// <summary>
        /// Host-supplied callbacks; each is checked for null before it is invoked, so any of them
        /// may be left unset.
        /// </summary>
        public Action<int> OnSelectedKeywordCount;

        public Action<SEMCategoryBase> NeedShowSpecifyCategory;

        public Action<SEMCategoryBase> NeedUpdateCategoryTreeNode;

        public Action<bool> HideKRTool;

        public Func<string> GetQuery;

        private System.ComponentModel.IContainer components;

        public KeywordsManagementCtrl()
        {
            InitializeComponent();

            this.InitializeControl();
        }

        #region Initialize

        private void InitializeControl()
        {
            this.InitializeToolStrip();

            this.InitializeGridView();

            // Progress from the shared attribute service is forwarded to the Monitor dialog
            // through OnProgressChanged.
            KeywordAttrService.Instance.ProcessChanged += this.OnProgressChanged;

            // Clears the stored attribute history for the current user once per control instance,
            // before any refresh reads GetTotalUpdatedKeywordAttrCount for that user.
            KTDataService.KeywordServiceInstance.ClearHistoryKeywordAttrDetails(KTObjectManagementManager.Manager.CurrentUser.ID);
        }

        private void InitializeToolStrip()
        {
            this.toolStrip = new KTKeywordToolStrip();
            this.toolStrip.Dock = DockStyle.Fill;
            this.toolStrip.OnDeleteKeywords = this.OnDelete;
            this.toolStrip.OnRecommend = this.OnRecommend;
            this.toolStrip.OnRefreshKeywords = this.OnRefresh;
            this.kwToolStripPanel.Controls.Add(this.toolStrip);
        }

        private void InitializeGridView()
        {
            this.gridView = new KTKeywordsGridView();
            this.gridView.Dock = DockStyle.Fill;
            // IsQuerying lets the grid ask whether the host currently has non-blank search text.
            this.gridView.OnRowSelectionChanged = this.OnRowSelectionChanged;
            this.gridView.GetCurrentCategory = this.GetCurrentCategory;
            this.gridView.NeedShowSpecifyCategory = this.OnShowSpecifyCategory;
            this.gridView.NeedUpdateTreeNode = this.OnNeedUpdateCategoryTreeNode;
            this.gridView.IsQuerying = this.IsQuerying;
            this.kwGridViewPanel.Controls.Add(this.gridView);
        }
        #endregion

        #region Set Keywords

        public void SetKeywordCollection(SEMCategoryBase category, SEMKTObjectCollection<SEMLocalKeywordBase> keywords)
        {
            // Must be called before the first selection change, since OnRowSelectionChanged reads
            // currCategory without a null check.
            this.currCategory = category;
            this.gridView.SetKeywords(keywords);
        }

        private void OnShowSpecifyCategory(SEMCategoryBase category)
        {
            if (this.NeedShowSpecifyCategory != null)
            {
                this.NeedShowSpecifyCategory(category);
            }
        }

        private void OnNeedUpdateCategoryTreeNode(SEMCategoryBase category)
        {
            if (this.NeedUpdateCategoryTreeNode != null)
            {
                this.NeedUpdateCategoryTreeNode(category);
            }
        }

        private void OnRowSelectionChanged()
        {
            var selectedCount = this.gridView.GetSelectedKeywordsCount();

            // The toolbar gets a total of 0 when the grid holds no list.
            var totalCount = this.gridView.Keywords == null ? 0 : this.gridView.Keywords.Count;

            if (this.OnSelectedKeywordCount != null)
            {
                this.OnSelectedKeywordCount(selectedCount);
            }

            var isQuerying = false;

            // The flag is set only for a second-level category that has not loaded and only when
            // no search text is present; in every other case the toolbar receives false.
            if (this.currCategory.ObjectDetailType == SEMObjectDetailType.KTSecondCategory && !this.currCategory.HasLoaded() && !this.IsQuerying())
            {
                isQuerying = true;
            }

            this.toolStrip.SetToolStripState(this.currCategory, selectedCount, totalCount, isQuerying);
        }
        #endregion

        #region Context Menu
        private void OnDelete()
        {
            this.gridView.DeleteKeywords();
        }

        private void OnRecommend()
        {
            var keywordsObj = this.gridView.GetSelectedKeywords();
            if (keywordsObj == null || keywordsObj.Count == 0)
            {
                return;
            }

            // The projection is deferred; ToArray runs only when a subscriber exists.
            var keywords = keywordsObj.Select(k => k.Keyword);

            if (this.bulkKRRequest != null)
            {
                this.bulkKRRequest(keywords.ToArray());
            }
        }

        private void OnRefresh()
        {
            var category = this.GetCurrentCategory();
            // A second-level category with no children counts as empty, just like a missing
            // category.
            if (category == null || (category.ObjectDetailType == SEMObjectDetailType.KTSecondCategory && category.Children.Count == 0)) //no category || empty
            {
                SageMessageBox.Show(SR.KT_Empty_Category,
                    SR.MessageBox_Caption_Information,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (this.HideKRTool != null)
            {
                this.HideKRTool(true);
            }

            var totalNeedQueryKeywordCount = KTDataService.KeywordServiceInstance.GetTotalUpdatedKeywordAttrCount(KTObjectManagementManager.Manager.CurrentUser.ID);

            // For example, a stored total of 50000 stops the refresh here, so DoRefresh is reached
            // only when updatedTotal is below the ceiling.
            if (totalNeedQueryKeywordCount >= KeywordsManagementCtrl.MAX_KW_ATTR_UPDATE_COUNT)
            {
                SageMessageBox.Show(SR.KT_Max_Keyword_Attr_Query,
                    SR.MessageBox_Caption_Information,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The password prompt comes after the cheaper checks, so it appears only when a query
            // could actually run.
            if (!SyncCheckUtil.CheckPassword())
            {
                return;
            }
            this.DoRefresh(totalNeedQueryKeywordCount);
        }

        private void DoRefresh(long updatedTotal)
        {
            var category = this.GetCurrentCategory();
            var keywordsObj = KTDataService.KeywordServiceInstance.GetAllKeywords(category);
            if (keywordsObj.Count == 0)
            {
                SageMessageBox.Show(SR.KT_NoKeywords_In_Category,
                    SR.MessageBox_Caption_Information,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Only keywords flagged for a POS or PV refresh are queried, but the full list is put
            // back into the grid afterwards.
            var needUpdatedKeywords = new List<KTLocalKeyword>();
            if (keywordsObj != null)
            {
                KTLocalKeyword k;
                foreach (var f in keywordsObj)
                {
                    // Every item is treated as a KTLocalKeyword.
                    k = f as KTLocalKeyword;
                    if (k.NeededRefreshPOS || k.NeededRefreshPV)
                    {
                        needUpdatedKeywords.Add(k);
                    }
                }
            }

            if (needUpdatedKeywords.Count == 0)
            {
                SageMessageBox.Show(SR.KT_No_Need_Query_KWAttr,
                    SR.MessageBox_Caption_Information,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Because OnRefresh guarantees updatedTotal < MAX, the quota is always between 1 and
            // 50000, so the int cast cannot overflow.
            var quotes = (int)(KeywordsManagementCtrl.MAX_KW_ATTR_UPDATE_COUNT - updatedTotal);    //if Max Keyword Attr Update Count is 50000, History Query is 20000 , CanQuery is 30000
            var waitHandle = new AutoResetEvent(false);

            var queryEx = (Exception)null;

            // Reset before the worker starts, so a cancel from an earlier run does not stop this
            // one.
            KeywordAttrService.Instance.IsCancel = false;
            new Thread(() =>
            {
                try
                {
                    // Copies the UI culture onto the worker thread so that service-side text
                    // follows the user's chosen language.
                    Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = CultureChanger.CurrentCultureInfo;
                    // The worker blocks until the handle is signalled; the handle is passed to
                    // Monitor.Start, which is its only other holder here.
                    waitHandle.WaitOne();
                    // Only the first quota keywords are queried when the list exceeds the
                    // remaining quota, whatever the category's level.
                    if (needUpdatedKeywords.Count > quotes)
                    {
                        // For example, with 35000 flagged keywords and a quota of 30000, only the
                        // first 30000 are sent.
                        KeywordAttrService.Instance.GetKeywordAttributes(needUpdatedKeywords.Take(quotes));
                    }
                    else
                    {
                        KeywordAttrService.Instance.GetKeywordAttributes(needUpdatedKeywords);
                    }
                }
                catch (Exception ex)
                {
                    // Captured so that the UI thread can show it, because a message box must not
                    // be raised from this thread.
                    queryEx = ex;
                }
                finally
                {
                    // Runs on success and on failure alike, so the monitor is always stopped and
                    // the cancel handler is detached for this run.
                    Monitor.MonitorInstance.Stop();
                    Monitor.MonitorInstance.Cancel -= OnCancel;
                }
            }).Start();

            // Subscribed before Start so that a cancel pressed while the dialog is open reaches
            // the service.
            Monitor.MonitorInstance.Cancel += OnCancel;

            Monitor.MonitorInstance.Start(SR.KT_KWAttr_Query_Msg, SR.KT_KWAttr_Query_Title, waitHandle);
            // The worker sets queryEx before calling Stop in its finally block; it is read here
            // once Start returns.
            if (queryEx != null)
            {
                SageMessageBox.Show(queryEx.Message, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Reloads the grid from the same collection the service just updated; when an error
            // occurs the grid is left unchanged.
            this.gridView.SetKeywords(keywordsObj);
        }

        public void AdjustDataGridViewColumn(bool hideKRTool)
        {
            if (this.gridView != null)
            {
                this.gridView.AdjustDataGridViewColumn(hideKRTool);
            }
        }

        public string[] GetSelectedKeywords()
        {
            // Returns the plain keyword texts of the current grid selection.
            return gridView.GetSelectedKeywords().Select(w => w.Keyword).ToArray();
        }

        private SEMCategoryBase GetCurrentCategory()
        {
            return this.currCategory;
        }
        #endregion

        private bool IsQuerying()
        {
            if (this.GetQuery != null)
            {
                var query = this.GetQuery();
                // Blank or whitespace-only text, such as "  ", counts as not querying.
                return !string.IsNullOrEmpty(query) && !string.IsNullOrEmpty(query.Trim());
            }

            return false;
        }

        public void Clear()
        {
            this.gridView.Clear();
        }

        private void OnCancel()
        {
            // Only sets the flag on the shared service; it is cleared again at the start of each
            // DoRefresh.
            KeywordAttrService.Instance.IsCancel = true;
        }

        private void OnProgressChanged(object sender, ProgressChangedArgs e)
        {
            // Passes the current and maximum progress values unchanged to the monitor dialog.
            Monitor.MonitorInstance.ReportProgress(e.CurrentProgress, e.MaximumProgress);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer container; the child controls are disposed through the
            // base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.Windows.Forms.Form.set_Text(System.String)")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        private void InitializeComponent()
        {
            this.kwToolStripPanel = new System.Windows.Forms.Panel();
            this.kwGridViewPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // kwToolStripPanel
            // 
            this.kwToolStripPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.kwToolStripPanel.Location = new System.Drawing.Point(0, 0);
            this.kwToolStripPanel.Margin = new System.Windows.Forms.Padding(0);
            this.kwToolStripPanel.Name = "kwToolStripPanel";
            this.kwToolStripPanel.Size = new System.Drawing.Size(530, 35);
            this.kwToolStripPanel.TabIndex = 2;
            // 
            // kwGridViewPanel
            // 
            this.kwGridViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kwGridViewPanel.Location = new System.Drawing.Point(0, 35);
            this.kwGridViewPanel.Margin = new System.Windows.Forms.Padding(0);
            this.kwGridViewPanel.Name = "kwGridViewPanel";
            this.kwGridViewPanel.Size = new System.Drawing.Size(530, 481);
            this.kwGridViewPanel.TabIndex = 3;
            // 
            // KeywordsManagementCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.kwGridViewPanel);
            this.Controls.Add(this.kwToolStripPanel);
            this.Name = "KeywordsManagementCtrl";
            this.Size = new System.Drawing.Size(530, 516);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Created in InitializeComponent: the toolbar panel is docked to the top at 35 pixels
        /// high, and the grid panel fills the rest.
        /// </summary>
        private System.Windows.Forms.Panel kwToolStripPanel;
        private System.Windows.Forms.Panel kwGridViewPanel;
    }
}

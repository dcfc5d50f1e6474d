/*
 * Hosts a local keyword-library window that wires together a category tree, a keyword grid, a
 * collapsible KR tool panel, a navigation link bar and a top query toolbar, with the form routing
 * every callback between them. Construction registers static hooks into this form, builds the
 * child controls and tags KR service tracing; loading then blocks until the lexicon data has
 * loaded on a task runner, and a failed load deletes the user's stored data and closes the form.
 * Choosing a category fills the grid with that category's keywords, filtered by the toolbar query,
 * and passes the category to the KR tool. Keywords from the KR tool can be added only to a
 * second-level category. Closing releases per-user resources and clears the hooks that point back
 * into this form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design.KT;
using GarveRel.PhoenixManagementObjects.Design.KT.Category;
using GarveRel.PhoenixManagementObjects.Design.KT.Import;
using GarveRel.PhoenixManagementObjects.Design.KT.KRTool;
using GarveRel.PhoenixManagementObjects.Design.KT.ToolStrip;
using GarveRel.PhoenixManagementObjects.OnlineService;
using GarveRel.PhoenixManagementObjects.Design.KT.Keyword;
using GarveRel.PhoenixManagementObjects.KT;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.KT;
using GarveRel.SEMObjectManagement.KT.Service;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using GarveRel.Shared.TraceManage;
using GarveRel.PhoenixManagementObjects.Design.KT.Export;

namespace GarveRel.Search.AdManagement.KT
{
    public class KTKeywordLib : SageForm
    {
        CategoryLibCtrl categoryLibNav;
        KeywordsManagementCtrl kwMngCtrl;
        NavigateLinkBar navLinkBar;
        KRToolCtrl krToolCtrl;
        KTTopToolStrip ktTopToolCtrl;
        Color panelBorderColor = Color.FromArgb(187,187,187); //#BBBBBB
        /// <summary>
        /// Holds the KR tool's OnCategoryChanged, assigned in InitKRToolCtrl; invoked through
        /// OnCategoryChanged whenever the shown category's keywords change.
        /// </summary>
        Action<SEMCategoryBase> CategoryChanged;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelForExport;
        private System.Windows.Forms.SplitContainer splitContainerKTMain;
        private System.Windows.Forms.Panel panelKTKeyword;
        private System.Windows.Forms.Panel panelNavTextShow;
        private System.Windows.Forms.Panel panelKTCategory;
        private System.Windows.Forms.Panel panelKTTop;
        private SageButton closeBtn;
        private SageButton exportByKeywordBtn;
        private SageButton exportByCategoryBtn;
        private System.Windows.Forms.Label selectedKeywordsLable;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label selectedKeywordsCountLabel;

        public KTKeywordLib()
        {
            // PreInit runs before the controls exist because it only assigns static hooks;
            // InitControl must follow InitializeComponent since it adds child controls into the
            // panels that InitializeComponent creates.
            PreInit();

            InitializeComponent();

            InitControl();

            // Tags KR service calls made while this form is open with the source "KL"; OnClosed
            // resets the tag to an empty string.
            SetKRServiceCallService();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            ClearKRServiceCallService();
        }

        public void SetKRServiceCallService()
        {
            TraceUtils.GetInstance().KRServiceCallSource = "KL";
        }

        public void ClearKRServiceCallService()
        {
            TraceUtils.GetInstance().KRServiceCallSource = string.Empty;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Loading runs from OnLoad, after construction, so every child control exists before
            // data-load notifications or a failure-driven Close occur.
            LoadKTDataFromDB();
        }

        private void LoadKTDataFromDB()
        {
            // The event is set in the action's finally block, so WaitOne below returns whether the
            // load succeeds or throws.
            AutoResetEvent evt = new AutoResetEvent(false);
            GarveRel.Shared.ProgressTask.ProgressTask loadTask = null;
            Action action = () =>
            {   
                GarveRel.Shared.TaskRunner.TaskRunnerInstance.BeginAllProgressTasks();
                GarveRel.Shared.TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();
                // The progress bar is split 0.2 / 0.8: the first slice is ended at once, and the
                // 0.8 slice stays open for the whole load and is ended only after the wait.
                var initialSlice = GarveRel.Shared.TaskRunner.TaskRunnerInstance.AddProgressTask(0.2);
                GarveRel.Shared.TaskRunner.TaskRunnerInstance.EndProgressTask(initialSlice);
                loadTask = GarveRel.Shared.TaskRunner.TaskRunnerInstance.AddProgressTask(0.8);

                try
                {
                    LogUtil.Info("词库数据加载开始！");
                    ILoadService loadService = LoadServiceProvider.GetService();
                    loadService.Load();
                    LogUtil.Info("词库数据加载成功！");
                }
                catch
                {
                    LogUtil.Info("词库数据加载失败！");
                    // Failure is recorded in static state rather than rethrown, because the action
                    // runs on the task runner and only the flag reaches the code after WaitOne.
                    KTFeedbackInfo.IsDBLoadFailed = true;
                    KTFeedbackInfo.CurrentUser = KTObjectManagementManager.Manager.CurrentUser;
                }
                finally
                {  
                    evt.Set();
                }
            };
            GarveRel.Shared.TaskRunner.TaskRunnerInstance.RunAction_TotallyAsyn(action, false, true, GarveRel.Search.AdManagement.SR.KT_Loading_Data, 0, true);
            // Blocks the calling thread until the load action finishes; loadTask has been assigned
            // by then because the action sets it before its try block.
            evt.WaitOne();
            GarveRel.Shared.TaskRunner.TaskRunnerInstance.EndProgressTask(loadTask);
            GarveRel.Shared.TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
            GarveRel.Shared.TaskRunner.TaskRunnerInstance.EndAllProgressTasks();

            // On failure the user sees the error, then a feedback form, and then the user's
            // lexicon data is deleted and the form closes; the finally block resets the static
            // feedback state even if any of these steps throws, so a later opening starts clean.
            if (KTFeedbackInfo.IsDBLoadFailed)
            {
                try
                {
                    SageMessageBox.Show(GarveRel.Search.AdManagement.SR.KT_Lexicon_Destroyed, GarveRel.Search.AdManagement.SR.TitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    using (FeedbackForm form = new FeedbackForm())
                    {
                        form.ShowDialog();
                    }

                    LogUtil.Info("删除词库数据库文件");
                    KTDataService.DeleteUser(KTObjectManagementManager.Manager.CurrentUser);
                    Close();
                }
                finally
                {
                    KTFeedbackInfo.Reset();
                }
            }
            else
            {
                // Only a successful load signals completion to the manager.
                KTObjectManagementManager.Manager.OnDataLoadCompleted();
            }
        }

        private void PreInit()
        {
            // Every hook here is a static slot, so each holds a reference to this form;
            // UnsubscribeAllCallbacks nulls the five that point at this form's instance methods,
            // while the three account and password hooks point at static methods elsewhere.
            ImportTaskResult.Instance.RefreshKT = RefreshUI;
            SyncCheckUtil.CanSync = AllowSync;
            SyncCheckUtil.IsAccountSynced = ServerSycnUtils.IsSyncedAccount;
            SyncCheckUtil.VerifyPassword = AccountConfirmManagement.ConfirmPhoenixUser;
            SyncCheckUtil.CheckUserPassword = AccountConfirmManagement.CheckKTUserPassword;
            KTMessageMediator.CategoryChildrenChanged = OnCategoryChanged;
            SafeDialogService.showDialog = ShowDialog;
            ErrorUtil.KTPasswordErrorHandler = OnKTPasswordErrorHandler;
        }

        private void InitControl()
        {
            // Order matters: InitKTMainState calls ShowOrHideKRTool, which uses navLinkBar and
            // kwMngCtrl, and OnSelectedKeywordCount, so it has to run after the controls it
            // touches are created.
            DrawPanelBorder();
            InitCategoryNavCtrl();
            InitKeywordMngCtrl();
            InitKRToolCtrl();
            InitNavigateBar();
            InitKTTopToolBar();
            InitKTMainState();
        }

        private void InitCategoryNavCtrl()
        {
            categoryLibNav = new CategoryLibCtrl();
            categoryLibNav.Dock = DockStyle.Fill;
            // Tree selection changes and node value changes both end in
            // OnSEMCategoryTreeNodeChanged, which reloads the grid for the category.
            categoryLibNav.CategoryTree.SEMCategoryTreeNodeChanged += OnSEMCategoryTreeNodeChanged;
            categoryLibNav.CategoryTree.NodeValueChanged = OnNodeValueChanged;
            categoryLibNav.CategoryTree.EnableStructureExport = OnEnableStructureExport;
            panelKTCategory.Controls.Add(categoryLibNav);
        }

        private void InitKeywordMngCtrl()
        {
            kwMngCtrl = new KeywordsManagementCtrl();
            kwMngCtrl.Dock = DockStyle.Fill;
            kwMngCtrl.BulkKRRequest += OnBulkKRRequest;
            kwMngCtrl.OnSelectedKeywordCount = OnSelectedKeywordCount;
            kwMngCtrl.NeedShowSpecifyCategory = OnShowSpecifyCategory;
            kwMngCtrl.HideKRTool = ShowOrHideKRTool;
            kwMngCtrl.NeedUpdateCategoryTreeNode = OnNeedUpdateCategoryTreeNode;
            // The grid pulls the current toolbar query through this delegate instead of holding a
            // reference to the toolbar.
            kwMngCtrl.GetQuery = GetQueryString;
            panelKTKeyword.Controls.Add(kwMngCtrl);
        }

        private void InitKRToolCtrl()
        {
            krToolCtrl = new KRToolCtrl();
            krToolCtrl.Dock = DockStyle.Fill;
            krToolCtrl.OnShrinkKRTool = ShowOrHideKRTool;
            krToolCtrl.AddMultiKeywords = AddKRKeywords;
            krToolCtrl.GetCurrentCategory = GetCurrentCategory;
            // Captures the KR tool's handler so category changes reach it without the tree or grid
            // knowing the KR tool exists.
            this.CategoryChanged = krToolCtrl.OnCategoryChanged;
            splitContainerKTMain.Panel2.Controls.Add(krToolCtrl);
        }

        private void InitNavigateBar() 
        {
            navLinkBar = new NavigateLinkBar();
            navLinkBar.Dock = DockStyle.Fill;
            panelNavTextShow.Controls.Add(navLinkBar);

            // The link bar's toggle goes through the same ShowOrHideKRTool path as the grid and KR
            // tool, so the split container, link bar state and grid columns change together.
            navLinkBar.OnHideKRTool += (bool isHide) => { ShowOrHideKRTool(isHide); };
        }

        private void InitKTTopToolBar()
        {
            ktTopToolCtrl = new KTTopToolStrip();
            ktTopToolCtrl.Dock = DockStyle.Fill;
            // The toolbar's query runs a search in the currently selected category; see
            // QueryKeyword.
            ktTopToolCtrl.OnQuery = QueryKeyword;
            panelKTTop.Controls.Add(ktTopToolCtrl);
        }

        private void InitKTMainState()
        {          
            // The KR tool panel starts collapsed.
            this.ShowOrHideKRTool(true);

            // Any splitter drag is undone by snapping the distance back to 680 pixels, so the user
            // cannot resize the two panes.
            this.splitContainerKTMain.SplitterMoved += (a, b) => { this.splitContainerKTMain.SplitterDistance = 680; };

            this.Text = KTObjectManagementManager.Manager.CurrentUser.Name + " - " + GarveRel.Search.AdManagement.SR.KT_Local_Lexicon;
            // Starts the selection counter at zero, which also disables the export-by-keyword
            // button.
            OnSelectedKeywordCount(0);
        }

        private void DrawPanelBorder()
        {
            panelKTTop.Paint += new PaintEventHandler(panelKTTop_Paint);
            panelKTCategory.Paint += new PaintEventHandler(panel_Paint);
            panelKTKeyword.Paint += new PaintEventHandler(panel_Paint);
            panelNavTextShow.Paint += new PaintEventHandler(panel_Paint);
        }

        void panelKTTop_Paint(object sender, PaintEventArgs e)
        {
            // The top panel gets the shared 1-pixel border on three sides and a 3-pixel darker
            // line along its bottom edge.
            Color bottomBorderColor = Color.FromArgb(135, 135, 135);
            ControlPaint.DrawBorder(e.Graphics, panelKTTop.ClientRectangle,
                                                      panelBorderColor, 1, ButtonBorderStyle.Solid, //left
                                                      panelBorderColor, 1, ButtonBorderStyle.Solid, //top
                                                      panelBorderColor, 1, ButtonBorderStyle.Solid,//right
                                                      bottomBorderColor, 3, ButtonBorderStyle.Solid);//bottom
        }

        void panel_Paint(object sender, PaintEventArgs e)
        {
            // Shared by the category, keyword and navigation panels; the sender gives the panel
            // being painted, so one handler serves all three.
            Panel pl = sender as Panel;
            ControlPaint.DrawBorder(e.Graphics, pl.ClientRectangle,
                                                      panelBorderColor, 1, ButtonBorderStyle.Solid, //left
                                                      panelBorderColor, 1, ButtonBorderStyle.Solid, //top
                                                      panelBorderColor, 1, ButtonBorderStyle.Solid,//right
                                                      panelBorderColor, 1, ButtonBorderStyle.Solid);//bottom
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // A category name still being edited is committed before the tree is cleared; clearing
            // first would discard that edit.
            if (SyncCheckUtil.HasCategoryEditing())
            {
                categoryLibNav.CategoryTree.PerformEndEdit();
            }
            categoryLibNav.CategoryTree.Clear();
            kwMngCtrl.Clear();
            // Hooks are cleared before the user's resources are released, so no static callback
            // can reach this form while it tears down.
            UnsubscribeAllCallbacks();
            KTObjectManagementManager.Manager.ReleaseResourceForUser(KTObjectManagementManager.Manager.CurrentUser);
            // Resetting the flag lets a later opening of the library treat the user's data as not
            // yet loaded.
            KTObjectManagementManager.Manager.IsCurrentUserLoadCompleted = false;
            KRFinder.Instance.ReleaseResource();
            LogUtil.Info("退出词库");
            base.OnClosing(e);
        }

        #region Event Implementation
        public void OnSEMCategoryTreeNodeChanged(SEMCategoryBase category)
        {
            // Callers may be on worker threads, so the call re-enters itself on the UI thread
            // through Invoke and the rest of the method then runs there.
            if (this.InvokeRequired)
            {
                MethodInvoker meth = () => { OnSEMCategoryTreeNodeChanged(category); };
                base.Invoke(meth);
                return;
            }

            // A null category or one with ID -1 is ignored, leaving the grid and link bar
            // unchanged.
            if (category == null || category.ID == -1) return;
            categoryLibNav.ResetToolStripState();
            SEMKTObjectCollection<SEMLocalKeywordBase> keywordCollection = new SEMKTObjectCollection<SEMLocalKeywordBase>();
            // The toolbar's current query is applied when a category is reopened; with an empty
            // query the filter keeps every keyword.
            keywordCollection.AddRange(KTDataService.KeywordServiceInstance.GetAllKeywords(category).Where(GetFilter().Compile()));
            kwMngCtrl.SetKeywordCollection(category, keywordCollection);
            SetNavLink(category);
            OnCategoryChanged(category);
        }

        private void OnCategoryChanged(SEMCategoryBase category)
        {
            if (CategoryChanged != null)
            {
                CategoryChanged(category);
            }
        }

        public void OnSelectedKeywordCount(int selectedKeywordCount)
        {
            // Measures the count in bold so the count label can end exactly where the caption
            // label starts; for example, with the caption at X = 300 and the text "12" measuring
            // 14 pixels, the count label moves to X = 286.
            Size sz = TextRenderer.MeasureText(selectedKeywordCount.ToString(), new Font(selectedKeywordsCountLabel.Font, FontStyle.Bold));
            selectedKeywordsCountLabel.Location = new Point(selectedKeywordsLable.Location.X - sz.Width, selectedKeywordsCountLabel.Location.Y);

            selectedKeywordsCountLabel.Text = selectedKeywordCount.ToString();
            // Export by keyword needs at least one selected keyword.
            exportByKeywordBtn.Enabled = selectedKeywordCount > 0;
        }

        private void OnShowSpecifyCategory(SEMCategoryBase category)
        {
            // A null category leaves the tree selection unchanged.
            if (category == null)
                return;
            CategoryObjectTree tree = categoryLibNav.CategoryTree;
            tree.SelectTreeNode(category);
        }

        private void OnNeedUpdateCategoryTreeNode(SEMCategoryBase category)
        {
            // Registered with the grid, which may call from a non-UI thread; the null check sits
            // inside the action so it applies on both paths.
            Action action = new Action(() =>
            {
                if (category == null)
                    return;
                CategoryObjectTree tree = categoryLibNav.CategoryTree;
                tree.UpdateCategoryTreeNodeStatus(category);
            });

            if (this.InvokeRequired)
            {
                base.Invoke(action);
                return;
            }
            action();
        }
        #endregion

        #region Control Click Event

        private void closeBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ShowOrHideKRTool(bool hide) 
        {
            // Minimum pane sizes are set to zero so collapsing or restoring the second pane is
            // never limited by a minimum size.
            this.splitContainerKTMain.Panel1MinSize = 0;
            this.splitContainerKTMain.Panel2MinSize = 0;            
            this.splitContainerKTMain.Panel2Collapsed = hide;

            if (hide == false)
            {
                // The splitter width is set only when the panel is shown; hiding leaves it as it
                // was.
                this.splitContainerKTMain.SplitterWidth = 10;                
            }

            this.navLinkBar.IsHideKRTool = hide;
            // The grid resizes its columns to the space the KR tool frees or takes.
            this.kwMngCtrl.AdjustDataGridViewColumn(hide);
        }

        private void AddKRKeywords(string[] keywords)
        {
            // This reads the selection before EnsureSecondCategory checks it; both read the same
            // tree property, so after the check phCategory is a second-level category.
            SEMCategoryBase phCategory = this.categoryLibNav.CategoryTree.SelectedCategory;
            if (!EnsureSecondCategory())
            {
                return;
            }

            KTDataService.KeywordServiceInstance.CreateKeywords(phCategory, keywords);
            // Validation runs right after creation so the new keywords carry their validation
            // state before the tree node status and grid are refreshed.
            KTObjectValidation.Validate();
            
            // A category with Unknown status is marked Edit once keywords are added; any other
            // status is kept.
            if (phCategory.Status == CategoryStatus.Unknown)
            {
                phCategory.Status = CategoryStatus.Edit;
            }
            this.categoryLibNav.CategoryTree.UpdateCategoryTreeNodeStatus(phCategory);

            // Reloads all of the category's keywords without applying the toolbar query filter,
            // unlike OnSEMCategoryTreeNodeChanged.
            this.kwMngCtrl.SetKeywordCollection(phCategory, KTDataService.KeywordServiceInstance.GetAllKeywords(phCategory));
            OnCategoryChanged(phCategory);
        }

        private void OnBulkKRRequest(string[] keywords)
        {
            // Null or empty input does nothing and leaves the KR tool hidden or shown as it was.
            if (keywords == null || keywords.Length == 0)
                return;

            string[] uniqueKeywords = RemoveDuplicateKeywords(keywords);

            // Only up to 10 unique keywords are sent. Example: 13 inputs with 2 duplicates leave
            // 11 unique ones, so the user is asked; Yes opens the KR tool with the first 10 keys,
            // and No sends nothing.
            if (uniqueKeywords.Length > 10)
            {
                if (SageMessageBox.Show(GarveRel.Search.AdManagement.SR.KT_BulkRecommend_Info, GarveRel.Search.AdManagement.SR.MessageBox_Caption_Question, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    this.ShowOrHideKRTool(false);
                    this.krToolCtrl.SetBulkQuery(uniqueKeywords.Take(10).ToArray());
                }
            }
            else
            {
                this.ShowOrHideKRTool(false);
                this.krToolCtrl.SetBulkQuery(uniqueKeywords);
            }
        }

        /// <summary>
        /// Given to the KR tool so it can read the tree selection when it needs it.
        /// </summary>
        private SEMCategoryBase GetCurrentCategory()
        {
            return this.categoryLibNav.CategoryTree.SelectedCategory;
        }

        private void QueryKeyword(string queryStr)
        {
            // A query with no category selected does nothing; the result replaces the grid's
            // collection for that category.
            SEMCategoryBase category = this.categoryLibNav.CategoryTree.SelectedCategory;
            if(category == null)
                return;
            SEMKTObjectCollection<SEMLocalKeywordBase> collection = KTDataService.KeywordServiceInstance.QueryKeywords(queryStr, category);
            this.kwMngCtrl.SetKeywordCollection(category, collection);
        }

        private string GetQueryString()
        {
            return this.ktTopToolCtrl.SearchControl.QueryText;
        }

        private void exportByCategoryBtn_Click(object sender, EventArgs e)
        {
            var dialog = new ExportCategoryDialog();
            dialog.ShowDialog();
        }

        private void exportByKeywordBtn_Click(object sender, EventArgs e)
        {
            // The dialog receives the grid's selection at the moment of the click.
            var dialog = new ExportKeywordsDialog(this.kwMngCtrl.GetSelectedKeywords());
            dialog.ShowDialog();
        }
        #endregion

        private DialogResult ShowDialog(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Registered as the static dialog hook so code on any thread can show a message box;
            // Invoke runs it on the UI thread and hands back the button the user chose.
            Func<DialogResult> show = () =>
            {
                return SageMessageBox.Show(text, caption, buttons, icon);
            };

            if (this.InvokeRequired)
            {
                DialogResult dialog = (DialogResult)this.Invoke(show);
                return dialog;
            }
            else
            {
                DialogResult dialog = show();
                return dialog;
            }
        }

        private void UnsubscribeAllCallbacks()
        {
            // Nulls the five static hooks that PreInit pointed at this form's instance methods, so
            // none of them calls into the form after it closes.
            ImportTaskResult.Instance.RefreshKT = null; 
            SyncCheckUtil.CanSync = null;
            KTMessageMediator.CategoryChildrenChanged = null;
            SafeDialogService.showDialog = null;
            ErrorUtil.KTPasswordErrorHandler = null;
        }

        private bool EnsureSecondCategory()
        {
            SEMCategoryBase phCategory = this.categoryLibNav.CategoryTree.SelectedCategory;
            // Only a selected second-level category passes; no selection or a first-level category
            // shows an information message and returns false.
            if ((phCategory != null) && (phCategory.ObjectType == SEMObjectType.SecondCategory))
            {
                return true;
            }
            SageMessageBox.Show(GarveRel.Search.AdManagement.SR.KT_ChooseOrAdd_Second_Category, GarveRel.Search.AdManagement.SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        private string[] RemoveDuplicateKeywords(string[] keywords)
        {
            // The dictionary serves as a set: its values are unused, and the keys end up as the
            // unique keywords, e.g. ["a", "A", "a"] gives two keys, "a" and "A".
            Dictionary<string, long> dict = new Dictionary<string, long>();
            foreach (var keyword in keywords)
            {
                if (!dict.ContainsKey(keyword))//区分大小写
                {
                    dict.Add(keyword, 0);
                }
            }

            return dict.Keys.ToArray();
        }

        #region Use Linq to filter predicate
        private System.Linq.Expressions.Expression<Func<SEMLocalKeywordBase, bool>> GetFilter()
        {
            // Starts from an always-true predicate, so an empty query keeps every keyword and a
            // non-empty one adds a single Contains test.
            var predicate = PredicateExtensions.True<SEMLocalKeywordBase>();
            // The query text is read once, when the filter is built, so later typing does not
            // change a filter already in use.
            string queryStr = this.ktTopToolCtrl.SearchControl.QueryText;

            if (!string.IsNullOrEmpty(queryStr))
            {
                // string.Contains is ordinal and case-sensitive, so the query "shoe" keeps
                // "running shoes" but drops "Shoes".
                predicate = predicate.And(k => (k as KTLocalKeyword).Keyword.Contains(queryStr));
            }

            return predicate;
        }
        #endregion

        #region 左侧词树结构类状态操作

        private void OnNodeValueChanged(SEMCategoryBase category)
        {
            // Edits to a node's value reload the grid, link bar and KR tool exactly as a new
            // selection does.
            OnSEMCategoryTreeNodeChanged(category);
        }

        private void SetNavLink(SEMCategoryBase category)
        {
            // A first-level category shows its own name, a second-level one shows "Parent > Name"
            // (for example "Shoes > Running"), and a second-level category without a parent, or
            // any other object type, shows an empty link.
            string linkStr = string.Empty;

            if(category.ObjectType == SEMObjectType.Category)
            {
                linkStr = category.Name;
            }

            else if(category.ObjectType == SEMObjectType.SecondCategory)
            {
                if(category.Parent == null)
                {
                    linkStr = string.Empty;
                }
                else
                {
                    linkStr = category.Parent.Name + " > " + category.Name;
                }
            }
            
            this.navLinkBar.SetNavigateLink(linkStr);
        }

        /// <summary>
        /// Registered as the import result's refresh hook, which may run off the UI thread; the
        /// tree refresh is marshalled to the UI thread when needed.
        /// </summary>
        private void RefreshUI(SEMCategoryBase category)
        {
            Action action = new Action(() =>
            {
                this.categoryLibNav.CategoryTree.RefreshCategory(category);
            });

            if (this.InvokeRequired)
            {
                base.Invoke(action);
                return;
            }
            action();
        }

        bool AllowSync()
        {
            string title;
            // Sync is allowed only when ServerSycnUtils permits a download; the title it returns
            // is not used, and a refusal shows an information message and returns false.
            if (!ServerSycnUtils.AllowableSync(SyncStatus.Download, out title))
            {
                SageMessageBox.Show(GarveRel.Search.AdManagement.SR.KT_Account_Online_Operation_Info, GarveRel.Search.AdManagement.SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        private void ClearCategoryStatus()
        {
            ALLKTCategory allCategories = KTObjectManagementManager.Manager.GetCategoriesForCurrentUser();
            foreach (var item in allCategories.Children)
            {
                SEMCategoryBase firstLevel = item as SEMCategoryBase;
                firstLevel.Status = CategoryStatus.Unknown;
                foreach (var secondItem in firstLevel.Children)
                {
                    SEMCategoryBase secondLevel = secondItem as SEMCategoryBase;
                    secondLevel.Status = CategoryStatus.Unknown;
                }
            }
        }
        
        private void OnEnableStructureExport(bool enable)
        {
            // The category tree decides when export by category is available and toggles the
            // button through this callback.
            exportByCategoryBtn.Enabled = enable;
        }
        #endregion

        private void OnKTPasswordErrorHandler(PhoenixUser user)
        {
            // Drops the user's cached password confirmation and records the user's ID in
            // SEMOnlineManager.InvalidatePassword.
            AccountConfirmManagement.RemoveConfirmCacheItme(user.ID);
            GarveRel.SEMObjectManagement.SEMOnlineManager.InvalidatePassword.Add(user.ID);
        }

        protected override void Dispose(bool disposing)
        {
            // components holds only container-owned components; child controls are disposed
            // through the base Form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Most sizes, positions and texts come from the form's resources through ApplyResources;
        /// FixedPanel.Panel2 keeps the KR tool pane's width fixed when the form resizes, and the
        /// count label, caption, divider and buttons sit in panelForExport.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KTKeywordLib));
            this.splitContainerKTMain = new System.Windows.Forms.SplitContainer();
            this.panelKTKeyword = new System.Windows.Forms.Panel();
            this.panelNavTextShow = new System.Windows.Forms.Panel();
            this.panelKTCategory = new System.Windows.Forms.Panel();
            this.panelKTTop = new System.Windows.Forms.Panel();
            this.panelForExport = new System.Windows.Forms.Panel();
            this.selectedKeywordsCountLabel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.selectedKeywordsLable = new System.Windows.Forms.Label();
            this.closeBtn = new SageButton();
            this.exportByKeywordBtn = new SageButton();
            this.exportByCategoryBtn = new SageButton();
            this.splitContainerKTMain.Panel1.SuspendLayout();
            this.splitContainerKTMain.SuspendLayout();
            this.panelForExport.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerKTMain
            // 
            resources.ApplyResources(this.splitContainerKTMain, "splitContainerKTMain");
            this.splitContainerKTMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerKTMain.Name = "splitContainerKTMain";
            // 
            // splitContainerKTMain.Panel1
            // 
            this.splitContainerKTMain.Panel1.Controls.Add(this.panelKTKeyword);
            this.splitContainerKTMain.Panel1.Controls.Add(this.panelNavTextShow);
            this.splitContainerKTMain.Panel1.Controls.Add(this.panelKTCategory);
            this.splitContainerKTMain.Panel1.Controls.Add(this.panelKTTop);
            // 
            // panelKTKeyword
            // 
            resources.ApplyResources(this.panelKTKeyword, "panelKTKeyword");
            this.panelKTKeyword.Name = "panelKTKeyword";
            // 
            // panelNavTextShow
            // 
            resources.ApplyResources(this.panelNavTextShow, "panelNavTextShow");
            this.panelNavTextShow.Name = "panelNavTextShow";
            // 
            // panelKTCategory
            // 
            resources.ApplyResources(this.panelKTCategory, "panelKTCategory");
            this.panelKTCategory.Name = "panelKTCategory";
            // 
            // panelKTTop
            // 
            resources.ApplyResources(this.panelKTTop, "panelKTTop");
            this.panelKTTop.Name = "panelKTTop";
            this.panelKTTop.TabStop = true;
            // 
            // panelForExport
            // 
            this.panelForExport.Controls.Add(this.selectedKeywordsCountLabel);
            this.panelForExport.Controls.Add(this.panel1);
            this.panelForExport.Controls.Add(this.selectedKeywordsLable);
            this.panelForExport.Controls.Add(this.closeBtn);
            this.panelForExport.Controls.Add(this.exportByKeywordBtn);
            this.panelForExport.Controls.Add(this.exportByCategoryBtn);
            resources.ApplyResources(this.panelForExport, "panelForExport");
            this.panelForExport.Name = "panelForExport";
            // 
            // selectedKeywordsCountLabel
            // 
            resources.ApplyResources(this.selectedKeywordsCountLabel, "selectedKeywordsCountLabel");
            this.selectedKeywordsCountLabel.Name = "selectedKeywordsCountLabel";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(187, 187, 187);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // selectedKeywordsLable
            // 
            resources.ApplyResources(this.selectedKeywordsLable, "selectedKeywordsLable");
            this.selectedKeywordsLable.Name = "selectedKeywordsLable";
            // 
            // closeBtn
            // 
            this.closeBtn.DescriptionFont = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            resources.ApplyResources(this.closeBtn, "closeBtn");
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.TextFont = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.closeBtn.UseVisualStyleBackColor = true;
            this.closeBtn.Click += new System.EventHandler(this.closeBtn_Click);
            // 
            // exportByKeywordBtn
            // 
            this.exportByKeywordBtn.DescriptionFont = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            resources.ApplyResources(this.exportByKeywordBtn, "exportByKeywordBtn");
            this.exportByKeywordBtn.Name = "exportByKeywordBtn";
            this.exportByKeywordBtn.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.exportByKeywordBtn.UseVisualStyleBackColor = true;
            this.exportByKeywordBtn.Click += new System.EventHandler(this.exportByKeywordBtn_Click);
            // 
            // exportByCategoryBtn
            // 
            this.exportByCategoryBtn.DescriptionFont = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            resources.ApplyResources(this.exportByCategoryBtn, "exportByCategoryBtn");
            this.exportByCategoryBtn.Name = "exportByCategoryBtn";
            this.exportByCategoryBtn.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.exportByCategoryBtn.UseVisualStyleBackColor = true;
            this.exportByCategoryBtn.Click += new System.EventHandler(this.exportByCategoryBtn_Click);
            // 
            // KTKeywordLib
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.splitContainerKTMain);
            this.Controls.Add(this.panelForExport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KTKeywordLib";
            this.ShowInTaskbar = false;
            this.splitContainerKTMain.Panel1.ResumeLayout(false);
            this.splitContainerKTMain.ResumeLayout(false);
            this.panelForExport.ResumeLayout(false);
            this.panelForExport.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

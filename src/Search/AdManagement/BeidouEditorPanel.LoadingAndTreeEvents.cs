/*
 * Builds the Beidou editor panel, loads its accounts and keeps the object tree, the navigation and
 * filter bar and the editor pane in step. BeidouInitPanel creates the tree panel, the top filter
 * bar, the editor pane and a hidden parent creator, places them in the split layout and subscribes
 * the handlers that follow. Beidou_LoadUserList fetches users, reloads the trees and picks the
 * account to select, falling back to the open-account dialog. Tree, filter, tab and account events
 * all write into the shared sourceObject and drive editorPane. The ignoreEvent flag makes filter
 * changes raised during those updates store the filter without refreshing the editor again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Search.AdManagement.Controls;
using GarveRel.Search.AdManagement.Controls.Beidou;
using GarveRel.Search.AdManagement.Controls.ObjectTree;
using GarveRel.Search.AdManagement.Filter;
using GarveRel.Beidou;
using GarveRel.Beidou.Manager;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjectManagement;
using GarveRel.Search.AdManagement.Performance;
using GarveRel.Search.AdManagement.Properties;
using GarveRel.Search.AdManagement.Startup;
using GarveRel.Search.AdManagement.Filter.Beidou;
using GarveRel.Search.Presentation;
using GarveRel.Shared;
using GarveRel.Shared.ConfigManage;
using GarveRel.Shared.CultureChanger;
using static GarveRel.Shared.TaskRunner;
using GarveRel.Shared.TraceManage;
using GarveRel.PluginManagement;
using GarveRel.AutoUpdate;
using System.Collections;
using GarveRel.OptionConfig;
using System.Threading;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Beidou.Design;
using GarveRel.PhoenixManagementObjects;
using GarveRel.DataAccess;

namespace GarveRel.Search.AdManagement
{
    public partial class BeidouEditorPanel : MainEditorPanel
    {
        /// <summary>
        /// Every image comes from the shared SEMObjectDesignUtils.DicContextMenuImages lookup keyed
        /// by ContextMenuImage. Margins are applied last through SetMenuMargin.
        /// </summary>
        private void Beidou_InitMenuImage()
        {
            toolStripMenuItemOpenAccount.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AccountOpen];
            toolStripMenuItemExit.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ExitProgram];

            toolStripMenuItemCopy.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Copy];
            toolStripMenuItemPaste.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Paste];
            toolStripMenuItemDelete.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Delete];
            toolStripMenuItemAdvanceEdit.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AdvanceEdit];
            toolStripMenuItemAppendText.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AppendText];
            toolStripMenuItemReplaceText.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ReplaceText];
            toolStripMenuItemAdvancedUrl.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AdvanceUrl];

            toolStripMenuItemDownload.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.DownLoad];
            toolStripMenuItemUpload.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.UpLoad];
            toolStripMenuItemShowProgress.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Progress];

            toolStripMenuItemAdvancedSearch.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AdvanceFind];
            toolStripMenuItemSetting.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Set];

            toolStripMenuItemFeedback.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Feedback];

            toolStripButtonSwitch.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AllianceSwitchToEditor];
            // With scaling off, the switch button shows its image at the image's own size instead
            // of scaling it to the strip's item size.
            toolStripButtonSwitch.ImageScaling = ToolStripItemImageScaling.None;

            SetMenuMargin();
        }

        /// <summary>
        /// The theme and singleton service are read from the presentation container before the
        /// panel is built. InitMenuRelate reaches this method, so the whole layout is created
        /// there.
        /// </summary>
        private void Beidou_InitializeMember()
        {
            theme = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme;
            singletonService = PresentationServiceContainer.GetService<SingletonService>();
            BeidouInitPanel();
        }

        private void BeidouInitPanel()
        {
            // sourceObject is the QuickEditorSourceObject.Instance object that the handlers below
            // also reach through Instance, so CurrentParent set through either name is the same
            // value.
            sourceObject = QuickEditorSourceObject.Instance;

            beidouTreePanel = new BeidouTreePanel(false);
            beidouTreePanel.Dock = DockStyle.Fill;
            navigateSearchFilterPanel = new NavigateSearchFilterPanel();
            navigateSearchFilterPanel.Dock = DockStyle.Top;
            navigateSearchFilterPanel.Margin = new Padding(0);
            navigateSearchFilterPanel.Padding = new Padding(0);
            // The bar has a fixed 31-pixel height with no margin or padding, so it sits flush
            // above the editor pane.
            navigateSearchFilterPanel.Height = 31;
            navigateSearchFilterPanel.NavigateLinkClicked += Beidou_NavigateSearchFilterPanel_NavigateLinkClicked;

            editorPane = new SEMObjectEditorPane(sourceObject);
            editorPane.Dock = DockStyle.Fill;

            parentCreater = ParentCreator.Instance;
            // The parent creator starts hidden and stays in Panel2 until something else shows it.
            parentCreater.Visible = false;

            InitReportControl();

            splitMainLayout.Panel1.Controls.Add(beidouTreePanel);

            splitMainLayout.Panel2.Controls.Add(_editorViewReportButton);
            splitMainLayout.Panel2.Controls.Add(lblHideReport);
            splitMainLayout.Panel2.Controls.Add(lblReportSeparator2);
            splitMainLayout.Panel2.Controls.Add(lblExportReport);
            splitMainLayout.Panel2.Controls.Add(lblReportSeparator);
            // Order matters here. WinForms docks controls from the last added backwards, so the
            // top-docked filter bar added after the Fill editor pane takes its strip first, and
            // the pane fills what remains.
            splitMainLayout.Panel2.Controls.Add(editorPane);
            splitMainLayout.Panel2.Controls.Add(navigateSearchFilterPanel);
            splitMainLayout.Panel2.Controls.Add(parentCreater);

            splitMainLayout.MouseDown += splitMainLayout_MouseDown;
            splitMainLayout.SplitterMoved += SCMainLayout_SplitterMoved;
            // These tree events feed the handlers in this panel. NodeMoved goes to
            // Beidou_AdObjTree_NodeMoved.
            beidouTreePanel.AdObjTree.SEMObjectTreeNodeChanged += AdObjTree_SEMObjectTreeNodeChanged;
            beidouTreePanel.AdObjTree.NodeDoubleClicked += AdObjTree_NodeDoubleClicked;
            beidouTreePanel.AdObjTree.NodeClicked += AdObjTree_NodeClicked;
            beidouTreePanel.AdObjTree.NodeMoved += Beidou_AdObjTree_NodeMoved;
            beidouTreePanel.AdObjTree.NodeValueChanged += AdObjTree_NodeValueChanged;
            beidouTreePanel.CheckUploadDownload = CheckDownloadUpload;

            navigateSearchFilterPanel.FilterItemChanged += searchPane_FilterItemChanged;
            editorPane.SelectedTabPageChanged += beidou_editorPane_SelectedTabPageChanged;
            // changeTab is static on BeidouMultiSubTabPage and is set only while null. The first
            // panel instance to get here keeps its sub-tab handler, and later instances leave it
            // in place.
            if (BeidouMultiSubTabPage.changeTab == null)
            {
                BeidouMultiSubTabPage.changeTab = beidou_subEditorPane_SelectedTabPageChanged;
            }

            //账号管理中验证账号成功后，点击账号列表时执行此方法刷新账户节点
            LoginManager.Manager.InitAccountList = beidouTreePanel.InitAccountList;

        }

        /// <summary>
        /// 初始化账号列表
        /// </summary>
        private void Beidou_LoadUserList(bool isSwitch)
        { 
            //加载时选中功能
            var fileConfig = ConfigService.GetConfigService<IFileConfig>();
            // The saved account section is read up front but is used only when neither a Phoenix
            // nor a Beidou account is current.
            var currentUserSetting = fileConfig.GetUserConfig<CurrentAccountSection>();
            // This starts as an empty list. If the background query throws before assigning, the
            // count check below sees zero users.
            IEnumerable<SEMObjectBase> enumUsers = new List<SEMObjectBase>();
            // While the loading screen is still running, users are fetched directly on the calling
            // thread. Otherwise the fetch runs through TaskRunner with a status message and
            // progress.
            if (LoadingManager.Manager.IsLoading)
            {
                enumUsers = SEMObjectManagementManager.Manager.GetAllUsers(SearchEngineType.Beidou);
            }
            else
            {
                AutoResetEvent autoEventLoadUsers = new AutoResetEvent(false);
                TaskRunner.TaskRunnerInstance.RunAction(delegate
                {
                    try
                    {
                    TaskRunner.TaskRunnerInstance.ReportMessage(null, SR.InitAccountList);

                    TaskRunner.TaskRunnerInstance.BeginAllProgressTasks();
                    // A 0.1-weight progress task is added and closed at once, so the indicator
                    // shows a first step before the user query.
                    TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.1)); // 10%

                    enumUsers = SEMObjectManagementManager.Manager.GetAllUsers(SearchEngineType.Beidou);

                    TaskRunner.TaskRunnerInstance.EndAllProgressTasks();
                    }
                    finally
                    {
                        autoEventLoadUsers.Set();
                    }
                }, false, true, true);
                // Blocks the calling thread until the background action sets the event, so
                // enumUsers is filled before the tree reloads. The event is set even if the
                // delegate throws, so this wait always returns.
                autoEventLoadUsers.WaitOne();
            }

            // The trees are reloaded whether or not any users were found.
            beidouTreePanel.ReloadTrees();

            //在此需要注意，当有一个账户时，默认选中此账户，当有多个账户时，需选中上次操作的账户
            //若账户数量为1，则加载此账户，切换账户时再加载新账户
            if ((enumUsers != null && enumUsers.Count() > 0) || isSwitch)
            {
                //选中现有账户中的上次关闭前已经选中账户
                long defaultSelectedBeidouAccountID = -1;
                // The account to preselect is chosen in order: the current Phoenix account, then
                // the current Beidou account, then the saved mapping at index 1.
                if (LoginManager.Manager.CurrentPhoenixAccount != null)
                {
                    //如果用户是从正式账户中切换到备选账号的，则这里表示关闭之前的账户应该是备选账户
                    //PRD：切换账户时，如果切换之前的账户是备选账户，则关闭后，下次应该依然加载备选账户
                    defaultSelectedBeidouAccountID = LoginManager.Manager.CurrentPhoenixAccount.ID;
                }
                else if (LoginManager.Manager.CurrentBeidouAccount != null)
                {
                    defaultSelectedBeidouAccountID = LoginManager.Manager.CurrentBeidouAccount.ID;
                }
                else
                {
                    // Both IDs in that mapping must be set. For example, AccountID 42 with a
                    // UserID gives 42, but AccountID 42 with a null UserID leaves -1 and opens the
                    // account dialog.
                    if (currentUserSetting.AllMappings[1].AccountID != null
                        && currentUserSetting.AllMappings[1].UserID != null)
                    {
                        defaultSelectedBeidouAccountID = currentUserSetting.AllMappings[1].AccountID.Value;
                    }
                }

                //当前账户不存在，打开账户添加界面
                if (defaultSelectedBeidouAccountID == -1)
                {
                    // -1 means no account could be chosen, so the user is sent to add or open an
                    // account instead.
                    PerformDoOpenAccount();
                    return;
                }

                // Only a switch runs PreSwitch. A false result opens the account dialog, and an
                // exception is logged and shown as an error box, with no account selected in
                // either case.
                if (isSwitch)
                {
                    try
                    {
                        //如果PreSwitch失败，则直接弹出登录界面
                        if (!SwitchService.Instance.PreSwitch())
                        {
                            PerformDoOpenAccount();
                            return;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        LogUtil.Error(ex.StackTrace);
                        SageMessageBox.Show("账户添加错误！","错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                // The user that owns the chosen account ID becomes the current user, and its first
                // child becomes the current account.
                var tempUser = SEMObjectManagementManager.Manager.GetUserByAccountId(defaultSelectedBeidouAccountID);

                if (tempUser != null)
                {
                    SEMObjectManagementManager.Manager.CurrentUser = tempUser as SEMUserBase;
                    // FirstOrDefault with an as-cast leaves CurrentAccount null if the user has no
                    // children or the first child is not a SEMAccountBase.
                    SEMObjectManagementManager.Manager.CurrentAccount = tempUser.Children.FirstOrDefault() as SEMAccountBase;

                    // A failed database update is reported only on the initial load, not when
                    // switching accounts.
                    if (ServiceDataManager.IsUpdateDBFailed && !isSwitch)
                    {
                        UpdateDBFail();
                    }
                }
                else
                {
                    //当要打开的是未登录账户时，下次打开时，应弹出登录界面
                    PerformDoOpenAccount();
                    return;
                }
            } 
            else
            {
                // This branch is reached when no users were found and this is not a switch.
                PerformDoOpenAccount();
            }
            
        }
        
        /// <summary>
        /// 执行完OnRunWorkerComplated后再执行此方法
        /// </summary>
        private void PerformDoOpenAccount()
        {
            // While loading is in progress, DoOpenAccount is handed to LoadingManager to run later
            // instead of opening a dialog over the loading screen.
            if (LoadingManager.Manager.IsLoading)
            {
                LoadingManager.Manager.SetOpenAccountAction(DoOpenAccount);
            }
            else
            {
                DoOpenAccount();
            }
        }

        /// <summary>
        /// 执行完OnRunWorkerComplated后再执行此方法
        /// </summary>
        private void UpdateDBFail()
        {
            // This mirrors PerformDoOpenAccount: DBUpdateFail is deferred to LoadingManager during
            // loading and run immediately otherwise.
            if (LoadingManager.Manager.IsLoading)
            {
                LoadingManager.Manager.SetDBUpdateFail(DBUpdateFail);
            }
            else
            {
                DBUpdateFail();
            }
        }

        #region 对象树节点事件

        private void AdObjTree_SEMObjectTreeNodeChanged(SEMObjectBase semObject)
        {
            OnSEMObjectTreeNodeChanged(semObject);
            // The navigate link is updated even when OnSEMObjectTreeNodeChanged returns early for
            // other view modes.
            navigateSearchFilterPanel.SetNavigateLink(semObject);
        }

        private void OnSEMObjectTreeNodeChanged(SEMObjectBase semObject)
        {
            // Only the MUMTView and Phraseology view modes react to tree selection. Every other
            // mode ignores it.
            if (QuickEditorSourceObject.Instance.CurrentViewMode != SEMViewMode.MUMTView
                && QuickEditorSourceObject.Instance.CurrentViewMode != SEMViewMode.Phraseology)
            {
                return;
            }

            // If called off the UI thread, the method re-runs itself through Invoke, which blocks
            // until the UI thread has finished.
            if (this.InvokeRequired)
            {
                MethodInvoker rerunOnUiThread = delegate()
                {
                    OnSEMObjectTreeNodeChanged(semObject);
                };
                this.Invoke(rerunOnUiThread);
                return;
            }

            // CurrentParent is set before the performance-mode check because that check reads it.
            sourceObject.CurrentParent = semObject;
            if (editorPane.CurrentPage != null)
            {
                BeidouSourceObject.Instance.CheckPerfModeChanged(sourceObject.CurrentParent, editorPane.CurrentPage.PageDetailType);
            }

            // The whole block is skipped if ignoreEvent is already set, including the enable and
            // tab-status updates. Filter events raised inside it only store the filter.
            if (!ignoreEvent)
            {
                ignoreEvent = true;
                if (navigateSearchFilterPanel.IsDuplicateKeywordMenuItem)
                {
                    navigateSearchFilterPanel.SetCurrentAllItem();
                }
                editorPane.SetParent();
                ignoreEvent = false;
                // The filter bar is disabled while the source object reports a locked parent.
                navigateSearchFilterPanel.Enabled = !sourceObject.LockedParent;
                editorPane.SetTabControlStatus();
                // A null selection also clears the editor's current ad page.
                if (semObject == null)
                    editorPane.ClearCurrentAdPagePage();
            }
        }

        private void AdObjTree_NodeDoubleClicked(object sender, MouseEventArgs e)
        {
            // With no current parent there is nothing to open, so the placeholder check in the
            // default branch is not reached either.
            if (QuickEditorSourceObject.Instance.CurrentParent == null)
            {
                return;
            }

            switch (QuickEditorSourceObject.Instance.CurrentParent.ObjectType)
            {
                case SEMObjectType.AdGroup:
                    editorPane.SwitchCurrentPage(SEMObjectType.AdGroup);
                    break;
                case SEMObjectType.BeidouKeyword:
                    editorPane.SwitchCurrentPage(SEMObjectType.BeidouKeyword);
                    break;
                case SEMObjectType.Campaign:
                    // In Phraseology mode a double-clicked campaign opens the ad group page
                    // instead of the campaign page.
                    if (QuickEditorSourceObject.Instance.CurrentViewMode != SEMViewMode.Phraseology)
                    {
                        editorPane.SwitchCurrentPage(SEMObjectType.Campaign);
                    }
                    else
                    {
                        editorPane.SwitchCurrentPage(SEMObjectType.AdGroup);
                    }
                    break;
                default:
                    var treeView = sender as TreeView;
                    if (treeView == null || treeView.Nodes.Count <= 0)
                    {
                        return;
                    }
                    var firstNode = treeView.Nodes[0];
                    // When the tree's first node is the no-account placeholder, double-clicking it
                    // acts like the Open Account menu item.
                    if (firstNode.Text.Equals(SR.AccountView_NoAccount))
                    {
                        this.toolStripMenuItemOpenAccount.PerformClick();
                    }
                    break;
            }

            // After any page switch, the filter bar is synced to the page's type. The performance
            // detail type is updated only outside Phraseology mode.
            navigateSearchFilterPanel.SetCurrentObjectType(editorPane.CurrentPage.PageType, editorPane.CurrentPage.PageDetailType);
            if (QuickEditorSourceObject.Instance.CurrentViewMode != SEMViewMode.Phraseology)
            {
                PerformanceManagement.Instance.CurrentSEMObjectDetailType = editorPane.CurrentPage.PageDetailType;
            }

            // The node-changed logic then re-runs for the current parent so the newly shown page
            // gets the parent and filter state.
            OnSEMObjectTreeNodeChanged(QuickEditorSourceObject.Instance.CurrentParent);
        }

        /// <summary>
        /// 目标账户节点移动后触发复制操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AdObjTree_NodeMoved(object sender, DragArgs e)
        {
            // Dropping a node onto its own current parent does nothing.
            if (e.FromObject.Parent == e.ToObject)
            {
                return;
            }
            // The move runs as a TaskRunner action off the UI thread, which is why the parent
            // exchange below is marshalled back with Invoke.
            System.Action exchangAct = () =>
                {
                  
                    // The worker thread takes the application's culture, so the SR progress text
                    // it reports uses the same language as the UI.
                    Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = GarveRel.Shared.CultureChanger.CultureChanger.CurrentCultureInfo;
                    sourceObject.CurrentParent = e.ToObject;
                    // Both the child type and the page type passed to the exchange are the moved
                    // object's own type.
                    SEMObjectType targetChildrenType = e.FromObject.ObjectType;
                    SEMObjectType targetPageType = e.FromObject.ObjectType;
                    bool exchange = false;

                    // Beidou_ExchangParent runs on the UI thread. Invoke blocks until it returns,
                    // so exchange is set before the check below.
                    Action action = () =>
                    {
                        exchange = Beidou_ExchangParent(targetChildrenType, targetPageType);
                    };
                    this.Invoke(action);
                    // Only a successful exchange copies the moved object from its old parent to
                    // the target and then marks the source object Modified. Progress is reported
                    // at 40, 70 and 100 of 100.
                    if (exchange)
                    {
                        TaskRunner.TaskRunnerInstance.ReportMessage(this, SR.TaskRunner_MoveingObjects);
                        TaskRunner.TaskRunnerInstance.ReportProgress(this, 40, 100);

                        SEMObjectManagementManager.Manager.CopyObjects(e.ToObject, e.FromObject.Parent, e.FromObject.ObjectDetailType,
                            new SEMObjectBase[] { e.FromObject }, false);
                        TaskRunner.TaskRunnerInstance.ReportProgress(this, 70, 100);
                        SEMObjectManagementManager.Manager.UpdateObject(e.FromObject, "LocalStatus", SEMObjectStatus.Modified);

                        TaskRunner.TaskRunnerInstance.ReportProgress(this, 100, 100);
                    }
                    
                };
            TaskRunner.TaskRunnerInstance.RunAction(exchangAct, false, true, true);
        }

        #endregion 对象树节点事件

        private void SCMainLayout_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Nothing is clamped or saved while the left panel is hidden.
            if (!splitMainLayout.IsHideLeftPanel)
            {
                if (0 > splitMainLayout.SplitterDistance)
                {
                    splitMainLayout.SplitterDistance = 0;
                }

                // The splitter is held between 0 and 210. For example, a drag to 300 is reset to
                // 210, and 210 is what gets saved.
                if (210 < splitMainLayout.SplitterDistance)
                {
                    splitMainLayout.SplitterDistance = 210;
                }

                // One value is stored both as the panel's favorite distance and in the quick
                // editor form settings.
                CustomerSettingHelper.QuickEditorSettings.QuickEditorForm.SplitDistance = splitMainLayout.FavoriteDistance = splitMainLayout.SplitterDistance;
            }
        }

        private void AdObjTree_NodeClicked(object sender, MouseEventArgs e)
        {
            var treeView = sender as TreeView;
            // This is the same placeholder check as the double-click default branch: a single
            // click on the no-account node opens the account dialog.
            if (treeView == null || treeView.Nodes.Count <= 0)
            {
                return;
            }
            var firstNode = treeView.Nodes[0];
            if (firstNode.Text.Equals(SR.AccountView_NoAccount))
            {
                this.toolStripMenuItemOpenAccount.PerformClick();
            }
        }

        /// <summary>
        /// 左侧展示面板显示/隐藏事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void splitMainLayout_MouseDown(object sender, MouseEventArgs e)
        {
            // The split container's mouse-down is passed to this panel's own OnMouseDown, and then
            // the left panel's hidden state is saved to the settings.
            base.OnMouseDown(e);
            CustomerSettingHelper.QuickEditorSettings.QuickEditorForm.IsHideLeftPanel = splitMainLayout.IsHideLeftPanel;
        }

        /// <summary>
        /// 对象树名称修改事件
        /// </summary>
        /// <param name="semObjs"></param>
        private void AdObjTree_NodeValueChanged(IEnumerable<SEMObjectBase> semObjs)
        {
            // A null or empty rename list changes nothing. Otherwise each renamed object's
            // navigate link is refreshed.
            if (semObjs != null && semObjs.Count() > 0)
            {
                //重置时间导航栏的下拉列表
                foreach (SEMObjectBase renamedObject in semObjs)
                {
                    navigateSearchFilterPanel.RefreshNavigateLink(renamedObject);
                }
            }
        }

        /// <summary>
        /// 当过滤条件发生变化时发生事件
        /// </summary>
        /// <param name="filter"></param>
        private void searchPane_FilterItemChanged(FilterExpression filter)
        {
            // filter maybe null, if using the filter of BeginDateTime and EndDateTme
            sourceObject.Filter = filter;

            // When another handler has set ignoreEvent, the filter is only stored, and the editor
            // is not refreshed a second time.
            if (!ignoreEvent)
            {
                ignoreEvent = true;
                editorPane.SetFilter();
                ignoreEvent = false;
            }
        }

        #region

        /// <summary>
        /// Tab changes are ignored until a parent is selected.
        /// </summary>
        private void beidou_editorPane_SelectedTabPageChanged(SEMObjectType pageObjectType, SEMObjectDetailType pageDetailType)
        {
            if (sourceObject.CurrentParent != null)
            {
                // The flag stops the filter events raised by resetting the quick search and object
                // type from triggering editorPane.SetFilter.
                ignoreEvent = true;
                navigateSearchFilterPanel.ResetQuickSearchText();
                navigateSearchFilterPanel.SetCurrentObjectType(pageObjectType, pageDetailType);
                ignoreEvent = false;

                BeidouSourceObject.Instance.CheckPerfModeChanged(sourceObject.CurrentParent, editorPane.CurrentPage.PageDetailType);
                // The new page is activated after its performance mode has been checked against
                // the current parent.
                editorPane.CurrentPage.ActiveControl();

                SEMObjectDetailType type = editorPane.CurrentPage.PageDetailType;
                // The view-report control is hidden for BeidouAd and Beidou_Controls pages and
                // shown for all other page types.
                SetViewReportVisible(type != SEMObjectDetailType.BeidouAd
                                     && type != SEMObjectDetailType.BeidouAd
                                     && type != SEMObjectDetailType.Beidou_Controls);


            }
        }

        /// <summary>
        /// This is the sub-tab version of the handler above. Its performance check uses the grid
        /// view's own parent and detail type and is skipped when the page has no grid view.
        /// </summary>
        private void beidou_subEditorPane_SelectedTabPageChanged(SEMObjectType pageObjectType, SEMObjectDetailType pageDetailType)
        {
            if (sourceObject.CurrentParent != null)
            {
                ignoreEvent = true;
                navigateSearchFilterPanel.SetCurrentObjectType(pageObjectType, pageDetailType);
                navigateSearchFilterPanel.ResetQuickSearchText();
                ignoreEvent = false;

                if (editorPane.CurrentPage.PageGridView != null)
                {
                    BeidouSourceObject.Instance.CheckPerfModeChanged(editorPane.CurrentPage.PageGridView.SEMObjectParent, editorPane.CurrentPage.PageGridView.ObjectDetailType);
                }
                editorPane.CurrentPage.ActiveControl();

                SEMObjectDetailType type = editorPane.CurrentPage.PageDetailType;
                SetViewReportVisible(type != SEMObjectDetailType.BeidouAd
                                     && type != SEMObjectDetailType.BeidouAd
                                     && type != SEMObjectDetailType.Beidou_Controls);
            }
        }

        #endregion

        private void Beidou_Manager_CurrentAccountChanged(object sender, CurrentAccountEventArg e)
        {
            // The flag keeps the filter reset below from triggering editorPane.SetFilter. The
            // reason for the reset is given in the comment that follows.
            ignoreEvent = true;
            //此处取消筛选条件设置，原因是保留筛选条件，会发生错误，筛选条件的设置需要读取账户设置，
            //账户对象刚刚初始化，还没有获取账户设置，则所有的兼容都不会成功。因此无敌保留兼容条件，
            //但设置为当前账户时统一重置。
            navigateSearchFilterPanel.SetCurrentAllItem();
            ignoreEvent = false;

            //登录账户后重新加载账户目录树
            beidouTreePanel.AdObjTree.LoadRootNode(true);
            // The tree's root nodes are rebuilt for the new account before a node is selected.
            beidouTreePanel.AdObjTree.SelectedTree();

            //图片预览下的复制时兼容
            GarveRel.Beidou.Design.EditTool.CopyTool.CopyManager.Manager.IsCopy = false;

            // The navigate link is pointed at the new account, and the Beidou filter services are
            // cleared next.
            navigateSearchFilterPanel.SetNavigateLink(e.Account);

            //清空筛选条件
            BeidouFilterServiceContainer.Clear();

            // The panel's CurrentAccountChanged delegate is invoked with no arguments, and only
            // when something is subscribed.
            if (CurrentAccountChanged != null)
            {
                CurrentAccountChanged();
            }

            // This delegate was set in BeidouInitPanel to the tree panel's InitAccountList, unless
            // it has been replaced since.
            if (GarveRel.SEMObjectManagement.LoginManager.Manager.InitAccountList != null)
            {
                GarveRel.SEMObjectManagement.LoginManager.Manager.InitAccountList();
            }

            var trace = TraceUtils.GetInstance();
            // The trace's account ID is set to the current account's ID, or to 0 when there is
            // none.
            trace.TraceCommand(2105);
            if (SEMObjectManagementManager.Manager.CurrentAccount != null)
            {
                trace.AccountId = SEMObjectManagementManager.Manager.CurrentAccount.AccountId;
            }
            else
            {
                trace.AccountId = 0;
            }
            
            //账户切换时重置查看报告
            BeidouPerformanceUtils.ResetViewReport();
        }

        /// <summary>
        /// 重新获取数据并刷新界面
        /// </summary>
        public override void ReloadData()
        {
            // The base reload runs first. Then the tree is rebuilt and the same parent is selected
            // again.
            base.ReloadData();

            beidouTreePanel.AdObjTree.LoadRootNode(true);
            beidouTreePanel.AdObjTree.SelectTreeNode(sourceObject.CurrentParent);
        }

        /// <summary>
        /// 是否可释放
        /// </summary>
        /// <returns></returns>
        public override bool CanDispose()
        {
            // This panel always reports that it can be disposed.
            return true;
        }

        /// <summary>
        /// 初始化用户列表
        /// </summary>
        public override void InitUserList()
        {
            // false takes the initial-load path: PreSwitch is skipped, and a database update
            // failure may be reported.
            Beidou_LoadUserList(false);
        }

        /// <summary>
        ///选中账户
        /// </summary>
        public override void LoadUserData()
        { 
            // true takes the switch path: PreSwitch must succeed, and database failures are not
            // reported.
            Beidou_LoadUserList(true);
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        protected override void InitControl()
        {
            // The menu items are loaded before the debug model is set up.
            Beidou_LoadMenuItem();
            InitDebugModel();
        }

        /// <summary>
        /// 初始菜单图标
        /// </summary>
        protected override void InitMenuImage()
        {
            Beidou_InitMenuImage();
        }

        /// <summary>
        /// 设置菜单图标显示位置
        /// </summary>
        protected override void SetMenuMargin()
        {
            // The download and upload buttons get a 15-pixel left gap and 4 pixels above and
            // below. The top-level menus get an 8-pixel left gap.
            ToolStripButton[] arrButtons = new ToolStripButton[] {toolStripButtonBeidouDownload,
                                                                 toolStripButtonBeidouUpload};
            foreach (ToolStripButton button in arrButtons)
            {
                button.Margin = new Padding(15, 4, 0, 4);
            }

            ToolStripMenuItem[] arrItems = new ToolStripMenuItem[] {
                ToolStripMenuItemFile,
                ToolStripMenuItemEdit,
                ToolStripMenuItemDownLoadUpload,
                ToolStripMenuItemOperation,
                ToolStripMenuItemTool,
                ToolStripMenuItemHelp
            };
            foreach (ToolStripMenuItem item in arrItems)
            {
                item.Margin = new Padding(8, 0, 0, 0);
            }

        }

        protected override void InitMenuRelate()
        {
            // Creating the members also builds the whole panel layout and wires its events before
            // the switch button text is set.
            Beidou_InitializeMember();
            toolStripButtonSwitch.Text = "切换至搜索推广 >";
        }

        protected override void BindMenuEvent()
        {
            // Only the Open Account and Exit menu items are bound here.
            toolStripMenuItemOpenAccount.Click += OpenAccount;
            toolStripMenuItemExit.Click += ExitApp;
        }
    }
}

/*
 * Builds the Beidou editor panel and keeps the account tree, the middle navigation strip and the
 * editor pane in step. Beidou_InitializeMember resolves the theme and singleton services and then
 * calls BeidouInitPanel, which creates the tree, middle panel, editor pane and report controls and
 * wires their events and delegates. Beidou_LoadUserList reads the Beidou users, picks an account
 * id, and either sets the current user and account or sends control to the open-account or
 * database-failure flows. While LoadingManager reports an initial load, those flows are handed to
 * it to run later. A tree selection becomes sourceObject.CurrentParent and then drives the editor
 * pane's refresh, always on the UI thread.
 */
using GarveRel.Beidou.Manager;
using GarveRel.Search.AdManagement.Beidou;
using GarveRel.Search.AdManagement.Controls;
using GarveRel.Search.AdManagement.Controls.Beidou;
using GarveRel.Search.AdManagement.Controls.ObjectTree;
using GarveRel.Search.AdManagement.Filter;
using GarveRel.Search.AdManagement.Filter.Beidou;
using GarveRel.Search.AdManagement.Performance;
using GarveRel.Search.AdManagement.Properties;
using GarveRel.Search.AdManagement.Startup;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using GarveRel.Shared.ConfigManage;
using GarveRel.Shared.MenuManage;
using static GarveRel.Shared.TaskRunner;
using GarveRel.Shared.TraceControl;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Drawing2D;

using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement
{
    public partial class BeidouEditorPanel2 : BeidouMaterialPanelBase
    {
        #region 成员变量
        /// <summary>
        /// Each tool strip item is built with a trace name in the form
        /// "QuickEditor.Beidou-&gt;fieldName", so actions on it can be told apart by that name.
        /// </summary>
        TraceToolStripButton toolStripButtonBeidouUpload = new TraceToolStripButton("QuickEditor.Beidou->toolStripButtonBeidouUpload");
        TraceToolStripButton toolStripButtonBeidouDownload = new TraceToolStripButton("QuickEditor.Beidou->toolStripButtonBeidouDownload");
        
        TraceToolStripMenuItem toolStripMenuItemBeidouCampaign = new TraceToolStripMenuItem("QuickEditor.Beidou->toolStripMenuItemBeidouCampaign");//推广计划
        TraceToolStripMenuItem toolStripMenuItemBeidouAdgroup = new TraceToolStripMenuItem("QuickEditor.Beidou->toolStripMenuItemBeidouAdgroup");
        TraceToolStripMenuItem toolStripMenuItemBeidouImageCreative = new TraceToolStripMenuItem("QuickEditor.Beidou->toolStripMenuItemBeidouImageCreative");
        TraceToolStripMenuItem toolStripMenuItemBeidouWordCreative = new TraceToolStripMenuItem("QuickEditor.Beidou->toolStripMenuItemBeidouWordCreative");
        TraceToolStripMenuItem toolStripMenuItemBeidouQTWord = new TraceToolStripMenuItem("QuickEditor.Beidou->toolStripMenuItemBeidouQTWord");
        TraceToolStripMenuItem toolStripMenuItemBeidouExcludeSite = new TraceToolStripMenuItem("QuickEditor.Beidou->toolStripMenuItemBeidouExcludeSite");
        TraceToolStripMenuItem toolStripMenuItemBeidouSite = new TraceToolStripMenuItem("QuickEditor.Beidou->toolStripMenuItemBeidouSite");
        //网站推荐
        TraceToolStripMenuItem toolStripMenuItemBeidouGroupMarket = new TraceToolStripMenuItem("QuickEditor.Beidou->toolStripMenuItemBeidouGroupMarket");
        TraceToolStripMenuItem menuItemBeidouAddImageCreative = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouAddImageCreative");
        TraceToolStripMenuItem menuItemBeidouDeleteImageCreative = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouDeleteImageCreative");
        TraceToolStripMenuItem menuItemBeidouRevertImageCreative = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouRevertImageCreative");
        TraceToolStripMenuItem menuItemBeidouBatchImageCreative = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouBatchImageCreative");
        TraceToolStripMenuItem menuItemBeidouAddCampaign = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouAddCampaign");
        TraceToolStripMenuItem menuItemBeidouDeleteCampaign = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouDeleteCampaign");
        TraceToolStripMenuItem menuItemBeidouRevertCampaign = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouRevertCampaign");
        TraceToolStripMenuItem menuItemBeidouAddAdgroup = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouAddAdgroup");
        TraceToolStripMenuItem menuItemBeidouDeleteAdgroup = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouDeleteAdgroup");
        TraceToolStripMenuItem menuItemBeidouRevertAdgroup = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouRevertAdgroup");
        TraceToolStripMenuItem menuItemBeidouBatchAdgroup = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouBatchAdgroup");
        TraceToolStripMenuItem menuItemBeidouAddWordCreative = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouAddWordCreative");
        TraceToolStripMenuItem menuItemBeidouDeleteWordCreative = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouDeleteWordCreative");
        TraceToolStripMenuItem menuItemBeidouRevertWordCreative = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouRevertWordCreative");
        TraceToolStripMenuItem menuItemBeidouBatchWordCreative = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouBatchWordCreative");
        TraceToolStripMenuItem menuItemBeidouAddBeidouQTWord = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouAddBeidouQTWord");
        TraceToolStripMenuItem menuItemBeidouDeleteBeidouQTWord = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouDeleteBeidouQTWord");
        TraceToolStripMenuItem menuItemBeidouRevertBeidouQTWord = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouRevertBeidouQTWord");
        TraceToolStripMenuItem menuItemBeidouBatchBeidouQTWord = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouBatchBeidouQTWord");
        TraceToolStripMenuItem menuItemBeidouAddBeidouExcludeSite = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouAddBeidouExcludeSite");
        TraceToolStripMenuItem menuItemBeidouDeleteBeidouExcludeSite = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouDeleteBeidouExcludeSite");
        TraceToolStripMenuItem menuItemBeidouRevertBeidouExcludeSite = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouRevertBeidouExcludeSite");
        TraceToolStripMenuItem menuItemBeidouBatchBeidouExcludeSite = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouBatchBeidouExcludeSite");
        TraceToolStripMenuItem menuItemBeidouAddBeidouSite = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouAddBeidouSite");
        TraceToolStripMenuItem menuItemBeidouStopBeidouSite = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouStopBeidouSite");
        TraceToolStripMenuItem menuItemBeidouRevertBeidouSite = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouRevertBeidouSite");
        TraceToolStripMenuItem menuItemBeidouBatchBeidouSite = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouBatchBeidouSite");
        //网站推荐
        TraceToolStripMenuItem menuItemBeidouAddBeidouGroupMarket = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouAddBeidouGroupMarket");
        TraceToolStripMenuItem menuItemBeidouStopBeidouGroupMarket = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouStopBeidouGroupMarket");
        TraceToolStripMenuItem menuItemBeidouRevertBeidouGroupMarket = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouRevertBeidouGroupMarket");


        TraceToolStripButton toolStripButtonBeidouImport = new TraceToolStripButton("QuickEditor.Beidou->toolStripButtonBeidouImport");
        TraceToolStripDropDownButton toolStripButtonBeidouExport = new TraceToolStripDropDownButton("QuickEditor.Beidou->toolStripButtonBeidouExport");
        TraceToolStripButton toolStripButtonBeidouCopyTool = new TraceToolStripButton("QuickEditor.Beidou->toolStripButtonBeidouCopyTool");
        /// <summary>
        /// This is the only item in the region built with the parameterless constructor, so it
        /// carries no trace name.
        /// </summary>
        TraceToolStripMenuItem toolStripMenuItemSettingCopyTool = new TraceToolStripMenuItem();
        TraceToolStripButton toolStripButtonBeidouKR = new TraceToolStripButton("QuickEditor.Beidou->toolStripButtonBeidouKR");

        TraceToolStripButton toolStripButtonBeidouAdMakerSwitch = new TraceToolStripButton("QuickEditor.Beidou->toolStripButtonBeidouAdMakerSwitch");

        TraceToolStripMenuItem menuItemBeidouKeywordTool = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouKeywordTool");
        TraceToolStripMenuItem toolStripMenuItemBeidouExcludeWord = new TraceToolStripMenuItem("QuickEditor.Beidou->toolStripMenuItemBeidouExcludeWord");

        TraceToolStripMenuItem menuItemBeidouAddBeidouExcludeWord = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouAddBeidouExcludeWord");
        TraceToolStripMenuItem menuItemBeidouDeleteBeidouExcludeWord = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouDeleteBeidouExcludeWord");
        TraceToolStripMenuItem menuItemBeidouRevertBeidouExcludeWord = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouRevertBeidouExcludeWord");

        #endregion

        #region 构造器
        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="cService">MenuCommandService</param>
        /// <param name="cHandlers">CommandHandlerMap</param>
        public BeidouEditorPanel2(MenuCommandService cService, CommandHandlerMap cHandlers)
            : base(cService, cHandlers)
        {
            
            // Runs after the base constructor has stored the menu command service and handler map,
            // so designer code can rely on them.
            InitializeComponent();
        }
        #endregion

        #region 初始化菜单
        /// <summary>
        /// Restores the saved splitter layout. A saved distance is applied only when the left panel
        /// is shown and the value is above 5. For example, a saved 3 leaves FavoriteDistance at its
        /// current value, while 240 sets it to 240.
        /// </summary>
        void InitSplitPanel()
        {

            splitMainLayout.IsHideLeftPanel = CustomerSettingHelper.QuickEditorSettings.QuickEditorForm.IsHideLeftPanel;
            if (!splitMainLayout.IsHideLeftPanel)
            {
                int splitDistance = CustomerSettingHelper.QuickEditorSettings.QuickEditorForm.SplitDistance;
                if (splitDistance > 5)
                {
                    splitMainLayout.FavoriteDistance = splitDistance;
                }
            }

        }


        /// <summary>
        /// 初始化菜单图标
        /// </summary>
        private void Beidou_InitMenuImage()
        {
            // Menu image setup here only adjusts menu margins; no images are assigned.
            SetMenuMargin();
        }

        #endregion

        /// <summary>
        /// 初始化
        /// </summary>
        private void Beidou_InitializeMember()
        {
            //成员变量
            theme = GarveRel.Search.Presentation.PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme;
            // Both services are resolved before BeidouInitPanel runs, so the controls it creates
            // can use them.
            singletonService = GarveRel.Search.Presentation.PresentationServiceContainer.GetService<SingletonService>();
            BeidouInitPanel();
        }
        /// <summary>
        /// 中间搜索栏的初始化函数
        /// </summary>
        void InitMiddlePanel()
        {
            // The middle panel is created before any tree wiring, because BeidouInitPanel binds
            // tree delegates to its setAccount and UpdateAccountButton members.
            middlePanel = new BeidouMiddlePanel();
            middlePanel.Dock = DockStyle.Top;
            middlePanel.Margin = new Padding(0);

            // The height is fixed at 31 pixels; with Dock Top, only the width follows the parent.
            middlePanel.Height = 31;

            //绑定中间导航变化时的响应函数
            middlePanel.NavigateLinkClicked += this.Beidou_NavigateSearchFilterPanel_NavigateLinkClicked;
            
            // Multicast order matters here. The tree-node handler runs first and updates the
            // editor, then the focus handler below runs.
            middlePanel.setSEMObjectNode += OnSEMObjectTreeNodeChanged;
            middlePanel.setSEMObjectNode += new Action<SEMObjectBase>(this.MiddlePanel_setSEMObjectNode);
            // openAccount is assigned, not added to, so this replaces any earlier handler.
            middlePanel.openAccount = new Action(this.openAccountInMiddlePanel);
            // The lambda reads DownloadData each time it is called, not when it is wired. Handlers
            // attached after this point are still used, and a null DownloadData makes the call do
            // nothing.
            middlePanel.DownloadAllData = new Action(
                () =>
                {
                    if (this.DownloadData != null)
                    {
                        this.DownloadData();
                    }
                });
        }

        /// <summary>
        /// Raises OpenAccount with a null sender and OpenAccountEventArgs(true); nothing happens
        /// when no handler is attached.
        /// </summary>
        private void openAccountInMiddlePanel()
        {
            if (this.OpenAccount != null)
            {
                this.OpenAccount(null, new OpenAccountEventArgs(true));
            }
        }

        /// <summary>
        /// After the middle panel navigates to an object, keyboard focus goes back to the panel's
        /// top-level control.
        /// </summary>
        private void MiddlePanel_setSEMObjectNode(SEMObjectBase obj)
        {
            (TopLevelControl).Focus();

        }
        /// <summary>
        /// Creates the child controls and wires events. sourceObject must be set before the editor
        /// pane is built, since the pane takes it in its constructor.
        /// </summary>
        private void BeidouInitPanel()
        {
            sourceObject = QuickEditorSourceObject.Instance;
            // The tree panel fills the left side of the split layout.
            beidouTreePanel = new BeidouTreePanel(false);
            beidouTreePanel.Dock = DockStyle.Fill;

            InitMiddlePanel();

            // The editor pane shares the same QuickEditorSourceObject instance that
            // OnSEMObjectTreeNodeChanged writes CurrentParent into.
            navigateSearchFilterPanel = new NavigateSearchFilterPanel();
            editorPane = new SEMObjectEditorPane(sourceObject);
            editorPane.Dock = DockStyle.Fill;
            editorPane.Margin = new Padding(0);
            editorPane.Padding = new Padding(0);
            //Parent创建面板
            parentCreater = ParentCreator.Instance;
            // The parent creator is a shared instance; it starts hidden and is added to Panel2
            // below.
            parentCreater.Visible = false;

            // InitReportControl runs before the report button and labels are added to Panel2 in
            // the lines that follow.
            InitReportControl();

            splitMainLayout.Panel1.Controls.Add(beidouTreePanel);//账户树
            splitMainLayout.Panel2.Controls.Add(_editorViewReportButton);
            splitMainLayout.Panel2.Controls.Add(lblHideReport);
            splitMainLayout.Panel2.Controls.Add(lblReportSeparator2);
            splitMainLayout.Panel2.Controls.Add(lblExportReport);
            splitMainLayout.Panel2.Controls.Add(lblReportSeparator);
            splitMainLayout.Panel2.Controls.Add(editorPane);//编辑器区
            splitMainLayout.Panel2.Controls.Add(parentCreater);
             // Mouse-down and splitter-moved events on the split layout are routed to this panel's
             // handlers.
             this.splitMainLayout.MouseDown += new System.Windows.Forms.MouseEventHandler(this.splitMainLayout_MouseDown);
            splitMainLayout.SplitterMoved += new SplitterEventHandler(this.SCMainLayout_SplitterMoved);


            //绑定UCAdObjTree的SEMObjectTreeNodeChanged事件到处理函数
            beidouTreePanel.AdObjTree.SEMObjectTreeNodeChanged += new Action<SEMObjectBase>(this.AdObjTree_SEMObjectTreeNodeChanged);
            // Click, double-click, move and value-change events from the tree all come back to
            // this panel. Double-click goes to AdObjTree_NodeDoubleClicked, which switches the
            // editor page.
            beidouTreePanel.AdObjTree.NodeDoubleClicked += new MouseEventHandler(this.AdObjTree_NodeDoubleClicked);
            beidouTreePanel.AdObjTree.NodeClicked += new MouseEventHandler(this.AdObjTree_NodeClicked);
            //树节点拖动事件
            beidouTreePanel.AdObjTree.NodeMoved += Beidou_AdObjTree_NodeMoved;
            
            beidouTreePanel.AdObjTree.NodeValueChanged += AdObjTree_NodeValueChanged;
            // The tree panel calls back into CheckDownloadUpload, so that check stays with this
            // panel.
            beidouTreePanel.CheckUploadDownload = this.CheckDownloadUpload;

            // These delegates let the tree update the account shown in the middle panel.
            // NullAccount calls the parameterless setAccount when no account is present.
            beidouTreePanel.AdObjTree.SetRootAccount = middlePanel.setAccount;
            beidouTreePanel.AdObjTree.UpdateAccountButton = middlePanel.UpdateAccountButton;
            beidouTreePanel.AdObjTree.NullAccount += new Action(middlePanel.setAccount);

            // Subscribes to the shared Beidou filter service, so filter changes reach
            // FilterService_FilterItemChanged.
            BeidouFilterServiceContainer.Intance.FilterItemChanged += FilterService_FilterItemChanged;

            editorPane.SelectedTabPageChanged += new Action<SEMObjectType, SEMObjectDetailType>(this.beidou_editorPane_SelectedTabPageChanged);
            // changeTab is static and is set only when it is still null. The first panel
            // instance's handler stays in place for all later instances.
            if (BeidouMultiSubTabPage.changeTab == null)
            {
                BeidouMultiSubTabPage.changeTab = new Action<SEMObjectType, SEMObjectDetailType>(beidou_subEditorPane_SelectedTabPageChanged);
            }
          
            // LoginManager keeps a single InitAccountList delegate, and each panel built replaces
            // it with its own tree panel's method.
            LoginManager.Manager.InitAccountList = beidouTreePanel.InitAccountList;
            // The middle panel is added to this control, not to the split layout, and docks at the
            // top.
            this.Controls.Add(this.middlePanel);
        }

        #region 加载账户
        /// <summary>
        /// 装载账户列表
        /// </summary>
        /// <param name="isSwitch">如果为true，则启用开户流程，如果当前不存在用户则直接弹出账户添加对话框</param>
        void Beidou_LoadUserList(bool isSwitch)
        {

            // The saved account mappings are read up front. They are used only when LoginManager
            // has no current Phoenix or Beidou account.
            IFileConfig writer = ConfigService.GetConfigService<IFileConfig>();
            OptionConfig.CurrentAccountSection currentAccountSection = writer.GetUserConfig<OptionConfig.CurrentAccountSection>();
            // users starts as an empty list rather than null, so the count check below fails
            // closed if nothing is loaded.
            IEnumerable<SEMObjectBase> users = new List<SEMObjectBase>();
         
            // During the initial load, users are read directly on the calling thread without
            // progress reporting.
            if (LoadingManager.Manager.IsLoading)
            {
                users = SEMObjectManagementManager.Manager.GetAllUsers(SearchEngineType.Beidou);
            }
            else
            {
                // When the UI is not in its initial load, users are read inside a TaskRunner
                // action that reports progress. The calling thread blocks on the event until the
                // action sets it, so users is filled before the tree reloads and the count below
                // is read. The event is set even if the action throws, so WaitOne always returns.
                AutoResetEvent autoEventLoadUsers = new AutoResetEvent(false);
                TaskRunner.TaskRunnerInstance.RunAction(
                    () =>
                    {
                        try
                        {
                        TaskRunner.TaskRunnerInstance.ReportMessage(null, SR.InitAccountList);
                        TaskRunner.TaskRunnerInstance.BeginAllProgressTasks();

                        // A progress task of weight 0.1 is added and ended at once, so the
                        // progress display advances before the user query runs.
                        TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.1));

                        users = SEMObjectManagementManager.Manager.GetAllUsers(SearchEngineType.Beidou);

                        TaskRunner.TaskRunnerInstance.EndAllProgressTasks();
                        }
                        finally
                        {
                            autoEventLoadUsers.Set();
                        }
                    }, false, true, true);
                autoEventLoadUsers.WaitOne();
            }
             // The trees are reloaded whether or not any users were found.
             beidouTreePanel.ReloadTrees();
            // The account selection only runs when users exist or a switch was requested. With no
            // users and no switch, the open-account flow starts.
            if ((users != null && users.Count() > 0) || isSwitch)
            {
                // -1 marks that no account id was found. The lookup order is the current Phoenix
                // account, then the current Beidou account, then the saved mapping.
                long userId = -1;
                if (LoginManager.Manager.CurrentPhoenixAccount != null)
                {
                    userId = LoginManager.Manager.CurrentPhoenixAccount.ID;
                }
                else if (LoginManager.Manager.CurrentBeidouAccount != null)
                {
                    userId = LoginManager.Manager.CurrentBeidouAccount.ID;
                }
                else
                {
                    // The saved mapping at index 1 is used only when both its AccountID and UserID
                    // are set; its AccountID becomes userId.
                    if (currentAccountSection.AllMappings[1].AccountID != null
                     && currentAccountSection.AllMappings[1].UserID != null)
                    {
                        userId = currentAccountSection.AllMappings[1].AccountID.Value;
                    }
                }
                // Without an account id there is nothing to load, so the user is sent to open an
                // account.
                if (userId == -1)
                {

                    PerformDoOpenAccount();
                    return;
                }
                // When switching, a false result from PreSwitch sends the user to open an account.
                // An exception is logged and shown as an error box, and the method returns without
                // opening an account.
                if (isSwitch)
                {
                    try
                    {
                        if (!SwitchService.Instance.PreSwitch())
                        {
                            PerformDoOpenAccount();
                            return;
                        }
                    }
                    catch (Exception e)
                    {
                        LogUtil.Error(e.StackTrace);
                        SageMessageBox.Show("账户添加错误！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                // The account id is resolved to its user object. Only a found user becomes
                // current.
                SEMObjectBase user = SEMObjectManagementManager.Manager.GetUserByAccountId(userId);
                if (user != null)
                {
                    SEMObjectManagementManager.Manager.CurrentUser = user as SEMUserBase;
                    // The current account is the user's first child cast to SEMAccountBase. It is
                    // null if there are no children or the first child is another type.
                    SEMObjectManagementManager.Manager.CurrentAccount = user.Children.FirstOrDefault() as SEMAccountBase;
                    // The database-update failure is acted on only outside a switch. During a
                    // switch the flag is ignored and loading carries on.
                    if (DataAccess.ServiceDataManager.IsUpdateDBFailed && !isSwitch)
                    {
                        UpdateDBFail();
                        return;
                    }
                }
                else
                {
                    // An account id with no matching user also leads to the open-account flow.
                    PerformDoOpenAccount();
                    return;
                }
            }
            else
            {
                // Reached when there are no users and no switch was requested.
                PerformDoOpenAccount();
            }
        }

        /// <summary>
        /// 开户方法
        /// </summary>
        private void PerformDoOpenAccount()
        {
            // During the initial load, DoOpenAccount is handed to LoadingManager instead of being
            // run, so it runs after loading succeeds.
            if (LoadingManager.Manager.IsLoading)
            {
                // 如果UI系统正在加载初始数据,则等到成功后再进行
                LoadingManager.Manager.SetOpenAccountAction(DoOpenAccount);
            }
            else
            {
                DoOpenAccount();
            }
        }

        /// <summary>
        /// 更新数据库失败时的方法
        /// </summary>
        private void UpdateDBFail()
        {
            // Same deferral rule as PerformDoOpenAccount: while loading, DBUpdateFail is handed to
            // LoadingManager; otherwise it runs now.
            if (LoadingManager.Manager.IsLoading)
            {
                LoadingManager.Manager.SetDBUpdateFail(DBUpdateFail);
            }
            else
            {
                DBUpdateFail();
            }
        }
        #endregion

        #region 事件方法
        /// <summary>
        /// UCEditorMaterialPanel.SEMObjectTreeNodeChanged事件  ，有发起者
        /// </summary>
        /// <param name="semObject">树中的semobject节点</param>
        private void AdObjTree_SEMObjectTreeNodeChanged(SEMObjectBase semObject)
        {
            // Only tree-initiated changes reset the middle navigation links. The middle panel's
            // own setSEMObjectNode calls OnSEMObjectTreeNodeChanged directly and skips
            // SetNavigateLink.
            OnSEMObjectTreeNodeChanged(semObject);
            middlePanel.SetNavigateLink(semObject);//设置中间导航顺序
        }

        /// <summary>
        /// 账户树结点发生选中时的响应函数。依据选中的结点的不同，设置示例页面（eg. 异常提示）和semObject的选中页面(eg.账户结构页)
        /// </summary>
        /// <param name="semObject">账户树结点</param>
        void OnSEMObjectTreeNodeChanged(SEMObjectBase semObject)
        {
            // Tree selections are acted on only in AccountNavigator or Default view mode; in any
            // other mode the call does nothing.
            if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.AccountNavigator || QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.Default)
            {
                MethodInvoker invoker = delegate
                {
                    this.OnSEMObjectTreeNodeChanged(semObject);
                };
                // Called from a worker thread, the method re-runs itself synchronously on the UI
                // thread through Invoke and returns, so the steps below always run on the UI
                // thread.
                if (this.InvokeRequired)
                {
                    this.Invoke(invoker);
                    return;
                }
                // CurrentParent is updated even on a re-entrant call, when ignoreEvent is already
                // true.
                sourceObject.CurrentParent = semObject;

                if (editorPane.CurrentPage != null)
                {
                    // The performance-mode check needs the current page's detail type, so it is
                    // skipped while no page is shown.
                    BeidouSourceObject.Instance.CheckPerfModeChanged(sourceObject.CurrentParent, this.editorPane.CurrentPage.PageDetailType);
                }
                // ignoreEvent blocks re-entry: if SetParent causes another node change, that
                // nested call updates CurrentParent but skips the refresh. The flag is cleared
                // right after SetParent, before the other pane and middle-panel updates run.
                if (!ignoreEvent)
                {
                    ignoreEvent = true;
                    editorPane.SetParent();
                    ignoreEvent = false;
                    // The middle panel is disabled while the source object reports a locked
                    // parent.
                    middlePanel.setEnable(!sourceObject.LockedParent);
                    editorPane.SetTabControlStatus();
                    // The ad group page follows the new parent: the command updates that also set
                    // it reach only a page on screen, so the page disabled under the account
                    // stayed so.
                    editorPane.UpdateTabPageStatus();

                    // A null selection clears the current ad page. Selecting an exclude-site
                    // object clears the tree's selected node.
                    if (semObject == null)
                    {
                        editorPane.ClearCurrentAdPagePage();
                    }
                    else
                    {
                        if (semObject.ObjectDetailType == SEMObjectDetailType.BeidouExcludeSite)
                        {
                            this.beidouTreePanel.AdObjTree.SetSelectedTreeNodeNull();
                        }
                    }
                }
            }

        }

        /// <summary>
        /// 当D类树的节点被双击的时候，不应该再次更新账户结构页了
        /// </summary>
        /// <param name="sender">TreeView</param>
        /// <param name="e">MouseEventArgs</param>
        private void AdObjTree_NodeDoubleClicked(object sender, MouseEventArgs e)
        {

            // Without a current parent, a double-click has no page to switch to.
            if (QuickEditorSourceObject.Instance.CurrentParent == null)
            {
                return;
            }

            // A campaign or ad group parent opens its own page type. A user parent opens the user
            // page, except in AccountNavigator mode, where it opens the campaign page.
            switch (QuickEditorSourceObject.Instance.CurrentParent.ObjectType)
            {
                case SEMObjectType.Campaign:
                    editorPane.SwitchCurrentPage(SEMObjectType.Campaign);
                    break;
                case SEMObjectType.AdGroup:
                    editorPane.SwitchCurrentPage(SEMObjectType.AdGroup);
                    break;
                case SEMObjectType.User:
                    if (QuickEditorSourceObject.Instance.CurrentViewMode != SEMViewMode.AccountNavigator)
                    {
                        editorPane.SwitchCurrentPage(SEMObjectType.User);
                    }
                    else
                    {
                        editorPane.SwitchCurrentPage(SEMObjectType.Campaign);
                    }
                    break;
                default:
                    // For other parent types, no page switch is made. The method returns early if
                    // the sender is not a TreeView or has no nodes; otherwise it goes on to
                    // refresh with the current page.
                    var semTree = sender as TreeView;
                    if (semTree == null || semTree.Nodes.Count <= 0)
                    {
                        return;
                    }
                    break;
            }
            // Outside AccountNavigator mode, the performance manager's detail type is set to the
            // current page's type before the refresh.
            if (QuickEditorSourceObject.Instance.CurrentViewMode != SEMViewMode.AccountNavigator && editorPane.CurrentPage != null)//如果已经是账户结构页了就不用刷新了
            {
                Performance.PerformanceManagement.Instance.CurrentSEMObjectDetailType = editorPane.CurrentPage.PageDetailType;//显示类型为当前页的类型
            }
            // Re-runs the node-changed handling with the existing parent so the page chosen above
            // is refreshed for it.
            OnSEMObjectTreeNodeChanged(QuickEditorSourceObject.Instance.CurrentParent);


        }
        #endregion
    }

}

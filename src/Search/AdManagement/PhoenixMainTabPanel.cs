/*
 * Hosts the main editor as a tab control with a fixed account-management tab and two tabs added on
 * demand, one for account optimization and one for data analysis. The constructor that takes
 * services builds the tabs, wraps an inner editor panel in the first tab, and hands delegates into
 * this instance to several singleton managers so they can open, close, query and refresh the
 * optimization tab; UnRegisterEvent sets those delegates back to null. LoadUI then registers the
 * ribbon command handlers, loads the inner panel, shares its editor objects with this panel and
 * builds the top-right strip holding the news control and the platform switch button. Most
 * lifecycle overrides simply forward to the inner panel, while _currentSelectedTab, kept current
 * by tab selection events, decides which panel gets activated or refreshed.
 */
using GarveRel.PhoenixManagementObjects.Design.AO;
using GarveRel.Search.AdManagement.Controls.Common;
using GarveRel.Search.AdManagement.DataAnalysis;
using GarveRel.Search.AdManagement.Utils;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Search.Presentation.EditorControl;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.AO;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.MenuManage;
using MenuCommandService = GarveRel.Shared.MenuManage.MenuCommandService;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement
{
    public class PhoenixMainTabPanel : MainEditorPanel
    {
        const string URL_OFFER_SUGGESTIONS = "http://survey.example/index.php?sid=77856&lang=zh-Hans";

        /// <summary>
        /// Height given to the top-right tool strip before its news and switch-button items are
        /// added.
        /// </summary>
        const int NEWS_HEIGHT = 28;
        const int TOP_TAB_HEIGHT = 35;

        #region members
        /// <summary>
        /// Created lazily by LoadAOTab and then reused when the tab is closed and reopened, so it
        /// stays null until the optimization tab is first opened and every use checks it.
        /// </summary>
        AOMainPanel _aoPanel;

        /// <summary>
        /// Bound to the SWITCH_PLATFORM command in BindMenuComMand; its enabled state comes from
        /// UpdateCommand.
        /// </summary>
        ToolStripButton _switchButton = new ToolStripButton();

        /// <summary>
        /// Inner editor that does the account-management work; created in InitTabControl, and most
        /// lifecycle overrides below delegate to it.
        /// </summary>
        MainEditorPanel managerPanel;

        EditorTab _tabAccountManagement;
        /// <summary>
        /// The two removable tabs are created once in InitTabControl and only added to the tab
        /// control when they are opened.
        /// </summary>
        PhoenixRemovableTab _tabAccountOptimization;

        PhoenixRemovableTab _tabDataAnalysis;
        /// <summary>
        /// Set only by OnTabSelected, and only when a different tab is selected; compared by
        /// reference everywhere to choose what to activate or refresh.
        /// </summary>
        EditorTab _currentSelectedTab = null;

        /// <summary>
        /// Anchored to the top-right corner, with its position recomputed in AdjustToolStripSize.
        /// </summary>
        SageToolStrip _topRightToolStrip = new SageToolStrip();
        ToolStripControlHost _newsHost;

        /// <summary>
        /// Created on the first switch to the data analysis tab and kept for reuse after that tab
        /// is closed.
        /// </summary>
        DataAnalysisPanel _dataAnalysisPanel = null;

        private System.ComponentModel.IContainer components = null;
        PhoenixTabControl phoenixTabControl;
        #endregion

        public MainEditorPanel ManagerPanel
        {
            get
            {
                return managerPanel;
            }
        }

        #region construct and initialize

        /// <summary>
        /// Builds the tabs only; unlike the other constructor it gives no delegates to the managers
        /// and does not subscribe to the data analysis event.
        /// </summary>
        public PhoenixMainTabPanel()
        {
            InitializeComponent();

            InitTabControl();
        }

        public PhoenixMainTabPanel(MenuCommandService cService, CommandHandlerMap cHandlerMap)
                            : base(cService, cHandlerMap)
        {
            InitializeComponent();

            InitTabControl();

            // These delegates point back into this instance, so the managers can select the
            // optimization tab, reactivate the current tab, open or close the tab and ask whether
            // it is current.
            AOSourceObject.Instance.SetAOTab = SelectAOTab;
            AOSourceObject.Instance.Refresh = ActivateCurrentControl;

            GarveRel.SEMObjectManagement.AO.AOStateManager.Instance.OpenAOTab = LoadAOTab;
            GarveRel.SEMObjectManagement.AO.AOStateManager.Instance.CloseAOTab = CloseAOTab;
            GarveRel.SEMObjectManagement.AO.AOStateManager.Instance.isAOCurrentTab = IsAOCurrentTab;
            AOUtil.VerifyPassword = AccountConfirmManagement.ConfirmAccount;

            GarveRel.SEMObjectManagement.AO.AORefreshManager.Instance.Refresh = OnAODownloadChanged;
            // The timer is started only after the refresh delegate is in place.
            GarveRel.SEMObjectManagement.AO.AOTimerController.Instance.StartTimer();

            RegisterDataAnalysisEvent();
        }

        /// <summary>
        /// Shifts the optimization panel's reported point down by the tab's Y plus its height; for
        /// example a panel point (10, 20) with the tab at Y 5 and 35 high gives (10, 60). Returns
        /// (0, 0) while the panel or tab does not exist.
        /// </summary>
        public Point CollectAOPanelLocation()
        {
            if (_aoPanel != null && _tabAccountOptimization != null)
            {
                var location = _aoPanel.CollectAOPanelLocation();
                return new Point(location.X, location.Y + _tabAccountOptimization.Location.Y + _tabAccountOptimization.Height);
            }

            return new Point(0, 0);
        }

        /// <summary>
        /// InitializeComponent must already have created phoenixTabControl, and managerPanel is
        /// created first because it becomes the content of the first tab.
        /// </summary>
        void InitTabControl()
        {
            managerPanel = new PhoenixEditorPanel(commandService, commandHandlers);
            managerPanel.Dock = DockStyle.Fill;

            _tabAccountManagement = new EditorTab(SR.TabPage_AccountManagement) { Name = "Tab_AccountManagement", AccessibleName = "Tab_AccountManagement" };
            _tabAccountOptimization = new PhoenixRemovableTab(SR.TabPage_AccountOptimization) { Name = "Tab_AccountOptimization", AccessibleName = "Tab_AccountOptimization" };
            _tabDataAnalysis = new PhoenixRemovableTab(SR.DataAnalysis_DataAnalysis) { Name = "Tab_DataAnalysis", AccessibleName = "Tab_DataAnalysis" };
            // Gives the account-management tab its selected look from the start, before any
            // selection is performed.
            _tabAccountManagement.IsSelectedStyle = true;

            // Handlers are attached before the first tab is added and selected below.
            InitTabEventHandler();

            phoenixTabControl.Add(_tabAccountManagement, managerPanel);
            // Update is called on both sides of PerformSelect so the tab is repainted before and
            // after it is selected.
            _tabAccountManagement.Update();
            _tabAccountManagement.PerformSelect();
            _tabAccountManagement.Update();
        }

        protected override void InitEventHandler()
        {
            base.InitEventHandler();
        }

        private void InitTabEventHandler()
        {
            // The same handler serves leaving and removing the optimization tab, so the panel can
            // veto both by setting Cancel on the CancelEventArgs.
            _tabAccountOptimization.BeforeCancelSelected += AccountOptimization_BeforeCancelSelected;

            _tabAccountManagement.Selected += OnTabSelected;
            _tabAccountOptimization.Selected += OnTabSelected;
            _tabDataAnalysis.Selected += OnTabSelected;

            _tabAccountOptimization.Removed += OnAOTabClosed;
            _tabAccountOptimization.BeforeRemove += AccountOptimization_BeforeCancelSelected;

            // The data analysis panel's bubble is closed when its tab loses selection and checked
            // again when it is selected.
            _tabDataAnalysis.CancelSelected += OnTabDataAnalysis_CancelSelected;
            _tabDataAnalysis.Selected += OnTabDataAnalysis_Selected;

            // Goes through CloseTab, so a request to close the data analysis tab when it is not
            // open does nothing.
            UIOperationMediator.CloseDataAnalysisTab = () => CloseTab(_tabDataAnalysis);
        }

        /// <summary>
        /// Detaches tab handlers and clears the mediator's close action; called from
        /// UnRegisterEvent.
        /// </summary>
        private void ClearTabEventHandler()
        {
            _tabAccountOptimization.BeforeCancelSelected -= AccountOptimization_BeforeCancelSelected;

            _tabAccountManagement.Selected -= OnTabSelected;
            _tabAccountOptimization.Selected -= OnTabSelected;

            _tabAccountOptimization.Removed -= OnAOTabClosed;
            _tabAccountOptimization.BeforeRemove -= AccountOptimization_BeforeCancelSelected;

            UIOperationMediator.CloseDataAnalysisTab = null;
        }

        /// <summary>
        /// Called from LoadUI, so none of these ribbon commands is handled before the UI is loaded.
        /// Every can-execute predicate here returns true.
        /// </summary>
        protected void BindMenuComMand()
        {
            // add command handler
            CommandHandlerInfo[] handlersInfo = new CommandHandlerInfo[] 
            { 
                new CommandHandlerInfo(SEMObjectDesignUtils.SWITCH_PLATFORM, new CommandHandler(Begin_SwitchPlatform), a=>true),
                new CommandHandlerInfo(SEMObjectDesignUtils.ACCOUNT_OPTIMIZE, new CommandHandler(Begin_AccountOptimize), a=>true),
                new CommandHandlerInfo(SEMObjectDesignUtils.QUALITY_OPTIMIZATION, new CommandHandler(Begin_QualityOptimize), a=>true),
                new CommandHandlerInfo(SEMObjectDesignUtils.COREWORDS, new CommandHandler(Begin_CoreWordsOptimize), a=>true),
                new CommandHandlerInfo(SEMObjectDesignUtils.CUSTOMER_EXPANSION, new CommandHandler(Begin_CustomerExpansion), a=>true),
                new CommandHandlerInfo(SEMObjectDesignUtils.EFFECT_DUMP, new CommandHandler(Begin_EffectDump), a=>true),
                new CommandHandlerInfo(SEMObjectDesignUtils.ADD_WORDS, new CommandHandler(Begin_AddWord),a=>true),
                
                new CommandHandlerInfo(SEMObjectDesignUtils.KEYWORD_QUICK_DATA_ANALYSIS, new CommandHandler(Begin_KeywordQuickDataAnalysis), a=>true),
                new CommandHandlerInfo(SEMObjectDesignUtils.MONITOR_QUICK_DATA_ANALYSIS, new CommandHandler(Begin_MonitorQuickDataAnalysis), a=>true),
                new CommandHandlerInfo(SEMObjectDesignUtils.DATA_ANALYSIS_EXPOSURE, new CommandHandler(Begin_ExposureAnalysis), a=>true),
                new CommandHandlerInfo(SEMObjectDesignUtils.DATA_ANALYSIS_CONVERSION, new CommandHandler(Begin_ConversionAnalysis), a=>true),
                new CommandHandlerInfo(SEMObjectDesignUtils.DATA_ANALYSIS_GENERAL, new CommandHandler(Begin_GeneralAnalysis), a=>true),
                new CommandHandlerInfo(SEMObjectDesignUtils.DATA_ANALYSIS_CLOSE_TAB, new CommandHandler(Begin_CloseDataAnalysisTab), a=>true),
            };
            // The data analysis handlers and the optimization package handlers always return true;
            // only Begin_SwitchPlatform can return false.
            commandHandlers.AddHandlers(handlersInfo);

            // add command name information
            CommandNameInfo[] names = new CommandNameInfo[]
            {
                new CommandNameInfo(SEMObjectDesignUtils.SWITCH_PLATFORM, "Switch Platform"),
                new CommandNameInfo(SEMObjectDesignUtils.ACCOUNT_OPTIMIZE, "Account Optimize")
            };
            // Only the switch and account-optimize commands get display names.
            commandHandlers.AddCommandNames(names);

            // add menu and connect command handler
            this.commandService.AddUICommand(_switchButton, SEMObjectDesignUtils.SWITCH_PLATFORM);
        }

        /// <summary>
        /// Reapplies the localized captions first, because the tab positions and the strip size
        /// computed afterwards depend on the new text widths.
        /// </summary>
        protected override void CultureChangedHandler(object sender, Shared.CultureChanger.CultureChangeEvent e)
        {
            base.CultureChangedHandler(sender, e);
            _tabAccountManagement.LineText = SR.TabPage_AccountManagement;
            _tabAccountOptimization.LineText = SR.TabPage_AccountOptimization;
            _tabDataAnalysis.LineText = SR.DataAnalysis_DataAnalysis;

            phoenixTabControl.AdjustTabsPosition();

            _switchButton.Text = SR.Switch_Beidou_Platform;

            AdjustToolStripSize();
        }

        /// <summary>
        /// The location is computed from the current widths; with this panel 862 wide and a strip
        /// 300 wide, X = 862 - 300 - 1 = 561 and Y = 5. The top-right anchor keeps it at the right
        /// edge when the panel is resized later.
        /// </summary>
        void AdjustToolStripSize()
        {
            _topRightToolStrip.Size = new System.Drawing.Size(500, 30);
            _topRightToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            _topRightToolStrip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            _topRightToolStrip.AutoSize = true;

            _topRightToolStrip.Location = new System.Drawing.Point(this.Width - _topRightToolStrip.Width - 1, 5);
        }

        /// <summary>
        /// Items are added in the order separator, news host, separator, switch button.
        /// </summary>
        void InitNewsControl()
        {
            _topRightToolStrip.Height = NEWS_HEIGHT;
            _topRightToolStrip.ItemPadding = 4;
            _topRightToolStrip.StyleName = "NewsToolStrip";

            newsControl = new NewsControl(24, 200);
            newsControl.PrimaryBackColor = Color.Transparent;
            newsControl.MouseEnterColor = Color.Transparent;
            newsControl.HasBorder = false;
            // An alpha of 180 makes the news control's minor panel semi-transparent white.
            newsControl.MinorPanelBackColor = Color.FromArgb(180, Color.White);

            _newsHost = new ToolStripControlHost(newsControl);
            _newsHost.AutoSize = true;

            _switchButton.Text = SR.Switch_Beidou_Platform;
            _switchButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.SwitchPlatform];
            _switchButton.AutoSize = true;
            _switchButton.Margin = new Padding(0);

            _topRightToolStrip.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            _topRightToolStrip.Margin = new Padding(0);

            _topRightToolStrip.Items.Add(CreateTopRightToolStripSeparator(new Padding(1, 0, 1, 0)));
            _topRightToolStrip.Items.Add(_newsHost);
            _topRightToolStrip.Items.Add(CreateTopRightToolStripSeparator(new Padding(3, 0, 3, 0)));
            _topRightToolStrip.Items.Add(_switchButton);

            Controls.Add(_topRightToolStrip);
            // Moving the strip to child index 0 puts it at the front of the z-order, so it is
            // drawn over the tab control that fills the panel.
            Controls.SetChildIndex(_topRightToolStrip, 0);
        }

        /// <summary>
        /// Builds a dotted separator with the given margin and zero custom padding; the two calls
        /// differ only in margin width.
        /// </summary>
        private EditorToolStripSeparator CreateTopRightToolStripSeparator(Padding margin)
        {
            return new EditorToolStripSeparator()
            {
                DashStyle = DashStyle.Dot,
                Margin = margin,
                CustomSeparatorPadding = true,
                CustomPadding = new Padding(0, 0, 0, 0)
            };
        }

        /// <summary>
        /// The inner panel must be loaded before InitAccountManagerPanel reads its editor, parent
        /// creator and source object. Layout is suspended while the strip is built, and
        /// ResumeLayout(false) resumes it without forcing an immediate layout.
        /// </summary>
        public override void LoadUI()
        {
            BindMenuComMand();
            managerPanel.LoadUI();
            InitAccountManagerPanel();

            this.SuspendLayout();
            InitNewsControl();
            AdjustToolStripSize();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Undoes the wiring done by the constructor and LoadUI.
        /// </summary>
        protected override void UnRegisterEvent()
        {
            managerPanel.UnLoadEvent();
            // The tab is closed through the state manager's delegate before that delegate is set
            // to null a few lines below; reversing this order would leave nothing to call.
            GarveRel.SEMObjectManagement.AO.AOStateManager.Instance.CloseAOTab();
            AOSourceObject.Instance.SetAOTab = null;
            AOSourceObject.Instance.Refresh = null;
            AOSourceObject.Instance.LeaveEditPage = null;
            GarveRel.SEMObjectManagement.AO.AOStateManager.Instance.OpenAOTab = null;
            GarveRel.SEMObjectManagement.AO.AOStateManager.Instance.CloseAOTab = null;
            GarveRel.SEMObjectManagement.AO.AOStateManager.Instance.isAOCurrentTab = null;
            AOUtil.VerifyPassword = null;
            GarveRel.SEMObjectManagement.AO.AORefreshManager.Instance.UnRegisterEvent();
            GarveRel.SEMObjectManagement.AO.AOTimerController.Instance.RefreshUI = null;

            ClearTabEventHandler();

            UnRegisterDataAnalysisEvent();

            // The optimization panel exists only if its tab was ever opened.
            if (_aoPanel != null)
            {
                _aoPanel.UnLoadEvent();
            }
        }

        /// <summary>
        /// Shares the inner panel's editor, parent creator and source object with this panel, and
        /// passes this panel's callbacks down to it so actions raised inside the inner panel reach
        /// this panel's owner.
        /// </summary>
        private void InitAccountManagerPanel()
        {
            editorPane = managerPanel.EditorPanel;
            parentCreater = managerPanel.ParentCreater;
            sourceObject = managerPanel.SourceObject;

            managerPanel.CurrentAccountChanged = this.CurrentAccountChanged;
            managerPanel.CheckUpdate = this.CheckUpdate;
            managerPanel.OpenAccount = this.OpenAccount;
            managerPanel.ExitApp = this.ExitApp;
            managerPanel.OnlineSupportAction = this.OnlineSupportAction;
            managerPanel.DownloadData = this.DownloadData;
        }

        /// <summary>
        /// This override and the three after it forward unchanged to the inner panel.
        /// </summary>
        public override void InitializeCompleted()
        {
            managerPanel.InitializeCompleted();
        }

        public override void InitUserList()
        {
            managerPanel.InitUserList();
        }

        public override void LoadUserData()
        {
            managerPanel.LoadUserData();
        }

        public override void CleanData()
        {
            managerPanel.CleanData();
        }

        /// <summary>
        /// Only the switch command is decided here, disabled while a server sync is running, and
        /// reported as handled; every other command returns whatever the inner panel decides.
        /// </summary>
        public override bool UpdateCommand(MenuCommand command)
        {
            if (command.CommandID == SEMObjectDesignUtils.SWITCH_PLATFORM)
            {
                command.Enabled = !ServerSycnUtils.IsSyncing();
            }
            else
            {
                return managerPanel.UpdateCommand(command);
            }
            return true;
        }

        /// <summary>
        /// Whether this panel can be disposed depends only on the inner panel.
        /// </summary>
        public override bool CanDispose()
        {
            return managerPanel.CanDispose();
        }

        /// <summary>
        /// When the optimization tab is current, its panel is asked to leave first; if it cancels,
        /// the switch is abandoned but true is still returned. False is returned only when a
        /// SwitchPlatform delegate exists and refuses; with no delegate the command succeeds
        /// without switching.
        /// </summary>
        private bool Begin_SwitchPlatform(MenuCommand command)
        {
            if (_currentSelectedTab == _tabAccountOptimization && _aoPanel != null)
            {
                CancelEventArgs leaveArgs = new CancelEventArgs();
                _aoPanel.OnLeave(leaveArgs);
                if (leaveArgs.Cancel)
                {
                    return true;
                }
            }
            if (SwitchPlatform != null && !SwitchPlatform(command))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Events are ignored while ignoreEvent is set, and reselecting the current tab does not
        /// reactivate it.
        /// </summary>
        private void OnTabSelected(object sender, EventArgs e)
        {
            if (sender != null && !ignoreEvent)
            {
                EditorTab selectedTab = sender as EditorTab;
                if (selectedTab != null && selectedTab != _currentSelectedTab)
                {
                    _currentSelectedTab = selectedTab;
                    ActivateCurrentControl();
                }
            }
        }

        /// <summary>
        /// Also serves as the source object's Refresh delegate. The data analysis tab has no
        /// branch, so nothing is activated for it.
        /// </summary>
        private void ActivateCurrentControl()
        {
            if (_currentSelectedTab == _tabAccountOptimization)
            {
                if (_aoPanel != null)
                {
                    _aoPanel.Activate();
                }
            }
            else if (_currentSelectedTab == _tabAccountManagement)
            {
                // Forcing a queue refresh before the current page is reactivated makes the page
                // pick up optimization changes.
                AOQueueManager.Instance.ForceRefresh = true;
                if (managerPanel.EditorPanel != null)
                {
                    managerPanel.EditorPanel.CurrentPage.ActiveControl();
                }
            }
        }

        /// <summary>
        /// Handles both BeforeCancelSelected and BeforeRemove; the optimization panel may set
        /// e.Cancel to keep its tab selected or open.
        /// </summary>
        void AccountOptimization_BeforeCancelSelected(object sender, CancelEventArgs e)
        {
            if (_aoPanel != null)
            {
                _aoPanel.OnLeave(e);
            }
        }

        /// <summary>
        /// Account optimization opens the core-words package, the same as Begin_CoreWordsOptimize.
        /// </summary>
        private bool Begin_AccountOptimize(MenuCommand command)
        {
            return Begin_CoreWordsOptimize(command);
        }

        private bool Begin_QualityOptimize(MenuCommand command)
        {
            return EnterPackage(AOPackageType.QualityOptimization);
        }

        private bool Begin_CoreWordsOptimize(MenuCommand command)
        {
            return EnterPackage(AOPackageType.CoreWords);
        }

        private bool Begin_CustomerExpansion(MenuCommand command)
        {
            return EnterPackage(AOPackageType.ExpandBusiness);
        }

        private bool Begin_EffectDump(MenuCommand command)
        {
            return EnterPackage(AOPackageType.EffectDump);
        }

        private bool Begin_AddWord(MenuCommand command)
        {
            return EnterPackage(AOPackageType.AddWords);
        }

        /// <summary>
        /// Does nothing without a current account. When the package needs refreshing, the account
        /// must be confirmed first; declining leaves the filter and tab unchanged. The method
        /// returns true in every case.
        /// </summary>
        bool EnterPackage(AOPackageType packageType)
        {
            SEMAccountBase currentAccount = SEMObjectManagementManager.Manager.CurrentAccount;
            if (currentAccount == null)
            {
                return true;
            }
            if (GarveRel.SEMObjectManagement.AO.AORefreshManager.Instance.NeedRefreshAO(currentAccount, packageType))
            {
                if (!AccountConfirmManagement.ConfirmAccount())
                {
                    return true;
                }
                GarveRel.SEMObjectManagement.AO.AODownloadManager.Instance.DownloadAOPackage(currentAccount, packageType);
            }
            // The filter narrows the optimization view to one package of the current account, and
            // package view mode is set alongside it before the tab is selected.
            var filter = new AOFilter();
            filter.PackageType = packageType;
            filter.Parent = currentAccount;
            AOSourceObject.Instance.CurrentAOFilter = filter;
            AOSourceObject.Instance.CurrentViewMode = AOViewMode.Package;
            SelectAOTab();
            return true;
        }

        /// <summary>
        /// Also serves as the source object's SetAOTab delegate. Returns early when the tab is
        /// already current; otherwise it opens, selects and records the tab as open for the current
        /// account's ID, which OnAOTabClosed later sets to false.
        /// </summary>
        private void SelectAOTab()
        {
            if (_currentSelectedTab == _tabAccountOptimization)
            {
                return;
            }

            LoadAOTab();

            phoenixTabControl.SelectedTab = _tabAccountOptimization;

            GarveRel.SEMObjectManagement.AO.AOStateManager.Instance.AOTabStateDict[SEMObjectManagementManager.Manager.CurrentAccount.ID] = true;
        }

        /// <summary>
        /// Can be reached from the AO state manager off the UI thread; the panel is therefore
        /// created through Invoke, and the tab Add call that follows is marshalled the same way.
        /// </summary>
        public void LoadAOTab()
        {
            // The panel is created only once, and the same instance is reused every time the tab
            // is reopened.
            if (_aoPanel == null)
            {
                Action createPanel = () =>
                {
                    _aoPanel = new AOMainPanel();
                };
                if (InvokeRequired)
                {
                    Invoke(createPanel);
                }
                else
                {
                    createPanel();
                }
            }
            Action addTab = () =>
            {
                // The ContainsTab check makes repeated calls add the tab only once.
                if (!phoenixTabControl.ContainsTab(_tabAccountOptimization))
                {
                    phoenixTabControl.Add(_tabAccountOptimization, _aoPanel);
                }
            };
            if (InvokeRequired)
            {
                Invoke(addTab);
            }
            else
            {
                addTab();
            }
        }

        /// <summary>
        /// Serves as the state manager's CloseAOTab delegate, and UnRegisterEvent reaches it
        /// through that delegate.
        /// </summary>
        public void CloseAOTab()
        {
            phoenixTabControl.Remove(_tabAccountOptimization);
        }

        /// <summary>
        /// Records the tab as closed under the current account's ID, the same key SelectAOTab sets
        /// to true.
        /// </summary>
        private void OnAOTabClosed(object sender, EventArgs e)
        {
            GarveRel.SEMObjectManagement.AO.AOStateManager.Instance.AOTabStateDict[SEMObjectManagementManager.Manager.CurrentAccount.ID] = false;
        }

        /// <summary>
        /// Exposed to the state manager as its isAOCurrentTab delegate.
        /// </summary>
        private bool IsAOCurrentTab()
        {
            return _currentSelectedTab == _tabAccountOptimization;
        }

        /// <summary>
        /// Registered as the refresh manager's callback. It ignores a missing account, any account
        /// other than the current one, and editor modes other than this one. The refresh runs on
        /// the UI thread through Invoke when called from another thread.
        /// </summary>
        private void OnAODownloadChanged(SEMObjectBase account, int[] pkgids)
        {
            if (account == null || SEMObjectManagementManager.Manager.CurrentAccount == null ||
                account.ID != SEMObjectManagementManager.Manager.CurrentAccount.ID ||
                !SEMObjectServicesContainer.IsPhoenixEditor)
            {
                return;
            }

            // 数据正在被镜像则返回
            if (ServerSycnUtils.IsSyncedAccount(account))
            {
                return;
            }

            // Mirrors ActivateCurrentControl, except that the optimization panel receives the
            // changed package ids.
            Action refresh = () =>
            {
                if (_currentSelectedTab == _tabAccountOptimization)
                {
                    if (_aoPanel != null)
                    {
                        _aoPanel.OnDownloadChanged(pkgids);
                    }
                }
                else if (_currentSelectedTab == _tabAccountManagement)
                {
                    AOQueueManager.Instance.ForceRefresh = true;
                    if (managerPanel.EditorPanel != null)
                    {
                        managerPanel.EditorPanel.CurrentPage.ActiveControl();
                    }
                }
                // The ribbon is refreshed whichever tab is current, including the data analysis
                // tab.
                AORefreshManager.Instance.OnRefreshRibbon();
            };
            if (InvokeRequired)
            {
                Invoke(refresh);
            }
            else
            {
                refresh();
            }
        }
        #endregion

        #region 数据分析：Ribbon按钮菜单项

        /// <summary>
        /// Removes the tab only when it is present, so closing an already closed tab is harmless.
        /// </summary>
        private void CloseTab(EditorTab tab)
        {
            if (phoenixTabControl.ContainsTab(tab))
            {
                phoenixTabControl.Remove(tab);
            }
        }

        /// <summary>
        /// Does nothing when data analysis is already current; otherwise it creates the panel if
        /// needed, adds the tab if missing and selects it.
        /// </summary>
        private void SwitchToDataAnalysisTab()
        {
            if (_currentSelectedTab != _tabDataAnalysis)
            {
                if (_dataAnalysisPanel == null)
                {
                    _dataAnalysisPanel = new DataAnalysisPanel();
                }
                if (!phoenixTabControl.ContainsTab(_tabDataAnalysis))
                {
                    phoenixTabControl.Add(_tabDataAnalysis, _dataAnalysisPanel);
                }

                phoenixTabControl.SelectedTab = _tabDataAnalysis;
            }
        }

        /// <summary>
        /// Returns true only when the current page shows the requested object type and at least one
        /// object is selected. A matching page with nothing selected returns false with semObjs set
        /// to the selection list as found, which may be empty or null.
        /// </summary>
        private bool GetSelectedSemObjs(SEMObjectType semObjType, out IEnumerable<SEMObjectBase> semObjs)
        {
            var pageType = editorPane.CurrentPage.PageType;
            if (pageType == semObjType)
            {
                var currentTabPage = editorPane.CurrentGenericTabPage;
                var objList = currentTabPage.SelectedObject.SEMObjects;

                semObjs = objList;
                return objList != null && objList.Count > 0;
            }

            semObjs = null;
            return false;
        }

        /// <summary>
        /// Called from Dispose(true); it also disposes the optimization tab and the data analysis
        /// panel, even when they are not currently in the tab control.
        /// </summary>
        private void DisposeDataAnalysisControl()
        {
            CommonControlUtils.DisposeControl(_tabAccountOptimization);
            CommonControlUtils.DisposeControl(_tabDataAnalysis);
            CommonControlUtils.DisposeControl(_dataAnalysisPanel);
        }

        void OnTabDataAnalysis_CancelSelected(object sender, EventArgs e)
        {
            if (_dataAnalysisPanel != null)
            {
                _dataAnalysisPanel.CloseBubble();
            }
        }

        void OnTabDataAnalysis_Selected(object sender, EventArgs e)
        {
            if (_dataAnalysisPanel != null)
            {
                _dataAnalysisPanel.CheckShowBubble();
            }
        }

        /// <summary>
        /// Runs only on the keyword page with a selection; otherwise it silently returns true. The
        /// tab is switched first, then the selected keywords are prepared and an exposure analysis
        /// is started.
        /// </summary>
        bool Begin_KeywordQuickDataAnalysis(MenuCommand command)
        {
            IEnumerable<SEMObjectBase> keywords;
            if (GetSelectedSemObjs(SEMObjectType.OrderItem, out keywords))
            {
                SwitchToDataAnalysisTab();
                DataAnalysisManager.Manager.PrepareFromSelectedKeywords(keywords);
                DataAnalysisManager.Manager.StartDataAnalysis(AnalysisType.Exposure);
            }

            return true;
        }

        /// <summary>
        /// Same flow as the keyword version but for selected monitors, also starting an exposure
        /// analysis.
        /// </summary>
        bool Begin_MonitorQuickDataAnalysis(MenuCommand command)
        {
            IEnumerable<SEMObjectBase> monitors;
            if (GetSelectedSemObjs(SEMObjectType.Monitor, out monitors))
            {
                SwitchToDataAnalysisTab();
                DataAnalysisManager.Manager.PrepareFromSelectedMonitors(monitors);
                DataAnalysisManager.Manager.StartDataAnalysis(AnalysisType.Exposure);
            }

            return true;
        }

        /// <summary>
        /// These three handlers differ only in the analysis type passed to DoDataAnalysis.
        /// </summary>
        bool Begin_ExposureAnalysis(MenuCommand command)
        {
            DoDataAnalysis(AnalysisType.Exposure);

            return true;
        }

        bool Begin_ConversionAnalysis(MenuCommand command)
        {
            DoDataAnalysis(AnalysisType.Conversion);

            return true;
        }

        bool Begin_GeneralAnalysis(MenuCommand command)
        {
            DoDataAnalysis(AnalysisType.General);

            return true;
        }

        /// <summary>
        /// Unlike the quick analyses, this checks no selection and uses the current level's
        /// keywords; the tab is switched before the source is prepared and the analysis started.
        /// </summary>
        private void DoDataAnalysis(AnalysisType analysisType)
        {
            SwitchToDataAnalysisTab();
            DataAnalysisManager.Manager.PrepareCurrentLevelKeywordSource();
            DataAnalysisManager.Manager.StartDataAnalysis(analysisType);
        }

        bool Begin_CloseDataAnalysisTab(MenuCommand command)
        {
            CloseTab(_tabDataAnalysis);

            return true;
        }

        /// <summary>
        /// Subscribed only by the constructor that takes services, and removed again in
        /// UnRegisterEvent.
        /// </summary>
        private void RegisterDataAnalysisEvent()
        {
            DataAnalysisManager.Manager.BackToAccountManagement += OnBackToAccountManagement;
        }

        private void UnRegisterDataAnalysisEvent()
        {
            DataAnalysisManager.Manager.BackToAccountManagement -= OnBackToAccountManagement;
        }

        /// <summary>
        /// Selects the account-management tab and updates the main window before the inner panel is
        /// told to go back.
        /// </summary>
        private void OnBackToAccountManagement()
        {
            phoenixTabControl.SelectedTab = _tabAccountManagement;
            MainWindowEventUtils.UpdateMainWindow();
            (managerPanel as PhoenixEditorPanel).BackToAccountManagement();
        }
        #endregion

        /// <summary>
        /// The removable tabs and the data analysis panel are released only when disposing is true,
        /// before the designer components and the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeDataAnalysisControl();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Must run before InitTabControl, which adds the tabs to the phoenixTabControl created
        /// here; 862 by 567 is only the design size, since the control fills the panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.phoenixTabControl = new PhoenixTabControl();
            this.SuspendLayout();
            // 
            // phoenixTabControl
            // 
            this.phoenixTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.phoenixTabControl.Location = new System.Drawing.Point(0, 0);
            this.phoenixTabControl.Name = "phoenixTabControl";
            this.phoenixTabControl.Size = new System.Drawing.Size(862, 567);
            this.phoenixTabControl.TabIndex = 0;
            // 
            // PhoenixMainTabPanel
            // 
            this.Controls.Add(this.phoenixTabControl);
            this.Name = "PhoenixMainTabPanel";
            this.Size = new System.Drawing.Size(862, 567);
            this.ResumeLayout(false);
        }
    }
}

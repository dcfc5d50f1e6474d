/*
 * Builds and wires the Phoenix editor window: InitControl creates the split layout, the middle
 * navigation panel, the view-report button, the task pane with its account and monitor trees, the
 * editor pane and the confirm bar, then attaches their events and loads the trees. When the
 * current account changes, Manager_CurrentAccountChanged resets ribbon buttons, tracing, the
 * report button, filters, the trees and the middle panel before raising CurrentAccountChanged.
 * InitEventHandler and InitPluginMenu subscribe to static managers and install callbacks, and
 * UnRegisterEvent removes or nulls those same hooks. The report button, its tooltip, the
 * ignoreEvent flag and the clipboard singleton are shared across these methods.
 */
namespace GarveRel.Search.AdManagement
{
    using Controls;
    using Controls.ObjectTree;
    using EditorPanel;
    using Filter;
    using Performance;
    using RibbonPhoenix;
    using SEMObjectManagement;
    using SEMObjectManagement.AO;
    using SEMObjectManagement.Dashboard;
    using SEMObjectManagement.MobilePhoenix;
    using SEMObjects;
    using SEMObjects.Design;
    using Shared;
    using Shared.TraceManage;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using PhoenixManagementObjects;
    using PhoenixManagementObjects.Design;
    using PhoenixManagementObjects.GeoTarget;
    using Presentation;
    using Presentation.Controls;
    using Presentation.EditorControl;
    using PluginManagement;
    using PluginInterface;

    public partial class PhoenixEditorPanel : MainEditorPanel
    {
        /// <summary>
        /// Sizes the report button to its hint size and pins it to the right edge of Panel2, 6 px
        /// in from the right and 3 px below the editor pane's top. For example, with Panel2 800 px
        /// wide and a hint width of 120, X = 800 - 120 - 6 = 674. It reads editorPane.Top, so it
        /// relies on InitControl having already created editorPane.
        /// </summary>
        private void AdjustViewReportLocation()
        {
            Size buttonSize = this._editorViewReportButton.GetHintSize();
            this._editorViewReportButton.Size = buttonSize;
            this._editorViewReportButton.Location = new System.Drawing.Point(this.splitMainLayout.Panel2.Width - buttonSize.Width - 6, this.editorPane.Top + 3);
            // Passing true repaints the button's child controls as well, so new text and size show
            // at once.
            this._editorViewReportButton.Invalidate(true);
        }

        private void SetViewReportVisible(bool isVisible)
        {
            this._editorViewReportButton.Visible = isVisible;
        }

        /// <summary>
        /// The report button is hidden for Account and Unknown and shown for every other object
        /// type.
        /// </summary>
        private void UpdateViewReportVisible(SEMObjectType semObjType)
        {
            SetViewReportVisible(!(semObjType == SEMObjectType.Account || semObjType == SEMObjectType.Unknown));
        }

        /// <summary>
        /// Handles PerformanceUtils.ChangeViewReportButton, which InitEventHandler subscribes. New
        /// text changes the hint size, so the button is laid out again after its text and tooltip
        /// are set.
        /// </summary>
        private void PerformanceUtils_ChangeViewReportButton(string strBtnText, string strToolTipText)
        {
            _editorViewReportButton.LineText = strBtnText;
            // Creates the tooltip lazily if InitReportControl has not already done so.
            if (_viewReportToolTip == null)
            {
                InitViewReportButtonToolTip();
            }
            _viewReportToolTip.SetToolTip(_editorViewReportButton, strToolTipText);
            AdjustViewReportLocation();
        }

        /// <summary>
        /// Replaces this.components with a new container on every call and registers the tooltip in
        /// it, so any earlier container is no longer held in this field.
        /// </summary>
        private void InitViewReportButtonToolTip()
        {
            this.components = new System.ComponentModel.Container();
            _viewReportToolTip = new ToolTip(this.components);
        }

        /// <summary>
        /// The order matters: the report button and middle panel must exist before they are added
        /// to layouts or bound as delegate targets below. Binding to phoenixMiddlePanel.setAccount
        /// while phoenixMiddlePanel is still null would throw.
        /// </summary>
        protected override void InitControl()
        {
            Update();
            this.sourceObject = QuickEditorSourceObject.Instance;
            this.theme = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme;

            InitSplitPanel();

            InitMiddlePanel();

            InitReportControl();
           
            this.taskPane = new QuickEditorTaskPanel();
            this.taskPane.Dock = DockStyle.Fill;

            // The editor pane shares the same source-object singleton that the rest of the panel
            // uses.
            this.editorPane = new SEMObjectEditorPane(this.sourceObject);
            this.editorPane.Margin = new Padding(0);
            this.editorPane.Padding = new Padding(0);
            this.editorPane.Dock = DockStyle.Fill;
            this.parentCreater = ParentCreator.Instance;
            this.parentCreater.Visible = false;

            confirmControl = PhoenixConfirmChangeControl.Instance;
            confirmControl.Margin = new Padding(0, 8, 0, 8);
            confirmControl.Dock = DockStyle.Top;
            confirmControl.Visible = false;
            // The recolor handler runs on every visibility change, so the confirm bar gets its
            // background color each time it is shown or hidden.
            confirmControl.VisibleChanged += new EventHandler(confirmControl_Paint);
            confirmControl.ConfirmChanged += new EventHandler(confirmControl_ConfirmChanged);
            confirmControl.Filter += (confirmControl_FilterChanged);
            InitConfirmControlEvent();

            InitPluginMenu();

            // The report button is added first, so it sits at the front of the z-order above the
            // filled editor pane. The confirm control is added last, so it is docked first and
            // takes the top strip before the editor pane fills the rest.
            this.splitMainLayout.Panel1.Controls.Add(this.taskPane);
            this.splitMainLayout.Panel2.Controls.Add(_editorViewReportButton);
            this.splitMainLayout.Panel2.Controls.Add(this.editorPane);
            this.splitMainLayout.Panel2.Controls.Add(this.parentCreater);
            this.splitMainLayout.Panel2.Controls.Add(this.confirmControl);

            this.splitMainLayout.MouseDown += new MouseEventHandler(splitMainLayout_MouseDown);
            this.splitMainLayout.SplitterMoved += new SplitterEventHandler(SCMainLayout_SplitterMoved);

            this.taskPane.AdObjTree.SEMObjectTreeNodeChanged += AdObjTree_SEMObjectTreeNodeChanged;
            this.taskPane.AdObjTree.NodeDoubleClicked += AdObjTree_NodeDoubleClicked;
            this.taskPane.AdObjTree.NodeClicked += AdObjTree_NodeClicked;
            this.taskPane.AdObjTree.NodeMoved += this.AdObjTree_NodeMoved;
            this.taskPane.AdObjTree.NodeValueChanged += this.AdObjTree_NodeValueChanged;
            // Both the null-account event and the root-account callback go to the middle panel's
            // setAccount. The `as` cast gives null if AdObjTree is not a PhoenixAdObjectTree, and
            // the assignment would then throw NullReferenceException.
            this.taskPane.AdObjTree.NullAccount += phoenixMiddlePanel.setAccount;
            (this.taskPane.AdObjTree as PhoenixAdObjectTree).SetRootAccount
                = phoenixMiddlePanel.setAccount;

            this.taskPane.MonitorTree.SEMObjectTreeNodeChanged += MonitorTree_SEMObjectTreeNodeChanged;
            this.taskPane.MonitorTree.NodeDoubleClicked += MonitorTree_NodeDoubleClicked;

            this.editorPane.SelectedTabPageChanged += new Action<SEMObjectType, SEMObjectDetailType>(editorPane_SelectedTabPageChanged);

            // The trees are loaded only after every tree and pane handler above is attached.
            this.taskPane.ReloadTrees();

            this.Controls.Add(this.phoenixMiddlePanel);

            // Moving the ribbon to the back of the z-order changes its docking order relative to
            // the middle panel added just above.
            this.ribbonBar.SendToBack();
            this.Update();
        }

        /// <summary>
        /// Raises OpenAccount with a null sender and a true flag, and does nothing when no handler
        /// is attached.
        /// </summary>
        private void openAccountInMiddlePanel()
        {
            if (OpenAccount != null)
                OpenAccount(null, new OpenAccountEventArgs(true));
        }

        /// <summary>
        /// Subscribed after OnSEMObjectTreeNodeChanged, so focus returns to the top-level window
        /// only after the tree-node change has been handled.
        /// </summary>
        void phoenixMiddlePanel_setSEMObjectNode(SEMObjectBase obj)
        {
            this.TopLevelControl.Focus();
        }

        protected override void BindMenuEvent()
        {
            ribbonBar.AddOpenAccountEventHandler(new System.EventHandler(toolStripMenuItemOpenAccount_Click));
            ribbonBar.AddAboutGarveRelEventHandler(new System.EventHandler(toolStripMenuItemAbout_Click));
            ribbonBar.AddLicenseAgreementEventHandler(new System.EventHandler(toolStripMenuItemLicense_Click));
            ribbonBar.AddSupportCenterEventHandler(new System.EventHandler(toolStripMenuItemSupport_Click));
            ribbonBar.AddOfficialHomePageEventHandler(new System.EventHandler(toolStripMenuItemNews_Click));
            ribbonBar.AddUserGuideEventHandler(new System.EventHandler(MenuItemUserGuide_Click));
            ribbonBar.AddCheckUpdatesEventHandler(new System.EventHandler(toolStripMenuItemCheckUpdate_Click));
            ribbonBar.AddFeedbacksEventHandler(new System.EventHandler(toolStripMenuItemFeedback_Click));
            ribbonBar.AddSuggestionsEventHandler(new System.EventHandler(toolStripMenuItemSuggestion_Click));

            ribbonBar.AddLocalLexiconEventHandler(new System.EventHandler(ToolStripMenuItemKTKeywordLib_Click));
        }

        protected override void BindMenuComMand()
        {
            this.InitializeEventHandler();
            this.ribbonBar.InitializeEventHandler(this.commandService);
        }

        /// <summary>
        /// The saved split distance is applied only when the left panel is visible and the value is
        /// greater than 5. A saved 3 is ignored and FavoriteDistance keeps its current value, while
        /// a saved 250 is applied.
        /// </summary>
        private void InitSplitPanel()
        {
            this.splitMainLayout.IsHideLeftPanel = CustomerSettingHelper.QuickEditorSettings.QuickEditorForm.IsHideLeftPanel;

            if (!this.splitMainLayout.IsHideLeftPanel)
            {
                int splitDistance = CustomerSettingHelper.QuickEditorSettings.QuickEditorForm.SplitDistance;
                if (splitDistance > 5)
                {
                    this.splitMainLayout.FavoriteDistance = splitDistance;
                }
            }
        }

        private void InitMiddlePanel()
        {
            phoenixMiddlePanel = new PhoenixMiddlePanel();
            phoenixMiddlePanel.Dock = System.Windows.Forms.DockStyle.Top;
            phoenixMiddlePanel.Margin = new System.Windows.Forms.Padding(0);
            // This is a fixed 31 px strip docked at the top of the panel.
            phoenixMiddlePanel.Height = 31;
            phoenixMiddlePanel.NavigateLinkClicked += navigateSearchFilterPanel_NavigateLinkClicked;
            phoenixMiddlePanel.MonitorLinkClicked += navigateSearchFilterPanel_MonitorLinkClicked;
            // Multicast handlers run in subscription order: the tree-node change first, then the
            // focus handler.
            phoenixMiddlePanel.setSEMObjectNode += OnSEMObjectTreeNodeChanged;
            phoenixMiddlePanel.setSEMObjectNode += phoenixMiddlePanel_setSEMObjectNode;
            phoenixMiddlePanel.openAccount = openAccountInMiddlePanel;
            // Wraps DownloadData in a null check, so the middle panel can call DownloadAllData
            // even when nothing is attached.
            phoenixMiddlePanel.DownloadAllData = () => { if (DownloadData != null) DownloadData(); };

        }
        /// <summary>
        /// The button starts hidden, and its tooltip is created here so later text updates usually
        /// find it already present.
        /// </summary>
        private void InitReportControl()
        {
            _editorViewReportButton = new EditorViewReportButton();
            SetViewReportVisible(false);
            InitViewReportButtonToolTip();
            _editorViewReportButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            _editorViewReportButton.MouseDown += (o, e) =>
            {
                // Only the left mouse button opens the date-range popup, placed below the button
                // and left-aligned.
                if (e.Button == MouseButtons.Left)
                {
                    PopupMenuTool.CreatePopup(PerformanceUtils.CreateDateRangeControl()
                    , _editorViewReportButton, PopupLocation.Bottom, PopupAlignment.Left
                    , Color.FromArgb(255, 126, 174, 213));
                }
            };
        }

        /// <summary>
        /// Runs when the current account changes, including to none. It updates ribbon buttons and
        /// tracing, then the report button, then clears filters, reloads the trees and finally
        /// notifies CurrentAccountChanged subscribers.
        /// </summary>
        protected override void Manager_CurrentAccountChanged(object sender, CurrentAccountEventArg e)
        {
            // The ribbon-update delegate is installed only while it is null. UnRegisterEvent sets
            // it back to null, so a later account change installs it again.
            if (UpdateRibbonAccountOptimization.Update == null)
            {
                UpdateRibbonAccountOptimization.Update = () =>
                    {
                        TraceUtils.GetInstance().InitSmallAmountDataConfig(
                            SEMObjectManagementManager.Manager.CurrentUser.Name
                            , SEMObjectManagementManager.Manager.CurrentAccount.Name);
                        ribbonBar.SetFastNewCampaignButtonVisible(
                            SEMObjectManagementManager.Manager.CurrentAccount != null
                            && SmallFlowManager.Instance.CanAccessFastNewCampaign);
                        ribbonBar.SetKeywordsAssembleItemVisible(
                            SEMObjectManagementManager.Manager.CurrentAccount != null
                            && SmallFlowManager.Instance.CanAccessKeywordsAssemble);
                    };
            }
            if (SEMObjectManagementManager.Manager.CurrentAccount != null)
            {
                // The `as` cast passes null when the current account is not a PhoenixAccount.
                MobileWhiteListManager.Instance.GetMobileWhiteList(
                    SEMObjectManagementManager.Manager.CurrentAccount as
                    PhoenixManagementObjects.PhoenixAccount);
            }
            // The fast-new-campaign and keyword-assemble items run through the update delegate
            // only when an account exists and tracing is initialized. In every other case both
            // items are hidden.
            if (SEMObjectManagementManager.Manager.CurrentAccount != null
                && TraceUtils.IsInitialized)
            {
                UpdateRibbonAccountOptimization.Update();
            }
            else
            {
                ribbonBar.SetFastNewCampaignButtonVisible(false);
                ribbonBar.SetKeywordsAssembleItemVisible(false);
            }

            if (TraceUtils.IsInitialized && SEMObjectManagementManager.Manager.CurrentAccount != null)
            {
                // Fills in the account, user name and numeric user role on the trace singleton
                // before the command is sent, so the trace carries the new account's identity.
                TraceUtils traceUtils = TraceUtils.GetInstance();
                traceUtils.AccountId = SEMObjectManagementManager.Manager.CurrentAccount.AccountId;
                traceUtils.UserName = SEMObjectManagementManager.Manager.CurrentUser.Name;
                traceUtils.UserRole = (int)SEMObjectManagementManager.Manager.GetUserType(SEMObjectManagementManager.Manager.CurrentUser);
                traceUtils.TraceCommand(2105);
            }

            if (e.Account == null)
                SetViewReportVisible(false);
            else
            {
                // The report button's visibility follows the performance manager's current object
                // type, and the report view is reset for the new account.
                UpdateViewReportVisible(PerformanceManagement.Instance.CurrentSEMObjectType);
                PerformanceUtils.ResetViewReport();
            }
            UIOperationMediator.DoCloseDataAnalysisTab();
            // ignoreEvent is raised around ClearFilter so that handlers in this class that test
            // it, such as QuickEditorSource_ViewModeSwitched, do nothing while filters are
            // cleared. It is lowered again right after.
            this.ignoreEvent = true;
            FilterManager.Instance.ClearFilter(false);
            this.ignoreEvent = false;

            PerformanceManagement.Instance.CurrentAccountChanged();
            this.taskPane.ShowGPSTree(true);
            EditorGPSManager.Manager.SetTreeViewEnable(e.Account != null);
            // Both trees reload from the root, and the monitor tree and tree view are enabled only
            // when an account is set.
            this.taskPane.AdObjTree.LoadRootNode(true);
            this.taskPane.MonitorTree.LoadRootNode(true);
            this.taskPane.MonitorTree.Enabled = (e.Account != null);
            this.phoenixMiddlePanel.SetNavigateLink(e.Account);
            this.phoenixMiddlePanel.RefreshQuickSearch();
            
            // Subscribers are notified last, after the trees and middle panel already reflect the
            // new account.
            if (CurrentAccountChanged != null)
            {
                CurrentAccountChanged();
            }
        }

        /// <summary>
        /// Every subscription and callback here is undone in UnRegisterEvent. Calling this twice
        /// without unregistering in between would attach each handler twice.
        /// </summary>
        protected override void InitEventHandler()
        {
            base.InitEventHandler();
            PerformanceUtils.RefreshPerformance += new EventHandler<EventArgs>(SEMObject_RefreshPerformance);
            PerformanceUtils.CancelLoading += new EventHandler<EventArgs>(SEMObject_CancelLoading);
            PerformanceUtils.ChangeViewReportButton += PerformanceUtils_ChangeViewReportButton;
            FilterManager.Instance.FilterItemChanged += FilterManager_FilterItemChanged;
            FilterManager.Instance.SubscribeCultureChangedEvent();
            DownloadManager.Manager.DownloadDashboard = new Action<SEMAccountBase>(DownloadDashboard);
            DashboardManager.Instance.DownloadEntireAccount = new Func<SEMAccountBase, bool>(DownloadEntireAccount);
        }

        protected override void QuickEditorSource_ViewModeSwitched(object sender, ViewModeArgs e)
        {
            // Nothing happens while ignoreEvent is set, for example during the filter reset on an
            // account change.
            if (!this.ignoreEvent)
            {
                this.editorPane.ReloadPages();
                // Check the copiedObjects whether is same type with the last used.
                ClipboardObject clipboardUses = ClipboardObject.SingletonInstance;
                // Any clipboard content other than AdGroup or OrderItem is dropped on every
                // view-mode switch.
                if (ClipboardEngine.IsClipboardEffective() && clipboardUses.ObjectType != SEMObjectType.AdGroup && clipboardUses.ObjectType != SEMObjectType.OrderItem)
                {
                    clipboardUses.CopiedObjects = null;
                    clipboardUses.Ids = null;
                }
                // A cut of AdGroups becomes a copy when switching into monitor-tree mode, so the
                // source objects are not removed by a later paste.
                if (clipboardUses.ObjectType == SEMObjectType.AdGroup && clipboardUses.ClipboardType == ClipboardType.Cut && e.ToMode == SEMViewMode.MonitorTreeMode)
                {
                    clipboardUses.ClipboardType = ClipboardType.Copy;
                }
                // Clipboard objects are discarded in monitor-tree mode when the first copied
                // object's account differs from the current account. For example, objects copied
                // under account A are cleared once account B is current.
                if (e.ToMode == SEMViewMode.MonitorTreeMode && clipboardUses.CopiedObjects != null && clipboardUses.CopiedObjects.SEMObjects != null && clipboardUses.CopiedObjects.SEMObjects.Count > 0 && clipboardUses.CopiedObjects.SEMObjects.First().GetParentByParentType(SEMObjectType.Account) != SEMObjectManagementManager.Manager.CurrentAccount)
                {
                    clipboardUses.CopiedObjects = null;
                    clipboardUses.Ids = null;
                }
            }
        }

        /// <summary>
        /// Switches the editor to the requested page first, then selects the object in the tree for
        /// the current view mode. In monitor mode it also brings the monitor tree into view.
        /// </summary>
        protected override void QuickEditorSource_ObjectSelected(object sender, SelectObjectEventArgs e)
        {
            this.editorPane.SwitchCurrentPage(e.TargetPage);

            if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.AccountTreeMode)
            {
                this.OnSEMObjectTreeNodeChanged(e.SelectObject);
                this.taskPane.AdObjTree.SelectTreeNode(e.SelectObject);
            }
            else
            {
                this.OnSEMMonitorTreeNodeChanged(e.SelectObject);
                this.taskPane.MonitorTree.SelectTreeNode(e.SelectObject);
                this.taskPane.ShowMonitorTree(true);
            }
        }

        /// <summary>
        /// Runs on the confirm control's VisibleChanged event and sets a fixed pale-yellow
        /// background.
        /// </summary>
        private void confirmControl_Paint(object sender, EventArgs e)
        {
            this.confirmControl.BackColor = Color.FromArgb(255, 246, 187);
        }

        protected override void UnRegisterEvent()
        {
            base.UnRegisterEvent();
            // Removing a newly built delegate still detaches the earlier one, because delegate
            // equality compares the target and the method.
            PerformanceUtils.RefreshPerformance -= new EventHandler<EventArgs>(SEMObject_RefreshPerformance);
            PerformanceUtils.CancelLoading -= new EventHandler<EventArgs>(SEMObject_CancelLoading);
            PerformanceUtils.ChangeViewReportButton -= PerformanceUtils_ChangeViewReportButton;
            FilterManager.Instance.FilterItemChanged -= FilterManager_FilterItemChanged;
            FilterManager.Instance.UnSubscribeCultureChangedEvent();

            // Callbacks installed as properties are set to null rather than removed, so the static
            // managers no longer call into this panel.
            EditorManager.Instance.CheckUserPassword -= new Func<bool>(AccountConfirmManagement.CheckCurrentUserPassword);
            EditorManager.Instance.OnGetSelectedObjects = null;
            PluginManager.Instance.PluginChanged -= PluginChangedHandler;
            PluginManager.Instance.RemoteAppDomainUnhandledException -=
                new EventHandler(Instance_RemoteAppDomainUnhandledException);
            PluginManager.Instance.CheckUpdate = null;
            PluginManager.Instance.Updating = null;
            PluginManager.Instance.Updated = null;
            DashboardManager.Instance.UnregisterAllAction();
            DownloadManager.Manager.DownloadDashboard = null;
            // Clearing this lets the next account change install a fresh ribbon-update delegate
            // bound to the current ribbon.
            UpdateRibbonAccountOptimization.Update = null;
            SEMObjectEventManager.OnClear();
            GeoTargetEngine.ClearInstance();
        }

        #region Plugin

        private void InitPluginMenu()
        {
            // Builds the menu before subscribing to PluginChanged; later plugin changes rebuild it
            // through PluginChangedHandler.
            ReloadPluginMenu();
            PluginManager.Instance.PluginChanged += PluginChangedHandler;
            PluginManager.Instance.RemoteAppDomainUnhandledException +=
                new EventHandler(Instance_RemoteAppDomainUnhandledException);
            ribbonBar.AddPluginMouseEnterEvent(new System.EventHandler(this.MenuPlugin_MouseEnter));
            // Asks the user before a plugin update. On Yes it disables the plugin menu and returns
            // true to allow the update; on No it returns false.
            PluginManager.Instance.CheckUpdate = () =>
            {
                DialogResult result = SageMessageBox.Show(this, SR.Update_Plugin_Content, SR.Update_Plugin_Title
                    , MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (DialogResult.Yes == result)
                {
                    ribbonBar.SetPluginEnabled(false);
                    return true;
                }
                else
                {
                    return false;
                }
            };
            // During an update the plugin menu's enabled state follows the flag passed in, and
            // Updated turns it back on.
            PluginManager.Instance.Updating = (x) =>
            {
                ribbonBar.SetPluginEnabled(x);
            };
            PluginManager.Instance.Updated = () =>
            {
                ribbonBar.SetPluginEnabled(true);
            };
        }

        private void Instance_RemoteAppDomainUnhandledException(object sender, EventArgs e)
        {
            // Only UnhandledExceptionEventArgs are forwarded to the error handler; any other
            // argument type is ignored.
            if (e is UnhandledExceptionEventArgs)
            {
                UnhandledExceptionEventArgs exceptionArgs = e as UnhandledExceptionEventArgs;
                ExceptionHandler.HandleError((Exception)exceptionArgs.ExceptionObject);
            }
        }

        private void PluginChangedHandler(object sender, EventArgs e)
        {
            ReloadPluginMenu(); 
        }

        /// <summary>
        /// Refreshes enabled states each time the pointer enters the plugin menu. Item 0 is
        /// skipped, and nothing happens when it is the only item.
        /// </summary>
        private void MenuPlugin_MouseEnter(object sender, EventArgs e)
        {
            ToolStripItemCollection items = ribbonBar.PluginMenu.Items;

            if (items.Count <= 1) { return; }

            for (int i = 1; i < items.Count; i++)
            {
                bool enabled = false;
                ToolStripMenuItem pluginItem = items[i] as ToolStripMenuItem;
                ToolStripItemCollection operationItems = pluginItem.DropDownItems;

                for (int j = 0; j < operationItems.Count; j++)
                {
                    ToolStripMenuItem operationItem = operationItems[j] as ToolStripMenuItem;
                    // Only items tagged with an Operation are updated and counted; other items
                    // keep their current state.
                    Operation operation = operationItem.Tag as Operation;
                    if (operation != null)
                    {
                        operationItem.Enabled = (PluginOperationState.Normal == operation.CurrentState);
                        enabled |= operationItem.Enabled;
                    }
                }

                // A plugin entry is enabled if at least one of its operations is in the Normal
                // state. For example, with three operations of which one is Normal, the entry
                // stays enabled.
                pluginItem.Enabled = enabled;
            }
        }

        /// <summary>
        /// Orders plugins by name using culture-sensitive string.Compare, where a null name sorts
        /// before any other name. Its signature matches a Comparison delegate for sorting.
        /// </summary>
        private int comparerPluginDecorator(PluginDecorator p1, PluginDecorator p2)
        {
            return string.Compare(p1.Name, p2.Name);
        }

        #endregion Plugin
    }
}

/*
 * Wires the editor panel's ribbon plugin menu, the ad object tree, the monitor tree, the middle
 * navigation panel, the filter manager and the confirm bar together, and handles startup user
 * loading and cleanup of stored performance data. A tree selection flows through
 * OnSEMObjectTreeNodeChanged or OnSEMMonitorTreeNodeChanged, which store it in
 * sourceObject.CurrentParent and then let the editor pane rebuild its page; the current view mode
 * decides which of the two acts. The shared ignoreEvent flag keeps these handlers and the filter
 * handler from rebuilding the page while another rebuild is already running. Work coming from
 * other threads is passed to the UI thread with Invoke before any control is touched.
 */
using GarveRel.DataAccess;
using GarveRel.LocationManagement;
using GarveRel.OptionConfig;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.PluginInterface;
using GarveRel.PluginManagement;
using GarveRel.Search.AdManagement.Controls;
using GarveRel.Search.AdManagement.Controls.ObjectTree;
using GarveRel.Search.AdManagement.Filter;
using GarveRel.Search.AdManagement.Performance;
using GarveRel.Search.AdManagement.Plugin;
using GarveRel.Search.AdManagement.Startup;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Search.Presentation.EditorControl;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects.Design.Performance;
using GarveRel.Shared;
using GarveRel.Shared.ConfigManage;
using GarveRel.Shared.CultureChanger;
using static GarveRel.Shared.TaskRunner;
using GarveRel.Shared.TraceManage;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement
{
    public partial class PhoenixEditorPanel : MainEditorPanel
    {
        /// <summary>
        /// Rebuilds the plugin menu from scratch: first the fixed plugin management entry, then one
        /// submenu per local plugin, then one per remote plugin. Each operation becomes a child
        /// item whose Tag holds the Operation, so a click handler can find it from the sender.
        /// Because the menu is cleared first, calling this again (as the culture handler does)
        /// replaces the items instead of adding more, and the names are read again in the new
        /// language.
        /// </summary>
        private void ReloadPluginMenu()
        {
            this.ribbonBar.PluginMenu.Items.Clear();
            ToolStripMenuItem managePluginsItem = new ToolStripMenuItem(SR.PluginManagement, SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ManagePlugin]);
            managePluginsItem.AccessibleName = "PluginManagement";
            managePluginsItem.Click += (EventHandler)((sender, e) => new PluginManagementForm().ShowDialog());
            this.ribbonBar.PluginMenu.Items.Add((ToolStripItem)managePluginsItem);
            // Lets plugins ask for password confirmation and read the objects selected in the
            // grid; the lambda reads CurrentPage each time it is called, not when it is
            // registered.
            EditorManager.Instance.CheckUserPassword += new Func<bool>(AccountConfirmManagement.CheckCurrentUserPassword);
            EditorManager.Instance.OnGetSelectedObjects += new EditorManager.GetSelectedObjectsHandler(() => this.editorPane.CurrentPage.PageGridView.SelectedObject);
            // Either plugin list may be null, and that group is then simply left out of the menu.
            if (PluginManager.Instance.LocalPlugins != null)
            {
                foreach (PluginDecorator localPlugin in PluginManager.Instance.LocalPlugins)
                {
                    ToolStripMenuItem pluginItem = (ToolStripMenuItem)new RButtonIgnorToolStripMenuItem(((PluginBase)localPlugin).Name, localPlugin.Icon);
                    List<Operation> operations = ((PluginBase)localPlugin).GetOperations();
                    if (operations != null)
                    {
                        foreach (Operation operation in operations)
                        {
                            ToolStripMenuItem operationItem = new ToolStripMenuItem(operation.Name);
                            operationItem.Tag = (object)operation;
                            // Operations that are not in the Normal state are shown but disabled;
                            // the state is read only while the menu is being built, not when the
                            // item is clicked.
                            operationItem.Enabled = operation.CurrentState == PluginOperationState.Normal;
                            operationItem.Click += (EventHandler)((sender, e) =>
                            {
                                // Local operations run Operate directly, without the dialog flag,
                                // the UI refresh and the error handling that the remote branch
                                // puts around it.
                                Operation clickedOperation = (sender as ToolStripMenuItem).Tag as Operation;
                                clickedOperation.Operate();
                            });
                            pluginItem.DropDownItems.Add((ToolStripItem)operationItem);
                        }
                    }
                    this.ribbonBar.PluginMenu.Items.Add((ToolStripItem)pluginItem);
                }
            }
            if (PluginManager.Instance.RemotePlugins != null)
            {
                List<PluginDecorator> remotePlugins = PluginManager.Instance.RemotePlugins;
                // Remote plugins are ordered with comparerPluginDecorator before their items are
                // added, so the menu follows that order.
                remotePlugins.Sort(new Comparison<PluginDecorator>(this.comparerPluginDecorator));
                foreach (PluginDecorator pluginDecorator in remotePlugins)
                {
                    // A remote plugin without its own icon gets the shared online-plugin image
                    // scaled to 16 by 16 pixels.
                    Image image = pluginDecorator.Icon == null ? (Image)new Bitmap((Image)SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.OnlinePlugin], 16, 16) : pluginDecorator.Icon;
                    ToolStripMenuItem pluginItem = (ToolStripMenuItem)new RButtonIgnorToolStripMenuItem(((PluginBase)pluginDecorator).Name, image);
                    pluginItem.AccessibleName = ((PluginBase)pluginDecorator).Name;
                    pluginItem.ToolTipText = pluginDecorator.Description;
                    List<Operation> operations = ((PluginBase)pluginDecorator).GetOperations();
                    if (operations != null)
                    {
                        foreach (Operation operation in operations)
                        {
                            ToolStripMenuItem operationItem = new ToolStripMenuItem(operation.Name);
                            operationItem.AccessibleName = operation.Name;
                            operationItem.Tag = (object)operation;
                            operationItem.Enabled = operation.CurrentState == PluginOperationState.Normal;
                            operationItem.Click += (EventHandler)((sender, e) =>
                            {
                                // A click on the operation with this particular accessible name is
                                // also reported to the trace utility before the operation runs.
                                if ((sender as ToolStripMenuItem).AccessibleName.Equals("问答营销"))
                                    TraceUtils.GetInstance().TraceClickActionMain(2080);
                                try
                                {
                                    // hasPluginDialogShowing stays raised while Operate runs and
                                    // is cleared on both the success path and the exception path.
                                    // RefreshUI then reloads both trees and the grid so that
                                    // changes made by the plugin show up.
                                    this.hasPluginDialogShowing = true;
                                    Operation clickedOperation = (sender as ToolStripMenuItem).Tag as Operation;
                                    clickedOperation.Operate();
                                    RefreshUI();
                                    this.hasPluginDialogShowing = false;
                                }
                                catch (Exception ex)
                                {
                                    this.hasPluginDialogShowing = false;
                                    // The error is logged, then shown with a message built from
                                    // the operation's name; the exception does not leave the click
                                    // handler.
                                    ExceptionHandler.LogError(ex);
                                    ExceptionHandler.HandleError(operation.Name + "发生错误", ex);
                                }
                            });
                            pluginItem.DropDownItems.Add((ToolStripItem)operationItem);
                        }
                    }
                    this.ribbonBar.PluginMenu.Items.Add((ToolStripItem)pluginItem);
                }
            }
        }

        /// <summary>
        /// Reloads the root nodes of both trees and refreshes the current page's grid if a page
        /// exists. It can be called from any thread: off the UI thread the same delegate runs
        /// synchronously through Invoke.
        /// </summary>
        public void RefreshUI()
        {
            MethodInvoker method = (MethodInvoker)(() =>
            {
                this.taskPane.AdObjTree.LoadRootNode(true);
                this.taskPane.MonitorTree.LoadRootNode(true);
                if (this.editorPane.CurrentPage == null)
                    return;
                if (this.editorPane.CurrentPage.PageGridView != null)
                    this.editorPane.CurrentPage.PageGridView.Refresh();
            });
            if (this.InvokeRequired)
                this.Invoke((Delegate)method);
            else
                method();
        }

        /// <summary>
        /// After the base class has handled the culture change, the plugin menu is rebuilt so its
        /// texts use the new culture, and the view-report button is updated.
        /// </summary>
        protected override void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            base.CultureChangedHandler(sender, e);
            this.ReloadPluginMenu();
            PerformanceUtils.UpdateViewReportButton();
        }

        /// <summary>
        /// Null or empty input does nothing; otherwise the middle panel refreshes the navigation
        /// link of each changed object.
        /// </summary>
        private void AdObjTree_NodeValueChanged(IEnumerable<SEMObjectBase> semObjs)
        {
            if (semObjs == null || semObjs.Count<SEMObjectBase>() <= 0)
                return;
            foreach (SEMObjectBase semObject in semObjs)
                this.phoenixMiddlePanel.RefreshNavigateLink(semObject);
        }

        /// <summary>
        /// A navigation link selects its object in the ad object tree; the monitor link handler
        /// below does the same in the monitor tree.
        /// </summary>
        private void navigateSearchFilterPanel_NavigateLinkClicked(SEMObjectBase obj)
        {
            this.taskPane.AdObjTree.SelectTreeNode(obj);
        }

        private void navigateSearchFilterPanel_MonitorLinkClicked(SEMObjectBase obj)
        {
            this.taskPane.MonitorTree.SelectTreeNode(obj);
        }

        /// <summary>
        /// When the first root node shows the no-account text, a click on the tree starts
        /// DoOpenAccount; a tree with no nodes or with a different first node is left alone.
        /// </summary>
        private void AdObjTree_NodeClicked(object sender, MouseEventArgs e)
        {
            TreeView treeView = sender as TreeView;
            if (treeView == null || 0 >= treeView.Nodes.Count)
                return;
            TreeNode rootNode = treeView.Nodes[0];
            if (!rootNode.Text.Equals(SR.AccountView_NoAccount))
                return;
            DoOpenAccount();
        }

        private void splitMainLayout_MouseDown(object sender, MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Stores in the quick editor settings whether the left panel is hidden, so the layout
            // state is kept.
            CustomerSettingHelper.QuickEditorSettings.QuickEditorForm.IsHideLeftPanel = this.splitMainLayout.IsHideLeftPanel;
        }

        /// <summary>
        /// A double-click switches the editor to the page for the selected parent's type (campaign,
        /// ad group or account). Any other type falls back to the same no-account check that the
        /// single-click handler uses.
        /// </summary>
        private void AdObjTree_NodeDoubleClicked(object sender, MouseEventArgs e)
        {
            if (QuickEditorSourceObject.Instance.CurrentParent == null)
                return;
            switch (QuickEditorSourceObject.Instance.CurrentParent.ObjectType)
            {
                case SEMObjectType.Campaign:
                    this.editorPane.SwitchCurrentPage(SEMObjectType.Campaign);
                    break;
                case SEMObjectType.AdGroup:
                    this.editorPane.SwitchCurrentPage(SEMObjectType.AdGroup);
                    break;
                case SEMObjectType.Account:
                    this.editorPane.SwitchCurrentPage(SEMObjectType.Account);
                    break;
                default:
                    TreeView treeView = sender as TreeView;
                    if (treeView == null || 0 >= treeView.Nodes.Count)
                        return;
                    TreeNode rootNode = treeView.Nodes[0];
                    if (!rootNode.Text.Equals(SR.AccountView_NoAccount))
                        break;
                    this.DoOpenAccount();
                    break;
            }
            // Reached unless the tree check above returned early. The detail type is read from
            // whichever page is current now, so the page switch has to happen before this line.
            PerformanceManagement.Instance.CurrentSEMObjectDetailType = this.editorPane.CurrentPage.PageDetailType;
            this.OnSEMObjectTreeNodeChanged(QuickEditorSourceObject.Instance.CurrentParent);
        }

        /// <summary>
        /// Dropping a node onto its current parent does nothing. Otherwise the move runs in the
        /// task runner as a copy under the target followed by marking the original Deleted locally,
        /// with progress reported at 40, 70 and 100 out of 100.
        /// </summary>
        private void AdObjTree_NodeMoved(object sender, DragArgs e)
        {
            if (e.FromObject.Parent == e.ToObject)
                return;
            TaskRunnerInstance.RunAction(new Action(() =>
            {
                // The worker thread takes the application's current culture, so messages and texts
                // produced during the move use the selected language.
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;
                sourceObject.CurrentParent = e.ToObject;
                if (!this.ExchangParent(e.FromObject.ObjectType, e.FromObject.ObjectType))
                    return;
                TaskRunnerInstance.ReportMessage((object)this, SR.TaskRunner_MoveingObjects);
                TaskRunnerInstance.ReportProgress((object)this, 40, 100);
                // The copy must finish before the original is flagged Deleted; if CopyObjects
                // throws, the update below is never reached and the original keeps its status.
                SEMObjectManagementManager.Manager.CopyObjects(e.ToObject, e.FromObject.Parent, e.FromObject.ObjectDetailType, (IEnumerable<SEMObjectBase>)new SEMObjectBase[] { e.FromObject }, false);
                TaskRunnerInstance.ReportProgress((object)this, 70, 100);
                SEMObjectManagementManager.Manager.UpdateObject(e.FromObject, "LocalStatus", (object)SEMObjectStatus.Deleted);
                // Selecting a tree node touches controls, so it is passed to the UI thread; it
                // selects the target parent stored above.
                this.Invoke((Delegate)new Action(() => this.taskPane.AdObjTree.SelectTreeNode(sourceObject.CurrentParent)));
                TaskRunnerInstance.ReportProgress((object)this, 100, 100);
            }), false, true, true);
        }

        /// <summary>
        /// Accepting server-side changes marks the current account as reviewed, resets its server
        /// status, clears its cache and reloads its descendants, then reloads both trees. The
        /// descendant reload and the tree loading come after the cache is cleared.
        /// </summary>
        private void confirmControl_ConfirmChanged(object sender, EventArgs e)
        {
            SEMObjectManagementManager.Manager.UpdateCurrentAccountReviewed(true);
            SEMObjectManagementManager.Manager.ResetServerStatus(SEMObjectManagementManager.Manager.CurrentAccount);
            SEMObjectManagementManager.Manager.CleanCache((SEMObjectBase)SEMObjectManagementManager.Manager.CurrentAccount);
            SEMObjectManagementManager.Manager.ReloadAccountDescendants();
            this.taskPane.AdObjTree.LoadRootNode(true);
            this.taskPane.MonitorTree.LoadRootNode(true);
            // An active download-recent filter is cleared only after the account and the trees
            // have been reloaded.
            if (!FilterManager.Instance.HasDownloadRecentFilter())
                return;
            FilterManager.Instance.ClearDownloadRecentFilter(true);
        }

        private void confirmControl_FilterChanged(DownloadRecentType drt)
        {
            FilterManager.Instance.SetDownloadRecentFilter(drt);
        }

        /// <summary>
        /// On a monitor tree double-click, both account and templates-type selections open the
        /// account templates page; any other type keeps the current page.
        /// </summary>
        private void MonitorTree_NodeDoubleClicked(object sender, MouseEventArgs e)
        {
            if (QuickEditorSourceObject.Instance.CurrentParent == null)
                return;
            SEMObjectType objectType = QuickEditorSourceObject.Instance.CurrentParent.ObjectType;
            switch (objectType)
            {
                case SEMObjectType.Account:
                case SEMObjectType.AccountRwTemplatesType:
                    this.editorPane.SwitchCurrentPage(SEMObjectType.AccountRwTemplatesType);
                    break;
            }
            PerformanceManagement.Instance.CurrentSEMObjectDetailType = this.editorPane.CurrentPage.PageDetailType;
            this.OnSEMMonitorTreeNodeChanged(QuickEditorSourceObject.Instance.CurrentParent);
        }

        private void MonitorTree_SEMObjectTreeNodeChanged(SEMObjectBase semObject)
        {
            this.OnSEMMonitorTreeNodeChanged(semObject);
            this.phoenixMiddlePanel.SetNavigateLink(semObject);
        }

        /// <summary>
        /// Acts only in Edit view mode, while OnSEMObjectTreeNodeChanged covers Normal mode. When
        /// called off the UI thread it calls itself again through Invoke. CurrentParent is set
        /// before the ignoreEvent check, so a nested call still records the selection but skips the
        /// page rebuild.
        /// </summary>
        private void OnSEMMonitorTreeNodeChanged(SEMObjectBase semObject)
        {
            if (QuickEditorSourceObject.Instance.CurrentViewMode != SEMViewMode.Edit)
                return;
            if (this.InvokeRequired)
            {
                this.Invoke((Delegate)new MethodInvoker(() => this.OnSEMMonitorTreeNodeChanged(semObject)));
            }
            else
            {
                sourceObject.CurrentParent = semObject;
                if (this.ignoreEvent)
                    return;
                this.ignoreEvent = true;
                // If the duplicate-keyword filter is active and the duplicate-keyword page is
                // current, that view is drawn again. Otherwise any duplicate-keyword filter is
                // cleared and the page is loaded for the new parent.
                if (FilterManager.Instance.IsShowDuplicateKeyword && this.editorPane.CurrentPage.PageDetailType == SEMObjectDetailType.DuplicateKeywordType)
                    this.ShowDuplicateKeyword();
                else
                {
                    if (FilterManager.Instance.IsShowDuplicateKeyword)
                        FilterManager.Instance.ClearFilter(false);
                    this.editorPane.SetParent();
                }
                this.ignoreEvent = false;
                PhoenixAccount phoenixAccount = SEMObjectManagementManager.Manager.CurrentAccount as PhoenixAccount;
                // The confirm bar shows only for a Phoenix account whose server-side changes have
                // not been reviewed yet.
                this.confirmControl.Visible = phoenixAccount != null && !phoenixAccount.ReviewedServerSideChange;
                this.phoenixMiddlePanel.setEnable(!sourceObject.LockedParent);
                this.editorPane.SetTabControlStatus();
                // A null selection clears the current ad page, but only after the status updates
                // above have run.
                if (semObject != null)
                    return;
                this.editorPane.ClearCurrentAdPagePage();
            }
        }

        private void AdObjTree_SEMObjectTreeNodeChanged(SEMObjectBase semObject)
        {
            this.OnSEMObjectTreeNodeChanged(semObject);
            this.phoenixMiddlePanel.SetNavigateLink(semObject);
        }

        /// <summary>
        /// Normal-mode counterpart of the monitor handler. A null selection falls back to the
        /// current account, so the page is cleared only when no account is open at all.
        /// </summary>
        private void OnSEMObjectTreeNodeChanged(SEMObjectBase semObject)
        {
            if (QuickEditorSourceObject.Instance.CurrentViewMode != SEMViewMode.Normal)
                return;
            if (semObject == null && SEMObjectManagementManager.Manager.CurrentAccount != null)
                semObject = (SEMObjectBase)SEMObjectManagementManager.Manager.CurrentAccount;
            if (this.InvokeRequired)
            {
                this.Invoke((Delegate)new MethodInvoker(() => this.OnSEMObjectTreeNodeChanged(semObject)));
            }
            else
            {
                sourceObject.CurrentParent = semObject;
                if (this.ignoreEvent)
                    return;
                this.ignoreEvent = true;
                this.CheckShowDuplicateKeyword();
                this.editorPane.SetParent();
                this.ignoreEvent = false;
                PhoenixAccount phoenixAccount = SEMObjectManagementManager.Manager.CurrentAccount as PhoenixAccount;
                // When the download manager's current account is this account, the confirm bar
                // also needs the download info to allow showing server-side changes; otherwise
                // only the reviewed flag decides.
                if (DownloadManager.Manager.CurrentAccount != null && (phoenixAccount == DownloadManager.Manager.CurrentAccount))
                    this.confirmControl.Visible = phoenixAccount != null && !phoenixAccount.ReviewedServerSideChange && DownloadManager.Manager.DownloadInfo.CanShowReviewedServerSideChange;
                else
                    this.confirmControl.Visible = phoenixAccount != null && !phoenixAccount.ReviewedServerSideChange;
                this.phoenixMiddlePanel.setEnable(!sourceObject.LockedParent);
                this.editorPane.SetTabControlStatus();
                if (semObject == null)
                    this.editorPane.ClearCurrentAdPagePage();
                else if (semObject.ObjectDetailType == SEMObjectDetailType.OptimizerViewType)
                    this.taskPane.AdObjTree.SetSelectedTreeNodeNull();
            }
        }

        /// <summary>
        /// Tab changes are ignored until a parent has been selected. The performance manager learns
        /// the page's type and detail type before the page is activated, and opening the action log
        /// page removes the floating condition filter.
        /// </summary>
        private void editorPane_SelectedTabPageChanged(SEMObjectType pageObjectType, SEMObjectDetailType pageDetailType)
        {
            if (sourceObject.CurrentParent == null)
                return;
            PerformanceManagement.Instance.CurrentSEMObjectType = pageObjectType;
            PerformanceManagement.Instance.CurrentSEMObjectDetailType = pageDetailType;
            this.CheckShowDuplicateKeyword();
            this.editorPane.CurrentPage.ActiveControl();
            this.UpdateViewReportVisible(pageObjectType);
            if (pageDetailType != SEMObjectDetailType.ActionLogType)
                return;
            FloatFormManager.Instance.removeFloatForm(FloatFormType.ConditionFilter);
        }

        /// <summary>
        /// The duplicate-keyword view stays only on the keyword page when there is a generic tab
        /// page. Anywhere else the advanced filter is cleared and the flag is reset, so the view
        /// does not come back on a later page change.
        /// </summary>
        private void CheckShowDuplicateKeyword()
        {
            if (!sourceObject.IsShowDuplicateKeyword)
                return;
            if (this.editorPane.CurrentGenericTabPage != null && this.editorPane.CurrentPage.PageDetailType == SEMObjectDetailType.PhoenixKeyword)
            {
                this.ShowDuplicateKeyword();
            }
            else
            {
                FilterManager.Instance.ClearAdvanceFilter(false);
                sourceObject.IsShowDuplicateKeyword = false;
            }
        }

        /// <summary>
        /// Resets the duplicate-keyword flag first, then returns at once if another handler holds
        /// ignoreEvent. When the filter asks for a page switch, the mode goes back to Normal and
        /// the matching page is shown. The keyword-quality case hands the whole account to
        /// OnSEMObjectTreeNodeChanged and returns without applying the filter here.
        /// </summary>
        private void FilterManager_FilterItemChanged()
        {
            sourceObject.IsShowDuplicateKeyword = false;
            if (this.ignoreEvent)
                return;
            if (FilterManager.Instance.IsNeedSwitchPage)
            {
                if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.Edit)
                    this.SwitchMode(SEMViewMode.Normal);
                this.ignoreEvent = true;
                if (FilterManager.Instance.IsShowDuplicateKeyword)
                {
                    this.editorPane.SwitchCurrentPage(SEMObjectType.OrderItem);
                    this.ShowDuplicateKeyword();
                }
                if (FilterManager.Instance.IsNotIncludeWildcards)
                    this.editorPane.SwitchCurrentPage(SEMObjectType.Ad);
                if (FilterManager.Instance.IsShowKeywordQuality)
                {
                    this.editorPane.SwitchCurrentPage(SEMObjectType.OrderItem);
                    if (sourceObject.CurrentParent != SEMObjectManagementManager.Manager.CurrentAccount)
                        this.phoenixMiddlePanel.SetNavigateLink(SEMObjectManagementManager.Manager.CurrentAccount);
                    // ignoreEvent has to be released before the call below, or
                    // OnSEMObjectTreeNodeChanged would see the flag set and skip its page rebuild.
                    this.ignoreEvent = false;
                    this.OnSEMObjectTreeNodeChanged(SEMObjectManagementManager.Manager.CurrentAccount);
                    return;
                }
            }
            if (FilterManager.Instance.IsShowDuplicateKeyword)
                sourceObject.IsShowDuplicateKeyword = true;
            // The column filter flag is on only while SetFilter runs and is reset right after it,
            // so later page loads do not see it set.
            if (FilterManager.Instance.IsColumnFilter)
                sourceObject.IsColumnFilter = FilterManager.Instance.IsColumnFilter;
            this.ignoreEvent = true;
            this.editorPane.SetFilter();
            this.ignoreEvent = false;
            sourceObject.IsColumnFilter = false;
        }

        /// <summary>
        /// Cancelling a load disposes the current grid's object collection; a page without a
        /// generic grid or without a collection is left alone.
        /// </summary>
        private void SEMObject_CancelLoading(object sender, EventArgs e)
        {
            SEMObjectGenericGridViewBase objectGenericGridViewBase = null;
            if (this.editorPane.CurrentPage != null)
                objectGenericGridViewBase = this.editorPane.CurrentPage.PageGridView as SEMObjectGenericGridViewBase;
            if (objectGenericGridViewBase == null || objectGenericGridViewBase.SEMObjectCollection == null)
                return;
            objectGenericGridViewBase.SEMObjectCollection.Dispose();
        }

        /// <summary>
        /// Refreshing performance activates the current page again and redraws the
        /// duplicate-keyword view if that filter is on.
        /// </summary>
        private void SEMObject_RefreshPerformance(object sender, EventArgs e)
        {
            if (this.editorPane.CurrentPage == null)
                return;
            this.editorPane.CurrentPage.ActiveControl();
            if (!FilterManager.Instance.IsShowDuplicateKeyword)
                return;
            this.ShowDuplicateKeyword();
        }

        /// <summary>
        /// Keeps the splitter between 0 and MAX_SPLITTER_DISTANCE and saves the result as both the
        /// favourite distance and the stored setting. For example, a distance of -5 becomes 0, and
        /// one above the maximum becomes the maximum. Nothing is saved while the left panel is
        /// hidden.
        /// </summary>
        private void SCMainLayout_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (this.splitMainLayout.IsHideLeftPanel)
                return;
            if (0 > this.splitMainLayout.SplitterDistance)
                this.splitMainLayout.SplitterDistance = 0;
            if (this.MAX_SPLITTER_DISTANCE < this.splitMainLayout.SplitterDistance)
                this.splitMainLayout.SplitterDistance = this.MAX_SPLITTER_DISTANCE;
            CustomerSettingHelper.QuickEditorSettings.QuickEditorForm.SplitDistance = this.splitMainLayout.FavoriteDistance = this.splitMainLayout.SplitterDistance;
        }

        /// <summary>
        /// After the base reload both trees are rebuilt, and the previous parent is selected again
        /// in the ad tree unless it is an account.
        /// </summary>
        public override void ReloadData()
        {
            base.ReloadData();
            this.taskPane.AdObjTree.LoadRootNode(true);
            if (!(sourceObject.CurrentParent is SEMAccountBase))
                this.taskPane.AdObjTree.SelectTreeNode(sourceObject.CurrentParent);
            this.taskPane.MonitorTree.LoadRootNode(true);
        }

        /// <summary>
        /// Disposal is refused while the performance cleanup worker is still busy.
        /// </summary>
        public override bool CanDispose()
        {
            if (this.backWorker != null && this.backWorker.IsBusy)
                return false;
            return true;
        }

        public override void CleanData()
        {
            this.DeleteSEMObjectPerformance();
        }

        /// <summary>
        /// Cleanup runs only when an account is open. It starts on a new BackgroundWorker, and
        /// CanDispose checks that worker's busy state.
        /// </summary>
        private void DeleteSEMObjectPerformance()
        {
            if (SEMObjectManagementManager.Manager.CurrentAccount == null)
                return;
            this.backWorker = new BackgroundWorker();
            this.backWorker.DoWork += new DoWorkEventHandler(this.backWorker_DoWork);
            this.backWorker.RunWorkerAsync();
        }

        /// <summary>
        /// If performance display is on, first makes sure performance data exists for the selected
        /// range. It then deletes stored performance data before a cutoff date. Any exception is
        /// logged and not passed on.
        /// </summary>
        private void backWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (PerformanceBase.ShowPerformance)
                    SEMObjectManagementManager.Manager.EnsureAllPerformanceExist(PerformanceBase.SelectedDistributionType, PerformanceBase.StartDate, PerformanceBase.EndDate);
                DateTime validityInUserCustomMonths = SettingHelper.GetValidityPerformanceStartDate();
                DashboardTabPage dashboardTabPage = this.editorPane.CurrentPage as DashboardTabPage;
                // Without a dashboard page nothing is deleted; only the step above has run.
                if (dashboardTabPage == null)
                    return;
                // The cutoff moves earlier to the start of the rank or performance toolbar range
                // when that start lies before it. For example, with a validity date D and a rank
                // range starting 30 days before D, the cutoff becomes D minus 30 days. A range
                // with fewer than two dates is ignored.
                if (dashboardTabPage.RankToolStrip != null && dashboardTabPage.RankToolStrip.DateRange != null && (dashboardTabPage.RankToolStrip.DateRange.Length >= 2 && dashboardTabPage.RankToolStrip.DateRange[0] < validityInUserCustomMonths))
                    validityInUserCustomMonths = dashboardTabPage.RankToolStrip.DateRange[0];
                if (dashboardTabPage.PerformanceToolStrip != null && dashboardTabPage.PerformanceToolStrip.DateRange != null && (dashboardTabPage.PerformanceToolStrip.DateRange.Length >= 2 && dashboardTabPage.PerformanceToolStrip.DateRange[0] < validityInUserCustomMonths))
                    validityInUserCustomMonths = dashboardTabPage.PerformanceToolStrip.DateRange[0];
                // Takes the earlier of the adjusted date and a fresh call to
                // GetValidityPerformanceStartDate; because the date above can only move earlier,
                // this usually keeps it.
                DateTime limitiDate = validityInUserCustomMonths > SettingHelper.GetValidityPerformanceStartDate() ? SettingHelper.GetValidityPerformanceStartDate() : validityInUserCustomMonths;
                SEMObjectManagementManager.Manager.DeletePerformance(limitiDate);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
            }
        }

        public override void InitUserList()
        {
            this.DoInitUserList();
        }

        /// <summary>
        /// Restores the last used user from the first mapping in the user config. If no last user
        /// is found, all users are loaded and opening an account is handed to the loading manager.
        /// Otherwise that user becomes current, the other users load on a thread-pool thread, and
        /// the user's first child becomes the current account.
        /// </summary>
        private void DoInitUserList()
        {
            IFileConfig configService = ConfigService.GetConfigService<IFileConfig>();
            CurrentAccountSection userConfig = configService.GetUserConfig<CurrentAccountSection>();
            IEnumerable<SEMObjectBase> semObjects = (IEnumerable<SEMObjectBase>)null;
            if (userConfig.AllMappings[0] != null)
            {
                long? accountId = userConfig.AllMappings[0].AccountID;
                if (accountId.HasValue)
                {
                    long? userId = userConfig.AllMappings[0].UserID;
                    if (userId.HasValue)
                        semObjects = SEMObjectManagementManager.Manager.GetLastUser(userConfig.AllMappings[0].AccountID.Value, userConfig.AllMappings[0].UserID.Value);
                }
            }
            if (semObjects == null || semObjects.Count<SEMObjectBase>() == 0)
            {
                SEMObjectManagementManager.Manager.GetAllUsers();
                LoadingManager.Manager.SetOpenAccountAction(new Action(this.DoOpenAccount));
                // Returning here means the handler for a failed database update is registered only
                // when a last user was restored.
                return;
            }
            else
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(this.AsynGetAllUsers), (object)(semObjects.First<SEMObjectBase>() as SEMUserBase));
                SEMObjectManagementManager.Manager.CurrentUser = semObjects.First<SEMObjectBase>() as SEMUserBase;
                // CurrentAccount becomes null when the user has no children or the first child is
                // not an account.
                SEMObjectManagementManager.Manager.CurrentAccount = semObjects.First<SEMObjectBase>().Children.FirstOrDefault<SEMObjectBase>() as SEMAccountBase;
            }
            if (!ServiceDataManager.IsUpdateDBFailed)
                return;
            LoadingManager.Manager.SetDBUpdateFail(new Action(this.DBUpdateFail));
        }

        /// <summary>
        /// Thread-pool callback: its state object is the restored user, which it passes on to
        /// GetAllUsers.
        /// </summary>
        private void AsynGetAllUsers(object user)
        {
            SEMObjectManagementManager.Manager.GetAllUsers((SEMObjectBase)user);
        }
    }
}

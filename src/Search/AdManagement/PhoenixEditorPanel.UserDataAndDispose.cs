/*
 * Handles startup account selection, dashboard and full-account downloads, the return from the
 * lead report view, and placement of the view-report button, all for the Phoenix editor panel.
 * LoadUserData waits on an AutoResetEvent until a TaskRunner action has loaded all users. It then
 * picks an account id from the logged-in Beidou account, the logged-in Phoenix account or the
 * first saved mapping, in that order. If an id is found and both the pre-switch check and the user
 * lookup succeed, it makes that user's first child the current account and updates the middle
 * panel. Otherwise it falls back to DoOpenAccount.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.LocationManagement;
using GarveRel.OptionConfig;
using GarveRel.PluginInterface;
using GarveRel.Search.AdManagement.AccountManagement;
using GarveRel.Search.AdManagement.Controls;
using GarveRel.Search.AdManagement.Controls.Common;
using GarveRel.Search.AdManagement.Controls.ToolStrip;
using GarveRel.Search.AdManagement.DataAnalysis;
using GarveRel.Search.AdManagement.EditorPanel;
using GarveRel.Search.AdManagement.Performance;
using GarveRel.Search.AdManagement.RibbonPhoenix;
using GarveRel.Search.AdManagement.Startup;
using GarveRel.Search.AdManagement.Startup.Idle;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Search.Presentation.EditorControl;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.Dashboard;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using GarveRel.Shared.ConfigManage;
using GarveRel.Shared.CultureChanger;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.PhoenixManagementObjects.Design.Dashboard;
using GarveRel.PhoenixManagementObjects.Design.Dashboard.Rank;
using System.Threading;

namespace GarveRel.Search.AdManagement
{
    public partial class PhoenixEditorPanel : MainEditorPanel
    {
        /// <summary>
        /// Two objects are equal only when both are PhoenixMonitor instances with the same
        /// MaterialId. Two monitors with MaterialId 7 match, while any non-monitor, even compared
        /// with itself, does not. The hash is the MaterialId cast to int, or the object's own hash
        /// for non-monitors.
        /// </summary>
        protected class MonitorCompare : IEqualityComparer<SEMObjectBase>
        {
            public bool Equals(SEMObjectBase x, SEMObjectBase y)
            {
                PhoenixMonitor monitorx = x as PhoenixMonitor;
                PhoenixMonitor monitory = y as PhoenixMonitor;
                if (null == monitorx || null == monitory)
                {
                    return false;
                }

                return monitorx.MaterialId == monitory.MaterialId;
            }
            public int GetHashCode(SEMObjectBase obj)
            {
                PhoenixMonitor monitor = obj as PhoenixMonitor;
                if (null == monitor)
                {
                    return obj.GetHashCode();
                }
                return (int)monitor.MaterialId;

            }
        }

        /// <summary>
        /// Reads the saved current-account section first, since its first mapping is the last
        /// fallback source for the account id.
        /// </summary>
        public override void LoadUserData()
        {
            var config = ConfigService.GetConfigService<IFileConfig>();
            var user = config.GetUserConfig<CurrentAccountSection>();

            IEnumerable<SEMObjectBase> users = new List<SEMObjectBase>();
            AutoResetEvent autoEventLoadUsers = new AutoResetEvent(false);

            // The loading runs through TaskRunner with progress reporting, and the finally block
            // signals the event whether GetAllUsers succeeds or throws.
            TaskRunner.TaskRunnerInstance.RunAction(new System.Action(() =>
                {
                    try
                    {
                    TaskRunner.TaskRunnerInstance.ReportMessage(null, SR.InitAccountList);

                    TaskRunner.TaskRunnerInstance.BeginAllProgressTasks();
                    users = SEMObjectManagementManager.Manager.GetAllUsers();
                    TaskRunner.TaskRunnerInstance.EndAllProgressTasks();
                    }
                    finally
                    {
                        autoEventLoadUsers.Set();
                    }
                }), false, true, true);

            // Blocks the calling thread until the task signals. The event is set even if
            // GetAllUsers throws, so this wait always returns.
            autoEventLoadUsers.WaitOne();

            // -1 means no account was found, which sends control to DoOpenAccount. The saved
            // mapping is used only when both its AccountID and UserID have values.
            long accountId = -1;
            SEMObjectBase userObj;
            if (LoginManager.Manager.CurrentBeidouAccount != null)
            {
                accountId = LoginManager.Manager.CurrentBeidouAccount.ID;
            }
            else if (LoginManager.Manager.CurrentPhoenixAccount != null)
            {
                accountId = LoginManager.Manager.CurrentPhoenixAccount.ID;
            }
            else if (user.AllMappings[0].AccountID != null && user.AllMappings[0].UserID != null)
            {
                accountId = user.AllMappings[0].AccountID.Value;
            }

            if (accountId == -1)
            {
                DoOpenAccount();
                return;
            }
            try
            {
                // When PreSwitch returns false, the account dialog opens instead. When it throws,
                // the stack trace is logged, an error box is shown, and the method returns without
                // opening anything.
                if (!SwitchService.Instance.PreSwitch())
                {
                    DoOpenAccount();
                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex.StackTrace);
                SageMessageBox.Show("账户添加错误！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            userObj = SEMObjectManagementManager.Manager.GetUserByAccountId(accountId);

            if (userObj != null)
            {
                SEMObjectManagementManager.Manager.CurrentUser = userObj as SEMUserBase;
                // The user's first child is taken as the current account. It is null if the user
                // has no children or the first child is not an SEMAccountBase.
                SEMObjectManagementManager.Manager.CurrentAccount = userObj.Children.FirstOrDefault() as SEMAccountBase;

                phoenixMiddlePanel.SetNavigateLink(SEMObjectManagementManager.Manager.CurrentAccount);
                // Runs the middle panel's account-button handler, which switches to Editor view
                // and navigates to the current account.
                phoenixMiddlePanel.setAccount();
            }
            else
            {
                DoOpenAccount();
            }
        }

        /// <summary>
        /// Skips the download when the account is null, or when the download queue already holds a
        /// state for it with a Count above zero.
        /// </summary>
        void DownloadDashboard(SEMAccountBase account)
        {
            if (null == account)
            {
                return;
            }
            DashboardAccountState state = null;

            if (DashboardManager.Instance.DownloadQueue.TryGetValue(account.ID, out state) && null != state && state.Count > 0)
            {
                //如果在下载队列中，则不重复下载
                return;
            }

            // The default window ends yesterday and starts six days before that. On day 10 it runs
            // from day 3 to day 9. Either stored range below can only move the start earlier,
            // never later, and only when that range has more than one entry.
            var endDate = DateTime.Now.AddDays(-1);
            var startDate = endDate.AddDays(-6);
            var dates = RankManagement.Instance.GetDateRange(account.ID);
            if (null != dates && dates.Length > 1 && startDate > dates[0])
            {
                startDate = dates[0];
            }
            dates = DashBoardConfig.Instance.GetDateRange(account.ID);
            if (null != dates && dates.Length > 1)
            {
                if (startDate > dates[0])
                {
                    startDate = dates[0];
                }
            }

            // Builds a search-platform "DashboardReport" request in "tmprep" format for the
            // account and its parent user.
            RequestParameter param = new RequestParameter();
            param.Platform = DistributionTypes.Search;
            param.Format = "tmprep";
            param.Name = "DashboardReport";
            param.StartDate = startDate;
            param.EndDate = endDate;
            param.Account = account;
            param.User = account.Parent as SEMUserBase;

            DashboardManager.Instance.Download(param);
        }

        /// <summary>
        /// Shows a modal download dialog for the whole account on the UI thread. Called on the UI
        /// thread, it returns CanDownloadDashboard after the dialog closes. Called from another
        /// thread, BeginInvoke queues the task and the flag is read at once.
        /// </summary>
        bool DownloadEntireAccount(SEMAccountBase account)
        {
            System.Action task = () =>
            {
                using (DownloadDialog dlg = new DownloadDialog())
                {
                    // Resets the manager before each whole-account download, and flags that the
                    // dashboard should be downloaded as well.
                    DownloadManager.Manager.Reset();
                    DownloadManager.Manager.Download(account, null, true, true);
                    dlg.IsDisplayGridview = false;

                    DownloadManager.Manager.NeedDownloadDashboard = true;

                    dlg.ShowDialog(this);
                }

                // Runs only after the dialog has closed and been disposed.
                CheckEOSGuide();
            };
            if (InvokeRequired)
            {
                this.BeginInvoke(task);
            }
            else
            {
                task();
            }
            return DownloadManager.Manager.CanDownloadDashboard;
        }

        #region 线索报告
        /// <summary>
        /// Switches to the keyword (OrderItem) page in Editor view, reselects the level left from
        /// earlier, and restores the earlier performance date range, in that order.
        /// </summary>
        public void BackToAccountManagement()
        {
            SwitchToKeywordTab();
            LocateOriginLevel();
            SetOldPerformanceDateRange();
        }

        private void SwitchToKeywordTab()
        {
            SwitchMode(SEMViewMode.Editor);
            this.editorPane.SwitchCurrentPage(SEMObjectType.OrderItem);
        }

        private void LocateOriginLevel()
        {
            SEMViewMode viewMode = DataAnalysisManager.Manager.NavigationViewMode;
            SEMObjectBase navigationObject = DataAnalysisManager.Manager.NavigationObejct;
            // A non-account object left in Editor view is reselected in the object tree. Any other
            // case returns to the current account.
            if (viewMode == SEMViewMode.Editor && navigationObject.ObjectType != SEMObjectType.Account)
            {
                this.taskPane.SelectObjectTreeNode(navigationObject);
            }
            else
            {
                AdObjTree_SEMObjectTreeNodeChanged(SEMObjectManagementManager.Manager.CurrentAccount);
            }
        }

        private void SetOldPerformanceDateRange()
        {
            CommonDateRange oldDateRange = DataAnalysisManager.Manager.CurrentDateRange;
            // A custom range is not restored. Otherwise the first two entries from
            // GetDateTimeRange are passed as start and end.
            if (oldDateRange != CommonDateRange.CustomDateRange)
            {
                DateTime[] dateRangeTime = DataAnalysisManager.Manager.GetDateTimeRange();
                PerformanceUtils.SetPerformanceDateRange(oldDateRange, dateRangeTime[0], dateRangeTime[1]);
            }
        }
        #endregion

        #region 撤销功能辅助方法和事件
        private void InitConfirmControlEvent()
        {
            this.confirmControl.VisibleChanged += new EventHandler(confirmControl_VisibleOrSizeChanged);
            this.confirmControl.SizeChanged += new EventHandler(confirmControl_VisibleOrSizeChanged);
        }

        /// <summary>
        /// Hides the view-report button right away and leaves repositioning to IdleManager, instead
        /// of doing it inside the visible or size event.
        /// </summary>
        private void confirmControl_VisibleOrSizeChanged(object sender, EventArgs e)
        {
            this._editorViewReportButton.Visible = false;
            IdleManager.PostEventHandler(this.OnConfirmControlShapeChanged, sender, e);
        }

        /// <summary>
        /// Moves the view-report button first, then decides its visibility from the current
        /// performance object type.
        /// </summary>
        private void OnConfirmControlShapeChanged(object sender, EventArgs e)
        {
            this.AdjustViewReportLocation();

            this.UpdateViewReportVisible(PerformanceManagement.Instance.CurrentSEMObjectType);

        }
        #endregion

        /// <summary>
        /// Disposes the designer container, if there is one, before the base class cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.splitMainLayout = new GarveRel.Search.Presentation.Controls.EditorSplitContainer();
            this.ribbonBar = new GarveRel.Search.AdManagement.RibbonPhoenix.PhoenixEditorRibbonBar();
            this.splitMainLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitMainLayout
            // 
            this.splitMainLayout.AccessibleDescription = "splitMainLayout";
            this.splitMainLayout.AccessibleName = "splitMainLayout";
            this.splitMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMainLayout.FavoriteDistance = 200;
            this.splitMainLayout.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitMainLayout.IsHideLeftPanel = false;
            this.splitMainLayout.Location = new System.Drawing.Point(0, 100);
            this.splitMainLayout.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.splitMainLayout.Name = "splitMainLayout";
            this.splitMainLayout.Panel1MinSize = 1;
            this.splitMainLayout.Panel2MinSize = 0;
            this.splitMainLayout.Size = new System.Drawing.Size(900, 500);
            this.splitMainLayout.SplitterDistance = 200;
            this.splitMainLayout.SplitterWidth = 11;
            this.splitMainLayout.TabIndex = 10;
            // 
            // ribbonBar
            // 
            this.ribbonBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.ribbonBar.Location = new System.Drawing.Point(0, 0);
            this.ribbonBar.Name = "ribbonBar";
            this.ribbonBar.Size = new System.Drawing.Size(900, 100);
            this.ribbonBar.TabIndex = 12;
            // 
            // PhoenixEditorPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitMainLayout);
            this.Controls.Add(this.ribbonBar);
            this.Name = "PhoenixEditorPanel";
            this.Size = new System.Drawing.Size(900, 600);
            this.splitMainLayout.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

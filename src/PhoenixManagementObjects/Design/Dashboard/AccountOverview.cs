/*
 * Shows the dashboard summary for the current account: balance, budget with a range check,
 * yesterday's cost and its change against the day before, excluded IPs and region targeting, and a
 * toolbar with the account name, status icons, revert and validate. DataBind is the main entry. It
 * reads the manager's current account, resets labels in InitData, rebuilds the toolbar through
 * SetErrorAndChanged and ResizeTextLabel, then fills the account fields and report figures.
 * Refreshing goes through DownloadData, which records its outcome in
 * DashBoardConfig.Instance.IsRefreshSuc and reports back through SetPromt and RefreshSuccessUI.
 * Methods that may run off the UI thread wrap their work in an action and marshal it with Invoke
 * or BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Text.RegularExpressions;


using GarveRel.PhoenixManagementObjects.Design.Dashboard.Rank;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.MenuManage;
using GarveRel.Shared.ProgressTask;
using static GarveRel.Shared.TaskRunner;
using GarveRel.Shared.TraceControl;
using GarveRel.Shared.TraceManage;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement.Dashboard;
using GarveRel.SEMObjectManagement.Dashboard.PerfOrder;
using GarveRel.DataAccess.Entites;
using GarveRel.SEMObjectManagement.Report;
using GarveRel.PhoenixManagementObjects.Design.EditTool;
using System.Windows.Forms.DataVisualization.Charting;
using System.Linq;

namespace GarveRel.PhoenixManagementObjects.Design.Dashboard
{
    /// <summary>
    /// 账户概览的界面
    /// </summary>
    public partial class AccountOverview : SEMObjectEditorBase
    {
        /// <summary>
        /// 字体家族名称.
        /// </summary>
        private const string FONT_FAMILY_NAME = "Tahoma";
        /// <summary>
        /// 补偿宽度
        /// </summary>
        private const int PADDING = -2;
        
        /// <summary>
        /// 初始计数.
        /// </summary>
        const int TIME_INIT = 10;

        /// <summary>
        /// 计数时间间隔.
        /// </summary>
        const int TIME_INTERVAL = 60 * 1000;
        /// <summary>
        /// 最大预算.
        /// </summary>
        public const double MAX_BUDGET = 300000d;
        /// <summary>
        /// 最小值预算.
        /// </summary>
        public const double MIN_BUDGET = 50d;

        /// <summary>
        /// 最大周预算
        /// </summary>
        public const double MAX_WEEK_BUDGET = 2100000d;

        /// <summary>
        /// 最小周预算
        /// </summary>
        public const double MIN_WEEK_BUDGET = 388d;

        /// <summary>
        /// 提示框回退按钮.
        /// </summary>
        private ToolStripButton revertButton;
        /// <summary>
        /// 验证按钮.
        /// </summary>
        private ToolStripButton validateButton;
        /// <summary>
        /// 分割线1.
        /// </summary>
        private ToolStripSeparator separator1;
        /// <summary>
        /// 分割线2.
        /// </summary>
        private ToolStripSeparator separator2;
        /// <summary>
        /// 账户名称标签.
        /// </summary>
        private ToolStripLabel lblAccountName;
        /// <summary>
        /// 编辑图片.
        /// </summary>
        private ToolStripItem editImageItem;
        /// <summary>
        /// 错误图片.
        /// </summary>
        private ToolStripItem errorImageItem;
        /// <summary>
        /// 当前账户的验证错误列表.
        /// </summary>
        private SEMObjectPropertyErrorResultList errorResult = new SEMObjectPropertyErrorResultList();
        /// <summary>
        /// 当前账户.
        /// </summary>
        private SEMAccountBase currentAccount;
        /// <summary>
        /// 时间计数器.
        /// </summary>
        System.Threading.Timer timer;
        /// <summary>
        /// 时间值.
        /// </summary>
        int timeValue;
        /// <summary>
        /// 账户名提示.
        /// </summary>
        private ToolTip accountNameTip = new ToolTip();
        /// <summary>
        /// 账户花费增长率提示.
        /// </summary>
        private ToolTip costRateTip = new ToolTip();
        /// <summary>
        /// 昨日花费提示.
        /// </summary>
        private ToolTip yesterdayCostTip = new ToolTip();
        /// <summary>
        /// 图片框
        /// </summary>
        private PictureBox imgBox = new PictureBox();
        /// <summary>
        /// 边框颜色
        /// </summary>
        private Color panelBorderColor = Color.FromArgb(213, 213, 213);

        /// <summary>
        /// 工具条管理器
        /// </summary>
        protected MenuCommandService commandService;

        /// <summary>
        /// 性能数据.
        /// </summary>
        public DashBoardPerfSource PerfSource
        {
            // Read through the shared DashBoardConfig singleton, so the date and costs written by
            // SetReportData persist between binds. They are shown again when no new report is
            // queried.
            get { return DashBoardConfig.Instance.PerfSource; }
        }

        /// <summary>
        /// 账户面板.
        /// </summary>
        public AccountOverview()
        {
            // Order matters: InitializeComponent creates the designer controls, and the command
            // service must exist before BuildUI registers the revert button with it.
            InitializeComponent();
            this.commandService = new MenuCommandService(this.TopLevelControl);
            BuildUI();
            // Hands RefreshSuccessUI to the dashboard manager so it can push the refresh time and
            // countdown to this panel; that callback marshals itself onto the UI thread.
            DashboardManager.Instance.RefreshPromt = RefreshSuccessUI;
        }

        /// <summary>
        /// 账户确认.
        /// </summary>
        public Func<bool> ConfirmAccount;


        /// <summary>
        /// 检查同步中.
        /// </summary>
        public IsSync CantDownload;

        /// <summary>
        /// 检查同步中.
        /// </summary>
        /// <param name="message">需要显示的文本.</param>
        /// <returns>是否同步中</returns>
        public delegate bool IsSync(out string message);

        /// <summary>
        /// 刷新数据
        /// </summary>
        public Action ReloadDataAction;

        /// <summary>
        /// 字体家族名称.
        /// </summary>
        private string FontFamilyName
        {
            get
            {
                return FONT_FAMILY_NAME;
            }
        }

        /// <summary>
        /// 解注事件.
        /// </summary>
        private void UnregisterEvent()
        {
            // Called from Dispose so the panel no longer holds the callbacks its host supplied for
            // account confirmation, the download check and data reload.
            this.ConfirmAccount = null;
            this.CantDownload = null;
            this.ReloadDataAction = null;
        }


        /// <summary>
        /// 文化改变功能.
        /// </summary>
        /// <param name="sender">发送功能.</param>
        /// <param name="e">上下文参数.</param>
        protected override void CultureChangedHandler(object sender, GarveRel.Shared.CultureChanger.CultureChangeEvent e)
        {
            // Only the base handler depends on visibility; the rest always runs, so a hidden panel
            // still picks up the new culture texts and rebinds its data.
            if (this.Visible)
            {
                base.CultureChangedHandler(sender, e);
            }

            GarveRel.Shared.CultureChanger.CultureChanger.Instance.ApplyCultureToForm(this);

            if (this.revertButton != null)
            {
                // The toolbar buttons are created in BuildUI rather than by the designer, so their
                // text and tooltips are reset here from SR; the null checks skip them if they were
                // not created yet.
                this.revertButton.ToolTipText = this.revertButton.Text = SR.Account_ToolStrip_Revert;
            }
            if (this.validateButton != null)
            {
                this.validateButton.ToolTipText = this.validateButton.Text = SR.Account_ToolStrip_Validate;
            }
            costRateTip.SetToolTip(this.lblCostRate, SR.DASHBOARD_LASTDAY_COST_RATE);
            yesterdayCostTip.SetToolTip(this.lblLastDayCost, SR.DASHBOARD_YESTERDAY_COST);


            // Rebinding rewrites every value label, whose texts come from SR and culture-formatted
            // numbers.
            DataBind();
        }

        /// <summary>
        /// 重置界面
        /// </summary>
        public void ResetUI()
        {
            // Hides the budget fix link; InitUI shows it again.
            lblBudgetErrFix.Visible = false;
        }
        /// <summary>
        /// 初始化界面
        /// </summary>
        public void InitUI()
        {
            lblBudgetErrFix.Visible = true;
        }


        /// <summary>
        /// 构建界面
        /// </summary>
        private void BuildUI()
        {
            // Toolbar items are only created here. InitControl or ResizeTextLabel place them on
            // toolStrip1 later, and both rebuild the strip's item list each time.
            this.revertButton = new TraceToolStripButton("AccountOverview->revertButton");
            this.revertButton.Text = SR.Account_ToolStrip_Revert;
            this.revertButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Undo];
            this.revertButton.ToolTipText = SR.Account_ToolStrip_Revert;
            this.revertButton.Font = new Font(this.FontFamilyName, 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.revertButton.Margin = new Padding(4, 4, 4, 4);
            // The revert button is bound to a command through the command service, while the
            // validate button below uses a direct Click handler.
            commandService.AddUICommand(this.revertButton, SEMObjectDesignUtils.REVERT_ACCOUNT_COMMAND);


            this.validateButton = new TraceToolStripButton("AccountOverview->validateButton");
            this.validateButton.Text = SR.Account_ToolStrip_Validate;
            this.validateButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Validate];
            this.validateButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.validateButton.TextAlign = ContentAlignment.MiddleRight;
            this.validateButton.ToolTipText = SR.Account_ToolStrip_Validate;
            this.validateButton.Font = new Font(this.FontFamilyName, 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.validateButton.Margin = new Padding(4, 4, 4, 4);
            this.validateButton.Click += new EventHandler(this.validationSEMObjectMenu_Click);


            this.lblAccountName = new ToolStripLabel();
            // Starts empty; ResizeTextLabel sets the possibly truncated account name each time the
            // toolbar is rebuilt.
            this.lblAccountName.Text = "";
            this.lblAccountName.Font = new Font(this.FontFamilyName, 9f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblAccountName.Margin = new Padding(4, 4, 4, 4);

            this.separator1 = new ToolStripSeparator();
            this.separator1.Margin = new Padding(4, 4, 2, 4);

            this.separator2 = new ToolStripSeparator();
            this.separator2.Margin = new Padding(4, 4, 2, 4);


            // The same tooltips are set again in CultureChangedHandler when the language changes.
            costRateTip.SetToolTip(this.lblCostRate, SR.DASHBOARD_LASTDAY_COST_RATE);
            yesterdayCostTip.SetToolTip(this.lblLastDayCost, SR.DASHBOARD_YESTERDAY_COST);
      
            // The value labels act as links: clicking opens the exclude IP editor, the region
            // editor or the budget editor for the current account.
            labExcludeIPValue.Click += new System.EventHandler(this.linkLabExcludeIP_Click);
            lblRegionTargetValue.Click += new System.EventHandler(this.linkLabRegionTarget_LinkClicked);
            lblBudgetErrFix.Click += new System.EventHandler(this.linklblFix_LinkClicked);

        }
        /// <summary>
        /// 改变位置
        /// </summary>
        private void ChangeLocation()
        {
            // Each value label is moved to sit just after its caption, and only X changes. With
            // PADDING of -2, a caption at X 10 with width 60 puts its value at X 68.
            lblLastDayCostValue.Location = new System.Drawing.Point(lblLastDayCost.Location.X + lblLastDayCost.Size.Width + PADDING, lblLastDayCostValue.Location.Y);
            lblCostRateValue.Location = new System.Drawing.Point(lblCostRate.Location.X + lblCostRate.Size.Width + PADDING, lblCostRateValue.Location.Y);
            labExcludeIPValue.Location = new Point(lblExcludeIP.Location.X + lblExcludeIP.Size.Width + PADDING, labExcludeIPValue.Location.Y);
            lblRegionTargetValue.Location = new Point(lblRegionTarget.Location.X + lblRegionTarget.Size.Width + PADDING, lblRegionTargetValue.Location.Y);
            lblBudgetValue.Location = new Point(labBudget.Location.X + labBudget.Size.Width + PADDING, lblBudgetValue.Location.Y);
            lblBalanceValue.Location = new Point(lblBalance.Location.X + lblBalance.Size.Width + PADDING, lblBalanceValue.Location.Y);
            // The budget error label follows the budget value with one pixel of overlap, so
            // lblBudgetValue must be placed before it.
            lblBudgetErr.Location = new Point(lblBudgetValue.Location.X + lblBudgetValue.Size.Width - 1, lblBudgetErr.Location.Y);
            // Right-aligns the prompt to the refresh button: X is the button's X minus the prompt
            // width plus 1, so its right edge ends one pixel past the button's left edge.
            lblPrompt.Location = new Point(btnRefresh.Location.X - lblPrompt.Width + 1, lblPrompt.Location.Y);
        }

        /// <summary>
        /// 用来绘画按钮边框.
        /// </summary>
        /// <param name="sender">发送者.</param>
        /// <param name="e">事件数据.</param>
        private void btnRefresh_Paint(object sender, PaintEventArgs e)
        {
            Rectangle newRectangle;
            Rectangle oldRectangle = btnRefresh.ClientRectangle;
            // The rectangle is shrunk one pixel at the top and one at the bottom, so the drawn
            // line is two pixels shorter than the button.
            newRectangle = new Rectangle(oldRectangle.X, btnRefresh.ClientRectangle.Y + 1, btnRefresh.ClientRectangle.Width, btnRefresh.ClientRectangle.Height - 2);
            // Only the left side has width 1 and the top, right and bottom widths are 0, so a
            // single vertical line in panelBorderColor is drawn along the button's left edge.
            ControlPaint.DrawBorder(e.Graphics, newRectangle, this.panelBorderColor, 1, ButtonBorderStyle.Solid, this.panelBorderColor, 0, ButtonBorderStyle.Solid,
                                    this.panelBorderColor, 0, ButtonBorderStyle.Solid, this.panelBorderColor, 0, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// 验证SEM对象.
        /// </summary>
        /// <param name="sender">sender参数.</param>
        /// <param name="e">The e.</param>
        protected void validationSEMObjectMenu_Click(object sender, EventArgs e)
        {
            // Runs ValidateSemObjects through the shared task runner; ValidateSemObjects then
            // marshals its own work onto the UI thread when needed.
            TaskRunnerInstance.RunAction(ValidateSemObjects, true, true, true);
        }

        /// <summary>
        /// 框架级别对象的SEM验证.
        /// </summary>
        protected void ValidateSemObjects()
        {
            Action action = () =>
            {
                // 这种情况特殊，因为外国客户端只是线程上的文化，不是系统上的文化
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = GarveRel.Shared.CultureChanger.CultureChanger.CurrentCultureInfo; TaskRunnerInstance.ReportMessage(this, SR.TaskRunner_BeginValidate);
                // Progress is opened as all tasks, a new level and one task, and closed in reverse
                // order after validation.
                TaskRunnerInstance.BeginAllProgressTasks();
                TaskRunnerInstance.BeginNewLevelProgressTask();

                ProgressTask task = TaskRunnerInstance.AddProgressTask(1);
                // Validates only the current account object. SetErrorAndChanged then redraws the
                // toolbar icons and error tooltip from the account's resulting status and state
                // flags.
                SEMObjectDesignUtils.FullValidateBatchObjects(new SEMObjectBase[] { SEMObjectManagementManager.Manager.CurrentAccount });
                SetErrorAndChanged(SEMObjectManagementManager.Manager.CurrentAccount.LocalStatus, SEMObjectManagementManager.Manager.CurrentAccount.LocalState);

                TaskRunnerInstance.EndProgressTask(task);
                TaskRunnerInstance.EndNewLevelProgressTask();
                TaskRunnerInstance.EndAllProgressTasks();
            };

            // Runs inline on the UI thread and is otherwise queued with BeginInvoke without
            // waiting, so the progress calls and toolbar changes happen on the UI thread.
            if (!base.InvokeRequired)
            {
                action();
            }
            else
            {
                this.BeginInvoke(action);
            }
        }
        /// <summary>
        /// 填充界面
        /// </summary>
        public void DataBind()
        {
            Action action = () =>
            {
                // If the dashboard and the object manager point at different accounts, the bind is
                // skipped and the previous contents stay; a null on either side lets the bind
                // proceed.
                if (DashboardManager.Instance.CurrentAccount != null && SEMObjectManagementManager.Manager.CurrentAccount != null && DashboardManager.Instance.CurrentAccount.ID != SEMObjectManagementManager.Manager.CurrentAccount.ID)
                {
                    return;
                }
                // currentAccount is refreshed here. The link click handlers and
                // SetProperty(string, object) later edit this account.
                currentAccount = SEMObjectManagementManager.Manager.CurrentAccount;
                if (currentAccount == null)
                {
                    // With no account, the panel is cleared to a bare toolbar and blank labels.
                    InitControl();
                    return;
                }
                // Order: InitData resets labels and positions, SetErrorAndChanged rebuilds the
                // toolbar, BindAccountInfo fills the account fields, SetReportData fills the
                // costs, and AdjustLocation aligns the value columns once their texts are final.
                InitData();
                SetErrorAndChanged(currentAccount.LocalStatus, currentAccount.LocalState);
                BindAccountInfo(currentAccount as PhoenixAccount);
                SetReportData();
                AdjustLocation();
            };

            if (!base.InvokeRequired)
            {
                action();
            }
            else
            {
                // Unlike the other UI updaters this one uses Invoke, so a caller on another thread
                // waits until the bind has finished.
                this.Invoke(action);
            }
        }


        /// <summary>
        /// 提示显示
        /// </summary>
        /// <param name="successful">是否刷新成功</param>
        public void SetPromt(bool successful)
        {

            Action action = () =>
            {
                // 这种情况特殊，因为外国客户端只是线程上的文化，不是系统上的文化
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = GarveRel.Shared.CultureChanger.CultureChanger.CurrentCultureInfo;
                // A successful result only disables the refresh button here; the success text and
                // countdown arrive separately through RefreshSuccessUI.
                if (successful)
                {
                    btnRefresh.Enabled = false;
                }
                else
                {
                    RefreshFailedUI();
                }
            };
            if (!base.InvokeRequired)
            {
                action();
            }
            else
            {
                this.BeginInvoke(action);
            }
            // Set outside the action, so the flag is written on the calling thread at once,
            // possibly before the queued UI update runs.
            DashBoardConfig.Instance.IsRefreshSuc = successful;
        }

        /// <summary>
        /// 设置提醒.
        /// </summary>
        public void SetPromtBefore()
        {
            Action action = () =>
            {
                // 这种情况特殊，因为外国客户端只是线程上的文化，不是系统上的文化
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = GarveRel.Shared.CultureChanger.CultureChanger.CurrentCultureInfo;
                // Shown while a refresh is in progress, with the image box hidden and the refresh
                // button left enabled.
                lblPrompt.Text = SR.DASHBOARD_GETING_THE_LATEST;
                lblPrompt.Font = new Font(this.FontFamilyName, 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                DisableImgBox();
                btnRefresh.Enabled = true;
                lblPrompt.Location = new Point(btnRefresh.Location.X - lblPrompt.Width + 1, lblPrompt.Location.Y);
            };
            if (!this.InvokeRequired)
            {
                action();
            }
            else
            {
                this.BeginInvoke(action);
            }
        }

        /// <summary>
        /// 调整坐标
        /// </summary>
        private void AdjustLocation()
        {
            // Aligns the second column. The exclude IP value lines up with yesterday's cost value,
            // the region value with the cost rate value and the budget value with the balance
            // value. The fix link is then placed after the budget value's new position.
            labExcludeIPValue.Left = lblLastDayCostValue.Left;
            lblRegionTargetValue.Left = lblCostRateValue.Left;
            lblBudgetValue.Left = lblBalanceValue.Left;
            lblBudgetErrFix.Location = new Point(lblBudgetValue.Location.X + lblBudgetValue.Size.Width + PADDING, lblBudgetErrFix.Location.Y);
        }


        /// <summary>
        /// 调用下载接口
        /// </summary>
        /// <param name="startDate">起始日期</param>
        /// <param name="endDate">结束日期</param>
        public void DownloadData(DateTime startDate, DateTime endDate)
        {
            // The public overload always checks the date range. An account that already has
            // campaigns and whose range needs no download is therefore reported as refreshed
            // without prompting or downloading.
            DownloadData(startDate, endDate, true);
        }

        /// <summary>
        /// 调用下载接口
        /// </summary>
        /// <param name="startDate">起始日期</param>
        /// <param name="endDate">结束日期</param>
        private void DownloadData(DateTime startDate, DateTime endDate, bool needCheckDate)
        {
            // Both variables read the same account here; initialAccount is kept so the code can
            // detect, after the whole-account download, that the current account changed in the
            // meantime.
            currentAccount = SEMObjectManagementManager.Manager.CurrentAccount;
            SEMAccountBase initialAccount = SEMObjectManagementManager.Manager.CurrentAccount;
            if (currentAccount == null)
            {
                return;
            }

            bool hasDownload = false;
            bool isSuitableDate = false;

            // Campaigns present means the account structure was downloaded before; without them
            // the user is offered a full account download first.
            hasDownload = currentAccount.Campaigns != null && currentAccount.Campaigns.Count > 0;

            // 构造下载请求
            RequestParameter request = new RequestParameter();
            request.Platform = DistributionTypes.PhoenixFieldStrategy;
            request.Format = "tmprep";
            request.Name = "DashboardReport";
            request.StartDate = startDate;
            request.EndDate = endDate;
            request.Account = currentAccount;
            request.User = currentAccount.Parent as SEMUserBase;
            // When the check is skipped, as from the refresh button, isSuitableDate stays false
            // and the report is always requested.
            if (needCheckDate)
            {
                // isSuitableDate is true when DataPerfOrderFacade reports that no download is
                // needed for the range.
                isSuitableDate = !DataPerfOrderFacade.IsNeedDownload(startDate, endDate);
            }
            // Early success happens only when the structure exists and the dates are already
            // covered; nothing is shown to the user in that case.
            if (hasDownload)
            {
                if (isSuitableDate)
                {
                    //下载表示成功
                    DashBoardConfig.Instance.IsRefreshSuc = true;
                    return;
                }
            }

            // A missing or declining ConfirmAccount callback ends the refresh as failed before any
            // message or download.
            if (ConfirmAccount == null || !ConfirmAccount.Invoke())
            {
                //下载表示失败
                DashBoardConfig.Instance.IsRefreshSuc = false;
                return;
            }
            string message = "";
            // The download continues only when CantDownload is set and returns true. Otherwise its
            // message, empty when the callback is unset, is shown and the refresh is marked
            // failed.
            if (CantDownload != null && CantDownload.Invoke(out message))
            {
                bool accountDownloadOk = true;
                // Asked only when the account has no campaigns. Answering No skips the account
                // download but still continues to the report download, with accountDownloadOk left
                // true.
                if (!hasDownload && SageMessageBox.Show(SR.Question_DashBoard_Adjust_Download, SR.MessageBox_Caption_Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SEMAccountBase account = this.currentAccount;
                    DashboardAccountState state = null;
                    // The queue entry for this account is created, or its Count reset to 0, before
                    // the whole-account download starts.
                    if (!DashboardManager.Instance.DownloadQueue.TryGetValue(account.ID, out state) || state == null)
                    {
                        DashboardManager.Instance.DownloadQueue.Add(account.ID, new DashboardAccountState() { Count = 0, });
                    }
                    else
                    {
                        DashboardManager.Instance.DownloadQueue[account.ID].Count = 0;
                    }
                    if (DashboardManager.Instance.DownloadEntireAccount != null)
                    {
                        // If no DownloadEntireAccount handler is set, accountDownloadOk stays true
                        // and the report step still runs.
                        accountDownloadOk = DashboardManager.Instance.DownloadEntireAccount(account);
                    }
                }

                // Compares the account captured at the start with the current one; a changed
                // account or a failed account download ends the refresh as failed.
                if (((SEMObjectBase)initialAccount).ID != ((SEMObjectBase)SEMObjectManagementManager.Manager.CurrentAccount).ID || !accountDownloadOk)
                {
                    //下载表示失败
                    DashBoardConfig.Instance.IsRefreshSuc = false;
                    return; //  下载主账户的同时刷新子账户没有意义。
                }

                // True here only through the public overload, for an account that just got its
                // structure while its dates were already covered.
                if (isSuitableDate)
                {
                    DashBoardConfig.Instance.IsRefreshSuc = true;
                    return;
                }
                // The download is started before the modal dialog opens. The dialog gets SetPromt
                // as its completion callback, along with the same request and confirmation
                // callback.
                DashboardManager.Instance.Download(request);
                using (DownloadReportDialog dlg = new DownloadReportDialog())
                {
                    // Mirrors a working dashboard manager onto DownloadManager's status before the
                    // dialog is shown.
                    if (DashboardManager.Instance.Status == OnlineManagerStatus.Working)
                    {
                        DownloadManager.Instance.Status = OnlineManagerStatus.Working;
                    }
                    dlg.DownloadCompleted = SetPromt;
                    dlg.AccountConfirm = ConfirmAccount;
                    dlg.DownloadRequestParameter = request;
                    if (!dlg.IsDisposed)
                    {
                        dlg.ShowDialog(this);
                    }
                }
                DashboardAccountState accountState = null;
                // After the dialog closes, the result is read from this account's queue entry:
                // Succeed counts as success, while any other state or a missing entry counts as
                // failure.
                if (DashboardManager.Instance.DownloadQueue.TryGetValue(currentAccount.ID, out accountState) && accountState != null)
                {
                    if (accountState.CurrentState == DashboardState.Succeed)
                    {
                        //下载表示成功
                        DashBoardConfig.Instance.IsRefreshSuc = true;
                        return;
                    }
                    else
                    {
                        //下载表示失败
                        DashBoardConfig.Instance.IsRefreshSuc = false;
                        return;
                    }
                }
                else
                {
                    //下载表示失败
                    DashBoardConfig.Instance.IsRefreshSuc = false;
                    return;
                }
            }
            else
            {
                SageMessageBox.Show(message, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                //下载表示失败
                DashBoardConfig.Instance.IsRefreshSuc = false;
            }
        }


        /// <summary>
        /// 刷新成功的界面
        /// </summary>
        /// <param name="countdown">倒计时</param>
        /// <param name="time">刷新时间</param>
        private void RefreshSuccessUI(int countdown, DateTime time)
        {
            Action action = () =>
            {
                // 这种情况特殊，因为外国客户端只是线程上的文化，不是系统上的文化
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = GarveRel.Shared.CultureChanger.CultureChanger.CurrentCultureInfo;
                // Time is formatted as 24-hour HH:mm, so 2:05 pm becomes 14:05 in the prompt.
                string hhmm = time.ToString("HH:mm");
                // A countdown above zero shows the success text with the time and remaining count
                // and keeps the button disabled. Zero or less shows the refresh-again text and
                // enables the button.
                if (countdown <= 0)
                {
                    lblPrompt.Text = SR.DASHBOARD_REFRESH_AGAIN(hhmm);
                    DisableImgBox();
                    lblPrompt.Location = new Point(btnRefresh.Location.X - lblPrompt.Width + 1, lblPrompt.Location.Y);
                    btnRefresh.Enabled = true;
                }
                else
                {
                    lblPrompt.Text = SR.DASHBOARD_REFRESH_SUCCESSED(hhmm, countdown);
                    DisableImgBox();
                    lblPrompt.Location = new Point(btnRefresh.Location.X - lblPrompt.Width + 1, lblPrompt.Location.Y);
                    btnRefresh.Enabled = false;
                }
            };
            if (!this.InvokeRequired)
            {
                action();
            }
            else
            {
                this.BeginInvoke(action);
            }
        }

        /// <summary>
        /// 刷新失败的界面
        /// </summary>
        private void RefreshFailedUI()
        {
            // Does not marshal itself; callers run it on the UI thread, inside SetPromt's action
            // or from InitData. Balance is set to no data, but SetReportData writes it again when
            // the current account is a PhoenixAccount.
            lblBalanceValue.Text = SR.No_Data;
            SetReportData();
            lblPrompt.Text = SR.DASHBOARD_REFRESH_FAILED;
            DisableImgBox();
            btnRefresh.Enabled = true;
            lblPrompt.Location = new Point(btnRefresh.Location.X - lblPrompt.Width + 1, lblPrompt.Location.Y);
        }

        /// <summary>
        /// 倒计时提示.
        /// </summary>
        /// <param name="state">时间.</param>
        private void SetSuccessPromt(object state)
        {
            // Shaped as a timer callback that takes the refresh time as state. Each call shows
            // timeValue and lowers it by one, and at 0 the timer is disposed and the button
            // enabled. Starting at 2, it shows 2, then 1, then the refresh-again text.
            Action action = () =>
            {
                // 这种情况特殊，因为外国客户端只是线程上的文化，不是系统上的文化
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = GarveRel.Shared.CultureChanger.CultureChanger.CurrentCultureInfo;
                if (timeValue == 0)
                {
                    if (timer != null)
                    {
                        timer.Dispose();
                        timer = null;
                    }
                    lblPrompt.Text = SR.DASHBOARD_REFRESH_AGAIN(state);
                    DisableImgBox();
                    lblPrompt.Location = new Point(btnRefresh.Location.X - lblPrompt.Width + 1, lblPrompt.Location.Y);
                    btnRefresh.Enabled = true;
                }
                else
                {
                    lblPrompt.Text = SR.DASHBOARD_REFRESH_SUCCESSED(state, timeValue);
                    DisableImgBox();
                    lblPrompt.Location = new Point(btnRefresh.Location.X - lblPrompt.Width + 1, lblPrompt.Location.Y);
                    timeValue--;
                }
            };
            if (!this.InvokeRequired)
            {
                action();
            }
            else
            {
                this.BeginInvoke(action);
            }
        }

        /// <summary>
        /// 控件初始化.
        /// </summary>
        private void InitControl()
        {
            // Any countdown timer is stopped so it cannot later rewrite the prompt of the cleared
            // panel.
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
            // Without an account the strip holds only revert, a separator and validate, with no
            // name label or status icons.
            toolStrip1.Items.Clear();
            toolStrip1.Items.Add(revertButton);
            toolStrip1.Items.Add(separator2);
            toolStrip1.Items.Add(validateButton);
            //文本初始化
            lblAccountName.ToolTipText = lblBudgetValue.Text = lblBalanceValue.Text = lblLastDayCostValue.Text = lblCostRateValue.Text = labExcludeIPValue.Text = lblPrompt.Text = lblRegionTargetValue.Text = "";
            // The budget error, fix link and trend arrow are hidden so nothing from a previous
            // account remains visible.
            lblBudgetErr.Visible = false;
            lblBudgetErrFix.Visible = false;
            ptxCostRate.Visible = false;
        }

        /// <summary>
        /// 数据初始化.
        /// </summary>
        private void InitData()
        {
            // 这种情况特殊，因为外国客户端只是线程上的文化，不是系统上的文化
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = GarveRel.Shared.CultureChanger.CultureChanger.CurrentCultureInfo;

            //调整控件位置
            ChangeLocation();

            //初始化工具条
            toolStrip1.Items.Clear();
            // Labels are reset to defaults before binding, so values of a previous account never
            // show when the new one lacks data.
            lblBudgetValue.Text = SR.Budget_DefautValue;
            lblBudgetErr.Visible = false;
            lblBudgetErrFix.Visible = false;
            lblBudgetErrFix.Text = SR.DASHBOARD_SET;
            // The fix link is placed after the default budget text; RefreshBudgetView moves it
            // again once the real budget is known.
            lblBudgetErrFix.Location = new Point(lblBudgetValue.Location.X + lblBudgetValue.Size.Width + PADDING, lblBudgetErrFix.Location.Y);
            lblBalanceValue.Text = SR.No_Data;
            ptxCostRate.Image = global::GarveRel.PhoenixManagementObjects.Design.Properties.Resources.cost_rate_none;
            lblLastDayCostValue.Text = SR.No_Data;
            lblCostRateValue.Text = SR.No_Data;

            //初始化刷新数据状态
            DashboardAccountState state = null;
            // The prompt area reflects this account's entry in the download queue; an account with
            // no entry is treated like Init and shows the refresh image.
            if (DashboardManager.Instance.DownloadQueue.TryGetValue(currentAccount.ID, out state) && state != null)
            {
                // Regular font by default; only the Init case switches to bold.
                lblPrompt.Font = new Font(this.FontFamilyName, 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));

                switch (state.CurrentState)
                {                 
                    case DashboardState.Init:
                        lblPrompt.Text = SR.DASHBOARD_REFRESH_INIT;
                        lblPrompt.Font = new Font(this.FontFamilyName, 9f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
                        EnableImgBox();
                        btnRefresh.Enabled = true;
                        break;
                    case DashboardState.Succeed:
                        // For Succeed, the state gets RefreshSuccessUI as its UI callback and is
                        // asked to refresh, so it can report the time and countdown back through
                        // it.
                        state.RefreshUI = RefreshSuccessUI;
                        state.Refresh();
                        break;
                    case DashboardState.Failed:
                        // Failed shows the failure prompt and resets the balance and report labels
                        // through RefreshFailedUI.
                        RefreshFailedUI();
                        break;
                    case DashboardState.Getting:
                        lblPrompt.Text = SR.DASHBOARD_GETING_THE_LATEST;
                        DisableImgBox();
                        btnRefresh.Enabled = true;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                lblPrompt.Text = SR.DASHBOARD_REFRESH_INIT;
                lblPrompt.Font = new Font(this.FontFamilyName, 9f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
                EnableImgBox();
                btnRefresh.Enabled = true;
            }
            // Placed after the switch so the prompt is right-aligned to the button using its final
            // text width.
            lblPrompt.Location = new Point(btnRefresh.Location.X - lblPrompt.Width + 1, lblPrompt.Location.Y);
        }

        /// <summary>
        /// 图片框显示
        /// </summary>
        private void EnableImgBox()
        {
            // The image depends on the prompt text. When it equals the fixed literal, the first
            // image is used at width 122; any other text gets the second image at width 70. In
            // both cases the height is the refresh button's height minus 2.
            if (lblPrompt.Text == "请刷新获取最新信息")
            {
                imgBox.Image = global::GarveRel.PhoenixManagementObjects.Design.Properties.Resources.Dashboard_refresh_ch;
                imgBox.Height = btnRefresh.Height - 2;
                imgBox.Width = 122;
            }
            else
            {
                imgBox.Image = global::GarveRel.PhoenixManagementObjects.Design.Properties.Resources.Dashboard_refresh_us;
                imgBox.Height = btnRefresh.Height - 2;
                imgBox.Width = 70;
            }

            imgBox.Margin = new System.Windows.Forms.Padding(0);
            // The right edge overlaps the refresh button by one pixel, the same as the prompt
            // label.
            imgBox.Location = new Point(btnRefresh.Location.X - imgBox.Width + 1, 0);

            // imgBox is a single instance added to panel2 only once; later calls just show it
            // again.
            if (!panel2.Controls.Contains(imgBox))
            {
                panel2.Controls.Add(imgBox);
            }
            imgBox.Visible = true;
            // The image and the prompt label share one spot, so one is hidden while the other
            // shows; DisableImgBox reverses this.
            lblPrompt.Visible = false;
        }

        /// <summary>
        /// 禁用图片框
        /// </summary>
        private void DisableImgBox()
        {
            imgBox.Visible = false;
            lblPrompt.Visible = true;
        }

        /// <summary>
        /// 调整字符串显示
        /// </summary>
        /// <param name="rawText">栏位显示的文本</param>
        private void ResizeTextLabel(string rawText)
        {
            // Starts from the full name; the label keeps it unless measurement shows it is too
            // wide.
            lblAccountName.Text = rawText;

            // This Graphics object is used only for measuring and is disposed after the loop.
            Graphics g = this.CreateGraphics();
            SizeF sizeF = g.MeasureString(this.lblAccountName.Text, this.lblAccountName.Font);
            // displayLen is the name's weight from GetStringLen: ASCII letters, digits, listed
            // symbols and whitespace count 1, and other characters count 2.
            int displayLen = GetStringLen(this.lblAccountName.Text);

            //设置最大长度
            int maxTextWidth = this.toolStrip1.Size.Width - (this.editImageItem == null ? 0 : this.editImageItem.Size.Width + 12) -
                               (this.errorImageItem == null ? 0 : this.errorImageItem.Size.Width + 12) - this.revertButton.Size.Width - 12 -
                               this.validateButton.Size.Width - 12 - 50;
            // maxTextWidth subtracts the status images, revert and validate, 12 pixels per item
            // and a 50 pixel reserve. A 600 wide strip with no status images and 60 wide buttons
            // gives 600 - 60 - 12 - 60 - 12 - 50 = 406.
            bool isTruncated = false;

            //超出最大长度后减少文本长度
            while (Math.Ceiling(sizeF.Width) > maxTextWidth && displayLen > 7)
            {
                // Each pass takes a prefix four units below the current weight plus an ellipsis,
                // then lowers the weight by one, until the text fits or the weight reaches 7. A
                // name of weight 7 or less is never shortened, however wide it measures.
                this.lblAccountName.Text = GetPrefix(rawText, displayLen - 4) + "...";
                sizeF = g.MeasureString(this.lblAccountName.Text, this.lblAccountName.Font);
                displayLen--;
                isTruncated = true;
            }

            g.Dispose();

            // The tooltip carries the full name only when the label was shortened.
            if (isTruncated)
            {
                this.lblAccountName.ToolTipText = rawText;
            }
            else
            {
                this.lblAccountName.ToolTipText = "";
            }

            // The name and fixed buttons are appended after any status items SetErrorAndChanged
            // already added. The final order is status icons, name, separator, revert, separator,
            // validate.
            this.toolStrip1.Items.Add(this.lblAccountName);
            this.toolStrip1.Items.Add(this.separator1);
            this.toolStrip1.Items.Add(this.revertButton);
            this.toolStrip1.Items.Add(this.separator2);
            this.toolStrip1.Items.Add(this.validateButton);
        }


        /// <summary>
        /// 设置通过验证标志.
        /// </summary>
        /// <param name="status">The status.</param>
        private void SetErrorAndChanged(SEMObjectStatus status, SEMObjectStates state)
        {
            // The strip is rebuilt from scratch on every call, and the image fields are reset so
            // ResizeTextLabel counts only the items added in this call.
            this.toolStrip1.Items.Clear();

            ThemeService themeService = PresentationServiceContainer.GetService<ThemeService>();
            this.editImageItem = null;
            this.errorImageItem = null;

            // 如果预算修改，显示修改图标
            if (status == SEMObjectStatus.Changed)
            {
                // 添加图片
                this.editImageItem = new ToolStripLabel();
                // Shown only for Changed status and followed by its own separator; the revert
                // button is enabled here but never disabled.
                this.editImageItem.Image = themeService.RuntimeTheme.GetPixel16Image("Changed_16.png");
                this.editImageItem.Margin = new Padding(4, 4, 4, 4);
                this.editImageItem.ToolTipText = SR.Budget_Change;
                this.toolStrip1.Items.Add(this.editImageItem);
                ToolStripSeparator separator = new ToolStripSeparator();
                separator.Margin = new Padding(4, 4, 2, 4);
                this.toolStrip1.Items.Add(separator);

                if (!revertButton.Enabled) revertButton.Enabled = true;
            }

            // At most one error icon is chosen, by priority: the download failure flag, then
            // upload failure, then validation or operation failure, then a state exactly equal to
            // ValidationUnpassed or to Locked. Locked combined with other flags matches neither of
            // the last two.
            Image errorImage = null;
            // 下载失败
            if ((state & SEMObjectStates.DownloadFailure) == SEMObjectStates.DownloadFailure)
            {
                errorImage = themeService.RuntimeTheme.GetPixel16Image("Download_Error_16.png");
            }
            // 上传失败
            else if ((state & SEMObjectStates.UploadFailure) == SEMObjectStates.UploadFailure)
            {
                errorImage = themeService.RuntimeTheme.GetPixel16Image("Upload_Error_16.png");
            }
            //// 数据验证失败或者操作失败
            else if ((state & SEMObjectStates.ValidationFailure) == SEMObjectStates.ValidationFailure || (state & SEMObjectStates.OperationFailure) == SEMObjectStates.OperationFailure)
            {
                errorImage = themeService.RuntimeTheme.GetPixel16Image("Error_16.png");
            }
            //// 数据验证未通过
            else if (state == SEMObjectStates.ValidationUnpassed)
            {
                errorImage = themeService.RuntimeTheme.GetPixel16Image("Warning_16.png");
            }
            else if (state == SEMObjectStates.Locked)
            {
                errorImage = themeService.RuntimeTheme.GetPixel16Image("Lock_16.png");
            }

            if (errorImage != null)
            {
                this.errorImageItem = new ToolStripLabel();
                this.errorImageItem.Image = errorImage;
                this.errorImageItem.Margin = new Padding(4, 4, 4, 4);
                this.toolStrip1.Items.Add(this.errorImageItem);
                // The tooltip lists the current account's validation errors; an empty list gives
                // an empty tooltip and a logged error.
                string errorTips = GetValidationResult();

                if (string.IsNullOrEmpty(errorTips))
                {
                    LogUtil.Error("错误信息为空，出现不可预知的错误！");
                }

                this.errorImageItem.ToolTipText = errorTips;

                ToolStripSeparator separator = new ToolStripSeparator();
                separator.Margin = new Padding(4, 4, 2, 4);
                this.toolStrip1.Items.Add(separator);
            }

            // The name comes from the manager's current account rather than from the arguments, so
            // callers pass that account's status and state to keep the icons and name consistent.
            this.ResizeTextLabel(SEMObjectManagementManager.Manager.CurrentAccount.Name);
        }

        /// <summary>
        /// 从验证错误列表, 构建错误列表并显示.
        /// </summary>
        /// <returns>错误字符串.</returns>
        private string GetValidationResult()
        {
            // errorResult is reused on each call; BuildErrorListFrom fills it from the current
            // account's validation result before formatting.
            errorResult.BuildErrorListFrom(SEMObjectDesignUtils.GetSEMObjectValidationResult(SEMObjectManagementManager.Manager.CurrentAccount));
            return FillValidationResults(errorResult.Errors);
        }

        /// <summary>
        /// 填写验证结果.
        /// </summary>
        /// <param name="validationErrors">验证错误列表.</param>
        /// <returns>错误字符串.</returns>
        private string FillValidationResults(List<SEMObjectPropertyErrorResult> validationErrors)
        {
            int index = 0;
            StringBuilder stringBuilder = new StringBuilder();

            // A single error is shown bare, while several are numbered from 1, each ending with a
            // space and a newline. Two errors give "1. a \n2. b \n", and none give an empty
            // string.
            if (validationErrors.Count == 1)
            {
                stringBuilder.Append(string.Format("{0} \n", validationErrors[0].ErrorMsg));
            }
            else
            {
                foreach (var result in validationErrors)
                {
                    stringBuilder.Append(string.Format("{0}. {1} \n", ++index, result.ErrorMsg));
                }
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// 更新界面预算栏位的显示内容
        /// </summary>
        /// <param name="account">账户</param>
        public void RefreshBudgetView(PhoenixAccount account)
        {
            // A no-limit type or a null budget shows the no-limit text, hides the error and places
            // the fix link after the value.
            if (account.BudgetType == PhoenixAccount.NO_LIMIT || account.Budget == null)
            {
                labBudget.Text = SR.Budget_account;
                lblBudgetValue.Text = SR.Budget_nolimit;
                lblBudgetErr.Visible = false;
                lblBudgetErrFix.Location = new Point(lblBudgetValue.Location.X + lblBudgetValue.Size.Width + PADDING, lblBudgetErrFix.Location.Y);

                return;
            }

            // A budget type other than no-limit, day or week with a non-null budget leaves the
            // labels as they were.
            if (account.BudgetType == PhoenixAccount.BUDGET_DAY)
            {
                labBudget.Text = SR.Budget_day;
                // Amounts use two decimals after the yuan sign, so 1234.5 shows as ￥1234.50.
                lblBudgetValue.Text = "￥" + account.Budget.Value.ToString("0.00");

                // Daily budgets outside 50 to 300000 show the error label and the fix text, with
                // the link moved after the error label. 40 or 300001 trigger this; 50 and 300000
                // do not.
                if (account.Budget.Value > MAX_BUDGET || account.Budget.Value < MIN_BUDGET)
                {
                    lblBudgetErr.Visible = true;
                    lblBudgetErrFix.Text = SR.DASHBOARD_ERROR_FIX;
                    lblBudgetErrFix.Location = new Point(lblBudgetErr.Location.X + lblBudgetErr.Size.Width + PADDING, lblBudgetErrFix.Location.Y);
                }
                else
                {
                    lblBudgetErr.Visible = false;
                    lblBudgetErrFix.Location = new Point(lblBudgetValue.Location.X + lblBudgetValue.Size.Width + PADDING, lblBudgetErrFix.Location.Y);

                }
            }
            else if (account.BudgetType == PhoenixAccount.BUDGET_WEEK)
            {
                labBudget.Text = SR.Budget_week;
                lblBudgetValue.Text = "￥" + account.Budget.Value.ToString("0.00");
                // Weekly budgets use 388 and 2100000 as bounds in the same way.
                if (account.Budget.Value > MAX_WEEK_BUDGET || account.Budget.Value < MIN_WEEK_BUDGET)
                {
                    lblBudgetErr.Visible = true;
                    lblBudgetErrFix.Text = SR.DASHBOARD_ERROR_FIX;
                    lblBudgetErrFix.Location = new Point(lblBudgetErr.Location.X + lblBudgetErr.Size.Width + PADDING, lblBudgetErrFix.Location.Y);
                }
                else
                {
                    lblBudgetErr.Visible = false;
                    lblBudgetErrFix.Location = new Point(lblBudgetValue.Location.X + lblBudgetValue.Size.Width + PADDING, lblBudgetErrFix.Location.Y);
                }
            }
        }
        /// <summary>
        /// 更展示账户信息
        /// </summary>
        /// <param name="account"></param>
        private void BindAccountInfo(PhoenixAccount account)
        {
            // Runs inline on the UI thread and is queued with BeginInvoke otherwise, so a caller
            // on another thread does not wait.
            Action action = () =>
            {
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = GarveRel.Shared.CultureChanger.CultureChanger.CurrentCultureInfo;
                DateTime yesterday = DateTime.Now.AddDays(-1);
                yesterday = new DateTime(yesterday.Year, yesterday.Month, yesterday.Day);

                //账户余额
                lblBalanceValue.Text = account.Balance == null ? "￥0" : "￥" + account.Balance.Value.ToString("0.00");

                // RefreshBudgetView sets the budget texts and link position; the fix link is then
                // always made visible, including for no-limit budgets.
                RefreshBudgetView(account);
                lblBudgetErrFix.Visible = true;


                //屏蔽互联网IP段
                labExcludeIPValue.Text = PhoenixObjectUtils.GetAdvanceExcludeIPDisplayText(account.ExcludeIp);

                //设置活动地域
                lblRegionTargetValue.Text = PhoenixObjectUtils.GetRegionTargetDisplayText(account.RegionTarget, SEMObjectDetailType.PhoenixAccount);
            };


            if (this.InvokeRequired)
            {
                this.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// 设置数据报表.
        /// </summary>
        private void SetReportData()
        {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = GarveRel.Shared.CultureChanger.CultureChanger.CurrentCultureInfo;

            // Works only for a PhoenixAccount; for any other account, or none, the labels keep
            // what InitData set.
            PhoenixAccount account = SEMObjectManagementManager.Manager.CurrentAccount as PhoenixAccount;

            if (account == null)
            {
                return;
            }

            // yesterday is truncated to midnight so it matches report keys and perf-order dates by
            // value; at 10:30 on the 5th it becomes the 4th at 00:00.
            DateTime yesterday = DateTime.Now.AddDays(-1);
            yesterday = new DateTime(yesterday.Year, yesterday.Month, yesterday.Day);

            //账户余额
            lblBalanceValue.Text = account.Balance == null ? "￥0" : "￥" + account.Balance.Value.ToString("0.00");

            //获取账户数据，本当前账号拉取
            Dictionary<DateTime, SEMObjectSimplePerfBase> reportInfo = null;
            PhoenixReportService service = PhoenixReportService.Manager;
            SEMObjectFilter filter = new SEMObjectFilter(null, SEMObjectDetailType.PhoenixAccount);
            filter.IncludePerformance = true;
            bool reportQueried = false;
            // The report is queried only when the manager's flag is set, and the flag is cleared
            // first, so each raise yields one query from the day before yesterday through
            // yesterday. Otherwise the cached PerfSource values are shown.
            if (DashboardManager.Instance.NeedUpdateAccountOverview)
            {
                DashboardManager.Instance.NeedUpdateAccountOverview = false;
                service.QueryAccountReport(yesterday.AddDays(-1), yesterday, out reportInfo);
                reportQueried = true;
            }

            if(reportQueried)
            {
            //昨日花费和币种
                PerfSource.Yesterday = new DateTime(1, 1, 1);
                PerfSource.YesterdayCost = null;
                PerfSource.BeforeYesterdayCost = null;
                // Yesterday counts only when the perf order has an entry for it. The cost is
                // rounded to two decimals, a null report entry means 0, and a missing key leaves
                // the cost null.
                PerformanceOrderObject performceOrder = DataPerfOrderManager.Manager.CurrentDataPerfOrder.GetPerfOrder(yesterday);
                if (performceOrder != null)
                {
                    PerfSource.Yesterday = yesterday;

                    SEMObjectSimplePerfBase simplePerf = null;
                    if (reportInfo.TryGetValue(yesterday, out simplePerf))
                    {
                        if (simplePerf != null)
                        {
                            double cost = Math.Round(simplePerf.Cost.Value, 2);
                            PerfSource.YesterdayCost = cost;
                        }
                        else
                        {
                            PerfSource.YesterdayCost = 0;
                        }
                    }
                }
                else
                {
                    PerfSource.Yesterday = new DateTime(1, 1, 1);
                    PerfSource.YesterdayCost = null;
                }

                //前日花费
                //如果昨天有数据,才展示前天数据
                if (PerfSource.Yesterday == yesterday)
                {
                    // The day-before cost is read only when yesterday was recorded. The same null
                    // and missing-key rules apply, but the value is not rounded.
                    PerformanceOrderObject performceOrderBefore = DataPerfOrderManager.Manager.CurrentDataPerfOrder.GetPerfOrder(yesterday.AddDays(-1));
                    if (performceOrderBefore != null)
                    {
                        SEMObjectSimplePerfBase simplePerf = null;
                        if (reportInfo.TryGetValue(yesterday.AddDays(-1), out simplePerf))
                        {
                            if (simplePerf != null)
                            {
                                PerfSource.BeforeYesterdayCost = simplePerf.Cost.Value;
                            }
                            else
                            {
                                PerfSource.BeforeYesterdayCost = 0;
                            }
                        }
                    }
                    else
                    {
                        PerfSource.BeforeYesterdayCost = null;
                    }
                }

            }


            // Values are shown only when a yesterday cost exists and the stored date is really
            // yesterday, so a value cached on an earlier day shows as no data.
            if (PerfSource.YesterdayCost != null && CheckYesterday())
            {
                lblLastDayCostValue.Text = "￥" + PerfSource.YesterdayCost;
                if (PerfSource.BeforeYesterdayCost != null)
                {
                    // A zero or negative base gives no rate, so "--" is shown and the arrow
                    // hidden; the return also skips placing the arrow.
                    if (PerfSource.BeforeYesterdayCost <= 0)
                    {
                        lblCostRateValue.Text = "--";
                        ptxCostRate.Visible = false;
                        return;
                    }
                    // The rate is the absolute change over the day-before cost. 120 after 100
                    // gives 20/100, shown as 20.00% with the up arrow; 80 after 100 also shows
                    // 20.00%, but with the down arrow. Equal costs show 0.00% with the neutral
                    // image.
                    lblCostRateValue.Text = (Math.Abs((double)PerfSource.YesterdayCost - (double)PerfSource.BeforeYesterdayCost) / (double)PerfSource.BeforeYesterdayCost).ToString("0.00%");
                    if (PerfSource.YesterdayCost - PerfSource.BeforeYesterdayCost < 0)
                    {
                        //向下趋势
                        ptxCostRate.Image = global::GarveRel.PhoenixManagementObjects.Design.Properties.Resources.cost_rate_down;
                    }
                    else
                        if (PerfSource.YesterdayCost - PerfSource.BeforeYesterdayCost > 0)
                    {
                        //向上趋势
                        ptxCostRate.Image = global::GarveRel.PhoenixManagementObjects.Design.Properties.Resources.cost_rate_up;
                    }
                    else
                    {
                        ptxCostRate.Image = global::GarveRel.PhoenixManagementObjects.Design.Properties.Resources.cost_rate_none;
                    }
                    ptxCostRate.Visible = true;
                    // The arrow follows the rate text with the usual -2 pixel overlap.
                    ptxCostRate.Location = new Point(lblCostRateValue.Location.X + lblCostRateValue.Size.Width + PADDING, ptxCostRate.Location.Y);
                }
                else
                {
                    // A yesterday cost without a day-before cost shows the cost but no rate.
                    lblCostRateValue.Text = SR.No_Data;
                    ptxCostRate.Visible = false;
                }
            }
            else
            {
                lblLastDayCostValue.Text = SR.No_Data;
                lblCostRateValue.Text = SR.No_Data;
                ptxCostRate.Visible = false;
            }
        }

        /// <summary>
        /// 设置属性值.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="currentValue">The current value.</param>
        protected override void SetProperty(object obj, string propertyName, object currentValue)
        {
            var account = obj as SEMAccountBase;
            // The account is wrapped in a one-object selection. When SetPropertyValue reports a
            // change, revert is enabled and listeners are notified.
            if (SEMObjectDesignUtils.SetPropertyValue(
                new SelectedObject() { SEMObjects = new List<SEMObjectBase>() { account } }, propertyName, currentValue))
            {
                revertButton.Enabled = true;
                OnSEMObjectPropertyChanged();
            }
            // The toolbar is redrawn whether or not the value changed, so the status icons follow
            // the account's current flags.
            SetErrorAndChanged(account.LocalStatus, account.LocalState);
        }


        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="propertyName">属性名</param>
        /// <param name="currentValue">属性值</param>
        protected override void SetProperty(string propertyName, object currentValue)
        {
            // Errors from setting a value are logged and shown in a message box instead of
            // reaching the caller.
            try
            {
                SetProperty(currentAccount, propertyName, currentValue);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
                SageMessageBox.Show(this, ex.Message, SR.MessageBox_Caption_Error);
            }
        }

        /// <summary>
        /// 回退执行完成后触发
        /// </summary>
        public void RevertCompleted()
        {
            // Rereads the current account after a revert, then redraws the toolbar and account
            // fields; the report figures are left as they are.
            currentAccount = SEMObjectManagementManager.Manager.CurrentAccount;
            SetErrorAndChanged(currentAccount.LocalStatus, currentAccount.LocalState);


            BindAccountInfo(currentAccount as PhoenixAccount);
        }

        /// <summary>
        /// 屏蔽ip.
        /// </summary>
        /// <param name="sender">发送者.</param>
        /// <param name="e">The e.</param>
        private void linkLabExcludeIP_Click(object sender, EventArgs e)
        {
            if (currentAccount == null)
            {
                return;
            }
            // The editor starts from the account's current excluded IPs. On OK the value is
            // written through the base class's SetProperty, the label is updated from the new list
            // and the command is traced; Cancel changes nothing.
            using (PhoenixAdvanceExcludeIpEditor editor = new PhoenixAdvanceExcludeIpEditor((currentAccount as PhoenixAccount).ExcludeIp))
            {
                if (DialogResult.OK == editor.ShowDialog())
                {
                    var excludeIPs = editor.ExcludeIPs;
                    base.SetProperty(PhoenixAccountProperty.ExcludeIp, excludeIPs);
                    labExcludeIPValue.Text = PhoenixObjectUtils.GetAdvanceExcludeIPDisplayText(excludeIPs);
                    TraceUtils.GetInstance().TraceCommand(this.GetType().Name, PhoenixAccountProperty.ExcludeIp.ToString());
                }
            }

        }

        /// <summary>
        /// 活动地域.
        /// </summary>
        /// <param name="sender">发送者.</param>
        /// <param name="e">The e.</param>
        private void linkLabRegionTarget_LinkClicked(object sender, EventArgs e)
        {
            if (currentAccount == null)
            {
                return;
            }
            using (PhoenixLocationEditor editor = new PhoenixLocationEditor())
            {
                // The editor is preloaded with the account's region targeting; only OK writes the
                // new selection, updates the label and traces the command.
                editor.SetSelectedItems((currentAccount as PhoenixAccount).RegionTarget, SEMObjectDetailType.PhoenixAccount);
                if (DialogResult.OK == editor.ShowDialog())
                {
                    var regionTarget = editor.GetSelectedTargetings();
                    base.SetProperty(PhoenixAccountProperty.RegionTarget, regionTarget);
                    lblRegionTargetValue.Text = PhoenixObjectUtils.GetRegionTargetDisplayText(regionTarget, SEMObjectDetailType.PhoenixAccount);
                    TraceUtils.GetInstance().TraceCommand(this.GetType().Name, PhoenixAccountProperty.RegionTarget.ToString());
                }
            }
        }

        /// <summary>
        /// 账户设置.
        /// </summary>
        /// <param name="sender">发送者.</param>
        /// <param name="e">事件数据.</param>
        private void linklblFix_LinkClicked(object sender, EventArgs e)
        {
            // 这种情况特殊，因为外国客户端只是线程上的文化，不是系统上的文化
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = GarveRel.Shared.CultureChanger.CultureChanger.CurrentCultureInfo;

            // The editor is disposed in the finally block, also when ShowDialog throws.
            AccountBudget editor = new AccountBudget(currentAccount as PhoenixAccount);
            try
            {
                if (editor.ShowDialog() == DialogResult.OK)
                {
                    // The budget type is written before the budget. For no-limit the budget is
                    // cleared to null, which RefreshBudgetView then shows as no limit.
                    base.SetProperty(PhoenixAccountProperty.BudgetType, editor.OutBudgetType);
                    if (editor.OutBudgetType != PhoenixAccount.NO_LIMIT) base.SetProperty(PhoenixAccountProperty.Budget, editor.OutBudget);
                    else base.SetProperty(PhoenixAccountProperty.Budget, null);
                    RefreshBudgetView(currentAccount as PhoenixAccount);
                    TraceUtils.GetInstance().TraceCommand(this.GetType().Name, PhoenixAccountProperty.Budget.ToString());
                }
            }
            finally
            {
                if (editor != null) editor.Dispose();
            }
        }

        /// <summary>
        /// 刷新.
        /// </summary>
        /// <param name="sender">发送者.</param>
        /// <param name="e">The e.</param>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // time is yesterday at the current time of day and startDate is six days earlier, so
            // at 9:00 on the 10th the range runs from the 3rd to the 9th at 9:00.
            DateTime time = DateTime.Now.AddDays(-1);
            DateTime startDate = time.AddDays(-6);

            // The download starts at the earliest start date among the default seven days ending
            // yesterday, the rank range and the trend range; a range array counts only with at
            // least two entries.
            if (this.currentAccount == null)
            {
                return;
            }
            // An earlier first date in either range wins, so a rank range starting on the 1st
            // moves startDate to the 1st.
            DateTime[] dateRank = RankManagement.Instance.GetDateRange(this.currentAccount.ID);
            DateTime[] dateTrend = DashBoardConfig.Instance.GetDateRange(this.currentAccount.ID);

            // 取数据的时候确保数据是不为空的，有一个为空就要刷新
            if (dateRank != null && dateRank.Length > 1 && startDate > dateRank[0])
            {
                startDate = dateRank[0];
            }

            if (dateTrend != null && dateTrend.Length > 1 && startDate > dateTrend[0])
            {
                startDate = dateTrend[0];
            }

            // The date check is skipped, so the report is always requested once the account,
            // confirmation and sync checks pass; the host reload runs afterwards whatever the
            // outcome.
            this.DownloadData(startDate, time, false);

            if (this.ReloadDataAction != null)
            {
                this.ReloadDataAction();
            }

            TraceUtils.GetInstance().TraceClickActionMain(2200);
        }

        /// <summary>
        /// 窗体大小重绘事件.
        /// </summary>
        /// <param name="e">参数.</param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Rebuilding the toolbar on resize recomputes the name truncation for the new width.
            // lblAccountName is null until BuildUI runs, which covers resizes raised during
            // InitializeComponent.
            if (SEMObjectManagementManager.Manager.CurrentAccount != null && lblAccountName != null)
            {
                SetErrorAndChanged(SEMObjectManagementManager.Manager.CurrentAccount.LocalStatus, SEMObjectManagementManager.Manager.CurrentAccount.LocalState);
            }
        }

        /// <summary>
        /// 检测时间是否是昨天日期
        /// </summary>
        /// <returns>为昨天日期返回TRUE;否则返回FALSE</returns>
        private bool CheckYesterday()
        {
            if (PerfSource == null || PerfSource.Yesterday == null)
            {
                return false;
            }
            DateTime date = DateTime.Now;
            DateTime yesterday = date.AddDays(-1);
            // Only the date parts are compared, so any time on yesterday's date matches.
            return yesterday.Date == PerfSource.Yesterday.Date;
        }

        /// <summary>
        /// 计算字符串长度.
        /// </summary>
        /// <param name="str">需要计算的字符串</param>
        /// <returns></returns>
        private int GetStringLen(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return 0;
            }

            int len = 0;

            foreach (char item in str)
            {
                // "ab中" gives 1 + 1 + 2 = 4; null or empty gives 0.
                len += IsCharOrNumber(item) ? 1 : 2;
            }

            return len;
        }

        /// <summary>
        /// 判断是否为英文、数字或者特殊字
        /// </summary>
        /// <param name="c">检测对象</param>
        /// <returns>为英文、数字或者特殊字返回TRUE;否则返回FALSE</returns>
        private bool IsCharOrNumber(char c)
        {
            // The pattern covers ASCII letters, digits, whitespace and the listed symbols; any
            // other character, such as a CJK one, fails and counts double in the width weights.
            Regex reg = new Regex(@"^[a-zA-Z0-9\-_\{\}\(\)!@#\$%\^\&\*<>\?\.,\[\]\\\/\+=\s\|~]+$");
            return reg.IsMatch(c.ToString());
        }

        /// <summary>
        /// 截取字符串.
        /// </summary>
        /// <param name="str">待截取的字符串</param>
        /// <param name="prefixLen">截取的长度</param>
        /// <returns>截取后的字符串</returns>
        private string GetPrefix(string str, int prefixLen)
        {
            int totalLen = 0;
            int len = 0;
            int sum = 0;

            string finalStr = string.Empty;

            if (string.IsNullOrEmpty(str) || prefixLen <= 0)
            {
                return string.Empty;
            }

            // Characters are taken while the running weight stays at or under prefixLen, and a
            // character that would pass it ends the loop. For "ab中文" and 3 the result is "ab",
            // since 中 would make 4; with 4 the result is "ab中".
            foreach (char ch in str)
            {
                len = IsCharOrNumber(ch) ? 1 : 2;
                sum = totalLen + len;

                if (sum < prefixLen)
                {
                    totalLen = sum;
                    finalStr += ch;
                }
                else if (sum == prefixLen)
                {
                    finalStr += ch;
                    break;
                }
                else
                {
                    break;
                }
            }

            return finalStr;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed first. Then the culture subscription, host
            // callbacks and command service are released before the base dispose.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            if (disposing)
            {
                base.UnsubscribeCultureChangedEvent();
                this.UnregisterEvent();
                if (this.commandService != null)
                    this.commandService.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

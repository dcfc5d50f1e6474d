/*
 * A dashboard tab page that lays out an account overview editor, a chart toolbar with its chart,
 * and a rank toolbar with its grid, and wires them to shared dashboard managers. Setup is split
 * across the InitCommonControl, InitControl, InitLayOut, InitEvent and InitData overrides:
 * InitControl creates the controls that InitLayOut places and InitEvent connects. A date change in
 * either toolbar reaches the overview's DownloadData, and ReloadData refreshes the rank, overview
 * and chart together on the UI thread. A click in the rank list switches the parent
 * SEMObjectEditorPane to the clicked object's page and selects that object's row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.Dashboard;
using GarveRel.Shared;
using GarveRel.Search.Presentation;
using GarveRel.Shared.CultureChanger;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using System.ComponentModel;
using System.Drawing;

namespace GarveRel.Search.AdManagement.Controls
{
    /// <summary>
    /// 账户仪表盘分页
    /// </summary>
    public class DashboardTabPage : SEMObjectTabPageBase
    {
        protected const string PAGENAME_PREFIX = "QuickEdit_TabPage_";
        public const int PARENT_CREATOR_X_LOCATION = 16;
        public const int PARENT_CREATOR_Y_LOCATION = 138;        
        /// <summary>
        /// 导出对象配置错误列表
        /// </summary>
        protected SEMObjectPropertyErrorResultList errorResults;
        /// <summary>
        /// 是否正在更新中
        /// </summary>
        protected bool waiting;
        /// <summary>
        /// 缩小界面按钮
        /// </summary>
        protected SageButton btShrink;

        /// <summary>
        /// 显示编辑窗
        /// </summary>
        protected bool showEditor;
        /// <summary>
        /// A 2-pixel strip created in InitCommonControl and docked at the top in
        /// InitSuitableLayout.
        /// </summary>
        protected Label lblPaddingTop;
        private PhoenixManagementObjects.Design.Dashboard.ChartToolStrip chartToolStrip;//工具栏
        private PhoenixManagementObjects.Design.Dashboard.AccountChart chartView;//曲线图
        public PhoenixManagementObjects.Design.Dashboard.Rank.DashBoardRank RankToolStrip
        {
            get { return rankToolStrip; }
        }
        private PhoenixManagementObjects.Design.Dashboard.Rank.DashBoardRank rankToolStrip;//排行榜工具栏
        private PhoenixManagementObjects.Design.Dashboard.Rank.RankGridView rankGridView;//排行榜
        /// <summary>
        /// Created in InitControl and handed to the chart toolbar. Panel1 holds the chart; Panel2
        /// holds the rank toolbar and the grid container.
        /// </summary>
        private SplitContainer _splitContainer = null;
        /// <summary>
        /// Holds rankGridView inside Panel2; PreventDashboardTabPageBlack re-adds the grid to it.
        /// </summary>
        private SageUserControl suc;//排行榜容器
        public PhoenixManagementObjects.Design.Dashboard.ChartToolStrip PerformanceToolStrip
        {
            get { return this.chartToolStrip; }
        }        
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="source">Grid关联的数据列表</param>
        /// <param name="semObjectType">SEMObject的类型</param>
        /// <param name="semObjectDetailType">SEMObject子类型</param>
        public DashboardTabPage(QuickEditorSourceObject source, SEMObjects.SEMObjectType semObjectType, SEMObjects.SEMObjectDetailType semObjectDetailType)
        {
            // Page type and detail type come from the caller, and Text stays unset until a culture
            // change sets it.
            this.waiting = true;
            this.PageType = semObjectType;
            this.PageDetailType = semObjectDetailType;
            this.SourceObject = source;
            SubscribeCultureChangedEvent();
        }
        public DashboardTabPage(QuickEditorSourceObject source)
        {

            // Fixes the page to Account/AccountChart and sets the tab title from the page type;
            // the culture subscription keeps that title current.
            this.waiting = true;
            this.SourceObject = source;
            this.PageType = SEMObjectType.Account;
            this.PageDetailType = SEMObjectDetailType.AccountChart;
            Text = SEMObjectUtils.GetObjectTypeText(this.PageType);
            SubscribeCultureChangedEvent();
        }
        /// <summary>
        /// 曲线图事件绑定
        /// </summary>
        private void BindEventForAccountChart()
        {
            // Attaches temp_Click to each of the four controls and to their direct children only,
            // not to deeper descendants. It also registers ClearEventForAccountChart with the
            // global ClearEvent, so those handlers can be removed centrally.
            Bind(this.PageEditor);
            Bind(this.chartToolStrip);
            Bind(this.rankToolStrip);
            Bind(this.rankGridView);
            SEMObjectEventManager.ClearEvent += new Action(ClearEventForAccountChart);
        }
        /// <summary>
        /// 清除绑定
        /// </summary>
        public void ClearEventForAccountChart()
        {
            ClearBind(this.PageEditor);
            ClearBind(this.chartToolStrip);
            ClearBind(this.rankToolStrip);
            ClearBind(this.rankGridView);
        }
        /// <summary>
        /// Mirror of Bind: removes temp_Click from the control and its direct children. Removing a
        /// handler that is not attached has no effect.
        /// </summary>
        private void ClearBind(System.Windows.Forms.Control ctr)
        {
            if (ctr == null) return;
            ctr.Click -= new EventHandler(this.temp_Click);
            Control _temp = null;
            foreach (var item in ctr.Controls)
            {
                _temp = item as Control;
                if (_temp != null)
                    _temp.Click -= new EventHandler(this.temp_Click);
            }
        }
        private void Bind(System.Windows.Forms.Control ctr)
        {
            if (ctr == null) return;
            ctr.Click += new EventHandler(this.temp_Click);
            Control _temp = null;
            foreach (var item in ctr.Controls)
            {
                _temp = item as Control;
                if (_temp != null)
                    _temp.Click += new EventHandler(this.temp_Click);
            }
        }

        void temp_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Leaves PageType and SourceObject at their defaults; it only enables the page and
        /// subscribes to culture changes.
        /// </summary>
        public DashboardTabPage()
        {
            this.Enabled = true;
            SubscribeCultureChangedEvent();
        }
        /// <summary>
        /// Runs on the finalizer thread when the page is collected. It drops the culture
        /// subscription and the click bindings, and nulls three DashboardManager singleton
        /// callbacks.
        /// </summary>
        ~DashboardTabPage()
        {
            UnsubscribeCultureChangedEvent();
            ClearEventForAccountChart();
            SEMObjectManagement.Dashboard.DashboardManager.Instance.ReLoadDataAction = null;
            SEMObjectManagement.Dashboard.DashboardManager.Instance.DownloadStarted = null;
            SEMObjectManagement.Dashboard.DashboardManager.Instance.LoadDataForeRunner = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dispose removes only the culture subscription; the click bindings and manager
                // callbacks are cleared in the finalizer.
                UnsubscribeCultureChangedEvent();
            }
            base.Dispose(disposing);
        }
        private void UnsubscribeCultureChangedEvent()
        {
            // Removal works with a new delegate because delegates with the same target and method
            // compare equal.
            CultureChanger.Instance.cultureChanged -= new CultureChangedEventHandler(CultureChangedHandler);
        }

        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(CultureChangedHandler);
        }
        void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            // Keeps the tab title in the current UI language.
            this.Text = SEMObjectUtils.GetObjectTypeText(this.PageType);
        }
        /// <summary>
        /// 排行榜点击传来的事件
        /// </summary>
        /// <param name="type"></param>
        void Rank_LinkDirEventHandler(SEMObjectDetailType detailType, SEMObjectType type, string name, long? id, PhoenixManagementObjects.PhoenixFolder pf)
        {
            // Works only when this page sits directly in an EditorMaterialSubTabControl whose parent is an
            // SEMObjectEditorPane; otherwise the click is ignored.
            var tabControl = this.Parent as EditorMaterialSubTabControl;
            if (tabControl == null) return;
            var pane = tabControl.Parent as SEMObjectEditorPane;
            if (pane == null) return;

            var currAccount = SEMObjectManagementManager.Manager.CurrentAccount;

            // A Folder entry switches the whole view to Monitor mode. IsSwitchMonitor is true only
            // while CurrentViewMode is being set.
            if (type == SEMObjectType.Folder)
            {
                PhoenixManagementObjects.Design.Dashboard.Rank.RankManagement.Instance.IsSwitchMonitor = true;
                QuickEditorSourceObject.Instance.CurrentViewMode = SEMViewMode.Monitor;
                PhoenixManagementObjects.Design.Dashboard.Rank.RankManagement.Instance.IsSwitchMonitor = false;
            }
            else
            {
                // Any other type selects the matching page in the parent pane. If no page matches,
                // the pane's current page becomes null and the selected tab does not change.
                pane.SwitchCurrentPage(type);
            }

            // Reads the tab that is now selected; after a successful switch, that is the page for
            // type.
            SEMObjectTabPageBase tp = tabControl.SelectedTab as SEMObjectTabPageBase;
            SEMObjectGenericGridViewBase grid = tp == null ? null : tp.PageGridView as SEMObjectGenericGridViewBase;
            if (tp == null || grid == null) return;
            // Searches a snapshot of the list for the clicked ID. When nothing matches, index ends
            // equal to Count. For example, 5 objects with no match give index 5, which is above 4,
            // so the method returns without selecting.
            long index = 0;
            foreach (var sem in grid.SEMObjectCollection.ToList())
            {
                if (sem.ID == id) break;
                index++;
            }
            if (index > grid.SEMObjectCollection.Count - 1) return;

            // Selects the matched row and scrolls to it; the cast to int holds because index is
            // below Count.
            grid.SelecRow((int)index);
            grid.ScrollToSelectRow();
        }
        private void DashboardDateChanged(DateTime startTime, DateTime endTime)
        {
            // Both toolbars reach this through their DateChanged callbacks, and the overview
            // editor downloads data for the chosen range.
            var st = startTime;
            var et = endTime;
            var accountOverview = this.PageEditor as PhoenixManagementObjects.Design.Dashboard.AccountOverview;
            if (accountOverview == null)
                LogUtil.Error("AccountOverview 未初始化！");
            accountOverview.DownloadData(st, et);
        }
        public void ReloadData()
        {
            // Marshals synchronously to the UI thread, then refreshes the rank, overview and chart
            // in that order. InitEvent registers it with the overview and with DashboardManager.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(ReloadData));
                return;
            }
            this.rankToolStrip.ReloadData();
            (this.PageEditor as PhoenixManagementObjects.Design.Dashboard.AccountOverview).DataBind();
            this.chartToolStrip.ReloadData();
        }
        public override void AddSEMObject()
        {
        }
        private void AddPhoenixObject()
        {
        }
        private void InitDataSync(object obj)
        {
            // Off the UI thread, BeginInvoke queues this work, so InitData can go on before the
            // editor gets focus and the toolbars run InitData.
            Action ac = () =>
            {
                if (this.PageEditor != null)
                    this.PageEditor.Focus();
                this.rankToolStrip.InitData();
                this.chartToolStrip.InitData();
            };
            if (this.InvokeRequired)
            {
                this.BeginInvoke(ac);
            }
            else
            {
                ac();
            }
        }
        /// <summary>
        /// 初始化TabPage数据
        /// </summary>
        protected override void InitData()
        {
            // Toolbar initialisation comes first. With no current account, the three views bind
            // and reload, and the method returns before the AO queue detail type is set.
            this.InitDataSync(new object());

            if (SEMObjectManagementManager.Manager.CurrentAccount == null)
            {
                (this.PageEditor as PhoenixManagementObjects.Design.Dashboard.AccountOverview).DataBind();
                this.rankToolStrip.ReloadData();
                this.chartToolStrip.ReloadData();
                if (SEMObjectManagementManager.Manager.CurrentAccount != null)
                    (this.PageGridView as PhoenixManagementObjects.Design.PhoenixAccountGridView).SetSelectedObject(SEMObjectManagementManager.Manager.CurrentAccount);
                return;
            }
            // The default window is seven days ending yesterday. A rank range with at least two
            // dates replaces the start, and an earlier chart start wins. For example, if today is
            // day 10, now is day 9 and allAccountDate is day 3; a rank start of day 1 and a chart
            // start of day 5 leave day 1.
            DateTime now = DateTime.Now.AddDays(-1);
            DateTime allAccountDate = now.AddDays(-6);
            var rankTime = rankToolStrip.DateRange;
            var chartTime = chartToolStrip.DateRange;
            if (rankTime != null && rankTime.Length > 1)
                allAccountDate = rankTime[0];
            if (chartTime != null && chartTime.Length > 1 && allAccountDate > chartTime[0])
                allAccountDate = chartTime[0];
            // Refreshes the chart's requested range before the views reload.
            chartToolStrip.GetRequestDateRange();//更新选择的日期
            (this.PageEditor as PhoenixManagementObjects.Design.Dashboard.AccountOverview).DataBind();
            this.rankToolStrip.ReloadData();
            this.chartToolStrip.ReloadData();
            // Selects the current account in the account grid after the reloads.
            if (SEMObjectManagementManager.Manager.CurrentAccount != null)
                (this.PageGridView as PhoenixManagementObjects.Design.PhoenixAccountGridView).SetSelectedObject(SEMObjectManagementManager.Manager.CurrentAccount);

            SEMObjectManagement.AO.AOQueueManager.Instance.CurrentObjectDetailType = SEMObjectDetailType.AccountChart;
        }

        /// <summary>
        /// 显示异常消息
        /// </summary>        
        protected void ShowExceptionMessage(object sender, RunWorkerCompletedEventArgs e)
        {

            // Unsubscribes itself first, so each subscription reports only one completion.
            TaskRunner.TaskRunnerInstance.RunWorkerCompleted -= ShowExceptionMessage;

            if (TaskRunner.TaskRunnerInstance.IsCancelPending) ;

            // Cancellations show no message. An out-of-memory error adds advice to restart the
            // editor and to pick a shorter report time range.
            if (e.Error != null && !(e.Error is CanceledException))
            {
                if (e.Error is OutOfMemoryException)
                    SageMessageBox.Show(this, e.Error.Message + "\n" + "重启Editor可能会解决此问题，同时建议您查看报表时选取较小的时间范围！",
                        SR.MessageBox_Caption_Error,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                else

                    SageMessageBox.Show(this, e.Error.Message,
                        SR.MessageBox_Caption_Error,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                return;
            }
        }

        protected override void InitLayOut()
        {

            InitSuitableLayout();
        }
        private void InitSuitableLayout()
        {
            // The rank grid fills suc, the chart sits in Panel1 (minimum 45), and the rank toolbar
            // plus suc sit in Panel2. The top-docked controls are added after the split container,
            // and WinForms docks later-added controls first. So the padding strip, the overview
            // editor and the chart toolbar stack downward from the top, and the split container
            // fills the rest.
            this.SuspendLayout();

            //排行榜控件停靠在排行榜容器中
            rankGridView.Dock = DockStyle.Fill;
            suc.Dock = DockStyle.Fill;
            suc.Controls.Add(this.rankGridView);

            ////排行榜容器停靠在下拉框下面
            rankToolStrip.Dock = DockStyle.Top;

            chartView.Dock = DockStyle.Fill;
            this._splitContainer.Panel1.SuspendLayout();
            this._splitContainer.Panel2.SuspendLayout();
            this._splitContainer.SuspendLayout();
            this._splitContainer.Orientation = Orientation.Horizontal;
            this._splitContainer.Dock = DockStyle.Fill;
            this._splitContainer.Panel1.Controls.Add(this.chartView);
            this._splitContainer.Panel1MinSize = 45;
            this._splitContainer.Panel2.Controls.Add(this.suc);
            this._splitContainer.Panel2.Controls.Add(this.rankToolStrip);
            this._splitContainer.Panel2MinSize = 0;
            // Starts at 768x480 with a 210-pixel top panel; SplitterMoved caps the splitter
            // distance at that value.
            this._splitContainer.Size = new System.Drawing.Size(768, 480);
            this._splitContainer.SplitterDistance = 210;
            this._splitContainer.SplitterWidth = 1;
            this._splitContainer.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer_SplitterMoved);
            this.Controls.Add(this._splitContainer);            

            this.chartToolStrip.Dock = DockStyle.Top;
            Controls.Add(chartToolStrip);
            this.PageEditor.Dock = DockStyle.Top;
            Controls.Add(this.PageEditor);
            Controls.Add(this.lblPaddingTop);

            this._splitContainer.Panel1.ResumeLayout(false);
            this._splitContainer.Panel2.ResumeLayout(false);
            this._splitContainer.ResumeLayout(false);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 用户手动拖动
        /// </summary>
        private void splitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {

            // A user drag that moves the splitter below 210 pixels snaps it back to 210.
            if (_splitContainer.SplitterDistance > 210)
            {
                _splitContainer.SplitterDistance = 210;
            }
        }
        //Panel 初始化会导致客户端窗口大小变化会导致表格上下有一部分看不见
        //这儿做一个补救   
        public void PreventDashboardTabPageBlack()
        {

            // Does nothing until InitControl has created the grid. Removing the grid and adding it
            // again makes suc lay it out afresh.
            if (rankGridView == null)
                return;

            this.SuspendLayout();
            suc.Controls.Remove(this.rankGridView);
            this.rankGridView.Dock = DockStyle.Fill;
            this.rankGridView.Padding = new Padding(0, 0, 1, 1);//右下角对齐dock.fill的效果
            suc.Controls.Add(this.rankGridView);

            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// 还原控件UI
        /// </summary>
        public void ResetUI()
        {

            // Each control is reset only if it exists, and the editor only if it is an
            // AccountOverview.
            if (chartToolStrip != null)
            {
                chartToolStrip.ResetUI();
            }
            if (chartView != null)
            {
                chartView.ResetUI();
            }
            if (rankToolStrip != null)
            {
                rankToolStrip.ResetUI();
            }
            if (rankGridView != null)
            {
                rankGridView.ResetUI();
            }

            if (PageEditor != null)
            {
                var accountOverview = PageEditor as PhoenixManagementObjects.Design.Dashboard.AccountOverview;
                if (accountOverview != null)
                {
                    accountOverview.ResetUI();
                }
            }


        }

        /// <summary>
        /// 初始化详细页
        /// </summary>
        public void InitUI()
        {
            // Only the chart toolbar and an AccountOverview editor are initialised; the rank
            // controls are left alone.
            if (this.chartToolStrip != null)
            {
                this.chartToolStrip.InitUI();
            }

            var accountOverview = this.PageEditor as PhoenixManagementObjects.Design.Dashboard.AccountOverview;
            if (accountOverview != null)
            {
                accountOverview.InitUI();
            }
        }


        protected override void InitEvent()
        {
            // Each callback is wired by assignment, so it replaces the previous value. The
            // DashboardManager singleton callbacks point at whichever page ran InitEvent last.
            // LinkDirEvent is the only subscription made with +=.
            var accountOverview = this.PageEditor as PhoenixManagementObjects.Design.Dashboard.AccountOverview;
            accountOverview.ConfirmAccount = AccountConfirmManagement.ConfirmAccount;
            accountOverview.CantDownload = ServerSycnUtils.AllowableSync;
            accountOverview.ReloadDataAction = this.ReloadData;
            (this.PageGridView as PhoenixManagementObjects.Design.PhoenixAccountGridView).RevertComplete = accountOverview.RevertCompleted;

            this.chartToolStrip.DateChanged = this.DashboardDateChanged;
            this.rankToolStrip.DateChanged = this.DashboardDateChanged;
            this.rankToolStrip.LinkDirEvent += new PhoenixManagementObjects.Design.Dashboard.Rank.DashBoardRank.LinkDirDel(this.Rank_LinkDirEventHandler);
            SEMObjectManagement.Dashboard.DashboardManager.Instance.ReLoadDataAction = this.ReloadData;
            SEMObjectManagement.Dashboard.DashboardManager.Instance.DownloadStarted = accountOverview.SetPromtBefore;
        }
        protected override void InitCommonControl()
        {
            // The width comes from the display rectangle at creation; Dock Top then stretches the
            // strip.
            this.lblPaddingTop = new Label();

            this.lblPaddingTop.BackColor = Color.FromArgb(0xFF, 0x39, 0x58, 0x7F);
            this.lblPaddingTop.AutoSize = false;
            this.lblPaddingTop.Height = 2;
            this.lblPaddingTop.Width = base.DisplayRectangle.Width;
            this.lblPaddingTop.Dock = DockStyle.Top;
        }

        protected override void InitControl()
        {
            // Creation order matters: chartView and _splitContainer must exist before
            // ChartToolStrip takes them, and rankGridView before DashBoardRank. Bind runs last
            // because it attaches to these controls.
            this.PageGridView = new PhoenixManagementObjects.Design.PhoenixAccountGridView(this.SourceObject);
            this.PageEditor = new PhoenixManagementObjects.Design.Dashboard.AccountOverview();
            this.chartView = new PhoenixManagementObjects.Design.Dashboard.AccountChart();
            this.PageEditor.StyleName = "EditorUserControl";
            this.PageEditor.BorderAnchor = EditorBorderAnchorStyles.Bottom;
            this.chartView.StyleName = "EditorUserControl";
            this.chartView.BorderAnchor = EditorBorderAnchorStyles.Left;
            this.chartView.Padding = new Padding(0, 1, 0, 0);
            this._splitContainer = new SplitContainer();
            this.chartToolStrip = new PhoenixManagementObjects.Design.Dashboard.ChartToolStrip(this.chartView, this._splitContainer);
            this.chartToolStrip.Height = 35;
            this.rankGridView = new PhoenixManagementObjects.Design.Dashboard.Rank.RankGridView();
            this.rankToolStrip = new PhoenixManagementObjects.Design.Dashboard.Rank.DashBoardRank(this.rankGridView);
            this.rankToolStrip.StyleName = "EditorUserControl";
            this.rankToolStrip.BorderAnchor = EditorBorderAnchorStyles.Bottom | EditorBorderAnchorStyles.Left;
            this.rankToolStrip.Padding = new Padding(0, 1, 0, 1);
            this.rankToolStrip.Height = 35;
            suc = new SageUserControl();
            this.BindEventForAccountChart();            
        }
        /// <summary>
        /// 无效化UI控件
        /// </summary>
        public override void DisabledTabPage()
        {
            // Clears the editor's source and values, empties the grid by setting RowCount to 0,
            // and hides the shared ParentCreator.
            this.PageEditor.SetSource(null);
            this.PageEditor.SetControlValue();
            if (this.PageGridView != null)
            {
                this.PageGridView.GridView.RowCount = 0;
                this.PageGridView.GridView.Refresh();
            }
            ParentCreator.Instance.Visible = false;
        }

        public override void TabPageLeave()
        {
            // The editor pane calls this before switching tabs; it releases the grid's collection.
            if (this.PageGridView != null)
            {
                this.PageGridView.DisposeCollection();
            }
        }
    }
}

/*
 * Hosts the data analysis screen: a ribbon, a navigation bar and a level tab control whose keyword
 * tab holds the two-dimension report panel, plus a report button laid over the top right of the
 * tabs. The panel reacts to DataAnalysisManager events and culture changes by refreshing the
 * button text and position, the tab headers and the breadcrumb built by
 * DataAnalysisNavigationUtils. When the current date range is the search marketing report, a
 * bubble window is shown beside the report button and kept aimed at it as windows move. Handlers
 * attached to static sources in the constructor are removed in Dispose.
 */
using GarveRel.OptionConfig;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PluginManagement;
using GarveRel.Search.AdManagement.Controls.Common;
using GarveRel.Search.AdManagement.DataAnalysis.ReportControl;
using GarveRel.Search.AdManagement.DataAnalysis.TwoDimension;
using GarveRel.Search.AdManagement.Performance;
using GarveRel.Search.AdManagement.RibbonPhoenix;
using GarveRel.Search.AdManagement.Utils;
using GarveRel.Search.Presentation.EditorControl;
using GarveRel.Search.Presentation.Ribbon;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.CultureChanger;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.DataAnalysis
{
    /// <summary>
    /// 数据分析主体Panel
    /// </summary>
    public class DataAnalysisPanel : UserControl
    {
        #region 成员变量
        private System.ComponentModel.IContainer components;

        private DataAnalysisRibbonBar dataAnalysisRibbonBar1;
        private DataAnalysisNavigation navigationBar;

        private LevelTabControl levelTabControl;

        private LevelTab _levelKeyword;
        private LevelTab _levelCreative;
        private LevelTab _levelAdGroup;
        private LevelTab _levelCampaign;
        private LevelTab _levelAccount;

        // 二维数据分析报告主面板
        private TwoDimensionMainPanel _twoDimensionPanel;

        private RibbonMenuButtonSmall _reportButton;
        private BubbleWindow _bubbleWindow;

        /// <summary>
        /// Guards the one-time subscription of bubble repositioning to the tab control and button
        /// location changes, so repeated InitBubble calls do not stack handlers.
        /// </summary>
        private bool firstInitBubble = true;

        //成员变量，放控件的ToolTip，用于显示长文本的全部
        private ToolTip toolTip;
        #endregion

        #region 构造与析构
        public DataAnalysisPanel()
        {
            // InitializeComponent must run first: it creates levelTabControl and toolTip, which
            // the following Init methods and the report text code use.
            InitializeComponent();
            InitLevelTabControl();
            InitCreateReportButton();
            InitCultureChangeEvent();
            // On Load the button text is set before its position, because the location is derived
            // from the hint size of that text.
            this.Load += new EventHandler(DataAnalysisPanel_Load);

            RegisterEvent();
        }

        void DataAnalysisPanel_Load(object sender, EventArgs e)
        {
            SetReportButtonText();
            AdjustViewReportButtonLocation();
        }

        private void InitCultureChangeEvent()
        {
            CultureChanger.Instance.cultureChanged += OnCultureChanged;
        }

        private void DisposeCultureChangeEvent()
        {
            CultureChanger.Instance.cultureChanged -= OnCultureChanged;
        }

        /// <summary>
        /// Order matters: headers and button text change first, then the tab layout and button
        /// position are recomputed from their new sizes, and the breadcrumb is rebuilt with the new
        /// resource strings.
        /// </summary>
        private void OnCultureChanged(object sender, CultureChangeEvent e)
        {
            SetLevelTabHeader();
            levelTabControl.AdjustTabsPosition();
            SetReportButtonText();
            AdjustViewReportButtonLocation();
            SetNavigationInfos();
        }

        private void InitLevelTabControl()
        {
            //创建四个标签和账户级
            _levelKeyword = new LevelTab();
            _levelCreative = new LevelTab();
            _levelAdGroup = new LevelTab();
            _levelCampaign = new LevelTab();
            _levelAccount = new LevelTab();
            SetLevelTabHeader();

            InitDwoDimensionPanel();

            //添加标签到levelTabControl
            levelTabControl.Add(_levelKeyword, _twoDimensionPanel);
            // The other four tabs get plain coloured controls and are disabled below, leaving the
            // keyword tab as the one in use.
            levelTabControl.Add(_levelCreative, new UserControl() { BackColor = Color.Red });
            levelTabControl.Add(_levelAdGroup, new UserControl() { BackColor = Color.Green });
            levelTabControl.Add(_levelCampaign, new UserControl() { BackColor = Color.Blue });
            levelTabControl.Add(_levelAccount, new UserControl() { BackColor = Color.White });

            //默认选中
            levelTabControl.SelectedTab = _levelKeyword;
            _levelCreative.Enabled = false;
            _levelAdGroup.Enabled = false;
            _levelCampaign.Enabled = false;
            _levelAccount.Enabled = false;
        }

        private void SetLevelTabHeader()
        {
            _levelKeyword.LineText = SEMObjectUtils.GetObjectTypeText(SEMObjectType.OrderItem);
            _levelCreative.LineText = SEMObjectUtils.GetObjectTypeText(SEMObjectType.Ad);
            _levelAdGroup.LineText = SEMObjectUtils.GetObjectTypeText(SEMObjectType.AdGroup);
            _levelCampaign.LineText = SEMObjectUtils.GetObjectTypeText(SEMObjectType.Campaign);
            _levelAccount.LineText = SEMObjectUtils.GetObjectTypeText(SEMObjectType.Account);
        }

        private void InitDwoDimensionPanel()
        {
            _twoDimensionPanel = new TwoDimensionMainPanel();
        }

        private void InitCreateReportButton()
        {
            _reportButton = RibbonFamilierButtonFactory.CreateSimpleSmallMenuButton();
            this._reportButton.MouseDown += new MouseEventHandler(_reportButton_MouseDown);
            this._reportButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // The button is a child of levelTabControl, not of this panel, so its Location and the
            // bubble target are in levelTabControl coordinates; BringToFront keeps it drawn above
            // the tab strip, and the right anchor keeps it at the right edge on resize.
            this.levelTabControl.Controls.Add(_reportButton);
            this._reportButton.BringToFront();
        }

        private void _reportButton_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                # region 右侧工具条报告菜单点击
                // A new date range control is built on each left-click and shown as a popup
                // positioned relative to the button.
                PopupMenuTool.CreatePopup(GetDateRangeControl(),
                    _reportButton,
                    PopupLocation.LeftBottom,
                    PopupAlignment.BaiduControlLeft,
                    Color.FromArgb(255, 126, 174, 213));
                #endregion
            }
        }

        private AnalysisDateRangeControl GetDateRangeControl()
        {
            #region 右侧工具条报告右键菜单初始化

            AnalysisDateRangeControl c = new AnalysisDateRangeControl();
            c.InitControl();

            return c;

            #endregion
        }

        #region 右侧查看报告按钮位置调整
        /// <summary>
        /// 右侧查看报告按钮位置调整
        /// </summary>
        private void AdjustViewReportButtonLocation()
        {
            if (_reportButton != null)
            {
                Size hintSize = _reportButton.GetHintSize();

                _reportButton.Size = hintSize;
                // Right-aligned with a 6 pixel gap and 3 pixels from the top; for example, a 713
                // wide tab control and a 120 wide hint give x = 587.
                _reportButton.Location = new Point(levelTabControl.Width - hintSize.Width - 6, 3);
                _reportButton.Invalidate(true);
            }
        }
        #endregion

        #region 右侧查看报告按钮显示文本设置
        /// <summary>
        /// 右侧查看报告按钮显示文本设置
        /// </summary>
        private void SetReportButtonText()
        {
            if (_reportButton != null)
            {
                DataAnalysisManager manager = DataAnalysisManager.Manager;
                #region SMC统计报告菜单文本
                // The search marketing report has a fixed label and tooltip and returns before any
                // date range is read.
                if (manager.CurrentDateRange == CommonDateRange.SearchMarketingReport) //SMC统计报告
                {
                    _reportButton.LineText = SR.Report_ViewSearchMarketingReport;
                    toolTip.SetToolTip(_reportButton, SR.Report_ViewSearchMarketingReport);
                    return;
                }
                #endregion

                // Expects at least two entries, the start and the end, used as the range bounds.
                DateTime[] times = DataAnalysisManager.Manager.GetDateTimeRange();

                string generateDateRangeTimeText =
                    PerformanceUtils.GenarateDateRangeText(times[0], times[1]);

                #region 报告菜单文本
                if (manager.CurrentDateRange == CommonDateRange.CustomDateRange) //自定义日期
                {
                    _reportButton.LineText = generateDateRangeTimeText;
                }
                else  //常规日期
                {
                    _reportButton.LineText = PerformanceUtils.GenerateCommonDateRangeText(manager.CurrentDateRange);
                }
                #endregion

                // On this path the tooltip shows the concrete date span whatever the label, so
                // preset ranges still reveal their actual dates on hover.
                toolTip.SetToolTip(_reportButton, generateDateRangeTimeText);
            }
        }
        #endregion

        private void RegisterEvent()
        {
            // Manager and MainWindowEventUtils are static sources that hold these handlers, so
            // each must be removed in UnregisterEvent or the panel stays referenced after
            // disposal.
            DataAnalysisManager.Manager.DateRangeChanged += new Action(Manager_DateRangeChanged);
            DataAnalysisManager.Manager.DataAnalysisStarted += new Action(Manager_DataAnalysisStarted);

            MainWindowEventUtils.LocationChanged += OnLocationChanged;

            DataAnalysisManager.Manager.BeginStarted += Manager_BeginStarted;
        }

        private void UnregisterEvent()
        {
            DataAnalysisManager.Manager.DateRangeChanged -= Manager_DateRangeChanged;
            DataAnalysisManager.Manager.DataAnalysisStarted -= Manager_DataAnalysisStarted;

            MainWindowEventUtils.LocationChanged -= OnLocationChanged;

            DataAnalysisManager.Manager.BeginStarted -= Manager_BeginStarted;

        }

        void Manager_DateRangeChanged()
        {
            SetReportButtonText();
            AdjustViewReportButtonLocation();
            // Only closes the bubble; opening it is left to CheckShowBubble when analysis starts.
            CheckCloseBubble();
        }

        void Manager_DataAnalysisStarted()
        {
            var account =
                SEMObjectManagementManager.Manager.CurrentAccount;
            // CurrentAccount must be non-null here, as its Name is read directly.
            navigationBar.SetButtonAccountText(account.Name);
            SetNavigationInfos();

            CheckShowBubble();
        }

        void Manager_BeginStarted()
        {
            // Any open bubble is closed as soon as a new analysis begins; the started event
            // decides whether to show it again.
            CloseBubble();
        }
        #endregion

        private void SetNavigationInfos()
        {
            navigationBar.SetNevigationLevels(DataAnalysisNavigationUtils.GenerateNavigationLevelInfo());
        }

        #region 创建关闭自定义日期气泡

        /// <summary>
        /// 检查气泡是否打开
        /// </summary>
        public void CheckShowBubble()
        {
            DataAnalysisManager manager = DataAnalysisManager.Manager;
            if (manager.CurrentDateRange == CommonDateRange.SearchMarketingReport)
            {
                InitBubble();
            }
            else
            {
                CloseBubble();
            }
        }

        private void CheckCloseBubble()
        {
            if (DataAnalysisManager.Manager.CurrentDateRange != CommonDateRange.SearchMarketingReport)
            {
                CloseBubble();
            }
        }

        /// <summary>
        /// 初始化气泡窗体
        /// </summary>
        private void InitBubble()
        {
            // Closing first keeps at most one bubble open, and a fresh one is created for each
            // call.
            CloseBubble();

            _bubbleWindow = CreateBubble();

            if (firstInitBubble)
            {
                firstInitBubble = false;
                levelTabControl.LocationChanged += OnLocationChanged;
                _reportButton.LocationChanged += OnLocationChanged;
            }

            SetBubbleTarget(); // 气泡初始不显示，bubble内容准备好后在设置target，避免显示不正常

            _bubbleWindow.Show();
        }

        private void OnLocationChanged(object sender, EventArgs e)
        {
            SetBubbleTarget();
        }

        /// <summary>
        /// 创建气泡
        /// </summary>
        /// <returns></returns>
        private BubbleWindow CreateBubble()
        {
            BubbleWindow bubble = new BubbleWindow();
            bubble.Owner = MainWindowEventUtils.MainWindow;
            bubble.SetChild(new SelectDateRangeBubbleInfoControl());
            bubble.BubbleSite = BubbleSiteStyle.Right;
            bubble.AnchorStyle = BubbleAnchorStyle.Center;

            bubble.AdjustBubble();
            return bubble;
        }

        private void SetBubbleTarget()
        {
            if (_bubbleWindow != null)
            {
                // Aims at the button's left edge, halfway down; for example, Left 587, Top 3 and
                // Height 24 give (587, 15), converted to screen coordinates through
                // levelTabControl because the button is its child.
                Point point = new Point(_reportButton.Left, _reportButton.Top + _reportButton.Height / 2);
                _bubbleWindow.Target(levelTabControl.PointToScreen(point));
            }
        }

        /// <summary>
        /// 关闭气泡
        /// </summary>
        public void CloseBubble()
        {
            if (_bubbleWindow != null)
            {
                _bubbleWindow.Close();
                // Nulling the field turns later SetBubbleTarget calls from the location handlers
                // into no-ops, since those handlers stay subscribed.
                _bubbleWindow = null;
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Static event handlers are removed only when disposing is true, and any open
                // bubble window is then closed.
                DisposeCultureChangeEvent();
                UnregisterEvent();

                CloseBubble();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 基础代码
        /// <summary>
        /// Docking processes the Controls collection from the last added to the first, so the
        /// ribbon takes the top 100 pixels, the navigation bar the next 35 and levelTabControl
        /// fills the rest; reordering the Add calls changes this stacking.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.navigationBar = new GarveRel.Search.AdManagement.DataAnalysis.DataAnalysisNavigation();
            this.dataAnalysisRibbonBar1 = new GarveRel.Search.AdManagement.RibbonPhoenix.DataAnalysisRibbonBar();
            this.levelTabControl = new GarveRel.Search.AdManagement.DataAnalysis.LevelTabControl();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // navigationBar
            // 
            this.navigationBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.navigationBar.Location = new System.Drawing.Point(0, 100);
            this.navigationBar.Name = "navigationBar";
            this.navigationBar.Size = new System.Drawing.Size(713, 35);
            this.navigationBar.TabIndex = 1;
            // 
            // dataAnalysisRibbonBar1
            // 
            this.dataAnalysisRibbonBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataAnalysisRibbonBar1.Location = new System.Drawing.Point(0, 0);
            this.dataAnalysisRibbonBar1.Name = "dataAnalysisRibbonBar1";
            this.dataAnalysisRibbonBar1.Size = new System.Drawing.Size(713, 100);
            this.dataAnalysisRibbonBar1.TabIndex = 0;
            // 
            // levelTabControl
            // 
            this.levelTabControl.BackColor = System.Drawing.Color.White;
            this.levelTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.levelTabControl.Location = new System.Drawing.Point(0, 135);
            this.levelTabControl.Name = "levelTabControl";
            this.levelTabControl.SelectedTab = null;
            this.levelTabControl.Size = new System.Drawing.Size(713, 257);
            this.levelTabControl.TabIndex = 2;
            this.levelTabControl.TabLevelHeight = 32;
            // 
            // DataAnalysisPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.levelTabControl);
            this.Controls.Add(this.navigationBar);
            this.Controls.Add(this.dataAnalysisRibbonBar1);
            this.Name = "DataAnalysisPanel";
            this.Size = new System.Drawing.Size(713, 392);
            this.ResumeLayout(false);

        }
        #endregion   
    }
}

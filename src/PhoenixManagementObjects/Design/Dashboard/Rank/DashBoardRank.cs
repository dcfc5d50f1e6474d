/*
 * Shows a ranking toolbar above a RankGridView passed in by the caller. The toolbar holds a title,
 * a date picker, a level menu, a folder menu (hidden until the folder level is chosen), a count
 * menu and a sort-tip label. Menu choices are written into the shared RankingSourceObject held by
 * RankManagement.Instance. The SemObjectType and ShowCount setters then call ReloadData.
 * ReloadData either reuses the cached RankPerfData, or fetches the objects under the account or
 * folder, joins them with a date-range report and converts them to RankResult rows for the grid.
 * The constructor builds the controls; InitData must run afterwards to check folders and restore
 * the saved selections. The IsNeedGetPerf and NeedUpdateRank flags force the next reload to query
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;

using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.Report;
using EditorControlLib;
using GarveRel.Shared;
using GarveRel.Shared.TraceControl;
using GarveRel.Shared.TraceManage;
using GarveRel.SEMObjectManagement.Dashboard;
using GarveRel.SEMObjectManagement.Dashboard.PerfOrder;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.PhoenixManagementObjects.Design.Dashboard.Rank
{
    public partial class DashBoardRank : SageUserControl
    {
        /// <summary>
        /// Equals the position of the folder item in the level menu: it is the sixth item, index 5,
        /// in BuildMenuItem_Level. It is compared with LevelMenuIndex to detect that the folder
        /// level is saved or selected.
        /// </summary>
        private const int MAX_CUSTOMIZE_ITEMS = 5;

        /// <summary>
        /// These captions are read from SR once, when the instance is created. They serve as the
        /// initial menu texts and as the values level_Changed and count_Changed compare item text
        /// against to choose a trace code.
        /// </summary>
        private string level_campaign = SR.Rank_Campaign;
        private string level_adgroup = SR.Rank_Adgroup;
        private string level_kw = SR.Rank_Keyword;
        private string level_ad = SR.Rank_Ad;
        private string level_folder = SR.Rank_Monitor;
        private string count_first10 = SR.Rank_Top10;
        private string count_first30 = SR.Rank_Top30;
        private string count_first50 = SR.Rank_Top50;
        private string count_first100 = SR.Rank_Top100;

        /// <summary>
        /// Created in InitControl and added last to the toolbar; its text is written only by
        /// AfterSortHandler.
        /// </summary>
        private ToolStripLabel SortTipLabel;
        /// <summary>
        /// Start and end of the reporting period; ReloadData reads index 0 as the start and index 1
        /// as the end.
        /// </summary>
        DateTime[] dateRange;

        /// <summary>
        /// The level currently shown. A PhoenixFolder choice is stored here as ColorSigns by both
        /// the SemObjectType setter and InitControlState, so ColorSigns is the value that marks the
        /// folder level.
        /// </summary>
        private SEMObjectDetailType semObjectType = SEMObjectDetailType.PhoenixKeyword;
        /// <summary>
        /// Number of rows the grid shows; it matches the Tag of the checked count item (10, 30, 50
        /// or 100).
        /// </summary>
        private int showCount = 10;
        /// <summary>
        /// The folder whose children are ranked at the ColorSigns level; it is also passed out with
        /// the link event.
        /// </summary>
        private PhoenixFolder currentFolder;
        /// <summary>
        /// Set to true only by count_Changed; level, folder and date changes reset it to false.
        /// When it is true and showCount equals the cached RankPerfData count, ReloadData skips the
        /// data rebuild and only applies the count.
        /// </summary>
        bool isCountChanged;
        /// <summary>
        /// Date picker added as the first item after the title label; its range feeds dateRange
        /// through the init and change handlers.
        /// </summary>
        private PerformanceDatePicker toolStripDropDownButton1;
        private ToolStripDropDownButton toolStripDropDownButton2;
        /// <summary>
        /// Items in the order account, campaign, ad group, keyword, ad, folder.
        /// Instance_cultureChanged and LevelMenuIndex address them by these positions.
        /// </summary>
        private ToolStripItem[] toolBarItemLevelList;
        private ToolStripDropDownButton toolStripDropDownButton3;
        /// <summary>
        /// Items in the order 10, 30, 50, 100; CountMenuIndex holds the position of the checked
        /// one.
        /// </summary>
        private ToolStripItem[] toolBarItemCountList;
        private ToolStripDropDownButton toolStripDropDownButtonMonitor;
        /// <summary>
        /// Rebuilt by loadMonitorMenu with one item per folder under the current account; each
        /// item's Tag holds its PhoenixFolder.
        /// </summary>
        private ToolStripItem[] toolBarItemMonitorList;
        /// <summary>
        /// The grid supplied to the constructor. This control sets its data, count, object type and
        /// folder id, and listens to its link and sort events.
        /// </summary>
        public RankGridView dashGridView;

        /// <summary>
        /// Invoked by datePicker_BeforeDateChanged with the picker's first two dates, before the
        /// refresh check runs.
        /// </summary>
        public Action<DateTime, DateTime> DateChanged;

        /// <summary>
        /// 下载前修改
        /// </summary>
        public Action<DateTime, DateTime> BeforeDateChanged;

        /// <summary>
        /// Signature of the navigation event raised from dashGridView_LinkEvent: the level shown,
        /// the mapped object type, the row name and id, and the current folder.
        /// </summary>
        public delegate void LinkDirDel(SEMObjectDetailType detailType, SEMObjectType type, string name, long? id, PhoenixFolder pf);
        /// <summary>
        /// Backing field for LinkDirEvent; the class tests it for null and invokes it directly.
        /// </summary>
        private event LinkDirDel linkDirEvent;
        /// <summary>
        /// The accessors forward to the private field, so outside code can only subscribe or
        /// unsubscribe, never raise it.
        /// </summary>
        public event LinkDirDel LinkDirEvent
        {
            add { linkDirEvent += value; }
            remove { linkDirEvent -= value; }
        }

        /// <summary>
        /// The order matters: InitializeComponent creates sageToolStrip1, which InitControl adds
        /// items to, and dashGridView must be assigned before InitControl subscribes to the grid's
        /// events.
        /// </summary>
        public DashBoardRank(RankGridView gridview)
        {
            InitializeComponent();
            dashGridView = gridview;
            InitControl();

            sageToolStrip1.StyleName = "EditorToolStrip";

            CultureChanger.Instance.cultureChanged += 
                new CultureChangedEventHandler(Instance_cultureChanged);
            // Plain assignment replaces any handler set earlier, so only the most recently
            // constructed instance receives refresh results.
            DashBoardConfig.Instance.AfterRefreshSucChanged = new Action<bool>(AfterDownloadHandler);
        }

        /// <summary>
        /// 下载后通知显示该页面
        /// </summary>
        public void AfterDownloadHandler(bool isSuc)
        {
            // Only a successful refresh resets the date picker menu; a failed one leaves the
            // picker as it was.
            if (isSuc)
            {
                this.toolStripDropDownButton1.ResetMenu();
            }
        }

        /// <summary>
        /// 由于wpf左侧面板第二栏(账户)没有下拉菜单功能，所以在切换账户时，
        /// 先提前通知winform中该divform中设置回默认状态
        /// </summary>
        public void ResetUI()
        {
            //datepicker
            this.toolStripDropDownButton1.Text = SR.DatePicker_Yesterday;

            //前10排名
            this.toolStripDropDownButton2.Text = SR.Rank_Account;

            //层级列表
            this.toolStripDropDownButton3.Text = SR.Rank_Top10;

            //select monitor不显示
            this.toolStripDropDownButtonMonitor.Visible = false;

            //不选表头
            AfterSortHandler(SR.Performance_Column_Cost, SortOrder.Descending);
        }

        /// <summary>
        /// Re-reads every SR caption after a language switch. Level items are addressed by
        /// positions 0 to 5 and count items by 0 to 3, so this relies on the menus built by
        /// BuildMenuItem_Level and BuildMenuItem_Count.
        /// </summary>
        void Instance_cultureChanged(object sender, CultureChangeEvent e)
        {
            #region 修改文本

            this.toolStripLabel1.Text = SR.Rank_TotalRank;

            this.toolStripDropDownButton1.CultrueChanged();

            this.toolStripDropDownButton2.DropDownItems[0].Text = SR.Rank_Account;
            this.toolStripDropDownButton2.DropDownItems[1].Text = SR.Rank_Campaign;
            this.toolStripDropDownButton2.DropDownItems[2].Text = SR.Rank_Adgroup;
            this.toolStripDropDownButton2.DropDownItems[3].Text = SR.Rank_Keyword;
            this.toolStripDropDownButton2.DropDownItems[4].Text = SR.Rank_Ad;
            this.toolStripDropDownButton2.DropDownItems[5].Text = SR.Rank_Monitor;

            // The button caption follows the first checked item; if no item is checked, the button
            // keeps its old text.
            if ((this.toolStripDropDownButton2.DropDownItems[0] as ToolStripMenuItem).Checked)
            {
                this.toolStripDropDownButton2.Text = SR.Rank_Account;
            }
            else if ((this.toolStripDropDownButton2.DropDownItems[1] as ToolStripMenuItem).Checked)
            {
                this.toolStripDropDownButton2.Text = SR.Rank_Campaign;
            }
            else if ((this.toolStripDropDownButton2.DropDownItems[2] as ToolStripMenuItem).Checked)
            {
                this.toolStripDropDownButton2.Text = SR.Rank_Adgroup;
            }
            else if ((this.toolStripDropDownButton2.DropDownItems[3] as ToolStripMenuItem).Checked)
            {
                this.toolStripDropDownButton2.Text = SR.Rank_Keyword;
            }
            else if ((this.toolStripDropDownButton2.DropDownItems[4] as ToolStripMenuItem).Checked)
            {
                this.toolStripDropDownButton2.Text = SR.Rank_Ad;
            }
            else if ((this.toolStripDropDownButton2.DropDownItems[5] as ToolStripMenuItem).Checked)
            {
                this.toolStripDropDownButton2.Text = SR.Rank_Monitor;
            }

            // Same procedure for the count menu: the item texts are replaced, then the caption is
            // taken from the checked item.
            this.toolStripDropDownButton3.DropDownItems[0].Text = SR.Rank_Top10;
            this.toolStripDropDownButton3.DropDownItems[1].Text = SR.Rank_Top30;
            this.toolStripDropDownButton3.DropDownItems[2].Text = SR.Rank_Top50;
            this.toolStripDropDownButton3.DropDownItems[3].Text = SR.Rank_Top100;
            if ((this.toolStripDropDownButton3.DropDownItems[0] as ToolStripMenuItem).Checked)
            {
                this.toolStripDropDownButton3.Text = SR.Rank_Top10;
            }
            else if ((this.toolStripDropDownButton3.DropDownItems[1] as ToolStripMenuItem).Checked)
            {
                this.toolStripDropDownButton3.Text = SR.Rank_Top30;
            }
            else if ((this.toolStripDropDownButton3.DropDownItems[2] as ToolStripMenuItem).Checked)
            {
                this.toolStripDropDownButton3.Text = SR.Rank_Top50;
            }
            else if ((this.toolStripDropDownButton3.DropDownItems[3] as ToolStripMenuItem).Checked)
            {
                this.toolStripDropDownButton3.Text = SR.Rank_Top100;
            }

            // The grid headers are relabelled before the sort tip is rebuilt below, so the tip
            // reads the new language's HeaderText.
            dashGridView.CultrueChanged();

            // At the folder level, the sort column and direction come from per-folder dictionaries
            // keyed by folder ID. If the current folder has no entry, the tip is left unchanged.
            if (this.semObjectType == SEMObjectDetailType.PhoenixFolder
                || this.semObjectType == SEMObjectDetailType.ColorSigns)
            {
                if (module2SourceObject != null && this.currentFolder != null
                    && module2SourceObject.LevelFolderSortIndex.ContainsKey(this.currentFolder.ID))
                {
                    AfterSortHandler(
                        dashGridView.gdColumns[module2SourceObject.LevelFolderSortIndex[this.currentFolder.ID]].HeaderText,
                        module2SourceObject.LevelFolderSortOrder[this.currentFolder.ID]);

                    return;
                }
            }
            else
            {
                // At any other level, the dictionaries keyed by level must hold an entry for
                // semObjectType.
                AfterSortHandler(
                    dashGridView.gdColumns[LevelSortIndex[semObjectType]].HeaderText,
                    LevelSortOrder[semObjectType]);

                return;
            }
            #endregion
        }

        /// <summary>
        /// Wired to Load in the designer; it replaces the designer's fixed title with the localized
        /// one.
        /// </summary>
        private void Module2_Load(object sender, EventArgs e)
        {
            this.toolStripLabel1.Text = SR.Rank_TotalRank;
        }

        /// <summary>
        /// Column index into dashGridView.gdColumns of each level's sort column, read live from the
        /// shared source object.
        /// </summary>
        public Dictionary<SEMObjectDetailType, int> LevelSortIndex
        {
            get
            {
                return module2SourceObject.LevelSortIndex;
            }
        }

        /// <summary>
        /// Sort direction per level, from the same shared object as LevelSortIndex.
        /// </summary>
        public Dictionary<SEMObjectDetailType, SortOrder> LevelSortOrder
        {
            get
            {
                return module2SourceObject.LevelSortOrder;
            }
        }

        /// <summary>
        /// Fetched from the RankManagement singleton on every access, so values written here, such
        /// as LevelMenuIndex, FolderId and CountMenuIndex, persist there beyond this control.
        /// </summary>
        public RankingSourceObject module2SourceObject
        {
            get { return RankManagement.Instance.RankSourceObject; }
        }

        #region 属性处理
        /// <summary>
        /// 日期区间
        /// </summary>
        public DateTime[] DateRange
        {
            get { return dateRange; }
            set
            {
                // Storing a range does not reload; the date change handler starts the reload
                // through DashboardManager.ReLoadDataAction.
                dateRange = value;
            }
        }

        /// <summary>
        /// 层级
        /// </summary>
        public SEMObjectDetailType SemObjectType
        {
            get { return semObjectType; }
            // Every assignment reloads, even when the level is unchanged.
            set
            {
                // For example, choosing the folder item assigns PhoenixFolder. The folder menu is
                // shown and rebuilt, the level is stored as ColorSigns, the first folder becomes
                // CurrentFolder, and the grid receives ColorSigns.
                semObjectType = value;
                if (semObjectType == SEMObjectDetailType.PhoenixFolder)
                {
                    toolStripDropDownButtonMonitor.Visible = true;
                    this.loadMonitorMenu();

                    // ColorSigns is the value that makes ReloadData use currentFolder as the query
                    // parent instead of the account.
                    semObjectType = SEMObjectDetailType.ColorSigns;

                    // If the account has no folders, CurrentFolder keeps its previous value.
                    if (toolBarItemMonitorList.Length > 0)
                    {
                        this.CurrentFolder = (PhoenixFolder)(toolBarItemMonitorList[0].Tag);
                    }
                }
                else if (semObjectType != SEMObjectDetailType.ColorSigns)
                {
                    // Assigning ColorSigns directly, as folder_Changed does, leaves the folder
                    // menu as it is; every other level hides it.
                    toolStripDropDownButtonMonitor.Visible = false;
                }

                dashGridView.ObjectType = semObjectType;
                ReloadData();
            }
        }

        /// <summary>
        /// 展示数量
        /// </summary>
        public int ShowCount
        {
            get { return showCount; }
            // Every assignment triggers ReloadData; count_Changed sets isCountChanged first so the
            // reload can skip the query.
            set
            {
                showCount = value;
                ReloadData();
            }
        }

        /// <summary>
        /// 客户
        /// </summary>
        public PhoenixFolder CurrentFolder
        {
            get
            {
                return currentFolder;
            }
            // Assigning null clears the field but leaves the grid's FolderId at its previous
            // value.
            set
            {
                currentFolder = value;

                if (dashGridView != null && currentFolder != null)
                {
                    dashGridView.FolderId = currentFolder.ID;
                }
            }
        }

        /// <summary>
        /// 监测客户
        /// </summary>
        private bool HasFolder
        {
            // Write-only. It enables or disables the folder level item at index 5, and only when
            // the level menu has at least six items.
            set
            {
                //文件夹层级
                if (toolStripDropDownButton2.DropDownItems.Count > 5)
                {
                    (toolStripDropDownButton2.DropDownItems[5] as ToolStripMenuItem).Enabled = value;
                }
            }
        }
        #endregion

        #region 数据接口

        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitData()
        {
            // CheckFolder must run first: it fills the per-folder sort dictionaries that
            // InitControlState reads for the saved FolderId.
            this.CheckFolder();

            //初始化控件选中状态
            InitControlState();
        }

        /// <summary>
        /// 控件界面布局
        /// </summary>
        public void InitLayOut()
        {
            // Both controls are docked to the top inside one suspended layout, so the changes
            // apply in a single layout pass.
            this.Padding = new System.Windows.Forms.Padding(0);
            this.SuspendLayout();

            this.dashGridView.Dock = DockStyle.Top;
            this.sageToolStrip1.Dock = DockStyle.Top;

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 按要求获取数据
        /// </summary>
        public void ReloadData()
        {
            // The rebuild is skipped only for a count-only change whose count equals the cache.
            // For example, with 30 cached rows and Top 30 picked, isCountChanged is true and 30
            // equals 30, so the grid just gets ShowCount 30. Picking Top 50 instead rebuilds the
            // data.
            if (!isCountChanged || showCount != this.module2SourceObject.RankPerfData.Count)
            {
                SEMObjectBase parent = null;

                // At the folder level, the ranked objects are the current folder's children; at
                // every other level the parent is the current account.
                if (semObjectType == SEMObjectDetailType.ColorSigns)
                {
                    parent = currentFolder;
                }
                else
                {
                    SEMAccountBase account = SEMObjectManagementManager.Manager.CurrentAccount;
                    parent = account;
                }

                // With no account or folder, the grid gets an empty list instead of null.
                if (parent == null)
                {
                    dashGridView.TotalDataCollection = new List<RankResult>();
                }
                else
                {
                    SEMObjectFilter filter = new SEMObjectFilter(null, semObjectType);
                    filter.IncludePerformance = true;
                    SEMObjectResultChunk<SEMObjectBase> result = null;

                    // A fresh query runs when the cache is missing or empty, or when either flag
                    // asks for one; otherwise the cached RankPerfData is handed to the grid as it
                    // is.
                    if (module2SourceObject.RankPerfData == null ||
                        module2SourceObject.RankPerfData.Count == 0 ||
                        RankManagement.Instance.IsNeedGetPerf ||
                        DashboardManager.Instance.NeedUpdateRank)
                    {
                        // Both flags are cleared before querying, so later reloads fall back to
                        // the cache unless a menu handler sets IsNeedGetPerf again.
                        DashboardManager.Instance.NeedUpdateRank = false;

                         RankManagement.Instance.IsNeedGetPerf = false;
                        //时间是会改变的
                        this.toolStripDropDownButton1.GetRankTimePhase();

                        // The account level lists the account itself, which is no child of its own.
                        result = semObjectType == SEMObjectDetailType.PhoenixAccount
                            ? new SEMObjectResultChunk<SEMObjectBase>(1, 1, new[] { parent }, null)
                            : SEMObjectManagementManager.Manager.GetObjects(parent, 0, -1, filter);

                        PhoenixReportService rs = PhoenixReportService.Manager;

                        // Report type matching the level, so the report keys line up with the
                        // objects fetched above.
                        SEMObjectPerformanceType perfType =
                            SEMObjectPerformanceTypeUtils.GetCorrespondingPerformanceType(semObjectType);

                        //执行查询
                        Dictionary<PhoenixReportKey, SEMObjectSimplePerfBase> reportDict = null;
                        // One report covering the whole picker range; dateRange must hold at least
                        // two entries here.
                        rs.QueryDateRangeReport(perfType, dateRange[0], dateRange[1],  out reportDict);

                        if (result != null && result.Result != null && result.Result.Count() > 0)
                        {
                            //使用集合
                            var seList = result.Result.ToList<SEMObjectBase>();

                            filter.ObjectDetailType = SEMObjectDetailType.PhoenixAccount;

                            var lastDate = dateRange[1];

                            bool isDataProcessing = false;
                            // The data counts as still processing when the range ends yesterday
                            // and yesterday is not yet in the completed performance date set. The
                            // dates are compared as local short date strings.
                            if (lastDate.ToShortDateString() == DateTime.Now.AddDays(-1).ToShortDateString())
                            {
                                if (!DataPerfOrderManager.Manager.CurrentDataPerfOrder.CompletePerfDateRangeSet.IsContainDateTime(lastDate))
                                {
                                    isDataProcessing = true;
                                }
                            }
                            //转成新的格式
                            dashGridView.TotalDataCollection =
                                RankResult.ConvertToRankResultWithNewReport(
                                semObjectType, seList, (obj) =>
                                {
                                    // Each object's performance is looked up in the single report
                                    // dictionary rather than queried one by one.
                                    return PhoenixReportService.GetSEMObjectReport(obj, reportDict);
                                }, isDataProcessing
                                );

                            // The account level always shows one row. When conversion produced
                            // none, a placeholder with the account's name is added: zeros when the
                            // range needs no download, nulls when it does.
                            if (semObjectType == SEMObjectDetailType.PhoenixAccount &&
                                dashGridView.TotalDataCollection.Count == 0)
                            {
                                //如果是账户，放入一条记录
                                RankResult accountResult = null;

                                if (!DataPerfOrderFacade.IsNeedDownload(dateRange[0], dateRange[1]))
                                {
                                    accountResult = new RankResult()
                                                        {
                                                            ObjectName = parent.Name,
                                                            Display = 0,
                                                            Clicks = 0,
                                                            ClicksRate = 0,
                                                            Conversion = 0,
                                                            Consume = 0
                                                        };
                                }
                                else
                                {
                                    accountResult = new RankResult()
                                                        {
                                                            ObjectName = parent.Name,
                                                            Display = null,
                                                            Clicks = null,
                                                            ClicksRate = null,
                                                            Conversion = null,
                                                            Consume = null
                                                        };
                                }

                                dashGridView.TotalDataCollection.Add(accountResult);
                            }
                        }
                        else
                        {
                            // An empty object list gives the grid null, unlike the empty list used
                            // when there is no parent.
                            dashGridView.TotalDataCollection = null;
                        }
                    }
                    else
                    {
                        // The cache is used when no refresh is pending and it already holds rows.
                        this.dashGridView.TotalDataCollection =
                            this.module2SourceObject.RankPerfData;
                    }
                }
            }

            // The count is applied on every path, including the skipped rebuild, and then the grid
            // renders.
            dashGridView.ShowCount = showCount;

            this.dashGridView.LoadDataCollection();
        }

        /// <summary>
        /// Releases the designer's component container, when one exists, before the base control
        /// disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 控件处理

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitControl()
        {
            // The handlers are attached before the picker's own InitControl call, so a date
            // notification raised during that call still reaches this control.
            toolStripDropDownButton1 = new PerformanceDatePicker();
            toolStripDropDownButton1.DateChangedHandler += toolStripDropDownButton1_DateChangedHandler;
            toolStripDropDownButton1.DateInitHandler += toolStripDropDownButton1_DateInitHandler;
            toolStripDropDownButton1.BeforeDateChanged = datePicker_BeforeDateChanged;
            toolStripDropDownButton1.InitControl();
            this.sageToolStrip1.Items.Add(toolStripDropDownButton1);

            // The caption starts as the keyword text while the checked item is account;
            // InitControlState later sets the caption from the saved index.
            toolStripDropDownButton2 = new TraceToolStripDropDownButton("DashBoardRank->toolStripDropDownButton2");
            toolStripDropDownButton2.Enabled = this.Enabled;
            toolStripDropDownButton2.Text = level_kw;
            toolStripDropDownButton2.ImageScaling = ToolStripItemImageScaling.None;
            toolBarItemLevelList = BuildMenuItem_Level();
            toolStripDropDownButton2.DropDownItems.AddRange(toolBarItemLevelList);
            toolStripDropDownButton2.Margin = new Padding(35, 4, 0, 4);
            this.sageToolStrip1.Items.Add(toolStripDropDownButton2);

            // Starts hidden; it is shown only when the folder level is selected or restored.
            toolStripDropDownButtonMonitor = new TraceToolStripDropDownButton("DashBoardRank->toolStripDropDownButtonMonitor");
            toolStripDropDownButtonMonitor.Enabled = this.Enabled;
            toolStripDropDownButtonMonitor.ImageScaling = ToolStripItemImageScaling.None;
            toolStripDropDownButtonMonitor.Margin = new Padding(35, 4, 0, 4);
            toolStripDropDownButtonMonitor.Visible = false;
            this.sageToolStrip1.Items.Add(toolStripDropDownButtonMonitor);

            //显示条数
            toolStripDropDownButton3 = new TraceToolStripDropDownButton("DashBoardRank->toolStripDropDownButton3");
            toolStripDropDownButton3.Enabled = this.Enabled;
            toolStripDropDownButton3.Text = count_first10;
            toolStripDropDownButton3.ImageScaling = ToolStripItemImageScaling.None;
            toolBarItemCountList = BuildMenuItem_Count();
            toolStripDropDownButton3.DropDownItems.AddRange(toolBarItemCountList);
            toolStripDropDownButton3.Margin = new Padding(35, 4, 0, 4);
            this.sageToolStrip1.Items.Add(toolStripDropDownButton3);

            // The grid's link clicks become LinkDirEvent, its sorts update the tip label, and its
            // reload requests run ReloadData.
            dashGridView.LinkEvent += new RankGridView.LinkDel(dashGridView_LinkEvent);
            dashGridView.AfterSort += AfterSortHandler;
            dashGridView.ReloadData = ReloadDataForGridView;


            // Added after the three menus, so the sort tip is the last item on the toolbar.
            SortTipLabel = new SameStyleToolStripLabel();
            SortTipLabel.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            SortTipLabel.ForeColor = Color.FromArgb(0xf0, 0x8b, 0xb3, 0xe2);
            SortTipLabel.Padding = new Padding(4);
            this.sageToolStrip1.Items.Add(SortTipLabel);
        }

        private void ReloadDataForGridView()
        {
            ReloadData();
        }

        /// <summary>
        /// A null column name clears the tip. Otherwise SR.Rank_SortTip is formatted with the
        /// column header and a direction word. Any order other than Ascending, None included, shows
        /// the descending word.
        /// </summary>
        void AfterSortHandler(string name, SortOrder sortOrder)
        {
            if (name == null)
            {
                SortTipLabel.Text = "";
                return;
            }

            string orderDisplay = "";
            if (sortOrder == SortOrder.Ascending)
            {
                orderDisplay = SR.Rank_SortAsc;
            }
            else
            {
                orderDisplay = SR.Rank_SortDesc;
            }

            SortTipLabel.Text = string.Format(SR.Rank_SortTip, name, orderDisplay);
        }

        /// <summary>
        /// 初始化控件选中状态，并重新赋值,显示排行页
        /// </summary>
        private void InitControlState()
        {
            // Restores the saved level, folder, count and sort tip from the shared source object.
            // It assigns fields rather than properties, so nothing is reloaded here.
            if (module2SourceObject != null)
            {
                // If the folder level was saved but that folder no longer exists, the level falls
                // back to index 0, the account, and the rank is flagged for a refresh. A missing
                // FolderId is checked as ID 0.
                if (module2SourceObject.LevelMenuIndex == MAX_CUSTOMIZE_ITEMS)
                {
                    if (!hasSavedFolder(!module2SourceObject.FolderId.HasValue ? 0 : module2SourceObject.FolderId.Value))
                    {
                        module2SourceObject.LevelMenuIndex = 0;
                        DashboardManager.Instance.NeedUpdateRank = true;
                    }
                }

                //datepicker初始化
                toolStripDropDownButton1.InitControlState(module2SourceObject);

                //data level 层级选中
                ToolStripMenuItem ts = null;

                // The saved index is used directly as a menu position, so it must be between 0 and
                // 5.
                if (module2SourceObject.LevelMenuIndex != null)
                {
                    if (toolStripDropDownButton2.DropDownItems.Count > 0)
                    {
                        ts = ((ToolStripMenuItem)this.toolStripDropDownButton2.DropDownItems[module2SourceObject.LevelMenuIndex.Value]);
                    }

                    if (ts != null)
                    {
                        clearCheckState(toolStripDropDownButton2);

                        ts.Checked = true;
                        // The field is set, not the property, so no reload and no folder menu
                        // rebuild happen at this point.
                        semObjectType = (SEMObjectDetailType)ts.Tag;

                        //监测客户先设置为RankValueCenter
                        if (semObjectType == SEMObjectDetailType.PhoenixFolder)
                        {
                            semObjectType = SEMObjectDetailType.ColorSigns;
                        }

                        dashGridView.ObjectType = semObjectType;
                        this.toolStripDropDownButton2.Text = ts.Text;
                        this.toolStripDropDownButtonMonitor.Visible = false;

                        //监测客户的文件夹选择名称
                        if (module2SourceObject.LevelMenuIndex == MAX_CUSTOMIZE_ITEMS)
                        {
                            // The folder menu is rebuilt; if no FolderId is saved, the first
                            // folder becomes the saved one and the button caption.
                            this.loadMonitorMenu();

                            this.toolStripDropDownButtonMonitor.Visible = true;

                            // Finds the item whose folder ID matches the saved FolderId; with no
                            // match, the folder and its caption stay unchanged.
                            ts = GetFolderItem();

                            if (ts != null)
                            {
                                clearCheckState(toolStripDropDownButtonMonitor);

                                ts.Checked = true;
                                this.CurrentFolder = (PhoenixFolder)ts.Tag;

                                semObjectType = SEMObjectDetailType.ColorSigns;

                                this.toolStripDropDownButtonMonitor.Text = ts.Text;
                            }
                        }
                    }
                }

                //展示数量选中
                if (module2SourceObject.CountMenuIndex != null)
                {
                    //清除所有选中状态
                    clearCheckState(toolStripDropDownButton3);

                    // Reset so a failed lookup in the count menu cannot reuse the folder item
                    // found above.
                    ts = null;

                    if (toolStripDropDownButton3.DropDownItems.Count > 0)
                    {
                        ts = ((ToolStripMenuItem)this.toolStripDropDownButton3.DropDownItems[module2SourceObject.CountMenuIndex.Value]);
                    }

                    if (ts != null)
                    {
                        ts.Checked = true;
                        // The field is assigned, so restoring the count does not trigger
                        // ReloadData.
                        this.showCount = (int)(ts.Tag);
                        this.toolStripDropDownButton3.Text = ts.Text;
                    }
                }

                //排序
                if (semObjectType == SEMObjectDetailType.ColorSigns
                    || semObjectType == SEMObjectDetailType.PhoenixFolder)
                {
                    // Folder-level restore needs a saved FolderId and an entry for it in both
                    // folder dictionaries; CheckFolder adds entries for the folders that currently
                    // exist.
                    AfterSortHandler(
                        dashGridView.gdColumns[module2SourceObject.LevelFolderSortIndex[module2SourceObject.FolderId.Value]].HeaderText,
                        module2SourceObject.LevelFolderSortOrder[module2SourceObject.FolderId.Value]);
                }
                else
                {
                    AfterSortHandler(
                        dashGridView.gdColumns[module2SourceObject.LevelSortIndex[semObjectType]].HeaderText,
                        module2SourceObject.LevelSortOrder[semObjectType]);
                }
            }
        }

        /// <summary>
        /// Scans every folder item; if several match the saved FolderId, the last one wins. Returns
        /// null for an empty menu or no match.
        /// </summary>
        private ToolStripMenuItem GetFolderItem()
        {
            ToolStripMenuItem toolStripMenu = null;

            if (this.toolStripDropDownButtonMonitor.DropDownItems.Count <= 0)
            {
                return null;
            }

            foreach (ToolStripItem item in this.toolStripDropDownButtonMonitor.DropDownItems)
            {
                if (item != null)
                {
                    PhoenixFolder folder = item.Tag as PhoenixFolder;

                    if (folder != null)
                    {
                        if (folder.ID == module2SourceObject.FolderId)
                        {
                            toolStripMenu = item as ToolStripMenuItem;
                        }
                    }
                }
            }
            return toolStripMenu;
        }

        /// <summary>
        /// Any earlier items are cleared before the rebuild, so the menu holds only the account's
        /// current folders.
        /// </summary>
        private void loadMonitorMenu()
        {
            if (toolBarItemMonitorList != null)
            {
                toolStripDropDownButtonMonitor.DropDownItems.Clear();
                toolBarItemMonitorList = null;
            }
            toolBarItemMonitorList = this.BuildMenuItem_Monitor();
            toolStripDropDownButtonMonitor.DropDownItems.AddRange(toolBarItemMonitorList);

            if ((toolBarItemMonitorList != null) && (toolBarItemMonitorList.Count() > 0))
            {
                // Only when no folder is saved does the first folder become the caption and the
                // saved FolderId.
                if (module2SourceObject.FolderId == null)
                {
                    toolStripDropDownButtonMonitor.Text = toolBarItemMonitorList[0].Text;
                    module2SourceObject.FolderId = ((PhoenixFolder)toolBarItemMonitorList[0].Tag).ID;
                }
            }
        }

        /// <summary>
        /// 构建监测客户的菜单项
        /// </summary>
        /// <returns></returns>
        private ToolStripItem[] BuildMenuItem_Monitor()
        {
            // Queries the current account's folders without performance data and makes one item
            // per folder, with the folder in Tag and folder_Changed as the click handler. With no
            // account it returns an empty array.
            List<ToolStripItem> tsList = new List<ToolStripItem>();

            SEMAccountBase account = SEMObjectManagementManager.Manager.CurrentAccount;
            SEMObjectFilter filter = new SEMObjectFilter(null, SEMObjectDetailType.PhoenixFolder);
            filter.IncludePerformance = false;
            if (account != null)
            {
                SEMObjectResultChunk<SEMObjectBase> result = SEMObjectManagementManager.Manager.GetObjects(account, 0, -1, filter);

                foreach (SEMObjectBase item in result.Result.ToArray())
                {
                    PhoenixFolder folder = item as PhoenixFolder;

                    ToolStripMenuItem ts = new TraceToolStripMenuItem("DashBoardRank->ts", folder.Name);
                    ts.Enabled = true;
                    ts.Click += new EventHandler(folder_Changed);
                    ts.Tag = folder;

                    tsList.Add(ts);
                }
            }

            if (tsList.Count > 0)
            {
                // The first item is pre-checked only when no folder is saved; otherwise
                // GetFolderItem decides the check later.
                if (module2SourceObject.FolderId == null)
                {
                    (tsList[0] as ToolStripMenuItem).Checked = true;
                }
            }

            return tsList.ToArray();
        }


        /// <summary>
        /// Builds four items whose int Tags, 10, 30, 50 and 100, become ShowCount in count_Changed;
        /// the first item starts checked to match showCount's initial value.
        /// </summary>
        private ToolStripItem[] BuildMenuItem_Count()
        {
            List<ToolStripItem> tsList = new List<ToolStripItem>();

            #region 显示条数

            //前10
            ToolStripMenuItem top10Item = new TraceToolStripMenuItem("DashBoardRank->first10", count_first10);
            top10Item.Enabled = this.Enabled;
            top10Item.Click += new EventHandler(count_Changed);
            top10Item.Tag = 10;
            top10Item.Checked = true;
            tsList.Add(top10Item);

            //前30
            ToolStripMenuItem top30Item = new TraceToolStripMenuItem("DashBoardRank->first30", count_first30);
            top30Item.Enabled = this.Enabled;
            top30Item.Click += new EventHandler(count_Changed);
            top30Item.Tag = 30;
            tsList.Add(top30Item);

            //前50
            ToolStripMenuItem top50Item = new TraceToolStripMenuItem("DashBoardRank->first50", count_first50);
            top50Item.Enabled = this.Enabled;
            top50Item.Click += new EventHandler(count_Changed);
            top50Item.Tag = 50;
            tsList.Add(top50Item);

            //前100
            ToolStripMenuItem top100Item = new TraceToolStripMenuItem("DashBoardRank->first100", count_first100);
            top100Item.Enabled = this.Enabled;
            top100Item.Click += new EventHandler(count_Changed);
            top100Item.Tag = 100;
            tsList.Add(top100Item);
            #endregion

            return tsList.ToArray();
        }

        /// <summary>
        /// Builds six items whose Tags hold the detail type passed to SemObjectType; the folder
        /// item's index 5 matches MAX_CUSTOMIZE_ITEMS.
        /// </summary>
        private ToolStripItem[] BuildMenuItem_Level()
        {
            List<ToolStripItem> tsList = new List<ToolStripItem>();

            //account
            ToolStripMenuItem accountItem = new TraceToolStripMenuItem("DashBoardRank->account", SR.Rank_Account);
            accountItem.Enabled = this.Enabled;
            accountItem.Click += new EventHandler(level_Changed);
            accountItem.Tag = SEMObjectDetailType.PhoenixAccount;
            // The account item starts checked; InitControlState replaces this with the saved
            // index.
            accountItem.Checked = true;
            tsList.Add(accountItem);

            //计划
            ToolStripMenuItem campaignItem = new TraceToolStripMenuItem("DashBoardRank->campaign", level_campaign);
            campaignItem.Enabled = this.Enabled;
            campaignItem.Click += new EventHandler(level_Changed);
            campaignItem.Tag = SEMObjectDetailType.PhoenixCampaign;
            tsList.Add(campaignItem);

            //组
            ToolStripMenuItem adgroupItem = new TraceToolStripMenuItem("DashBoardRank->adgroup", level_adgroup);
            adgroupItem.Enabled = this.Enabled;
            adgroupItem.Click += new EventHandler(level_Changed);
            adgroupItem.Tag = SEMObjectDetailType.PhoenixAdGroup;
            tsList.Add(adgroupItem);

            //关键字
            ToolStripMenuItem keywordItem = new TraceToolStripMenuItem("DashBoardRank->kw", level_kw);
            keywordItem.Enabled = this.Enabled;
            keywordItem.Click += new EventHandler(level_Changed);
            keywordItem.Tag = SEMObjectDetailType.PhoenixKeyword;
            tsList.Add(keywordItem);

            //创意
            ToolStripMenuItem adItem = new TraceToolStripMenuItem("DashBoardRank->ad", level_ad);
            adItem.Enabled = this.Enabled;
            adItem.Click += new EventHandler(level_Changed);
            adItem.Tag = SEMObjectDetailType.PhoenixAd;
            tsList.Add(adItem);

            //监测客户
            ToolStripMenuItem folderItem = new TraceToolStripMenuItem("DashBoardRank->folder", level_folder);
            folderItem.Enabled = this.Enabled;
            folderItem.Click += new EventHandler(level_Changed);
            folderItem.Tag = SEMObjectDetailType.PhoenixFolder;
            tsList.Add(folderItem);

            return tsList.ToArray();
        }

        #endregion

        #region 控件事件处理

        /// <summary>
        /// 客户改变
        /// </summary>
        private void folder_Changed(object sender, EventArgs e)
        {
            // A folder change must not take the count-only shortcut in ReloadData.
            this.isCountChanged = false;

            clearCheckState(toolStripDropDownButtonMonitor);

            ToolStripMenuItem ts = sender as ToolStripMenuItem;

            ts.Checked = true;
            toolStripDropDownButtonMonitor.Text = ts.Text;
            // The grid's FolderId follows the new folder through the CurrentFolder setter.
            CurrentFolder = (PhoenixFolder)ts.Tag;

            //记录用户上次点击菜单文件夹的层级信息,获取FolderMenuIndex集合中的下标,并判断集合下标值不为空时，更新监听文件夹中的Id值

            for (int i = 0; i < toolStripDropDownButtonMonitor.DropDownItems.Count; i++)
            {
                ToolStripMenuItem menuItemObj = toolStripDropDownButtonMonitor.DropDownItems[i] as ToolStripMenuItem;
                if (menuItemObj != null && menuItemObj.Checked)
                {
                    // The checked item's position and folder ID are saved so InitControlState can
                    // restore them.
                    module2SourceObject.FolderMenuIndex = i;

                    module2SourceObject.FolderId = ((PhoenixFolder)menuItemObj.Tag).ID;
                }
            }

            // Forces a fresh query. Assigning ColorSigns then reloads without rebuilding the
            // folder menu, and the menu stays visible.
            RankManagement.Instance.IsNeedGetPerf = true;
            SemObjectType = SEMObjectDetailType.ColorSigns;
        }

        /// <summary>
        /// 层级改变
        /// </summary>
        private void level_Changed(object sender, EventArgs e)
        {
            // A level change must not take the count-only shortcut in ReloadData.
            this.isCountChanged = false;
            clearCheckState(toolStripDropDownButton2);

            ToolStripMenuItem ts = sender as ToolStripMenuItem;
            ts.Checked = true;
            toolStripDropDownButton2.Text = ts.Text;

            //traceLog
            if (ts.Text.Equals(level_ad))
            {
                // Each level except account sends its own click code to TraceUtils; the match is
                // made on the caption text.
                TraceUtils.GetInstance().TraceClickActionMain(2218);
            }
            else if (ts.Text.Equals(level_adgroup))
            {
                TraceUtils.GetInstance().TraceClickActionMain(2219);
            }
            else if (ts.Text.Equals(level_campaign))
            {
                TraceUtils.GetInstance().TraceClickActionMain(2220);
            }
            else if (ts.Text.Equals(level_folder))
            {
                TraceUtils.GetInstance().TraceClickActionMain(2221);
            }
            else if (ts.Text.Equals(level_kw))
            {
                TraceUtils.GetInstance().TraceClickActionMain(2222);
            }

            //记录用户上次(下次打开该菜单页面时)的层级信息，获取LevelId集合中的下标，并重新赋值
            for (int i = 0; i < toolStripDropDownButton2.DropDownItems.Count; i++)
            {
                ToolStripMenuItem menuItemObj = toolStripDropDownButton2.DropDownItems[i] as ToolStripMenuItem;
                if (menuItemObj != null && menuItemObj.Checked)
                {
                    // The checked item's position is saved for InitControlState to restore.
                    module2SourceObject.LevelMenuIndex = i;
                }
            }

            // Cleared on every level change. If the folder level is then chosen, loadMonitorMenu
            // finds no FolderId and saves the first folder's ID.
            module2SourceObject.FolderId = null;

            RankManagement.Instance.IsNeedGetPerf = true;

            // Assigning the property, not the field, rebuilds the folder menu when needed and
            // reloads.
            this.SemObjectType = (SEMObjectDetailType)ts.Tag;
        }

        private void count_Changed(object sender, EventArgs e)
        {
            // Unlike the level and folder handlers, this one leaves isCountChanged alone until
            // just before the reload.
            clearCheckState(toolStripDropDownButton3);

            ToolStripMenuItem ts = sender as ToolStripMenuItem;
            ts.Checked = true;
            toolStripDropDownButton3.Text = ts.Text;

            //traceLog
            if (ts.Text.Equals(count_first10))
            {
                // Each count choice sends its own click code to TraceUtils, matched on the caption
                // text.
                TraceUtils.GetInstance().TraceClickActionMain(2223);
            }
            else if (ts.Text.Equals(count_first30))
            {
                TraceUtils.GetInstance().TraceClickActionMain(2224);
            }
            else if (ts.Text.Equals(count_first50))
            {
                TraceUtils.GetInstance().TraceClickActionMain(2225);
            }
            else if (ts.Text.Equals(count_first100))
            {
                TraceUtils.GetInstance().TraceClickActionMain(2226);
            }

            //记录用户上次(下次打开该菜单页面时)的层级信息，获取LevelId集合中的下标，并重新赋值
            for (int i = 0; i < toolStripDropDownButton3.DropDownItems.Count; i++)
            {
                ToolStripMenuItem menuItemObj = toolStripDropDownButton3.DropDownItems[i] as ToolStripMenuItem;
                if (menuItemObj != null && menuItemObj.Checked)
                {
                    // The checked item's position is saved for InitControlState.
                    module2SourceObject.CountMenuIndex = i;
                }
            }

            // FolderId is cleared here only outside the monitored-folder level. InitControlState
            // reads it back for the folder level on the next initialisation.
            if (module2SourceObject.LevelMenuIndex != MAX_CUSTOMIZE_ITEMS)
            {
                module2SourceObject.FolderId = null;
            }

            //只改变显示数量，不重新查询
            this.isCountChanged = true;
            // isCountChanged is set just before the reload so ReloadData can skip it. When the
            // reload is not skipped, IsNeedGetPerf makes it query afresh instead of using the
            // cache.
            RankManagement.Instance.IsNeedGetPerf = true;
            ShowCount = (int)(ts.Tag);
        }

        private void dashGridView_LinkEvent(string name, long? id)
        {
            SEMObjectType objectType = SEMObjectType.Account;      //不包括账户
            // Maps the shown level to the object type for navigation; unmapped levels keep the
            // Account default.
            switch (semObjectType)
            {
                case SEMObjectDetailType.PhoenixAccount:
                    objectType = SEMObjectType.Account;
                    break;
                case SEMObjectDetailType.PhoenixCampaign:
                    objectType = SEMObjectType.Campaign;
                    break;
                case SEMObjectDetailType.PhoenixAdGroup:
                    objectType = SEMObjectType.AdGroup;
                    break;
                case SEMObjectDetailType.PhoenixAd:
                    objectType = SEMObjectType.Ad;
                    break;
                case SEMObjectDetailType.PhoenixKeyword:
                    objectType = SEMObjectType.OrderItem;
                    break;
                case SEMObjectDetailType.PhoenixFolder:
                    objectType = SEMObjectType.Folder;
                    break;
                case SEMObjectDetailType.ColorSigns:
                    objectType = SEMObjectType.ColorSigns;
                    break;
            }
            // Account-level rows raise no event, because Account is also the 'no target' value.
            if (linkDirEvent != null && objectType != SEMObjectType.Account)
            {
                linkDirEvent(this.semObjectType, objectType, name, id, currentFolder);
            }
        }

        #endregion

        #region 内部方法

        private void toolStripDropDownButton1_DateInitHandler()
        {
            // Copies the picker's initial range without reloading.
            this.dateRange = this.toolStripDropDownButton1.DateRange;
        }

        private void toolStripDropDownButton1_DateChangedHandler()
        {
            // Only a date change resets the count-only flag here; level and folder changes do the
            // same in their own handlers.
            this.isCountChanged = false;       //只有datepicker改变时，才将变量设置为false

            // A range with fewer than two dates is ignored, so dateRange always keeps a start and
            // an end.
            if (toolStripDropDownButton1.DateRange.Count() < 2)
            {
                return;
            }

            DateRange = toolStripDropDownButton1.DateRange;

            if (DashboardManager.Instance.ReLoadDataAction != null)
            {
                // The reload goes through the dashboard manager's action rather than calling
                // ReloadData directly.
                DashboardManager.Instance.ReLoadDataAction();
            }
        }

        /// <summary>
        /// Returns false when the last dashboard refresh did not succeed, and true otherwise;
        /// DateChanged is raised either way.
        /// </summary>
        private bool datePicker_BeforeDateChanged(DateTime[] dr)
        {
            //处理datePicker的push
            if (this.DateChanged != null)
            {
                this.DateChanged(dr[0], dr[1]);
            }

            if (!DashBoardConfig.Instance.IsRefreshSuc)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// 清除所有选中状态
        /// </summary>
        /// <param name="ts"></param>
        private void clearCheckState(ToolStripDropDownButton ts)
        {
            // Only ToolStripMenuItem entries are unchecked; other item kinds are skipped.
            for (int i = 0; i < ts.DropDownItems.Count; i++)
            {
                ToolStripMenuItem toolStripMenu = ts.DropDownItems[i] as ToolStripMenuItem;
                if (toolStripMenu != null)
                {
                    (ts.DropDownItems[i] as ToolStripMenuItem).Checked = false;
                }
            }
        }

        /// <summary>
        /// 判断用户之前放松的监测文件夹是否还存在
        /// </summary>
        /// <param name="id">之前保持的文件夹Id</param>
        /// <returns></returns>
        private bool hasSavedFolder(long id)
        {
            // Builds a fresh, unattached set of folder items, which means a new query, only to
            // test whether a folder with this ID still exists.
            var toolList = this.BuildMenuItem_Monitor();
            PhoenixFolder phoenixFolder = null;

            if (toolList != null && toolList.Count() > 0)
            {
                foreach (var item in toolList)
                {
                    phoenixFolder = item.Tag as PhoenixFolder;
                    if (phoenixFolder != null && phoenixFolder.ID == id)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 检查是否有监测客户
        /// </summary>
        private void CheckFolder()
        {
            // With no current account, folder availability and the folder sort dictionaries are
            // left as they are.
            if (SEMObjectManagementManager.Manager.CurrentAccount == null)
            {
                return;
            }

            SEMObjectFilter filter = new SEMObjectFilter(null, SEMObjectDetailType.PhoenixFolder);
            filter.IncludePerformance = true;
            var result = SEMObjectManagementManager.Manager.GetObjects(SEMObjectManagementManager.Manager.CurrentAccount, 0, -1, filter);

            // The folder level menu item is enabled only when the account has at least one folder.
            HasFolder = result.Result.ToList().Count > 0;

            if (null == module2SourceObject)
            {
                return;
            }

            List<long> id = new List<long>();
            List<SEMObjectBase> sb = result.Result.ToList();

            for (int i = 0; i < sb.Count; ++i)
            {
                id.Add(sb[i].ID);
            }

            // On first use, all three per-folder dictionaries are built from the current folder
            // IDs.
            if (module2SourceObject.LevelFolderColumnVisible.Count == 0) //当记录临时的layersetting为空，则进行初始化
            {
                module2SourceObject.LevelFolderColumnVisible.Clear();
                module2SourceObject.LevelFolderSortIndex.Clear();
                module2SourceObject.LevelFolderSortOrder.Clear();

                module2SourceObject.LevelFolderColumnVisible = module2SourceObject.InitFolderColumnIndexVisible(id);
                module2SourceObject.LevelFolderSortIndex = module2SourceObject.InitFolderSortIndex(id);
                module2SourceObject.LevelFolderSortOrder = module2SourceObject.InitFolderSortOrder(id);
            }
            else     //比较账户下文件夹同上次保存的有何不同，若有新增的，则将相应的属性进行add；若有删除的，则将相应属性进行remove
            {
                //新增
                for (int i = 0; i < id.Count; i++)
                {
                    // Membership is tested on LevelFolderSortOrder alone, and all three
                    // dictionaries are updated together so their keys stay the same.
                    if (!module2SourceObject.LevelFolderSortOrder.Keys.Contains(id[i]))
                    {
                        // New folders get default column visibility and sort index built with 5,
                        // and a descending sort order.
                        module2SourceObject.LevelFolderColumnVisible.Add(id[i], module2SourceObject.InitColumnIndexVisible(5));

                        //排序信息不拿布局信息中的值
                        module2SourceObject.LevelFolderSortIndex.Add(id[i], module2SourceObject.InitSortIndex(5));
                        module2SourceObject.LevelFolderSortOrder.Add(id[i], SortOrder.Descending);
                    }
                }
                //删除
                for (int i = module2SourceObject.LevelFolderSortOrder.Count - 1; i >= 0; i--)
                {
                    // Keys of folders that no longer exist are removed from all three
                    // dictionaries.
                    if (!id.Contains(module2SourceObject.LevelFolderSortOrder.Keys.ElementAt(i)))
                    {
                        module2SourceObject.LevelFolderColumnVisible.Remove(module2SourceObject.LevelFolderSortOrder.Keys.ElementAt(i));
                        module2SourceObject.LevelFolderSortIndex.Remove(module2SourceObject.LevelFolderSortOrder.Keys.ElementAt(i));
                        // LevelFolderSortOrder is removed last because its key list supplies the
                        // ID for the two removals above.
                        module2SourceObject.LevelFolderSortOrder.Remove(module2SourceObject.LevelFolderSortOrder.Keys.ElementAt(i));
                    }
                }
            }
        }

        #endregion
    }
}

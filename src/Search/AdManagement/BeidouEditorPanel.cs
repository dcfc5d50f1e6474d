/*
 * Defines one part of a partial editor panel, derived from MainEditorPanel, for Beidou editing. It
 * holds the panel's menu and toolbar items, its split layout container and four lists of
 * SEMObjectBase objects grouped by pending action (add, delete, update, revert). The constructor
 * hands the menu command service and handler map to the base class and then calls
 * InitializeComponent. InitSplitPanel copies the user's saved QuickEditor layout settings onto
 * splitMainLayout: whether the left panel is hidden and, only when it is shown, the preferred
 * split distance. Both steps depend on splitMainLayout, so the split panel can only be set up once
 * that field has been assigned.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.AdManagement.Controls.Beidou;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared.MenuManage;
using GarveRel.Shared.TraceControl;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// 北斗界面实现
    /// </summary>
    public partial class BeidouEditorPanel : MainEditorPanel
    {
        #region privated member
        private bool isBeidouAdd = false;
        /// <summary>
        /// Two fields share this line. Neither has an initializer, so both stay null until
        /// assigned, and using either before then throws NullReferenceException.
        /// </summary>
        private BeidouTreePanel beidouTreePanel; private SingletonService singletonService;
        private GarveRel.Search.AdManagement.Filter.NavigateSearchFilterPanel navigateSearchFilterPanel;
        private EditorViewReportButton _editorViewReportButton;
        private System.Windows.Forms.LinkLabel lblHideReport;
        private System.Windows.Forms.Label lblReportSeparator;
        private System.Windows.Forms.LinkLabel lblExportReport;
        private System.Windows.Forms.Label lblReportSeparator2;
        private System.Windows.Forms.ToolTip _viewReportToolTip;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The menu and toolbar fields from here down to ToolStripMenuItemOperation have no
        /// initializers. Unlike the Beidou items further down, they hold null until assigned, so
        /// any code that touches them must run after that assignment.
        /// </summary>
        private SageMenuStrip menuStrip1;
        private TraceToolStripMenuItem ToolStripMenuItemFile;
        private TraceToolStripMenuItem toolStripMenuItemOpenAccount;
        private TraceToolStripMenuItem toolStripMenuItemExport;
        private TraceToolStripMenuItem toolStripMenuItemExportAccount;
        private TraceToolStripMenuItem toolStripMenuItemExportAccountInfo;
        private TraceToolStripMenuItem toolStripMenuItemExportAccountPerformance;
        private TraceToolStripMenuItem toolStripMenuItemExportAccountForToolStrip;
        private TraceToolStripMenuItem toolStripMenuItemExportAccountInfoForToolStrip;
        private TraceToolStripMenuItem toolStripMenuItemExportAccountPerformanceForToolStrip;
        private TraceToolStripMenuItem toolStripMenuItemInportAccount;
        private ToolStripSeparator toolStripSeparator5;
        private TraceToolStripMenuItem toolStripMenuItemExit;
        private TraceToolStripMenuItem ToolStripMenuItemEdit;
        private TraceToolStripMenuItem toolStripMenuItemCopy;
        private TraceToolStripMenuItem toolStripMenuItemPaste;
        private TraceToolStripMenuItem toolStripMenuItemDelete;
        private ToolStripSeparator toolStripMenuItem1;
        private TraceToolStripMenuItem toolStripMenuItemAdvanceEdit;
        private TraceToolStripMenuItem toolStripMenuItemReplaceText;
        private TraceToolStripMenuItem toolStripMenuItemAppendText;
        private TraceToolStripMenuItem toolStripMenuItemAdvancedUrl;
        private TraceToolStripMenuItem ToolStripMenuItemDownLoadUpload;
        private TraceToolStripMenuItem toolStripMenuItemDownload;
        private TraceToolStripMenuItem toolStripMenuItemUpload;
        private ToolStripSeparator toolStripMenuItem2;
        private TraceToolStripMenuItem toolStripMenuItemShowProgress;
        private TraceToolStripMenuItem ToolStripMenuItemTool;
        private TraceToolStripMenuItem toolStripMenuItemAdvancedSearch;
        private TraceToolStripMenuItem toolStripMenuItemSetting;
        private TraceToolStripMenuItem ToolStripMenuItemHelp;
        private TraceToolStripMenuItem toolStripMenuItemSupport;
        private TraceToolStripMenuItem toolStripMenuItemNews;
        private TraceToolStripMenuItem toolStripMenuItemFeedback;
        private TraceToolStripMenuItem toolStripMenuItemCheckUpdate;
        private ToolStripSeparator toolStripMenuItem5;
        private TraceToolStripMenuItem toolStripMenuItemLicense;
        private TraceToolStripMenuItem toolStripMenuItemAbout;
        private TraceToolStripMenuItem _tSMIDebug;
        private TraceToolStripMenuItem _tSMIUserSandbox;
        private TraceToolStripMenuItem _tSMIShowQuestionUpdate;
        private TraceToolStripMenuItem _tSMIThrowException;
        private TraceToolStripMenuItem _tSMIJoinCEIP;
        private SageToolStrip sageToolStrip1;
        private TraceToolStripButton toolStripButtonSwitch;
        /// <summary>
        /// InitSplitPanel reads and writes this container. It receives the saved hidden-left-panel
        /// flag and, when the panel is visible, the saved split distance as FavoriteDistance.
        /// </summary>
        private EditorSplitContainer splitMainLayout;
        private TraceToolStripMenuItem ToolStripMenuItemOperation;

        /// <summary>
        /// 需要添加的交易
        /// </summary>
        private List<SEMObjectBase> ToAddTrade;

        /// <summary>
        /// 需要删除的交易
        /// </summary>
        private List<SEMObjectBase> ToDelTrade;

        /// <summary>
        /// 需要更改的交易
        /// </summary>
        private List<SEMObjectBase> ToBeUpdate;

        /// <summary>
        /// 需要撤销的交易
        /// </summary>
        private List<SEMObjectBase> ToBeRevert;
        #endregion

        #region private memeber      
        /// <summary>
        /// Items from here to the end of the region are created by field initializers, which C#
        /// runs before the base MainEditorPanel constructor, so they already exist while that
        /// constructor executes. Each traced item gets an identifier made of
        /// QuickEditor.Beidou-&gt; followed by its own field name. For example, this button gets
        /// QuickEditor.Beidou-&gt;toolStripButtonBeidouUpload. Keeping that pattern keeps
        /// identifiers as distinct as the field names themselves.
        /// </summary>
        private ToolStripButton toolStripButtonBeidouUpload = new TraceToolStripButton("QuickEditor.Beidou->toolStripButtonBeidouUpload");
        private ToolStripButton toolStripButtonBeidouDownload = new TraceToolStripButton("QuickEditor.Beidou->toolStripButtonBeidouDownload");      
        /// <summary>
        /// The entries down to toolStripMenuItemBeidouGroupMarket each stand for one object kind:
        /// campaign, ad group, image creative, word creative, QTWord, exclude site, site and group
        /// market.
        /// </summary>
        private ToolStripMenuItem toolStripMenuItemBeidouCampaign = new TraceToolStripMenuItem("QuickEditor.Beidou->toolStripMenuItemBeidouCampaign");
        private ToolStripMenuItem toolStripMenuItemBeidouAdgroup = new TraceToolStripMenuItem("QuickEditor.Beidou->toolStripMenuItemBeidouAdgroup");
        private ToolStripMenuItem toolStripMenuItemBeidouImageCreative = new TraceToolStripMenuItem("QuickEditor.Beidou->toolStripMenuItemBeidouImageCreative");
        private ToolStripMenuItem toolStripMenuItemBeidouWordCreative = new TraceToolStripMenuItem("QuickEditor.Beidou->toolStripMenuItemBeidouWordCreative");
        private ToolStripMenuItem toolStripMenuItemBeidouQTWord = new TraceToolStripMenuItem("QuickEditor.Beidou->toolStripMenuItemBeidouQTWord");
        private ToolStripMenuItem toolStripMenuItemBeidouExcludeSite = new TraceToolStripMenuItem("QuickEditor.Beidou->toolStripMenuItemBeidouExcludeSite");
        private ToolStripMenuItem toolStripMenuItemBeidouSite = new TraceToolStripMenuItem("QuickEditor.Beidou->toolStripMenuItemBeidouSite");
        private ToolStripMenuItem toolStripMenuItemBeidouGroupMarket = new TraceToolStripMenuItem("QuickEditor.Beidou->toolStripMenuItemBeidouGroupMarket");
        /// <summary>
        /// In this block each object kind gets a set of action items. Most kinds have add, delete,
        /// revert and batch entries. Site and group market use stop in place of delete, and
        /// campaign and group market have no batch entry.
        /// </summary>
        private ToolStripMenuItem menuItemBeidouAddImageCreative = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouAddImageCreative");
        private ToolStripMenuItem menuItemBeidouDeleteImageCreative = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouDeleteImageCreative");
        private ToolStripMenuItem menuItemBeidouRevertImageCreative = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouRevertImageCreative");
        private ToolStripMenuItem menuItemBeidouBatchImageCreative = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouBatchImageCreative");
        private ToolStripMenuItem menuItemBeidouAddCampaign = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouAddCampaign");
        private ToolStripMenuItem menuItemBeidouDeleteCampaign = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouDeleteCampaign");
        private ToolStripMenuItem menuItemBeidouRevertCampaign = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouRevertCampaign");
        private ToolStripMenuItem menuItemBeidouAddAdgroup = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouAddAdgroup");
        private ToolStripMenuItem menuItemBeidouDeleteAdgroup = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouDeleteAdgroup");
        private ToolStripMenuItem menuItemBeidouRevertAdgroup = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouRevertAdgroup");
        private ToolStripMenuItem menuItemBeidouBatchAdgroup = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouBatchAdgroup");
        private ToolStripMenuItem menuItemBeidouAddWordCreative = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouAddWordCreative");
        private ToolStripMenuItem menuItemBeidouDeleteWordCreative = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouDeleteWordCreative");
        private ToolStripMenuItem menuItemBeidouRevertWordCreative = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouRevertWordCreative");
        private ToolStripMenuItem menuItemBeidouBatchWordCreative = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouBatchWordCreative");
        private ToolStripMenuItem menuItemBeidouAddBeidouQTWord = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouAddBeidouQTWord");
        private ToolStripMenuItem menuItemBeidouDeleteBeidouQTWord = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouDeleteBeidouQTWord");
        private ToolStripMenuItem menuItemBeidouRevertBeidouQTWord = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouRevertBeidouQTWord");
        private ToolStripMenuItem menuItemBeidouBatchBeidouQTWord = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouBatchBeidouQTWord");
        private ToolStripMenuItem menuItemBeidouAddBeidouExcludeSite = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouAddBeidouExcludeSite");
        private ToolStripMenuItem menuItemBeidouDeleteBeidouExcludeSite = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouDeleteBeidouExcludeSite");
        private ToolStripMenuItem menuItemBeidouRevertBeidouExcludeSite = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouRevertBeidouExcludeSite");
        private ToolStripMenuItem menuItemBeidouBatchBeidouExcludeSite = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouBatchBeidouExcludeSite");
        private ToolStripMenuItem menuItemBeidouAddBeidouSite = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouAddBeidouSite");
        private ToolStripMenuItem menuItemBeidouStopBeidouSite = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouStopBeidouSite");
        private ToolStripMenuItem menuItemBeidouRevertBeidouSite = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouRevertBeidouSite");
        private ToolStripMenuItem menuItemBeidouBatchBeidouSite = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouBatchBeidouSite");
        private ToolStripMenuItem menuItemBeidouAddBeidouGroupMarket = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouAddBeidouGroupMarket");
        private ToolStripMenuItem menuItemBeidouStopBeidouGroupMarket = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouStopBeidouGroupMarket");
        private ToolStripMenuItem menuItemBeidouRevertBeidouGroupMarket = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouRevertBeidouGroupMarket");

        /// <summary>
        /// Import and copy tool are plain buttons, while export is a ToolStripDropDownButton, which
        /// opens a drop-down list of items when clicked instead of acting on a single click.
        /// </summary>
        private ToolStripButton toolStripButtonBeidouImport = new TraceToolStripButton("QuickEditor.Beidou->toolStripButtonBeidouImport");
        private ToolStripDropDownButton toolStripButtonBeidouExport = new TraceToolStripDropDownButton("QuickEditor.Beidou->toolStripButtonBeidouExport");
        private ToolStripButton toolStripButtonBeidouCopyTool = new TraceToolStripButton("QuickEditor.Beidou->toolStripButtonBeidouCopyTool");
        /// <summary>
        /// Unlike its neighbours, this item is built with the parameterless constructor, so it
        /// receives no QuickEditor.Beidou identifier string here.
        /// </summary>
        private TraceToolStripMenuItem toolStripMenuItemSettingCopyTool = new TraceToolStripMenuItem();
        private ToolStripButton toolStripButtonBeidouKR = new TraceToolStripButton("QuickEditor.Beidou->toolStripButtonBeidouKR");
        private ToolStripButton toolStripButtonBeidouAdMakerSwitch = new TraceToolStripButton("QuickEditor.Beidou->toolStripButtonBeidouAdMakerSwitch");
        private ToolStripMenuItem menuItemBeidouKeywordTool = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouKeywordTool");

        /// <summary>
        /// Exclude word has its own menu entry plus add, delete and revert items. Unlike most kinds
        /// above, it has no batch item.
        /// </summary>
        private ToolStripMenuItem toolStripMenuItemBeidouExcludeWord = new TraceToolStripMenuItem("QuickEditor.Beidou->toolStripMenuItemBeidouExcludeWord");
        private ToolStripMenuItem menuItemBeidouAddBeidouExcludeWord = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouAddBeidouExcludeWord");
        private ToolStripMenuItem menuItemBeidouDeleteBeidouExcludeWord = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouDeleteBeidouExcludeWord");
        private ToolStripMenuItem menuItemBeidouRevertBeidouExcludeWord = new TraceToolStripMenuItem("QuickEditor.Beidou->menuItemBeidouRevertBeidouExcludeWord");

        #endregion

        /// <summary>
        /// Order of construction: the field initializers above run first, then the base constructor
        /// receives cService and cHandlers, and only then does this body run.
        /// </summary>
        public BeidouEditorPanel(MenuCommandService cService, CommandHandlerMap cHandlers)
            : base(cService, cHandlers)
        {
            // Runs only after the base constructor has returned, so anything the base class set up
            // from cService and cHandlers is already in place when the controls are built.
            InitializeComponent();
        }

        /// <summary>
        /// 初始化拆分面板
        /// </summary>
        private void InitSplitPanel()
        {
            // The saved hidden flag is applied first and unconditionally. The branch below tests
            // splitMainLayout.IsHideLeftPanel after this assignment rather than the setting
            // itself, so order matters: swapping these steps would test the container's previous
            // state instead of the saved one.
            splitMainLayout.IsHideLeftPanel = CustomerSettingHelper.QuickEditorSettings.QuickEditorForm.IsHideLeftPanel; //默认
            //不隐藏，而且设置了
            if (!splitMainLayout.IsHideLeftPanel)
            {
                // The saved width of the left pane is read only when the panel is visible. When
                // the panel is hidden, the saved distance is ignored entirely and FavoriteDistance
                // keeps whatever value it already had.
                int dis = CustomerSettingHelper.QuickEditorSettings.QuickEditorForm.SplitDistance;
                // Values of 5 or less, including 0 and negatives, are skipped. A saved 5 leaves
                // FavoriteDistance unchanged, while a saved 6 passes the check and becomes the
                // favourite distance.
                if (dis > 5)
                {
                    // Reached only in the visible, over-5 case; this method writes
                    // FavoriteDistance here and nowhere else.
                    splitMainLayout.FavoriteDistance = dis;
                }
            }
        }
    }
}

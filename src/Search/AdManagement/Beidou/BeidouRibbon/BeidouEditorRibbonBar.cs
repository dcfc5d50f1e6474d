/*
 * Builds the editor's ribbon toolbar out of large, small and menu buttons set in five groups, with
 * drop-down menus for export, help, and suggestions and feedback. Construction puts the menu items
 * into the menu buttons, assigns images from ImageResource and the shared context-menu image
 * table, and registers a tooltip provider on the shared RibbonToolTipManager, giving each button a
 * numeric key. On Load the group layouts are registered with the inherited RibbonBarLayout, menu
 * text is filled from SR, spacing is picked from the thread culture, and the layout is resized.
 * The owning editor then binds controls to commands through a MenuCommandService, adds click
 * handlers to the rest, and can call CheckAllMenuButtonEnabled to match the export and help
 * buttons to their items.
 */
using GarveRel.SEMObjects.Design;
using GarveRel.Search.Presentation.Ribbon;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.MenuManage;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using GarveRel.Search.AdManagement.RibbonPhoenix;
using GarveRel.Search.AdManagement.Properties;

namespace GarveRel.Search.AdManagement.Beidou.BeidouRibbon
{
    /// <summary>
    /// Ribbon toolbar for the editor. Controls are created in InitializeComponent, and menus,
    /// images and tooltip keys are set up in the constructor. Groups, text and sizing wait until
    /// Load, and commands and click handlers are attached by the owner afterwards.
    /// </summary>
    public class BeidouEditorRibbonBar : BeidouRibbonBar
    {
        #region 各个控件下拉菜单
        /// <summary>
        /// Field initializers run before the constructor body, so these items already exist when
        /// InitRibbonButtonMenuItems adds them to the menus. Name and AccessibleName both equal the
        /// field name, and Text stays empty until SetAllRibbonControlText runs on Load.
        /// </summary>
        private ToolStripMenuItem mi_ExportAccountInfo = new ToolStripMenuItem() { Name = "mi_ExportAccountInfo", AccessibleName = "mi_ExportAccountInfo" };
        private ToolStripMenuItem mi_ExportStatisticsReport = new ToolStripMenuItem() { Name = "mi_ExportStatisticsReport", AccessibleName = "mi_ExportStatisticsReport" };
        private ToolStripMenuItem mi_ExportAccountBackups = new ToolStripMenuItem() { Name = "mi_ExportAccountBackups", AccessibleName = "mi_ExportAccountBackups" };
        private ToolStripMenuItem mi_ExportImage = new ToolStripMenuItem() { Name = "mi_ExportImage", AccessibleName = "mi_ExportImage" };

        /// <summary>
        /// Declaration order does not decide menu order. The array passed in
        /// InitRibbonButtonMenuItems does, and there mi_OfficialHomePage comes first.
        /// </summary>
        private ToolStripMenuItem mi_OfficialHomePage = new ToolStripMenuItem() { Name = "mi_OfficialHomePage", AccessibleName = "mi_OfficialHomePage" };
        private ToolStripMenuItem mi_SupportCenter = new ToolStripMenuItem() { Name = "mi_SupportCenter", AccessibleName = "mi_SupportCenter" };
        private ToolStripMenuItem mi_UserGuide = new ToolStripMenuItem() { Name = "mi_UserGuide", AccessibleName = "mi_UserGuide" };
        private ToolStripMenuItem mi_NewFunction = new ToolStripMenuItem() { Name = "mi_NewFunction", AccessibleName = "mi_NewFunction" };
        private ToolStripMenuItem mi_CheckUpdates = new ToolStripMenuItem() { Name = "mi_CheckUpdates", AccessibleName = "mi_CheckUpdates" };
        private ToolStripMenuItem mi_LicenseAgreement = new ToolStripMenuItem() { Name = "mi_LicenseAgreement", AccessibleName = "mi_LicenseAgreement" };
        private ToolStripMenuItem mi_AboutGarveRel = new ToolStripMenuItem() { Name = "mi_AboutGarveRel", AccessibleName = "mi_AboutGarveRel" };

        /// <summary>
        /// Both items go into the rmbs_suggestions_feedbacks drop-down and get no image in
        /// InitSetAllRibbonControlImage.
        /// </summary>
        private ToolStripMenuItem mi_Suggestions = new ToolStripMenuItem() { Name = "mi_Suggestions", AccessibleName = "mi_Suggestions" };
        private ToolStripMenuItem mi_Feedbacks = new ToolStripMenuItem() { Name = "mi_Feedbacks", AccessibleName = "mi_Feedbacks" };
        #endregion
        #region RibbonBarButtonMenu:初始化RibbonBarButton添加menu菜单项
        public BeidouEditorRibbonBar()
        {
            // This has to come first because every later setup call reads the control fields, and
            // those stay null until InitializeComponent assigns them. It also sets each
            // ToolTipMenuKey and ToolTipButtonKey to 0, and SetAllControlToolTipsKey then
            // overwrites the ones it names.
            InitializeComponent();
            // Menu items are attached to their menus before images and tooltips are set, although
            // the image and text calls only touch the item fields and do not depend on the menus.
            InitRibbonButtonMenuItems();
            InitSetAllRibbonControlImage();
            InitToolTips();

            // This is called last, so anything it disables overrides the state set by the setup
            // calls above it.
            DisableUnusedControl();
        }

        private void CultureInfoChangeRibbonSpacing(CultureInfo cultureInfo)
        {
            // Loose group spacing applies only when the culture equals zh-CN exactly. Any other
            // culture, including zh-TW, gets the tighter spacing.
            CultureInfo ci = new CultureInfo("zh-CN");
            base.RibbonBarLayout.SetLooseGroupSpacing(cultureInfo.Equals(ci));
        }

        protected override void OnCultureChanged(CultureChangeEvent e)
        {

        }

        private void InitToolTips()
        {
            // The provider is registered on the shared RibbonToolTipManager and replaces any
            // provider set before it.
            _toolTipProvider = new BeidouRibbonToolTipProvider();
            RibbonToolTipManager.Manager.SetRibbonToolTipProvider(_toolTipProvider);

            SetAllControlToolTipsKey();
        }

        private void ChangeTooTips()
        {
            // This depends on InitToolTips having run and RemoveAllTooTips not having run since,
            // because _toolTipProvider is null after removal.
            _toolTipProvider.ResetAllToolTips();
        }

        private void RemoveAllTooTips()
        {
            // The manager is cleared before the field so that it stops referring to this provider.
            RibbonToolTipManager.Manager.SetRibbonToolTipProvider(null);
            _toolTipProvider = null;
        }

        /// <summary>
        /// InitializeComponent subscribes this handler as its last step, so it runs when the
        /// control's Load event fires, after the constructor has finished.
        /// </summary>
        void PhoenixEditorControl_Load(object sender, EventArgs e)
        {
            // Group layouts are built on Load rather than in the constructor, and each call adds
            // them to RibbonBarLayout again, so this setup relies on Load running once per
            // instance.
            InitRibbonLayout();
            SetAllRibbonControlText();
            // Only this line calls CultureInfoChangeRibbonSpacing. The spacing therefore reflects
            // the thread culture at the moment of Load, and a later change to CurrentCulture
            // leaves it as it was. For example, with CurrentCulture en-US the call passes false.
            CultureInfoChangeRibbonSpacing(Thread.CurrentThread.CurrentCulture);
            // AdjustRibbonLayout has to come after the groups are registered, the text is set and
            // the spacing is chosen, because it sizes whatever those steps left behind.
            AdjustRibbonLayout();   // 这是最重要的一句, 让ribbonbar 控件在 load是调整大小
        }

        /// <summary>
        /// Appends the items in argument order after any entries the menu already holds, and never
        /// clears the menu first. An empty params array adds nothing.
        /// </summary>
        private void AddMenuItem(ContextMenuStrip menu, params ToolStripMenuItem[] items)
        {
            foreach (var item in items)
            {
                menu.Items.Add(item);
            }
        }

        private void InitRibbonButtonMenuItems()
        {
            // The order of the array is the order the items appear in each drop-down menu.
            AddMenuItem(rmbs_Export.Menu, new ToolStripMenuItem[] { mi_ExportAccountInfo, mi_ExportStatisticsReport, mi_ExportAccountBackups, mi_ExportImage });
            AddMenuItem(rmbs_Help.Menu, new ToolStripMenuItem[] { mi_OfficialHomePage, mi_SupportCenter, mi_UserGuide, mi_NewFunction, mi_CheckUpdates, mi_LicenseAgreement, mi_AboutGarveRel });
            AddMenuItem(rmbs_suggestions_feedbacks.Menu, new ToolStripMenuItem[] { mi_Suggestions, mi_Feedbacks });

        }



        /// <summary>
        /// 检查Menu中是否有可用的菜单项，有则enable button，否则disable button
        /// </summary>
        private void CheckMenuEnabled(ContextMenuStrip menu, RibbonButtonBaseControl control)
        {
            // The flag starts false, so a menu whose items are all disabled ends with the button
            // disabled as well.
            bool hasEnabled = false;
            // Each entry is cast to ToolStripMenuItem, so the menu must hold only such items. A
            // separator or other ToolStripItem would throw an InvalidCastException. An empty menu
            // leaves the button disabled.
            foreach (ToolStripMenuItem item in menu.Items)
            {
                if (item.Enabled == true)
                {
                    hasEnabled = true;
                    // One enabled item is enough, so the loop stops at the first one. For example,
                    // if only mi_ExportImage is enabled in the export menu, the loop checks all
                    // four entries, finds the fourth enabled and enables rmbs_Export.
                    break;
                }
            }
            // Enabled is written on every call, not only when it is true. A button that was
            // enabled earlier is disabled again once all of its items are disabled.
            control.Enabled = hasEnabled;
        }
        /// <summary>
        /// Only the export and help menus are checked here, and the suggestions and feedback button
        /// keeps whatever Enabled state it already has.
        /// </summary>
        public void CheckAllMenuButtonEnabled()
        {
            // The Enabled values are read at the moment of the call, and nothing here reacts to
            // later changes. Call this again whenever item states change.
            CheckMenuEnabled(rmbs_Export.Menu, rmbs_Export);
            CheckMenuEnabled(rmbs_Help.Menu, rmbs_Help);
        }
        #endregion
        #region RibbonBarLayout: 初始化RibbonBarLayout
        private void DisableUnusedControl()
        {
        }
        /// <summary>
        /// These stay null until Load runs InitRibbonLayout, and no other method in this class
        /// reads them.
        /// </summary>
        private RibbonGroupLayout g_Account = null;
        private RibbonGroupLayout g_UploadDownlaod = null;
        private RibbonGroupLayout g_Help = null;
        private RibbonGroupLayout g_Tools = null;
        private RibbonGroupLayout g_Others = null;
        /// <summary>
        /// Assigned by InitToolTips during construction and set back to null by RemoveAllTooTips.
        /// </summary>
        private BeidouRibbonToolTipProvider _toolTipProvider = null;
        /// <summary>
        /// Each RibbonGroupLayout pairs one designer RibbonGroup panel with the buttons that belong
        /// to it. The field names differ from the panel names: g_Help wraps rg_help and
        /// g_UploadDownlaod wraps rg_UploadDownlaod.
        /// </summary>
        private void InitRibbonLayout()
        {
            #region 类似手机桌面的编排模式
            // The order of buttons within a group follows the order of the AddRibbonBtn calls.
            g_Account = new RibbonGroupLayout();
            g_Account.SetRibbonGroup(rg_Account);
            g_Account.AddRibbonBtn(rbl_Open);
            g_Account.AddRibbonBtn(rbs_Import);
            g_Account.AddRibbonBtn(rmbs_Export);


            g_UploadDownlaod = new RibbonGroupLayout();
            g_UploadDownlaod.SetRibbonGroup(rg_UploadDownlaod);
            g_UploadDownlaod.AddRibbonBtn(rbl_DownLoadAccount);
            g_UploadDownlaod.AddRibbonBtn(rbl_UpdateUpdates);

            g_Tools = new RibbonGroupLayout();
            g_Tools.SetRibbonGroup(rg_Tools);
            // The tools group runs copy tool, keyword tool, ad maker, then advanced search.
            // InitSetAllRibbonControlImage and InitializeEventHandler list these buttons in other
            // orders, and only the order here affects where they are placed.
            g_Tools.AddRibbonBtn(rbl_CopyTool);
            g_Tools.AddRibbonBtn(rbl_KeywordTool);
            g_Tools.AddRibbonBtn(rbl_AdMaker);
            g_Tools.AddRibbonBtn(rbl_AdvancedSearch);

            g_Others = new RibbonGroupLayout();
            g_Others.SetRibbonGroup(rg_Others);
            g_Others.AddRibbonBtn(rbl_ExceptSetting);

            g_Help = new RibbonGroupLayout();
            g_Help.SetRibbonGroup(rg_help);
            // The settings button is a plain small button, yet it shares the help group with the
            // two small menu buttons.
            g_Help.AddRibbonBtn(rbs_setting);
            g_Help.AddRibbonBtn(rmbs_Help);
            g_Help.AddRibbonBtn(rmbs_suggestions_feedbacks);
            #endregion
            #region Add RibbonGroups
            // Groups are added left to right in this order, so reordering these calls moves the
            // groups on the ribbon.
            RibbonBarLayout.AddGroupLayout(g_Account);
            RibbonBarLayout.AddGroupLayout(g_UploadDownlaod);
            RibbonBarLayout.AddGroupLayout(g_Tools);
            RibbonBarLayout.AddGroupLayout(g_Others);
            RibbonBarLayout.AddGroupLayout(g_Help);
            #endregion
        }
        #endregion
        #region RibbonBarButtonImage：设置RibbonButton对应的图片
        /// <summary>
        /// Assigns the property directly, replacing the null Image that InitializeComponent gives
        /// every button.
        /// </summary>
        private void SetBackImage(RibbonButtonBaseControl ribbonButtonBaseControl, Image img)
        {
            ribbonButtonBaseControl.Image = img;
        }
        private void SetMenuItemImage(ToolStripMenuItem item, Image img)
        {
            item.Image = img;
        }
        private void InitSetAllRibbonControlImage()
        {


            SetBackImage(rbl_Open, ImageResource.toolbar_open_user_32);
            SetBackImage(rbs_Import, ImageResource.toolbar_input_16);
            SetBackImage(rmbs_Export, ImageResource.toolbar_output_16);

            SetBackImage(rbl_DownLoadAccount, ImageResource.toolbar_download_32);
            SetBackImage(rbl_UpdateUpdates, ImageResource.toolbar_upload_32);

            SetBackImage(rbl_AdvancedSearch, ImageResource.Beidou_Search);
            SetBackImage(rbl_AdMaker, ImageResource.Beidou_AdMaker);
            SetBackImage(rbl_CopyTool, ImageResource.Beidou_CopyTool);
            SetBackImage(rbl_KeywordTool, ImageResource.Beidou_WordTool);

            SetBackImage(rbl_ExceptSetting, ImageResource.Beidou_ExcludeSetting);

            SetBackImage(rbs_setting, ImageResource.toolbar_seting);
            SetBackImage(rmbs_Help, ImageResource.toolbar_help_16);
            SetBackImage(rmbs_suggestions_feedbacks, ImageResource.toolbar_menu_feedback_16);
            // menu item
            SetMenuItemImage(mi_ExportImage, SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.BEIDOU_EXPORT_APPLYFORIMG]);
            SetMenuItemImage(mi_ExportAccountBackups, SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.BEIDOU_EXPORT_ACCOUNTBACKUPS]);
            SetMenuItemImage(mi_ExportAccountInfo, SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.BEIDOU_EXPORT_ACCOUNTINFO]);
            SetMenuItemImage(mi_ExportStatisticsReport, SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.BEIDOU_EXPORT_STATISTICSREPORT]);
        }
        #endregion
        #region RibbonBarText:设置RinnonButton的Line text
        /// <summary>
        /// Menu text is set on Load, so the items have no text between construction and the first
        /// Load.
        /// </summary>
        private void SetAllRibbonControlText()
        {
            // menu item
            mi_ExportAccountInfo.Text = SR.Mi_ExportAccountInfo;
            mi_ExportStatisticsReport.Text = SR.Mi_ExportStatisticsReport;
            // These two labels are literals rather than SR resources, so they do not follow the
            // resource culture as the other labels do.
            mi_ExportAccountBackups.Text = "导出副本";
            mi_ExportImage.Text = "导出图片创意图片";

            // Help and suggestion text is read from SR at Load. The ribbon buttons themselves keep
            // the LineText literals from InitializeComponent, because nothing in this class
            // changes LineText afterwards.
            mi_OfficialHomePage.Text = SR.Mi_OfficialHomePage;
            mi_SupportCenter.Text = SR.Mi_SupportCenter;
            mi_UserGuide.Text = SR.Mi_UserGuide;
            mi_NewFunction.Text = SR.Mi_NewFunction;
            mi_CheckUpdates.Text = SR.Mi_CheckUpdates;
            mi_LicenseAgreement.Text = SR.Mi_LicenseAgreement;
            mi_AboutGarveRel.Text = SR.Mi_AboutGarveRel;

            mi_Suggestions.Text = SR.Mi_Product_Suggestions;
            // mi_Feedbacks takes its text from the Rbs_Feedbacks resource, not an Mi_ key like its
            // sibling.
            mi_Feedbacks.Text = SR.Rbs_Feedbacks;
        }
        #endregion
        #region RibbonBarToolTips：设置控件的ToolTip
        private void SetAllControlToolTipsKey()
        {
            // Each number picks a tooltip entry from the provider, not a position on the ribbon.
            // For example, the keyword tool is 7 and the copy tool is 8 even though the copy tool
            // comes first in the group. Menu buttons set ToolTipMenuKey rather than
            // ToolTipButtonKey.
            rbl_Open.ToolTipButtonKey = 1;
            rbs_Import.ToolTipButtonKey = 2;
            // Only ToolTipMenuKey is set on the export button, so its ToolTipButtonKey keeps the
            // value 0 from InitializeComponent.
            rmbs_Export.ToolTipMenuKey = 3;


            rbl_DownLoadAccount.ToolTipButtonKey = 4;
            rbl_UpdateUpdates.ToolTipButtonKey = 5;

            rbl_AdvancedSearch.ToolTipButtonKey = 6;
            rbl_CopyTool.ToolTipButtonKey = 8;
            rbl_KeywordTool.ToolTipButtonKey = 7;
            rbl_AdMaker.ToolTipButtonKey = 9;

            rbl_ExceptSetting.ToolTipButtonKey = 10;

            // rbs_setting is a plain button, so it takes ToolTipButtonKey even though it shares
            // the help group with two menu buttons that use ToolTipMenuKey.
            rbs_setting.ToolTipButtonKey = 11;
            rmbs_Help.ToolTipMenuKey = 12;
            rmbs_suggestions_feedbacks.ToolTipMenuKey = 13;
        }
        #endregion
        #region RibbonBarEventHandler：把eventHandler添加到RibbonButton
        /// <summary>
        /// Each call adds another subscriber. Calling it twice with the same handler makes it run
        /// twice on a single click.
        /// </summary>
        public void AddOpenAccountEventHandler(EventHandler eventHandler)
        {
            rbl_Open.ButtonClick += eventHandler;
        }

        /// <summary>
        /// The handler goes on the menu item's Click event rather than a ribbon ButtonClick,
        /// because the help entries are ToolStripMenuItem objects inside the rmbs_Help drop-down.
        /// </summary>
        public void AddAboutGarveRelEventHandler(EventHandler eventHandler)
        {
            mi_AboutGarveRel.Click += eventHandler;
        }

        public void AddLicenseAgreementEventHandler(EventHandler eventHandler)
        {
            mi_LicenseAgreement.Click += eventHandler;
        }

        public void AddSupportCenterEventHandler(EventHandler eventHandler)
        {
            mi_SupportCenter.Click += eventHandler;
        }

        public void AddOfficialHomePageEventHandler(EventHandler eventHandler)
        {
            mi_OfficialHomePage.Click += eventHandler;
        }

        public void AddUserGuideEventHandler(EventHandler eventHandler)
        {
            mi_UserGuide.Click += eventHandler;
        }

        public void AddCheckUpdatesEventHandler(EventHandler eventHandler)
        {
            mi_CheckUpdates.Click += eventHandler;
        }


        /// <summary>
        /// InitializeEventHandler gives mi_Feedbacks and mi_Suggestions no command, so the handlers
        /// added through these two methods are all that runs when they are clicked.
        /// </summary>
        public void AddFeedbacksEventHandler(EventHandler eventHandler)
        {
            mi_Feedbacks.Click += eventHandler;
        }


        public void AddSuggestionsEventHandler(EventHandler eventHandler)
        {
            mi_Suggestions.Click += eventHandler;
        }


        #endregion
        #region RibbonBarCommand：把CommandKeys添加到RibbonButton
        /// <summary>
        /// Import, export items, download and upload, tools, exclusion, settings and "new function"
        /// are driven through commandService. The other help items and the suggestions and feedback
        /// items only respond to handlers given through the Add...EventHandler methods, and
        /// rbl_Open is wired by AddOpenAccountEventHandler.
        /// </summary>
        public void InitializeEventHandler(MenuCommandService commandService)
        {
            // commandService must not be null, because this first call on it would throw a
            // NullReferenceException. Each AddUICommand call pairs one control or menu item with a
            // command identifier from SEMObjectDesignUtils.
            commandService.AddUICommand(rbs_Import, SEMObjectDesignUtils.BEIDOU_IMPORT_COMMAND);
            commandService.AddUICommand(mi_ExportAccountInfo, SEMObjectDesignUtils.BEIDOU_EXPORT_ACCOUNTINFO_COMMAND);
            // The item names and command names do not match one to one. mi_ExportStatisticsReport
            // is bound to the PERFORMANCE command and mi_ExportAccountBackups to the plain EXPORT
            // command.
            commandService.AddUICommand(mi_ExportStatisticsReport, SEMObjectDesignUtils.BEIDOU_EXPORT_PERFORMANCE_COMMAND);
            commandService.AddUICommand(mi_ExportAccountBackups, SEMObjectDesignUtils.BEIDOU_EXPORT_COMMAND);
            commandService.AddUICommand(mi_ExportImage, SEMObjectDesignUtils.BEIDOU_EXPORT_IMAGE_COMMAND); 


            commandService.AddUICommand(rbl_DownLoadAccount, SEMObjectDesignUtils.BEIDOU_DOWNLOAD_SEMOBJECT);
            commandService.AddUICommand(rbl_UpdateUpdates, SEMObjectDesignUtils.BEIDOU_UPLOAD_SEMOBJECT);

            
            commandService.AddUICommand(rbl_AdvancedSearch, SEMObjectDesignUtils.BEIDOU_ADVANCED_SEARCH_COMMAND);
            commandService.AddUICommand(rbl_CopyTool, SEMObjectDesignUtils.BEIDOU_COPY_TOOL_COMMAND);
            commandService.AddUICommand(rbl_KeywordTool, SEMObjectDesignUtils.BEIDOU_KEYWORD_TOOL_COMMAND);
            commandService.AddUICommand(rbl_AdMaker, SEMObjectDesignUtils.BEIDOU_ADMAKER_SWITCH_COMMAND);

            commandService.AddUICommand(rbl_ExceptSetting, SEMObjectDesignUtils.BEIDOU_EXCLUDE_SETTINGS_COMMAND);

            commandService.AddUICommand(rbs_setting, SEMObjectDesignUtils.EDITORSETTIONG_COMMAND);
            // mi_NewFunction sits in the help menu but is bound as a command, unlike its sibling
            // help items.
            commandService.AddUICommand(mi_NewFunction, SEMObjectDesignUtils.VIEW_NEW_FUNCTION_COMMAND);
        }
        #endregion
        #region 生成文件
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here, and the child controls are disposed
            // through base.Dispose.
            if ((disposing && components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, sets their positions, sizes and literal LineText labels, adds them
        /// to Controls and subscribes the Load handler. SuspendLayout and ResumeLayout(false) batch
        /// these changes without forcing an immediate layout pass. Controls added earlier sit
        /// higher in z-order, so the buttons, added before the group panels they overlap, are drawn
        /// on top of them.
        /// </summary>
        private void InitializeComponent()
        {
            this.rbs_Feedbacks = new GarveRel.Search.Presentation.Ribbon.RibbonButtonSmall();
            this.rmbs_Help = new GarveRel.Search.Presentation.Ribbon.RibbonMenuButtonSmall();
            this.rg_help = new GarveRel.Search.Presentation.Ribbon.RibbonGroup();
            this.rg_Others = new GarveRel.Search.Presentation.Ribbon.RibbonGroup();
            this.rg_Tools = new GarveRel.Search.Presentation.Ribbon.RibbonGroup();
            this.rbl_UpdateUpdates = new GarveRel.Search.Presentation.Ribbon.RibbonButtonLarge();
            this.rg_UploadDownlaod = new GarveRel.Search.Presentation.Ribbon.RibbonGroup();
            this.rmbs_Export = new GarveRel.Search.Presentation.Ribbon.RibbonMenuButtonSmall();
            this.rbl_Open = new GarveRel.Search.Presentation.Ribbon.RibbonButtonLarge();
            this.rg_Account = new GarveRel.Search.Presentation.Ribbon.RibbonGroup();
            this.rbl_AdvancedSearch = new GarveRel.Search.Presentation.Ribbon.RibbonButtonLarge();
            this.rbl_DownLoadAccount = new GarveRel.Search.Presentation.Ribbon.RibbonButtonLarge();
            this.rbl_CopyTool = new GarveRel.Search.Presentation.Ribbon.RibbonButtonLarge();
            this.rbl_KeywordTool = new GarveRel.Search.Presentation.Ribbon.RibbonButtonLarge();
            this.rbl_AdMaker = new GarveRel.Search.Presentation.Ribbon.RibbonButtonLarge();
            this.rbl_ExceptSetting = new GarveRel.Search.Presentation.Ribbon.RibbonButtonLarge();
            this.rbs_setting = new GarveRel.Search.Presentation.Ribbon.RibbonButtonSmall();
            this.rbs_Import = new GarveRel.Search.Presentation.Ribbon.RibbonButtonSmall();
            this.rmbs_suggestions_feedbacks = new GarveRel.Search.Presentation.Ribbon.RibbonMenuButtonSmall();
            this.SuspendLayout();
            // 
            // rbs_Feedbacks
            // 
            this.rbs_Feedbacks.BackColor = System.Drawing.Color.Transparent;
            this.rbs_Feedbacks.Image = null;
            this.rbs_Feedbacks.IsChecked = false;
            this.rbs_Feedbacks.LineText = null;
            this.rbs_Feedbacks.LineTextColor = System.Drawing.Color.Black;
            this.rbs_Feedbacks.Location = new System.Drawing.Point(0, 0);
            this.rbs_Feedbacks.Name = "rbs_Feedbacks";
            this.rbs_Feedbacks.Size = new System.Drawing.Size(115, 20);
            this.rbs_Feedbacks.TabIndex = 0;
            this.rbs_Feedbacks.ToolTipButtonKey = 0;
            // 
            // rmbs_Help
            // 
            this.rmbs_Help.BackColor = System.Drawing.Color.Transparent;
            this.rmbs_Help.Image = null;
            this.rmbs_Help.IsChecked = false;
            this.rmbs_Help.LineText = "帮助";
            this.rmbs_Help.LineTextColor = System.Drawing.Color.Black;
            this.rmbs_Help.Location = new System.Drawing.Point(816, 38);
            this.rmbs_Help.Name = "rmbs_Help";
            this.rmbs_Help.Size = new System.Drawing.Size(115, 20);
            this.rmbs_Help.TabIndex = 45;
            this.rmbs_Help.ToolTipButtonKey = 0;
            this.rmbs_Help.ToolTipMenuKey = 0;
            // 
            // rg_help
            // 
            this.rg_help.BackColor = System.Drawing.Color.Transparent;
            this.rg_help.Header = "其他";
            this.rg_help.Location = new System.Drawing.Point(816, -1);
            this.rg_help.Name = "rg_help";
            this.rg_help.Size = new System.Drawing.Size(127, 105);
            this.rg_help.TabIndex = 42;
            // 
            // rg_Others
            // 
            this.rg_Others.BackColor = System.Drawing.Color.Transparent;
            this.rg_Others.Header = "排除";
            this.rg_Others.Location = new System.Drawing.Point(686, 3);
            this.rg_Others.Name = "rg_Others";
            this.rg_Others.Size = new System.Drawing.Size(124, 101);
            this.rg_Others.TabIndex = 36;
            // 
            // rg_Tools
            // 
            this.rg_Tools.BackColor = System.Drawing.Color.Transparent;
            this.rg_Tools.Header = "工具";
            this.rg_Tools.Location = new System.Drawing.Point(340, 3);
            this.rg_Tools.Name = "rg_Tools";
            this.rg_Tools.Size = new System.Drawing.Size(340, 101);
            this.rg_Tools.TabIndex = 34;
            // 
            // rbl_UpdateUpdates
            // 
            this.rbl_UpdateUpdates.BackColor = System.Drawing.Color.Transparent;
            this.rbl_UpdateUpdates.Image = null;
            this.rbl_UpdateUpdates.IsChecked = false;
            this.rbl_UpdateUpdates.LineText = "上传更新";
            this.rbl_UpdateUpdates.LineTextColor = System.Drawing.Color.Black;
            this.rbl_UpdateUpdates.Location = new System.Drawing.Point(215, 6);
            this.rbl_UpdateUpdates.Name = "rbl_UpdateUpdates";
            this.rbl_UpdateUpdates.Size = new System.Drawing.Size(50, 75);
            this.rbl_UpdateUpdates.TabIndex = 33;
            this.rbl_UpdateUpdates.ToolTipButtonKey = 0;
            // 
            // rg_UploadDownlaod
            // 
            this.rg_UploadDownlaod.BackColor = System.Drawing.Color.Transparent;
            this.rg_UploadDownlaod.Header = "上传/下载";
            this.rg_UploadDownlaod.Location = new System.Drawing.Point(159, 3);
            this.rg_UploadDownlaod.Name = "rg_UploadDownlaod";
            this.rg_UploadDownlaod.Size = new System.Drawing.Size(174, 104);
            this.rg_UploadDownlaod.TabIndex = 31;
            // 
            // rmbs_Export
            // 
            this.rmbs_Export.BackColor = System.Drawing.Color.Transparent;
            this.rmbs_Export.Image = null;
            this.rmbs_Export.IsChecked = false;
            this.rmbs_Export.LineText = "导出";
            this.rmbs_Export.LineTextColor = System.Drawing.Color.Black;
            this.rmbs_Export.Location = new System.Drawing.Point(57, 44);
            this.rmbs_Export.Name = "rmbs_Export";
            this.rmbs_Export.Size = new System.Drawing.Size(80, 20);
            this.rmbs_Export.TabIndex = 30;
            this.rmbs_Export.ToolTipButtonKey = 0;
            this.rmbs_Export.ToolTipMenuKey = 0;
            // 
            // rbl_Open
            // 
            this.rbl_Open.BackColor = System.Drawing.Color.Transparent;
            this.rbl_Open.Image = null;
            this.rbl_Open.IsChecked = false;
            this.rbl_Open.LineText = "打开";
            this.rbl_Open.LineTextColor = System.Drawing.Color.Black;
            this.rbl_Open.Location = new System.Drawing.Point(0, 6);
            this.rbl_Open.Name = "rbl_Open";
            this.rbl_Open.Size = new System.Drawing.Size(50, 75);
            this.rbl_Open.TabIndex = 28;
            this.rbl_Open.ToolTipButtonKey = 0;
            // 
            // rg_Account
            // 
            this.rg_Account.BackColor = System.Drawing.Color.Transparent;
            this.rg_Account.Header = "账户";
            this.rg_Account.Location = new System.Drawing.Point(0, -1);
            this.rg_Account.Name = "rg_Account";
            this.rg_Account.Size = new System.Drawing.Size(150, 102);
            this.rg_Account.TabIndex = 27;
            // 
            // rbl_AdvancedSearch
            // 
            this.rbl_AdvancedSearch.BackColor = System.Drawing.Color.Transparent;
            this.rbl_AdvancedSearch.Image = null;
            this.rbl_AdvancedSearch.IsChecked = false;
            this.rbl_AdvancedSearch.LineText = "高级搜索";
            this.rbl_AdvancedSearch.LineTextColor = System.Drawing.Color.Black;
            this.rbl_AdvancedSearch.Location = new System.Drawing.Point(547, 6);
            this.rbl_AdvancedSearch.Name = "rbl_AdvancedSearch";
            this.rbl_AdvancedSearch.Size = new System.Drawing.Size(50, 75);
            this.rbl_AdvancedSearch.TabIndex = 50;
            this.rbl_AdvancedSearch.ToolTipButtonKey = 0;
            // 
            // rbl_DownLoadAccount
            // 
            this.rbl_DownLoadAccount.BackColor = System.Drawing.Color.Transparent;
            this.rbl_DownLoadAccount.Image = null;
            this.rbl_DownLoadAccount.IsChecked = false;
            this.rbl_DownLoadAccount.LineText = "下载账户";
            this.rbl_DownLoadAccount.LineTextColor = System.Drawing.Color.Black;
            this.rbl_DownLoadAccount.Location = new System.Drawing.Point(159, 6);
            this.rbl_DownLoadAccount.Name = "rbl_DownLoadAccount";
            this.rbl_DownLoadAccount.Size = new System.Drawing.Size(50, 75);
            this.rbl_DownLoadAccount.TabIndex = 57;
            this.rbl_DownLoadAccount.ToolTipButtonKey = 0;
            // 
            // rbl_CopyTool
            // 
            this.rbl_CopyTool.BackColor = System.Drawing.Color.Transparent;
            this.rbl_CopyTool.Image = null;
            this.rbl_CopyTool.IsChecked = false;
            this.rbl_CopyTool.LineText = "复制工具";
            this.rbl_CopyTool.LineTextColor = System.Drawing.Color.Black;
            this.rbl_CopyTool.Location = new System.Drawing.Point(343, 6);
            this.rbl_CopyTool.Name = "rbl_CopyTool";
            this.rbl_CopyTool.Size = new System.Drawing.Size(50, 75);
            this.rbl_CopyTool.TabIndex = 58;
            this.rbl_CopyTool.ToolTipButtonKey = 0;
            // 
            // rbl_KeywordTool
            // 
            this.rbl_KeywordTool.BackColor = System.Drawing.Color.Transparent;
            this.rbl_KeywordTool.Image = null;
            this.rbl_KeywordTool.IsChecked = false;
            this.rbl_KeywordTool.LineText = "关键词工具";
            this.rbl_KeywordTool.LineTextColor = System.Drawing.Color.Black;
            this.rbl_KeywordTool.Location = new System.Drawing.Point(413, 6);
            this.rbl_KeywordTool.Name = "rbl_KeywordTool";
            this.rbl_KeywordTool.Size = new System.Drawing.Size(50, 75);
            this.rbl_KeywordTool.TabIndex = 59;
            this.rbl_KeywordTool.ToolTipButtonKey = 0;
            // 
            // rbl_AdMaker
            // 
            this.rbl_AdMaker.BackColor = System.Drawing.Color.Transparent;
            this.rbl_AdMaker.Image = null;
            this.rbl_AdMaker.IsChecked = false;
            this.rbl_AdMaker.LineText = "创意专家";
            this.rbl_AdMaker.LineTextColor = System.Drawing.Color.Black;
            this.rbl_AdMaker.Location = new System.Drawing.Point(478, 6);
            this.rbl_AdMaker.Name = "rbl_AdMaker";
            this.rbl_AdMaker.Size = new System.Drawing.Size(50, 75);
            this.rbl_AdMaker.TabIndex = 60;
            this.rbl_AdMaker.ToolTipButtonKey = 0;
            // 
            // rbl_ExceptSetting
            // 
            this.rbl_ExceptSetting.BackColor = System.Drawing.Color.Transparent;
            this.rbl_ExceptSetting.Image = null;
            this.rbl_ExceptSetting.IsChecked = false;
            this.rbl_ExceptSetting.LineText = "排除设置";
            this.rbl_ExceptSetting.LineTextColor = System.Drawing.Color.Black;
            this.rbl_ExceptSetting.Location = new System.Drawing.Point(718, 6);
            this.rbl_ExceptSetting.Name = "rbl_ExceptSetting";
            this.rbl_ExceptSetting.Size = new System.Drawing.Size(50, 75);
            this.rbl_ExceptSetting.TabIndex = 61;
            this.rbl_ExceptSetting.ToolTipButtonKey = 0;
            // 
            // rbs_setting
            // 
            this.rbs_setting.BackColor = System.Drawing.Color.Transparent;
            this.rbs_setting.Image = null;
            this.rbs_setting.IsChecked = false;
            this.rbs_setting.LineText = "设置";
            this.rbs_setting.LineTextColor = System.Drawing.Color.Black;
            this.rbs_setting.Location = new System.Drawing.Point(816, 12);
            this.rbs_setting.Name = "rbs_setting";
            this.rbs_setting.Size = new System.Drawing.Size(115, 20);
            this.rbs_setting.TabIndex = 62;
            this.rbs_setting.ToolTipButtonKey = 0;
            // 
            // rbs_Import
            // 
            this.rbs_Import.BackColor = System.Drawing.Color.Transparent;
            this.rbs_Import.Image = null;
            this.rbs_Import.IsChecked = false;
            this.rbs_Import.LineText = "导入";
            this.rbs_Import.LineTextColor = System.Drawing.Color.Black;
            this.rbs_Import.Location = new System.Drawing.Point(22, 12);
            this.rbs_Import.Name = "rbs_Import";
            this.rbs_Import.Size = new System.Drawing.Size(115, 20);
            this.rbs_Import.TabIndex = 63;
            this.rbs_Import.ToolTipButtonKey = 0;
            // 
            // rmbs_suggestions_feedbacks
            // 
            this.rmbs_suggestions_feedbacks.BackColor = System.Drawing.Color.Transparent;
            this.rmbs_suggestions_feedbacks.Image = null;
            this.rmbs_suggestions_feedbacks.IsChecked = false;
            this.rmbs_suggestions_feedbacks.LineText = "建议与反馈";
            this.rmbs_suggestions_feedbacks.LineTextColor = System.Drawing.Color.Black;
            this.rmbs_suggestions_feedbacks.Location = new System.Drawing.Point(863, 62);
            this.rmbs_suggestions_feedbacks.Name = "rmbs_suggestions_feedbacks";
            this.rmbs_suggestions_feedbacks.Size = new System.Drawing.Size(80, 19);
            this.rmbs_suggestions_feedbacks.TabIndex = 64;
            this.rmbs_suggestions_feedbacks.ToolTipButtonKey = 0;
            this.rmbs_suggestions_feedbacks.ToolTipMenuKey = 0;
            // 
            // BeidouEditorRibbonBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbs_Import);
            this.Controls.Add(this.rbs_setting);
            this.Controls.Add(this.rbl_ExceptSetting);
            this.Controls.Add(this.rbl_AdMaker);
            this.Controls.Add(this.rbl_KeywordTool);
            this.Controls.Add(this.rbl_CopyTool);
            this.Controls.Add(this.rbl_DownLoadAccount);
            this.Controls.Add(this.rbl_AdvancedSearch);
            this.Controls.Add(this.rmbs_suggestions_feedbacks);
            this.Controls.Add(this.rmbs_Help);
            this.Controls.Add(this.rg_help);
            this.Controls.Add(this.rg_Others);
            this.Controls.Add(this.rg_Tools);
            this.Controls.Add(this.rbl_UpdateUpdates);
            this.Controls.Add(this.rg_UploadDownlaod);
            this.Controls.Add(this.rmbs_Export);
            this.Controls.Add(this.rbl_Open);
            this.Controls.Add(this.rg_Account);
            this.Name = "BeidouEditorRibbonBar";
            this.Size = new System.Drawing.Size(1025, 102);
            this.Load += new System.EventHandler(this.PhoenixEditorControl_Load);
            this.ResumeLayout(false);

        }

        #region RibbonBarButton：定义RibbonButton类型的本地成员变量

        /// <summary>
        /// Assigned in InitializeComponent and null before it runs, so no member that touches them
        /// can be called earlier in the constructor.
        /// </summary>
        private RibbonButtonSmall rbs_Feedbacks;
        private RibbonMenuButtonSmall rmbs_Help;
        private RibbonGroup rg_help;
        private RibbonGroup rg_Others;
        private RibbonGroup rg_Tools;
        private RibbonButtonLarge rbl_UpdateUpdates;
        private RibbonGroup rg_UploadDownlaod;
        private RibbonMenuButtonSmall rmbs_Export;
        private RibbonButtonLarge rbl_Open;
        private RibbonGroup rg_Account;

        #endregion

        /// <summary>
        /// Keyboard tab order follows the TabIndex values set in InitializeComponent, not the order
        /// of these declarations or of the Controls.Add calls.
        /// </summary>
        private RibbonButtonLarge rbl_AdvancedSearch;
        private RibbonButtonLarge rbl_DownLoadAccount;
        private RibbonButtonLarge rbl_CopyTool;
        private RibbonButtonLarge rbl_KeywordTool;
        private RibbonButtonLarge rbl_AdMaker;
        private RibbonButtonLarge rbl_ExceptSetting;
        private RibbonButtonSmall rbs_setting;
        private RibbonButtonSmall rbs_Import;
        private RibbonMenuButtonSmall rmbs_suggestions_feedbacks;
        #endregion
    }

}

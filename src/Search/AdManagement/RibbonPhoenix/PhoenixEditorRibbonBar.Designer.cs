using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GarveRel.SEMObjectManagement.AO;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.AdManagement.Properties;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Ribbon;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.MenuManage;

namespace GarveRel.Search.AdManagement.RibbonPhoenix
{
    public partial class PhoenixEditorRibbonBar : PhoenixRibbonBar
    {
        #region ToolTips

        private PhoenixRibbonToolTipProvider _toolTipProvider;

        #endregion ToolTips

        #region RibbonLayout
        RibbonGroupLayout g_Account; //账户
        RibbonGroupLayout g_UploadDownlaod; //上传/下载
        RibbonGroupLayout g_Operate; //操作
        RibbonGroupLayout g_Tools; //工具
        RibbonGroupLayout g_Optimize;  //账户优化
        RibbonGroupLayout g_DataAnalysis; //数据分析
        RibbonGroupLayout g_Others; //其他

        #endregion RibbonLayout


        public PhoenixEditorRibbonBar()
        {
            InitializeComponent();
            InitAOMenuBar();
            InitRibbonButtonMenuItems();
            InitSetAllRibbonControlImage();
            InitToolTips();
            DisableUnusedControl();
            InitEventHandler();
            SetFastAddCampaignVisible(true);
            SetKeywordsAssembleItemVisible(false);
        }

        private void InitEventHandler()
        {
            AORefreshManager.Instance.refreshRibbon += () =>
            {
                SetAllRibbonControlText();
                AdjustRibbonLayout();
            };
        }

        #region CultureChanger
        private void CultureInfoChangeRibbonSpacing(System.Globalization.CultureInfo cultureInfo)
        {
            System.Globalization.CultureInfo cultureInfo0 = new System.Globalization.CultureInfo("zh-CN");
            RibbonBarLayout.SetLooseGroupSpacing(cultureInfo.Equals(cultureInfo0));
        }

        protected override void OnCultureChanged(CultureChangeEvent e)
        {
            /* changeCulture的同时完成当前ribbon菜单项上文字描述的更新，因丢失的现象*/
            SetAllRibbonControlText();
            CultureInfoChangeRibbonSpacing(e.CurrentCulture);
            AdjustRibbonLayout(); //fix bug 4682.
            ChangeTooTips();
        }
        #endregion CultureChanger

        #region ToolTip

        private void InitToolTips()
        {
            _toolTipProvider = new PhoenixRibbonToolTipProvider();
            RibbonToolTipManager.Manager.SetRibbonToolTipProvider(_toolTipProvider);
            SetAllControlToolTipsKey();
        }

        private void ChangeTooTips()
        {
            _toolTipProvider.ResetAllToolTips();
            /* 由于PhoenixRibbonToolTipProvider类的实例化过程中有检测当地语言环境，推进toolTips的实例化，从而curLocal变为实例化时的local，
             * 如果用户又changeCulture，需要重新实例化toolTips*/
        }

        private void RemoveAllTooTips()
        {
            RibbonToolTipManager.Manager.SetRibbonToolTipProvider(null);
            _toolTipProvider = null;
        }

        #endregion ToolTip

        #region OnLoad
        private void PhoenixEditorControl_Load(object sender, EventArgs e)
        {
            InitRibbonLayout();
            SetAllRibbonControlText();//control创建完成之后就可以进行words的changeCulture设置
            CultureInfoChangeRibbonSpacing(System.Threading.Thread.CurrentThread.CurrentCulture);
            AdjustRibbonLayout();//changeCulture后需要ribbon调整布局
        }

        #region AO
        private void AddMenuItem(ContextMenuStrip menu, params ToolStripMenuItem[] items)
        {
            foreach (ToolStripMenuItem item in items)
            {
                menu.Items.Add(item);
            }
        }
        private void InitRibbonButtonMenuItems()
        {
            AddMenuItem(rmbs_Import.Menu, mi_ImportAccountBackups);
            AddMenuItem(rmbs_Export.Menu, mi_ExportAccountInfo, mi_ExportStatisticsReport, mi_ExportAccountBackups, mi_ExportAccountSummary, mi_ExportMonitorFolder);
            AddMenuItem(rsbl_DownLoadAccount.Menu, mi_DownLoadLatestUpdate, mi_DownLoadAccountInfo, mi_UpdateStatusAndQualityScore);
            AddMenuItem(rsbl_DuplicateKeywords.Menu, mi_DuplicateKeywords, mi_DuplicateKeywordsSettings);
            AddMenuItem(rsbl_KR.Menu, mi_KR, mi_KeywordsAssemble);
            AddMenuItem(rmbs_MorePackage.Menu, mi_package3, mi_package4, mi_package5);
            AddMenuItem(rmbl_TwoDimensionalAnalysis.Menu, mi_ExposureAnalysis, mi_ConversionAnalysis, mi_GeneralAnalysis);
            AddMenuItem(rsbs_Settings.Menu, mi_CommonSettings, mi_Language, mi_LocalReport);
            AddMenuItem(rmbs_Help.Menu, mi_OfficialHomePage, mi_SupportCenter, mi_UserGuide, mi_NewFunction, mi_CheckUpdates, mi_LicenseAgreement, mi_AboutGarveRel);
            AddMenuItem(rmbs_Feedbacks.Menu, mi_QuestionSuggesstion, mi_Feedback);
        }

        private void CheckMenuEnabled(ContextMenuStrip menu, RibbonButtonBaseControl control)
        {
            bool isEnabled = false;
            foreach (ToolStripMenuItem item in menu.Items)
            {
                if (item.Enabled)
                {
                    isEnabled = true;
                    break;
                }
            }
            control.Enabled = isEnabled;
        }

        /// <summary>
        /// 修正控件的可用状态
        /// </summary>
        public void CheckAllMenuButtonEnabled()
        {
            CheckMenuEnabled(rmbs_Import.Menu, rmbs_Import);
            CheckMenuEnabled(rmbs_Export.Menu, rmbs_Export);
            CheckMenuEnabled(rsbl_DownLoadAccount.Menu, rsbl_DownLoadAccount);
            CheckMenuEnabled(rsbs_Settings.Menu, rsbs_Settings);
            CheckMenuEnabled(rmbs_Help.Menu, rmbs_Help);

            CheckMenuEnabled(rmbs_MorePackage.Menu, rmbs_MorePackage);
        }
        #endregion

        private void DisableUnusedControl()
        {
        }
        #endregion OnLoad

        #region Init Layout
        private void InitRibbonLayout()
        {
            //————account————
            this.g_Account = new RibbonGroupLayout();
            this.g_Account.SetRibbonGroup(this.rg_Account);
            g_Account.AddRibbonBtn(this.rbl_Open);
            g_Account.AddRibbonBtn(this.rmbs_Import);
            g_Account.AddRibbonBtn(this.rmbs_Export);

            //————upload/download————
            this.g_UploadDownlaod = new RibbonGroupLayout();
            this.g_UploadDownlaod.SetRibbonGroup(this.rg_UploadDownload);
            g_UploadDownlaod.AddRibbonBtn(this.rsbl_DownLoadAccount);
            g_UploadDownlaod.AddRibbonBtn(this.rbl_UpdateUpdates);
            
            //————operate————
            this.g_Operate = new RibbonGroupLayout();
            this.g_Operate.SetRibbonGroup(this.rg_Operate);
            g_Operate.AddRibbonBtn(this.rbl_AdvancedSearch);
            g_Operate.AddRibbonBtn(this.rsbl_DuplicateKeywords);

            //————tools————
            this.g_Tools = new RibbonGroupLayout();
            this.g_Tools.SetRibbonGroup(this.rg_Tools);
            g_Tools.AddRibbonBtn(this.rsbl_KR);
            g_Tools.AddRibbonBtn(this.rbl_SearchTermReport);
            g_Tools.AddRibbonBtn(this.rbl_FastAddCampaign);
            g_Tools.AddRibbonBtn(this.rmbl_Plugin);
            g_Tools.AddRibbonBtn(this.rbs_Lexicon);
            g_Tools.AddRibbonBtn(this.rbs_MonitorFolder);
            g_Tools.AddRibbonBtn(this.rbs_EstimateTool);

            //————optimize————
            this.g_Optimize = new RibbonGroupLayout();
            this.g_Optimize.SetRibbonGroup(this.rg_Optize);
            g_Optimize.AddRibbonBtn(this.rbs_package1);
            g_Optimize.AddRibbonBtn(this.rbs_package2);
            g_Optimize.AddRibbonBtn(this.rmbs_MorePackage);

            //————analysis————
            this.g_DataAnalysis = new RibbonGroupLayout();
            this.g_DataAnalysis.SetRibbonGroup(this.rg_DataAnalysis);
            g_DataAnalysis.AddRibbonBtn(this.rmbl_TwoDimensionalAnalysis);

            //————others————
            this.g_Others = new RibbonGroupLayout();
            this.g_Others.SetRibbonGroup(this.rg_Others);
            g_Others.AddRibbonBtn(this.rsbs_Settings);
            g_Others.AddRibbonBtn(this.rmbs_Help);
            g_Others.AddRibbonBtn(this.rmbs_Feedbacks);

            //————Layout————
            this.RibbonBarLayout.AddGroupLayout(this.g_Account);
            this.RibbonBarLayout.AddGroupLayout(this.g_UploadDownlaod);
            this.RibbonBarLayout.AddGroupLayout(this.g_Operate);
            this.RibbonBarLayout.AddGroupLayout(this.g_Tools);
            this.RibbonBarLayout.AddGroupLayout(this.g_Optimize);
            this.RibbonBarLayout.AddGroupLayout(this.g_DataAnalysis);
            this.RibbonBarLayout.AddGroupLayout(this.g_Others);
        }
        #endregion Init Layout

        #region Init Image
        private void SetBackImage(RibbonButtonBaseControl ribbonButtonBaseControl, Image img)
        {
            ribbonButtonBaseControl.Image = img;
        }

        private void SetMenuItemImage(ToolStripMenuItem item, Image img)
        {
            item.Image = img;//非24*24的图采用此种设置（暂时无法实现背景透明的效果）
        }

        private void InitSetAllRibbonControlImage()
        {
            Theme currentTheme = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme;//引用顺序会影响界面显示出来的效果
            //————account————
            SetBackImage(rbl_Open, ImageResource.toolbar_open_user_32);
            SetBackImage(rmbs_Import, ImageResource.toolbar_input_16);
            SetBackImage(rmbs_Export, ImageResource.toolbar_output_16);

            //————download/upload————
            SetBackImage(rsbl_DownLoadAccount, ImageResource.toolbar_download_32);
            SetBackImage(rbl_UpdateUpdates, ImageResource.toolbar_upload_32);

            //————operate————
            SetBackImage(rbl_AdvancedSearch, ImageResource.toolbar_adv_search_32);
            SetBackImage(rsbl_DuplicateKeywords, currentTheme.GetPixel32Image("duplicate_keywords_32.png"));

            //————tools————
            SetBackImage(rsbl_KR, ImageResource.toolbar_kt_32);
            SetBackImage(rbl_SearchTermReport, SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.LogTerminal_16]);
            SetBackImage(rbl_FastAddCampaign, currentTheme.GetPixel32Image("fast_add_campaigns_32.png"));
            SetBackImage(rmbl_Plugin, ImageResource.toolbar_plus_in_32);
            SetBackImage(rbs_Lexicon, ImageResource.toolbar_local_thesaurus_16);
            SetBackImage(rbs_MonitorFolder, ImageResource.toolbar_floder_16);
            SetBackImage(rbs_EstimateTool, ImageResource.toolbar_estimate_keyword_16);
            SetBackImage(rmbl_TwoDimensionalAnalysis, currentTheme.GetPixel32Image("effect_analysis.png"));

            SetMenuItemImage(mi_ExposureAnalysis, currentTheme.GetPixel16Image("exposure_effect_analysis_16.png"));
            SetMenuItemImage(mi_ConversionAnalysis, currentTheme.GetPixel16Image("conversion_effect_analysis_16.png"));
            SetMenuItemImage(mi_GeneralAnalysis, currentTheme.GetPixel16Image("general_effect_analysis_16.png"));

            //————others————
            SetBackImage(rsbs_Settings, ImageResource.toolbar_seting);
            SetBackImage(rmbs_Help, ImageResource.toolbar_help_16);
            SetBackImage(rmbs_Feedbacks, ImageResource.toolbar_menu_feedback_16);
            //————菜单item————
            SetMenuItemImage(mi_DownLoadLatestUpdate, SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.DownloadRecentChanged_16]);
            SetMenuItemImage(mi_DownLoadAccountInfo, SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.DownLoadAccountData_16]);
            SetMenuItemImage(mi_UpdateStatusAndQualityScore, SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.KeywordQualityAdStatusRefresh_16]);

            SetMenuItemImage(mi_KR, currentTheme.GetPixel16Image("KR_Tool_16.png"));
            SetMenuItemImage(mi_KeywordsAssemble, ImageResource.KeywordsAssemble_16x16);

            SetBackImage(rmbs_MorePackage, AOImageResource.MorePackages);
        }
        #endregion Init Image

        /// <summary>
        /// 设置所有ribbon控件的文字描述
        /// </summary>
        private void SetAllRibbonControlText()
        {
            //------------- 菜单栏1 ------------
            //————account————
            rg_Account.Header = SR.Rg_Account;
            rbl_Open.LineText = SR.Rbl_Open;
            rmbs_Import.LineText = SR.Rmbs_Import;
            rmbs_Export.LineText = SR.Rmbs_Export;

            //————updload/download
            rg_UploadDownload.Header = SR.Rg_UploadDownload;
            rsbl_DownLoadAccount.LineText = SR.Rsbl_DownLoadAccount;
            rbl_UpdateUpdates.LineText = SR.Rbl_UpdateUpdates;

            //————operate————
            rg_Operate.Header = SR.Rg_Operate;
            rbl_AdvancedSearch.LineText = SR.Rbl_AdvancedSearch;
            rsbl_DuplicateKeywords.LineText = SR.Rsbl_DuplicateKeywords;

            //————analysis————
            rg_DataAnalysis.Header = SR.Rg_DataAnalysis;
            rmbl_TwoDimensionalAnalysis.LineText = SR.Rmbl_TwoDimensionalAnalysis;

            //————tools————
            rg_Tools.Header = SR.Rg_Tools;
            rsbl_KR.LineText = SR.Rsbl_KR;
            rbl_SearchTermReport.LineText = SR.Rbl_SearchTermReport;
            rbl_FastAddCampaign.LineText = SR.Rbl_FastAddCampaign;
            rmbl_Plugin.LineText = SR.Rmbl_Plugin;
            rbs_Lexicon.LineText = SR.Rbs_Lexicon;
            rbs_MonitorFolder.LineText = SR.Rbs_MonitorFolder;
            rbs_EstimateTool.LineText = SR.Rbs_EstimateTool;

            //AO
            rg_Optize.Header = SR.Rg_Optimize;
            rbs_package1.LineText = GetPackageText((AOPackageType)rbs_package1.Tag);
            rbs_package2.LineText = GetPackageText((AOPackageType)rbs_package2.Tag);
            rmbs_MorePackage.LineText = SR.Mi_MorePackages;

            rg_Others.Header = SR.Rg_Others;
            rsbs_Settings.LineText = SR.Rmbs_Settings;
            rmbs_Help.LineText = SR.Rmbs_Help;
            rmbs_Feedbacks.LineText = SR.Rbs_Feedbacks_Suggestions;

            mi_ImportAccountBackups.Text = SR.Mi_ImportAccountBackups;
            mi_ExportAccountInfo.Text = SR.Mi_ExportAccountInfo;
            mi_ExportStatisticsReport.Text = SR.Mi_ExportStatisticsReport;
            mi_ExportAccountSummary.Text = SR.Mi_ExportAccountSummary;
            mi_ExportMonitorFolder.Text = SR.Mi_ExportMonitorFolder;
            mi_ExportAccountBackups.Text = SR.Mi_ExportAccountBackups;
            mi_DownLoadAccountInfo.Text = SR.Mi_DownLoadAccountInfo;
            mi_DownLoadLatestUpdate.Text = SR.Mi_DownLoadLatestUpdate;
            mi_UpdateStatusAndQualityScore.Text = SR.Mi_UpdateStatusAndQualityScore;
            mi_DuplicateKeywords.Text = SR.Mi_DuplicateKeywords;
            mi_DuplicateKeywordsSettings.Text = SR.Mi_DuplicateKeywordsSettings;
            mi_KR.Text = SR.Mi_KR;
            mi_KeywordsAssemble.Text = SR.Mi_KeywordsAssemble;
            mi_package3.Text = GetPackageText((AOPackageType)mi_package3.Tag);
            mi_package4.Text = GetPackageText((AOPackageType)mi_package4.Tag);
            mi_package5.Text = GetPackageText((AOPackageType)mi_package5.Tag);

            mi_ExposureAnalysis.Text = SR.Mi_ExposureAnalysis;
            mi_ConversionAnalysis.Text = SR.Mi_ConversionAnalysis;
            mi_GeneralAnalysis.Text = SR.Mi_GeneralAnalysis;

            mi_CommonSettings.Text = SR.Mi_CommonSettings;
            mi_Language.Text = SR.Mi_Language;
            mi_LocalReport.Text = SR.Mi_LocalReport;


            mi_OfficialHomePage.Text = SR.Mi_OfficialHomePage;
            mi_SupportCenter.Text = SR.Mi_SupportCenter;
            mi_UserGuide.Text = SR.Mi_UserGuide;
            mi_NewFunction.Text = SR.Mi_NewFunction;
            mi_CheckUpdates.Text = SR.Mi_CheckUpdates;
            mi_LicenseAgreement.Text = SR.Mi_LicenseAgreement;
            mi_AboutGarveRel.Text = SR.Mi_AboutGarveRel;

            mi_QuestionSuggesstion.Text = SR.Mi_Product_Suggestions;
            mi_Feedback.Text = SR.Rbs_Feedbacks;
        }

        /// <summary>
        /// 注意控件与tooltip的绑定，有些控件会弹出多个定制化的菜单（比如左侧tree）
        /// </summary>
        private void SetAllControlToolTipsKey()
        {
            //————account————
            rbl_Open.ToolTipButtonKey = (int)RibbonButtonId.RTT_Open;
            rmbs_Import.ToolTipMenuKey = (int)RibbonButtonId.RTT_Import;
            rmbs_Export.ToolTipMenuKey = (int)RibbonButtonId.RTT_Export;

            //————upload/download————
            rsbl_DownLoadAccount.ToolTipButtonKey = (int)RibbonButtonId.RTT_DownLoadAccount;
            rbl_UpdateUpdates.ToolTipButtonKey = (int)RibbonButtonId.RTT_UpdateUpdates;

            //————operate————
            rbl_AdvancedSearch.ToolTipButtonKey = (int)RibbonButtonId.RTT_AdvancedSearch;
            rsbl_DuplicateKeywords.ToolTipButtonKey = (int)RibbonButtonId.RTT_DupliacateKeywords;

            //————tools————
            rsbl_KR.ToolTipButtonKey = (int)RibbonButtonId.RTT_KR;
            rbl_SearchTermReport.ToolTipButtonKey = (int)RibbonButtonId.RTT_SearchTermReport;
            rbl_FastAddCampaign.ToolTipButtonKey = (int)RibbonButtonId.RTT_FastAddCampaign;
            rmbl_TwoDimensionalAnalysis.ToolTipMenuKey = (int)RibbonButtonId.RTT_DataAnalysis;
            rmbl_Plugin.ToolTipMenuKey = (int)RibbonButtonId.RTT_Plugin;
            rbs_Lexicon.ToolTipButtonKey = (int)RibbonButtonId.RTT_Lexicon;
            rbs_MonitorFolder.ToolTipButtonKey = (int)RibbonButtonId.RTT_MonitorFolder;

            rsbs_Settings.ToolTipMenuKey = (int)RibbonButtonId.RTT_Settings;
            //help
            rmbs_Feedbacks.ToolTipMenuKey = (int)RibbonButtonId.RTT_Feedbacks;
        }

        //设置所有菜单项的点击事件响应（绑定）

        /// <summary>
        /// 菜单栏1——开户---打开账户入口1
        /// </summary>
        public void AddOpenAccountEventHandler(EventHandler eventHandler)
        {
            rbl_Open.ButtonClick += eventHandler.Invoke;
        }

        /// <summary>
        /// 菜单栏1——其他---关于账户编辑器
        /// </summary>
        public void AddAboutGarveRelEventHandler(EventHandler eventHandler)
        {
            mi_AboutGarveRel.Click += eventHandler.Invoke;
        }

        /// <summary>
        /// 菜单栏1——其他---许可协议
        /// </summary>
        public void AddLicenseAgreementEventHandler(EventHandler eventHandler)
        {
            mi_LicenseAgreement.Click += eventHandler.Invoke;
        }

        /// <summary>
        /// 菜单栏1——其他---支持中心
        /// </summary>
        public void AddSupportCenterEventHandler(EventHandler eventHandler)
        {
            mi_SupportCenter.Click += eventHandler.Invoke;
        }

        /// <summary>
        /// 菜单栏1——其他---官方主页
        /// </summary>
        public void AddOfficialHomePageEventHandler(EventHandler eventHandler)
        {
            mi_OfficialHomePage.Click += eventHandler.Invoke;
        }

        /// <summary>
        /// 菜单栏1——其他---使用帮助
        /// </summary>
        public void AddUserGuideEventHandler(EventHandler eventHandler)
        {
            mi_UserGuide.Click += eventHandler.Invoke;
        }

        /// <summary>
        /// 菜单栏1——其他---检查版本更新
        /// </summary>
        public void AddCheckUpdatesEventHandler(EventHandler eventHandler)
        {
            mi_CheckUpdates.Click += eventHandler.Invoke;
        }

        /// <summary>
        /// 菜单栏1——其他---问题反馈
        /// </summary>
        public void AddFeedbacksEventHandler(EventHandler eventHandler)
        {
            mi_Feedback.Click += eventHandler.Invoke;
        }

        /// <summary>
        /// 菜单栏1——其他---产品建议
        /// </summary>
        public void AddSuggestionsEventHandler(EventHandler eventHandler)
        {
            mi_QuestionSuggesstion.Click += eventHandler.Invoke;
        }

        /// <summary>
        /// 菜单栏1——工具---词库（本地词）
        /// </summary>
        public void AddLocalLexiconEventHandler(EventHandler eventHandler)
        {
            rbs_Lexicon.ButtonClick += eventHandler.Invoke;
        }

        public ContextMenuStrip PluginMenu
        {
            get
            {
                return this.rmbl_Plugin.Menu;
            }
        }

        public void AddPluginMouseEnterEvent(EventHandler eventHandler)
        {
            this.rmbl_Plugin.MouseEnter += eventHandler;
        }

        public void SetPluginEnabled(bool enabled)
        {
            this.rmbl_Plugin.Enabled = enabled;
        }

        /// <summary>
        /// 初始化ribbongbutton中的菜单选项以及顶级菜单项
        /// </summary>

        public void InitializeEventHandler(MenuCommandService commandService)
        {
            commandService.AddUICommand(mi_ImportAccountBackups, SEMObjectDesignUtils.ACCOUNT_IMPORT_COMMAND);

            commandService.AddUICommand(mi_ExportAccountInfo, SEMObjectDesignUtils.ACCOUNT_EXPORTINFORMATION_COMMAND);
            commandService.AddUICommand(mi_ExportStatisticsReport, SEMObjectDesignUtils.ACCOUNT_EXPORTPERFORMANCE_COMMAND);
            commandService.AddUICommand(mi_ExportAccountSummary, SEMObjectDesignUtils.ACCOUNT_EXPORTSUMMARY_COMMAND);
            commandService.AddUICommand(mi_ExportMonitorFolder, SEMObjectDesignUtils.ACCOUNT_EXPORTMONITOR_COMMAND);
            commandService.AddUICommand(mi_ExportAccountBackups, SEMObjectDesignUtils.ACCOUNT_BACKUP_COMMAND);

            //----upload/dowload
            commandService.AddUICommand(rsbl_DownLoadAccount, SEMObjectDesignUtils.DOWNLOAD_SEMOBJECT);
            commandService.AddUICommand(mi_DownLoadAccountInfo, SEMObjectDesignUtils.DOWNLOAD_SEMOBJECT);
            commandService.AddUICommand(mi_DownLoadLatestUpdate, SEMObjectDesignUtils.DOWNLOAD_SEMOBJECT_RECENT_CHANGED);
            commandService.AddUICommand(mi_UpdateStatusAndQualityScore, SEMObjectDesignUtils.UPDATE_KEYWORDADSTATUS_COMMAND);
            commandService.AddUICommand(rbl_UpdateUpdates, SEMObjectDesignUtils.UPLOAD_SEMOBJECT);

            //——————————operate————————————
            commandService.AddUICommand(rbl_AdvancedSearch, SEMObjectDesignUtils.ADVANCED_SEARCH_COMMAND);
            commandService.AddUICommand(rsbl_DuplicateKeywords, SEMObjectDesignUtils.FILTER_DUPLICATE_KEYWORD_COMMAND);
            commandService.AddUICommand(mi_DuplicateKeywords, SEMObjectDesignUtils.FILTER_DUPLICATE_KEYWORD_COMMAND);
            commandService.AddUICommand(mi_DuplicateKeywordsSettings, SEMObjectDesignUtils.FIND_DUPLICATE_KEYWORD_COMMAND);

            //——————————tools————————————
            commandService.AddUICommand(rsbl_KR, SEMObjectDesignUtils.KEYWORD_RECOMMEND_COMMAND);
            commandService.AddUICommand(mi_KR, SEMObjectDesignUtils.KEYWORD_RECOMMEND_COMMAND);
            commandService.AddUICommand(mi_KeywordsAssemble, SEMObjectDesignUtils.KEYWORDS_ASSEMBLE_COMMAND);
            commandService.AddUICommand(rbl_SearchTermReport, SEMObjectDesignUtils.FC_SEARCHTERMREPORT_MENU);
            //启动新建计划向导
            commandService.AddUICommand(rbl_FastAddCampaign, SEMObjectDesignUtils.QUICK_NEW_PLAN);

            //for AORibbonMenus
            commandService.AddUICommand(rbs_package1, GetCommandID((AOPackageType)rbs_package1.Tag));
            commandService.AddUICommand(rbs_package2, GetCommandID((AOPackageType)rbs_package2.Tag));
            commandService.AddUICommand(mi_package3, GetCommandID((AOPackageType)mi_package3.Tag));
            commandService.AddUICommand(mi_package4, GetCommandID((AOPackageType)mi_package4.Tag));
            commandService.AddUICommand(mi_package5, GetCommandID((AOPackageType)mi_package5.Tag));

            //fix bug 4666
            commandService.AddUICommand(rmbl_TwoDimensionalAnalysis, SEMObjectDesignUtils.DATA_ANALYSIS_EFFECT);
            commandService.AddUICommand(mi_ExposureAnalysis, SEMObjectDesignUtils.DATA_ANALYSIS_EXPOSURE);
            commandService.AddUICommand(mi_ConversionAnalysis, SEMObjectDesignUtils.DATA_ANALYSIS_CONVERSION);
            commandService.AddUICommand(mi_GeneralAnalysis, SEMObjectDesignUtils.DATA_ANALYSIS_GENERAL);

            commandService.AddUICommand(rbs_MonitorFolder, SEMObjectDesignUtils.MONITORFOLDER_COMMAND);
            commandService.AddUICommand(rbs_EstimateTool, SEMObjectDesignUtils.ESTIMATE_KEYWORDS_COMMAND);

            commandService.AddUICommand(rsbs_Settings, SEMObjectDesignUtils.EDITORSETTIONG_COMMAND);
            commandService.AddUICommand(mi_CommonSettings, SEMObjectDesignUtils.SETTING_COMMON_COMMAND);
            commandService.AddUICommand(mi_Language, SEMObjectDesignUtils.SETTING_LANGUAGE_COMMAND);
            commandService.AddUICommand(mi_LocalReport, SEMObjectDesignUtils.SETTING_LOCAL_REPORT_COMMAND);
            commandService.AddUICommand(mi_NewFunction, SEMObjectDesignUtils.VIEW_NEW_FUNCTION_COMMAND);
        }

        #region 公开的方法
        public void SetFastNewCampaignButtonVisible(bool visible)
        {
            SetFastAddCampaignVisible(visible);
            AdjustRibbonLayout();
        }
        private void SetFastAddCampaignVisible(bool visible)
        {
            this.rbl_FastAddCampaign.Visible = visible;
        }

        public void SetKeywordsAssembleItemVisible(bool visible)
        {
            this.mi_KeywordsAssemble.Visible = visible;
        }
        
        #endregion

        #region AO

        private void InitAOMenuBar()
        {
            AOPackageType[] aoPackages = AORibbonUtil.GetOrderOfPackages();
            InitRibbonButtonSmall(rbs_package1, aoPackages[0]);
            InitRibbonButtonSmall(rbs_package2, aoPackages[1]);
            rbs_package1.ToolTipButtonKey = GetPackageToolTipKey(aoPackages[0]);
            rbs_package2.ToolTipButtonKey = GetPackageToolTipKey(aoPackages[1]);
            InitRibbonMenuItem(mi_package3, aoPackages[2]);
            InitRibbonMenuItem(mi_package4, aoPackages[3]);
            InitRibbonMenuItem(mi_package5, aoPackages[4]);
        }

        private void InitRibbonButtonSmall(RibbonButtonSmall rbs, AOPackageType pt)
        {
            rbs.Tag = pt;
            rbs.LineText = GetPackageText(pt);
            SetBackImage(rbs, GetPackageImage(pt));
        }

        private void InitRibbonMenuItem(ToolStripMenuItem mi, AOPackageType pt)
        {
            mi.Tag = pt;
            mi.Text = GetPackageText(pt);
            SetMenuItemImage(mi, GetPackageImage(pt));
        }

        private string GetPackageText(AOPackageType pt)
        {
            switch(pt)
            {
                case AOPackageType.AddWords:
                    return AORibbonUtil.GetAORibbonButtonText(SR.Rbl_AddWords, AORibbonUtil.GetUpdatedCount(AOPackageType.AddWords));

                case AOPackageType.CoreWords:
                    return AORibbonUtil.GetAORibbonButtonText(SR.Rbl_coreWords, AORibbonUtil.GetUpdatedCount(AOPackageType.CoreWords));

                case AOPackageType.ExpandBusiness:
                    return AORibbonUtil.GetAORibbonButtonText(SR.Mi_reclaimPassengerSource, AORibbonUtil.GetUpdatedCount(AOPackageType.ExpandBusiness));

                case AOPackageType.QualityOptimization:
                    return AORibbonUtil.GetAORibbonButtonText(SR.Mi_qualityOptimization, AORibbonUtil.GetUpdatedCount(AOPackageType.QualityOptimization));

                case AOPackageType.EffectDump:
                    return AORibbonUtil.GetAORibbonButtonText(SR.Mi_effectRenew, AORibbonUtil.GetUpdatedCount(AOPackageType.EffectDump));
            }

            return string.Empty;
        }

        private Image GetPackageImage(AOPackageType pt)
        {
            switch (pt)
            {
                case AOPackageType.AddWords:
                    return AOImageResource.AddWords_16;
                case AOPackageType.CoreWords:
                    return AOImageResource.CoreWords_16;
                case AOPackageType.ExpandBusiness:
                    return AOImageResource.CustomerExpansion_16;
                case AOPackageType.QualityOptimization:
                    return AOImageResource.QualityOptimiz_16;
                case AOPackageType.EffectDump:
                    return AOImageResource.EffectDump_16;
            }

            return null;
        }

        private System.ComponentModel.Design.CommandID GetCommandID(AOPackageType pt)
        {
            switch(pt)
            {
                case AOPackageType.AddWords:
                    return SEMObjectDesignUtils.ADD_WORDS;
                case AOPackageType.CoreWords:
                    return SEMObjectDesignUtils.COREWORDS;
                case AOPackageType.ExpandBusiness:
                    return SEMObjectDesignUtils.CUSTOMER_EXPANSION;
                case AOPackageType.QualityOptimization:
                    return SEMObjectDesignUtils.QUALITY_OPTIMIZATION;
                case AOPackageType.EffectDump:
                    return SEMObjectDesignUtils.EFFECT_DUMP;
            }

            return null;
        }

        private int GetPackageToolTipKey(AOPackageType pt)
        {
            switch (pt)
            {
                case AOPackageType.AddWords:
                    return (int)RibbonButtonId.RTT_AddWords;
                case AOPackageType.CoreWords:
                    return (int)RibbonButtonId.RTT_CoreWords;
                case AOPackageType.ExpandBusiness:
                    return (int)RibbonButtonId.RTT_CustomerExpansion;
                case AOPackageType.QualityOptimization:
                    return (int)RibbonButtonId.RTT_QualityOptimization;
                case AOPackageType.EffectDump:
                    return (int)RibbonButtonId.RTT_EffectRenew;
            }

            return -1;
        }
        #endregion

        #region Designer

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.rsbs_Settings = new RibbonSplitButtonSmall();
            this.rmbs_Help = new RibbonMenuButtonSmall();
            this.rmbl_Plugin = new RibbonMenuButtonLarge();
            this.rg_Others = new RibbonGroup();
            this.rbs_EstimateTool = new RibbonButtonSmall();
            this.rbs_MonitorFolder = new RibbonButtonSmall();
            this.rbs_Lexicon = new RibbonButtonSmall();
            this.rg_Tools = new RibbonGroup();
            this.rg_Operate = new RibbonGroup();
            this.rbl_UpdateUpdates = new RibbonButtonLarge();
            this.rsbl_DownLoadAccount = new RibbonSplitButtonLarge();
            this.rg_UploadDownload = new RibbonGroup();
            this.rmbs_Export = new RibbonMenuButtonSmall();
            this.rmbs_Import = new RibbonMenuButtonSmall();
            this.rbl_Open = new RibbonButtonLarge();
            this.rg_Account = new RibbonGroup();
            this.rbl_AdvancedSearch = new RibbonButtonLarge();
            this.rg_DataAnalysis = new RibbonGroup();
            this.rmbl_TwoDimensionalAnalysis = new RibbonMenuButtonLarge();
            this.rbl_FastAddCampaign = new RibbonButtonLarge();
            this.rsbl_DuplicateKeywords = new RibbonSplitButtonLarge();
            this.rbl_SearchTermReport = new RibbonButtonLarge();
            this.rg_Optize = new RibbonGroup();
            this.rbs_package1 = new RibbonButtonSmall();
            this.rbs_package2 = new RibbonButtonSmall();
            this.rmbs_MorePackage = new RibbonMenuButtonSmall();
            this.rsbl_KR = new RibbonSplitButtonLarge();
            this.rmbs_Feedbacks = new RibbonMenuButtonSmall();
            this.SuspendLayout();
            // 
            // rsbs_Settings
            // 
            this.rsbs_Settings.BackColor = Color.Transparent;
            this.rsbs_Settings.Image = null;
            this.rsbs_Settings.IsChecked = false;
            this.rsbs_Settings.LineText = "设置";
            this.rsbs_Settings.LineTextColor = Color.Black;
            this.rsbs_Settings.Location = new Point(1107, 14);
            this.rsbs_Settings.Name = "rsbs_Settings";
            this.rsbs_Settings.Size = new Size(115, 20);
            this.rsbs_Settings.TabIndex = 49;
            this.rsbs_Settings.ToolTipButtonKey = 0;
            this.rsbs_Settings.ToolTipMenuKey = 0;
            // 
            // rmbs_Help
            // 
            this.rmbs_Help.BackColor = Color.Transparent;
            this.rmbs_Help.Image = null;
            this.rmbs_Help.IsChecked = false;
            this.rmbs_Help.LineText = "帮助";
            this.rmbs_Help.LineTextColor = Color.Black;
            this.rmbs_Help.Location = new Point(1100, 40);
            this.rmbs_Help.Name = "rmbs_Help";
            this.rmbs_Help.Size = new Size(115, 20);
            this.rmbs_Help.TabIndex = 45;
            this.rmbs_Help.ToolTipButtonKey = 0;
            this.rmbs_Help.ToolTipMenuKey = 0;
            // 
            // rmbl_Plugin
            // 
            this.rmbl_Plugin.BackColor = Color.Transparent;
            this.rmbl_Plugin.Image = null;
            this.rmbl_Plugin.IsChecked = false;
            this.rmbl_Plugin.LineText = "插件";
            this.rmbl_Plugin.LineTextColor = Color.Black;
            this.rmbl_Plugin.Location = new Point(801, 3);
            this.rmbl_Plugin.Name = "rmbl_Plugin";
            this.rmbl_Plugin.Size = new Size(50, 75);
            this.rmbl_Plugin.TabIndex = 44;
            this.rmbl_Plugin.ToolTipButtonKey = 0;
            this.rmbl_Plugin.ToolTipMenuKey = 0;
            // 
            // rg_Others
            // 
            this.rg_Others.BackColor = Color.Transparent;
            this.rg_Others.Header = "其他";
            this.rg_Others.Location = new Point(1102, -4);
            this.rg_Others.Name = "rg_Others";
            this.rg_Others.Size = new Size(123, 105);
            this.rg_Others.TabIndex = 42;
            // 
            // rbs_EstimateTool
            // 
            this.rbs_EstimateTool.BackColor = Color.Transparent;
            this.rbs_EstimateTool.Image = null;
            this.rbs_EstimateTool.IsChecked = false;
            this.rbs_EstimateTool.LineText = "估算工具";
            this.rbs_EstimateTool.LineTextColor = Color.Black;
            this.rbs_EstimateTool.Location = new Point(757, 69);
            this.rbs_EstimateTool.Name = "rbs_EstimateTool";
            this.rbs_EstimateTool.Size = new Size(115, 20);
            this.rbs_EstimateTool.TabIndex = 39;
            this.rbs_EstimateTool.ToolTipButtonKey = 0;
            // 
            // rbs_MonitorFolder
            // 
            this.rbs_MonitorFolder.BackColor = Color.Transparent;
            this.rbs_MonitorFolder.Image = null;
            this.rbs_MonitorFolder.IsChecked = false;
            this.rbs_MonitorFolder.LineText = "监控文件夹";
            this.rbs_MonitorFolder.LineTextColor = Color.Black;
            this.rbs_MonitorFolder.Location = new Point(856, 40);
            this.rbs_MonitorFolder.Name = "rbs_MonitorFolder";
            this.rbs_MonitorFolder.Size = new Size(115, 20);
            this.rbs_MonitorFolder.TabIndex = 40;
            this.rbs_MonitorFolder.ToolTipButtonKey = 0;
            // 
            // rbs_Lexicon
            // 
            this.rbs_Lexicon.BackColor = Color.Transparent;
            this.rbs_Lexicon.Image = null;
            this.rbs_Lexicon.IsChecked = false;
            this.rbs_Lexicon.LineText = "本地词库";
            this.rbs_Lexicon.LineTextColor = Color.Black;
            this.rbs_Lexicon.Location = new Point(857, 14);
            this.rbs_Lexicon.Name = "rbs_Lexicon";
            this.rbs_Lexicon.Size = new Size(115, 20);
            this.rbs_Lexicon.TabIndex = 41;
            this.rbs_Lexicon.ToolTipButtonKey = 0;
            // 
            // rg_Tools
            // 
            this.rg_Tools.BackColor = Color.Transparent;
            this.rg_Tools.Header = "工具";
            this.rg_Tools.Location = new Point(590, 0);
            this.rg_Tools.Name = "rg_Tools";
            this.rg_Tools.Size = new Size(396, 101);
            this.rg_Tools.TabIndex = 36;
            // 
            // rg_Operate
            // 
            this.rg_Operate.BackColor = Color.Transparent;
            this.rg_Operate.Header = "操作";
            this.rg_Operate.Location = new Point(340, 3);
            this.rg_Operate.Name = "rg_Operate";
            this.rg_Operate.Size = new Size(187, 101);
            this.rg_Operate.TabIndex = 34;
            // 
            // rbl_UpdateUpdates
            // 
            this.rbl_UpdateUpdates.BackColor = Color.Transparent;
            this.rbl_UpdateUpdates.Image = null;
            this.rbl_UpdateUpdates.IsChecked = false;
            this.rbl_UpdateUpdates.LineText = "上传更新";
            this.rbl_UpdateUpdates.LineTextColor = Color.Black;
            this.rbl_UpdateUpdates.Location = new Point(215, 6);
            this.rbl_UpdateUpdates.Name = "rbl_UpdateUpdates";
            this.rbl_UpdateUpdates.Size = new Size(50, 75);
            this.rbl_UpdateUpdates.TabIndex = 33;
            this.rbl_UpdateUpdates.ToolTipButtonKey = 0;
            // 
            // rsbl_DownLoadAccount
            // 
            this.rsbl_DownLoadAccount.BackColor = Color.Transparent;
            this.rsbl_DownLoadAccount.Image = null;
            this.rsbl_DownLoadAccount.IsChecked = false;
            this.rsbl_DownLoadAccount.LineText = "下载账户";
            this.rsbl_DownLoadAccount.LineTextColor = Color.Black;
            this.rsbl_DownLoadAccount.Location = new Point(158, 6);
            this.rsbl_DownLoadAccount.Name = "rsbl_DownLoadAccount";
            this.rsbl_DownLoadAccount.Size = new Size(50, 75);
            this.rsbl_DownLoadAccount.TabIndex = 32;
            this.rsbl_DownLoadAccount.ToolTipButtonKey = 0;
            this.rsbl_DownLoadAccount.ToolTipMenuKey = 0;
            // 
            // rg_UploadDownload
            // 
            this.rg_UploadDownload.BackColor = Color.Transparent;
            this.rg_UploadDownload.Header = "上传/下载";
            this.rg_UploadDownload.Location = new Point(159, 3);
            this.rg_UploadDownload.Name = "rg_UploadDownlaod";
            this.rg_UploadDownload.Size = new Size(174, 104);
            this.rg_UploadDownload.TabIndex = 31;
            // 
            // rmbs_Export
            // 
            this.rmbs_Export.BackColor = Color.Transparent;
            this.rmbs_Export.Image = null;
            this.rmbs_Export.IsChecked = false;
            this.rmbs_Export.LineText = "导出";
            this.rmbs_Export.LineTextColor = Color.Black;
            this.rmbs_Export.Location = new Point(57, 44);
            this.rmbs_Export.Name = "rmbs_Export";
            this.rmbs_Export.Size = new Size(80, 20);
            this.rmbs_Export.TabIndex = 30;
            this.rmbs_Export.ToolTipButtonKey = 0;
            this.rmbs_Export.ToolTipMenuKey = 0;
            // 
            // rmbs_Import
            // 
            this.rmbs_Import.BackColor = Color.Transparent;
            this.rmbs_Import.Image = null;
            this.rmbs_Import.IsChecked = false;
            this.rmbs_Import.LineText = "导入";
            this.rmbs_Import.LineTextColor = Color.Black;
            this.rmbs_Import.Location = new Point(57, 17);
            this.rmbs_Import.Name = "rmbs_Import";
            this.rmbs_Import.Size = new Size(80, 20);
            this.rmbs_Import.TabIndex = 29;
            this.rmbs_Import.ToolTipButtonKey = 0;
            this.rmbs_Import.ToolTipMenuKey = 0;
            // 
            // rbl_Open
            // 
            this.rbl_Open.BackColor = Color.Transparent;
            this.rbl_Open.Image = null;
            this.rbl_Open.IsChecked = false;
            this.rbl_Open.LineText = "打开";
            this.rbl_Open.LineTextColor = Color.Black;
            this.rbl_Open.Location = new Point(0, 6);
            this.rbl_Open.Name = "rbl_Open";
            this.rbl_Open.Size = new Size(50, 75);
            this.rbl_Open.TabIndex = 28;
            this.rbl_Open.ToolTipButtonKey = 0;
            // 
            // rg_Account
            // 
            this.rg_Account.BackColor = Color.Transparent;
            this.rg_Account.Header = "账户";
            this.rg_Account.Location = new Point(0, -1);
            this.rg_Account.Name = "rg_Account";
            this.rg_Account.Size = new Size(150, 102);
            this.rg_Account.TabIndex = 27;
            // 
            // rbl_AdvancedSearch
            // 
            this.rbl_AdvancedSearch.BackColor = Color.Transparent;
            this.rbl_AdvancedSearch.Image = null;
            this.rbl_AdvancedSearch.IsChecked = false;
            this.rbl_AdvancedSearch.LineText = "高级搜索";
            this.rbl_AdvancedSearch.LineTextColor = Color.Black;
            this.rbl_AdvancedSearch.Location = new Point(350, 17);
            this.rbl_AdvancedSearch.Name = "rbl_AdvancedSearch";
            this.rbl_AdvancedSearch.Size = new Size(50, 75);
            this.rbl_AdvancedSearch.TabIndex = 50;
            this.rbl_AdvancedSearch.ToolTipButtonKey = 0;
            // 
            // rg_DataAnalysis
            // 
            this.rg_DataAnalysis.BackColor = Color.Transparent;
            this.rg_DataAnalysis.Header = "数据分析";
            this.rg_DataAnalysis.Location = new Point(423, 0);
            this.rg_DataAnalysis.Name = "rg_DataAnalysis";
            this.rg_DataAnalysis.Size = new Size(150, 81);
            this.rg_DataAnalysis.TabIndex = 52;
            // 
            // rmbl_TwoDimensionalAnalysis
            // 
            this.rmbl_TwoDimensionalAnalysis.BackColor = Color.Transparent;
            this.rmbl_TwoDimensionalAnalysis.Image = null;
            this.rmbl_TwoDimensionalAnalysis.IsChecked = false;
            this.rmbl_TwoDimensionalAnalysis.LineText = "二维分析";
            this.rmbl_TwoDimensionalAnalysis.LineTextColor = Color.Black;
            this.rmbl_TwoDimensionalAnalysis.Location = new Point(745, 0);
            this.rmbl_TwoDimensionalAnalysis.Name = "rmbl_TwoDimensionalAnalysis";
            this.rmbl_TwoDimensionalAnalysis.Size = new Size(50, 75);
            this.rmbl_TwoDimensionalAnalysis.TabIndex = 53;
            this.rmbl_TwoDimensionalAnalysis.ToolTipButtonKey = 0;
            this.rmbl_TwoDimensionalAnalysis.ToolTipMenuKey = 0;
            // 
            // rbl_FastAddCampaign
            // 
            this.rbl_FastAddCampaign.BackColor = Color.Transparent;
            this.rbl_FastAddCampaign.Image = null;
            this.rbl_FastAddCampaign.IsChecked = false;
            this.rbl_FastAddCampaign.LineText = "快速新建计划";
            this.rbl_FastAddCampaign.LineTextColor = Color.Black;
            this.rbl_FastAddCampaign.Location = new Point(703, 21);
            this.rbl_FastAddCampaign.Name = "rbl_FastAddCampaign";
            this.rbl_FastAddCampaign.Size = new Size(50, 75);
            this.rbl_FastAddCampaign.TabIndex = 54;
            this.rbl_FastAddCampaign.ToolTipButtonKey = 0;
            // 
            // rsbl_DuplicateKeywords
            // 
            this.rsbl_DuplicateKeywords.BackColor = Color.Transparent;
            this.rsbl_DuplicateKeywords.Image = null;
            this.rsbl_DuplicateKeywords.IsChecked = false;
            this.rsbl_DuplicateKeywords.LineText = "重复关键词";
            this.rsbl_DuplicateKeywords.LineTextColor = Color.Black;
            this.rsbl_DuplicateKeywords.Location = new Point(423, 17);
            this.rsbl_DuplicateKeywords.Name = "rsbl_DuplicateKeywords";
            this.rsbl_DuplicateKeywords.Size = new Size(60, 61);
            this.rsbl_DuplicateKeywords.TabIndex = 55;
            this.rsbl_DuplicateKeywords.ToolTipButtonKey = 0;
            this.rsbl_DuplicateKeywords.ToolTipMenuKey = 0;
            // 
            // rbl_SearchTermReport
            // 
            this.rbl_SearchTermReport.BackColor = Color.Transparent;
            this.rbl_SearchTermReport.Image = null;
            this.rbl_SearchTermReport.IsChecked = false;
            this.rbl_SearchTermReport.LineText = "搜索词报告";
            this.rbl_SearchTermReport.LineTextColor = Color.Black;
            this.rbl_SearchTermReport.Location = new Point(659, 21);
            this.rbl_SearchTermReport.Name = "rbl_SearchTermReport";
            this.rbl_SearchTermReport.Size = new Size(50, 75);
            this.rbl_SearchTermReport.TabIndex = 56;
            this.rbl_SearchTermReport.ToolTipButtonKey = 0;
            // 
            // rg_Optize
            // 
            this.rg_Optize.BackColor = Color.Transparent;
            this.rg_Optize.Header = "账户优化";
            this.rg_Optize.Location = new Point(990, 8);
            this.rg_Optize.Name = "rg_Optize";
            this.rg_Optize.Size = new Size(119, 93);
            this.rg_Optize.TabIndex = 57;
            // 
            // rbs_package1
            // 
            this.rbs_package1.BackColor = Color.Transparent;
            this.rbs_package1.Image = null;
            this.rbs_package1.IsChecked = false;
            this.rbs_package1.LineText = "包1";
            this.rbs_package1.LineTextColor = Color.Black;
            this.rbs_package1.Location = new Point(986, 14);
            this.rbs_package1.Name = "rbs_package1";
            this.rbs_package1.Size = new Size(115, 20);
            this.rbs_package1.TabIndex = 58;
            this.rbs_package1.ToolTipButtonKey = 0;
            // 
            // rbs_package2
            // 
            this.rbs_package2.BackColor = Color.Transparent;
            this.rbs_package2.Image = null;
            this.rbs_package2.IsChecked = false;
            this.rbs_package2.LineText = "包2";
            this.rbs_package2.LineTextColor = Color.Black;
            this.rbs_package2.Location = new Point(988, 40);
            this.rbs_package2.Name = "rbs_package2";
            this.rbs_package2.Size = new Size(115, 20);
            this.rbs_package2.TabIndex = 59;
            this.rbs_package2.ToolTipButtonKey = 0;
            // 
            // rmbs_MorePackage
            // 
            this.rmbs_MorePackage.BackColor = Color.Transparent;
            this.rmbs_MorePackage.Image = null;
            this.rmbs_MorePackage.IsChecked = false;
            this.rmbs_MorePackage.LineText = "更多优化包";
            this.rmbs_MorePackage.LineTextColor = Color.Black;
            this.rmbs_MorePackage.Location = new Point(992, 64);
            this.rmbs_MorePackage.Name = "rmbs_MorePackage";
            this.rmbs_MorePackage.Size = new Size(115, 20);
            this.rmbs_MorePackage.TabIndex = 60;
            this.rmbs_MorePackage.ToolTipButtonKey = 0;
            this.rmbs_MorePackage.ToolTipMenuKey = 0;
            // 
            // rsbl_KR
            // 
            this.rsbl_KR.BackColor = Color.Transparent;
            this.rsbl_KR.Image = null;
            this.rsbl_KR.IsChecked = false;
            this.rsbl_KR.LineText = "关键词工具";
            this.rsbl_KR.LineTextColor = Color.Black;
            this.rsbl_KR.Location = new Point(534, 14);
            this.rsbl_KR.Name = "rsbl_KR";
            this.rsbl_KR.Size = new Size(50, 75);
            this.rsbl_KR.TabIndex = 61;
            this.rsbl_KR.ToolTipButtonKey = 0;
            this.rsbl_KR.ToolTipMenuKey = 0;
            // 
            // rmbs_Feedbacks
            // 
            this.rmbs_Feedbacks.BackColor = Color.Transparent;
            this.rmbs_Feedbacks.Image = null;
            this.rmbs_Feedbacks.IsChecked = false;
            this.rmbs_Feedbacks.LineText = "建议与反馈";
            this.rmbs_Feedbacks.LineTextColor = Color.Black;
            this.rmbs_Feedbacks.Location = new Point(1107, 66);
            this.rmbs_Feedbacks.Name = "rmbs_Feedbacks";
            this.rmbs_Feedbacks.Size = new Size(115, 20);
            this.rmbs_Feedbacks.TabIndex = 62;
            this.rmbs_Feedbacks.ToolTipButtonKey = 0;
            this.rmbs_Feedbacks.ToolTipMenuKey = 0;
            // 
            // PhoenixEditorRibbonBar
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.rmbs_Feedbacks);
            this.Controls.Add(this.rsbl_KR);
            this.Controls.Add(this.rmbs_MorePackage);
            this.Controls.Add(this.rbs_package2);
            this.Controls.Add(this.rbs_package1);
            this.Controls.Add(this.rg_Optize);
            this.Controls.Add(this.rbl_SearchTermReport);
            this.Controls.Add(this.rsbl_DuplicateKeywords);
            this.Controls.Add(this.rbl_FastAddCampaign);
            this.Controls.Add(this.rmbl_TwoDimensionalAnalysis);
            this.Controls.Add(this.rbl_AdvancedSearch);
            this.Controls.Add(this.rsbs_Settings);
            this.Controls.Add(this.rmbs_Help);
            this.Controls.Add(this.rmbl_Plugin);
            this.Controls.Add(this.rg_Others);
            this.Controls.Add(this.rbs_EstimateTool);
            this.Controls.Add(this.rbs_MonitorFolder);
            this.Controls.Add(this.rbs_Lexicon);
            this.Controls.Add(this.rg_Tools);
            this.Controls.Add(this.rg_Operate);
            this.Controls.Add(this.rbl_UpdateUpdates);
            this.Controls.Add(this.rsbl_DownLoadAccount);
            this.Controls.Add(this.rg_UploadDownload);
            this.Controls.Add(this.rmbs_Export);
            this.Controls.Add(this.rmbs_Import);
            this.Controls.Add(this.rbl_Open);
            this.Controls.Add(this.rg_Account);
            this.Controls.Add(this.rg_DataAnalysis);
            this.Name = "PhoenixEditorRibbonBar";
            this.Size = new Size(1280, 102);
            this.Load += new EventHandler(this.PhoenixEditorControl_Load);
            this.ResumeLayout(false);
        }

        private RibbonSplitButtonSmall rsbs_Settings;
        private RibbonMenuButtonSmall rmbs_Help;
        private RibbonMenuButtonLarge rmbl_Plugin;
        private RibbonGroup rg_Others;
        private RibbonButtonSmall rbs_EstimateTool;
        private RibbonButtonSmall rbs_MonitorFolder;
        private RibbonButtonSmall rbs_Lexicon;
        private RibbonGroup rg_Tools;
        private RibbonGroup rg_Operate;
        private RibbonButtonLarge rbl_UpdateUpdates;
        private RibbonSplitButtonLarge rsbl_DownLoadAccount;
        private RibbonGroup rg_UploadDownload;
        private RibbonMenuButtonSmall rmbs_Export;
        private RibbonMenuButtonSmall rmbs_Import;
        private RibbonButtonLarge rbl_Open;
        private RibbonGroup rg_Account;
        private RibbonButtonLarge rbl_AdvancedSearch;
        private RibbonGroup rg_DataAnalysis;
        private RibbonMenuButtonLarge rmbl_TwoDimensionalAnalysis;
        private RibbonButtonLarge rbl_FastAddCampaign;
        private RibbonSplitButtonLarge rsbl_DuplicateKeywords;
        private RibbonButtonLarge rbl_SearchTermReport;
        private RibbonGroup rg_Optize;
        private RibbonButtonSmall rbs_package1;
        private RibbonButtonSmall rbs_package2;
        private RibbonMenuButtonSmall rmbs_MorePackage;
        private RibbonSplitButtonLarge rsbl_KR;
        private RibbonMenuButtonSmall rmbs_Feedbacks;

        private ToolStripMenuItem mi_ImportAccountBackups = new ToolStripMenuItem() { Name = "mi_ImportAccountBackups", AccessibleName = "mi_ImportAccountBackups" };
        private ToolStripMenuItem mi_ExportAccountInfo = new ToolStripMenuItem() { Name = "mi_ExportAccountInfo", AccessibleName = "mi_ExportAccountInfo" };
        private ToolStripMenuItem mi_ExportStatisticsReport = new ToolStripMenuItem() { Name = "mi_ExportStatisticsReport", AccessibleName = "mi_ExportStatisticsReport" };
        private ToolStripMenuItem mi_ExportAccountSummary = new ToolStripMenuItem() { Name = "mi_ExportAccountSummary", AccessibleName = "mi_ExportAccountSummary" };
        private ToolStripMenuItem mi_ExportMonitorFolder = new ToolStripMenuItem() { Name = "mi_ExportMonitorFolder", AccessibleName = "mi_ExportMonitorFolder" };
        private ToolStripMenuItem mi_ExportAccountBackups = new ToolStripMenuItem() { Name = "mi_ExportAccountBackups", AccessibleName = "mi_ExportAccountBackups" };
        private ToolStripMenuItem mi_DownLoadAccountInfo = new ToolStripMenuItem() { Name = "mi_DownLoadAccountInfo", AccessibleName = "mi_DownLoadAccountInfo" };
        private ToolStripMenuItem mi_DownLoadLatestUpdate = new ToolStripMenuItem() { Name = "mi_DownLoadLatestUpdate", AccessibleName = "mi_DownLoadLatestUpdate" };
        private ToolStripMenuItem mi_UpdateStatusAndQualityScore = new ToolStripMenuItem() { Name = "mi_UpdateStatusAndQualityScore", AccessibleName = "mi_UpdateStatusAndQualityScore" };
        private ToolStripMenuItem mi_DuplicateKeywords = new ToolStripMenuItem() { Name = "mi_DeplicateKeywords", AccessibleName = "mi_DeplicateKeywords" };
        private ToolStripMenuItem mi_DuplicateKeywordsSettings = new ToolStripMenuItem() { Name = "mi_DeplicateKeywordsSettings", AccessibleName = "mi_DeplicateKeywordsSettings" };
        private ToolStripMenuItem mi_package3 = new ToolStripMenuItem() { Name = "mi_package3", AccessibleName = "mi_package3" };
        private ToolStripMenuItem mi_package4 = new ToolStripMenuItem() { Name = "mi_package4", AccessibleName = "mi_package4" };
        private ToolStripMenuItem mi_package5 = new ToolStripMenuItem() { Name = "mi_package5", AccessibleName = "mi_package5" };
        private ToolStripMenuItem mi_ExposureAnalysis = new ToolStripMenuItem() { Name = "mi_ExposureAnalysis", AccessibleName = "mi_ExposureAnalysis" };
        private ToolStripMenuItem mi_ConversionAnalysis = new ToolStripMenuItem() { Name = "mi_ConversionAnalysis", AccessibleName = "mi_ConversionAnalysis" };
        private ToolStripMenuItem mi_GeneralAnalysis = new ToolStripMenuItem() { Name = "mi_GeneralAnalysis", AccessibleName = "mi_GeneralAnalysis" };
        private ToolStripMenuItem mi_KR = new ToolStripMenuItem() { Name = "mi_KR", AccessibleName = "mi_KR" };
        private ToolStripMenuItem mi_KeywordsAssemble = new ToolStripMenuItem() { Name = "mi_KeywordsAssemble", AccessibleName = "mi_KeywordsAssemble" };
        private ToolStripMenuItem mi_PluginManager = new ToolStripMenuItem() { Name = "mi_PluginManager", AccessibleName = "mi_PluginManager" };
        private ToolStripMenuItem mi_KeywordGrouper = new ToolStripMenuItem() { Name = "mi_KeywordGrouper", AccessibleName = "mi_KeywordGrouper" };
        private ToolStripMenuItem mi_CommonSettings = new ToolStripMenuItem() { Name = "mi_CommonSettings", AccessibleName = "mi_CommonSettings" };
        private ToolStripMenuItem mi_Language = new ToolStripMenuItem() { Name = "mi_Language", AccessibleName = "mi_Language" };
        private ToolStripMenuItem mi_LocalReport = new ToolStripMenuItem() { Name = "mi_LocalReport", AccessibleName = "mi_LocalReport" };
        private ToolStripMenuItem mi_OfficialHomePage = new ToolStripMenuItem() { Name = "mi_OfficialHomePage", AccessibleName = "mi_OfficialHomePage" };
        private ToolStripMenuItem mi_SupportCenter = new ToolStripMenuItem() { Name = "mi_SupportCenter", AccessibleName = "mi_SupportCenter" };
        private ToolStripMenuItem mi_UserGuide = new ToolStripMenuItem() { Name = "mi_UserGuide", AccessibleName = "mi_UserGuide" };
        private ToolStripMenuItem mi_NewFunction = new ToolStripMenuItem() { Name = "mi_NewFunction", AccessibleName = "mi_NewFunction" };
        private ToolStripMenuItem mi_CheckUpdates = new ToolStripMenuItem() { Name = "mi_CheckUpdates", AccessibleName = "mi_CheckUpdates" };
        private ToolStripMenuItem mi_LicenseAgreement = new ToolStripMenuItem() { Name = "mi_LicenseAgreement", AccessibleName = "mi_LicenseAgreement" };
        private ToolStripMenuItem mi_AboutGarveRel = new ToolStripMenuItem() { Name = "mi_AboutGarveRel", AccessibleName = "mi_AboutGarveRel" };
        private ToolStripMenuItem mi_QuestionSuggesstion = new ToolStripMenuItem() { Name = "mi_QuestionSuggesstion", AccessibleName = "mi_QuestionSuggesstion" };
        private ToolStripMenuItem mi_Feedback = new ToolStripMenuItem() { Name = "mi_Feedback", AccessibleName = "mi_Feedback" };

        #endregion Designer
    }
}

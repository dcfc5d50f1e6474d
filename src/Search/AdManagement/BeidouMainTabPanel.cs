/*
 * A WinForms panel hosts a tab control with an account-management tab and an exclude-settings tab,
 * the second created on first use. Menu commands for switching platform, opening exclude settings,
 * copying and pasting are either handled here or passed on to the inner panel behind the selected
 * tab. When the user moves to the exclude tab, the current parent object is remembered and shared
 * with the exclude panel. On returning to the account tab, that parent is restored to the manager
 * panel. The constructor builds the tab control and manager panel; LoadUI must then run to bind
 * commands, load the manager panel, copy its editor state into the base fields and build the
 * top-right tool strip.
 */
using System.ComponentModel.Design;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Beidou.Design;
using GarveRel.Beidou.Manager;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.AdManagement.Controls;
using GarveRel.Search.AdManagement.EditorPanel;
using GarveRel.Shared;
using GarveRel.Shared.MenuManage;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Search.Presentation.EditorControl;
using System;
using System.Collections.Generic;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// Wraps two material panels in a BeidouTabControl and acts for whichever one is selected.
    /// </summary>
    public class BeidouMainTabPanel : MainEditorPanel
    {
        #region 测量常量
        /// <summary>
        /// Height given to the top-right tool strip in InitNewsControl, before AdjustToolStripSize
        /// sets it again.
        /// </summary>
        private const int NEWS_HEIGHT = 28;
        /// <summary>
        /// AdjustToolStripSize sizes the tool strip to this minus 5, so 30 pixels, and places it 5
        /// pixels from the top.
        /// </summary>
        private const int TOP_TAB_HEIGHT = 35;//顶部TabControl的高度
        #endregion 测量常量

        #region 控件

        /// <summary>
        /// Registered with the command service under SWITCH_PLATFORM, so its enabled state follows
        /// the SWITCH_PLATFORM branch of UpdateCommand.
        /// </summary>
        private ToolStripButton _switchButton = new ToolStripButton();
        private SageToolStrip _topRightToolStrip = new SageToolStrip();
        /// <summary>
        /// Tab管理框架Panel
        /// </summary>
        private BeidouMaterialPanelBase managerPanel;
        /// <summary>
        /// Stays null until Begin_ExcludeSetting first runs, so UnRegisterEvent and UpdateCommand
        /// check it before use.
        /// </summary>
        private BeidouMaterialPanelBase excludePanel;
        private EditorTab _tabAccountManagement;
        /// <summary>
        /// Not added to the tab control in InitTabControl; Begin_ExcludeSetting adds it when first
        /// needed.
        /// </summary>
        PhoenixRemovableTab _tabExcludeSettings;
        private ToolStripControlHost _newsHost = null;
        #endregion 控件

        #region

        /// <summary>
        /// Holds the quick editor's parent while the exclude tab is shown. OnTabSelected restores
        /// it to the manager panel and clears it on return to the account tab.
        /// </summary>
        private SEMObjectBase managePanelParent = null;

        #endregion
        #region// 消息处理部分

        public BeidouMainTabPanel()
        {
            // InitializeComponent must come first, because InitTabControl adds tabs to the
            // beidouTabControl it creates.
            InitializeComponent();
            InitTabControl();
        }
        public BeidouMainTabPanel(GarveRel.Shared.MenuManage.MenuCommandService cService, CommandHandlerMap cHandlerMap)
            : base(cService, cHandlerMap)
        {
            InitializeComponent();
            InitTabControl();
        }

        private void InitTabControl()
        {
            managerPanel = new BeidouEditorPanel2(this.commandService, this.commandHandlers);
            this.managerPanel.Dock = DockStyle.Fill;
            _tabAccountManagement = new EditorTab(SR.TabPage_AccountManagement) { Name = "Tab_AccountManagement", AccessibleName = "Tab_AccountManagement" };
            _tabAccountManagement.SetColors("#5c81d8", "#5c81d8", string.Empty, "#5c81d8", "#CDD9E6", "#CDD9E6", "#63799C", "#5c81d8");
            _tabAccountManagement.IsSelectedStyle = true;
            // Both tabs share one Selected handler, which branches on the tab control's
            // SelectedTab.
            _tabAccountManagement.Selected += new EventHandler(OnTabSelected);
            _tabExcludeSettings = new PhoenixRemovableTab("排除设置") { Name = "Tab_ExcludeSettings", AccessibleName = "Tab_ExcludeSettings" };
            _tabExcludeSettings.SetColors("#5c81d8", "#5c81d8", string.Empty, "#5c81d8", "#CDD9E6", "#CDD9E6", "#63799C", "#5c81d8");
            _tabExcludeSettings.Selected += new EventHandler(OnTabSelected);
            InitTabEventHandler();
            // Only the account tab is added here. managePanelParent is still null, so
            // OnTabSelected for this tab only reverts the perf mode.
            this.beidouTabControl.Add(_tabAccountManagement, managerPanel);
            _tabAccountManagement.Update();
            _tabAccountManagement.PerformSelect();
            _tabAccountManagement.Update();
        }

        protected override void InitEventHandler()
        {
            base.InitEventHandler();
        }

        private void InitTabEventHandler()
        {
        }

        private void ClearTabEventHandler()
        {

        }

        /// <summary>
        /// Falls back to the manager panel's page when neither known tab is selected. The exclude
        /// tab is only ever added after excludePanel is created.
        /// </summary>
        private GarveRel.Search.AdManagement.Controls.SEMObjectTabPageBase CurrentPage
        {
            get
            {
                if (this.beidouTabControl.SelectedTab == _tabAccountManagement)
                {
                    return managerPanel.EditorPanel.CurrentPage;
                }
                else if (this.beidouTabControl.SelectedTab == _tabExcludeSettings)
                {
                    return excludePanel.EditorPanel.CurrentPage;
                }
                return managerPanel.EditorPanel.CurrentPage;
            }
        }

        #endregion 消息处理

        #region 属性

        private BeidouTabControl beidouTabControl;
        #endregion // 属性

        #region 菜单功能
        /// <summary>
        /// Called once from LoadUI. Switch-platform and exclude-setting use an always-true second
        /// delegate, while copy and paste have their own End handlers.
        /// </summary>
        protected void BindMenuComMand()
        {
            CommandHandlerInfo[] handlers = new CommandHandlerInfo[] {
				new CommandHandlerInfo(SEMObjectDesignUtils.SWITCH_PLATFORM, Begin_SwitchPlatform, a=>true),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_EXCLUDE_SETTINGS_COMMAND, Begin_ExcludeSetting, a=>true),
				new CommandHandlerInfo(StandardCommands.Copy, Begin_Copy, End_Copy),
				new CommandHandlerInfo(StandardCommands.Paste, Begin_PasteSEMObject, End_PasteSEMObject)
			};
            commandHandlers.AddHandlers(handlers);

            CommandNameInfo[] commands = new CommandNameInfo[] {
				new CommandNameInfo(SEMObjectDesignUtils.SWITCH_PLATFORM, "Switch Platform"),
				new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_EXCLUDE_SETTINGS_COMMAND, "Exclude Setting"),
				new CommandNameInfo(StandardCommands.Copy, "Copy"),
				new CommandNameInfo(StandardCommands.Paste, "Paste")
			};
            commandHandlers.AddCommandNames(commands);

            // Ties the tool-strip button to the same command, so clicking it reaches
            // Begin_SwitchPlatform.
            commandService.AddUICommand(_switchButton, SEMObjectDesignUtils.SWITCH_PLATFORM);
        }

        private void AdjustToolStripSize()
        {
            _topRightToolStrip.Size = new Size(500, TOP_TAB_HEIGHT - 5);
            _topRightToolStrip.Dock = DockStyle.None;
            _topRightToolStrip.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            _topRightToolStrip.AutoSize = true;
            // Right-aligns the strip with a 1-pixel gap. For example, a panel 862 wide and a strip
            // 500 wide give x = 862 - 500 - 1 = 361.
            _topRightToolStrip.Location = new Point(this.Width - _topRightToolStrip.Width - 1, 5);
        }
        private void InitNewsControl()
        {
            _topRightToolStrip.Name = "TopRightToolStrip";
            this._topRightToolStrip.Height = NEWS_HEIGHT;
            _topRightToolStrip.ItemPadding = 4;
            _topRightToolStrip.StyleName = "BeidouNewsToolStrip";
            this.newsControl = new NewsControl(24, 200);
            this.newsControl.PrimaryBackColor = Color.Transparent;
            this.newsControl.MouseEnterColor = Color.Transparent;
            this.newsControl.HasBorder = false;
            this.newsControl.MinorPanelBackColor = Color.FromArgb(180, Color.White);
            this._newsHost = new ToolStripControlHost(this.newsControl);
            this._newsHost.AutoSize = true;

            _switchButton.Text = SR.Switch_FC_Platform;
            _switchButton.Name = "switchButton";
            _switchButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.LiantongIcon];
            _switchButton.AutoSize = true;
            _switchButton.Margin = new Padding(0);
            _topRightToolStrip.Padding = new Padding(0, 0, 0, 1);
            _topRightToolStrip.Margin = new Padding(0);
            // Items appear left to right as a separator, the news control, a wider separator and
            // the switch button.
            this._topRightToolStrip.Items.Add(CreateTopRightToolStripSeparator(new Padding(1, 0, 1, 0)));
            this._topRightToolStrip.Items.Add(_newsHost);
            this._topRightToolStrip.Items.Add(CreateTopRightToolStripSeparator(new Padding(3, 0, 3, 0)));
            this._topRightToolStrip.Items.Add(_switchButton);
            this.Controls.Add(_topRightToolStrip);
            // Child index 0 puts the strip at the front of the z-order, so it is drawn over the
            // fill-docked tab control.
            this.Controls.SetChildIndex(_topRightToolStrip, 0);
        }
        private EditorToolStripSeparator CreateTopRightToolStripSeparator(Padding margin)
        {
            return new EditorToolStripSeparator { DashStyle = DashStyle.Dot, Margin = margin, CustomSeparatorPadding = true, CustomPadding = new Padding(0, 0, 0, 0) };
        }
        public void OnAfterShowChangeLog()
        {
        }
        #endregion//菜单功能
        #region 方法
        /// <summary>
        /// Commands are bound first. The manager panel's LoadUI then runs before
        /// InitAccountManagerPanel reads its editor panel and source object. The tool strip is
        /// built inside Suspend/ResumeLayout, and ResumeLayout(false) does not force an immediate
        /// layout pass.
        /// </summary>
        public override void LoadUI()
        {
            BindMenuComMand();
            managerPanel.LoadUI();
            InitAccountManagerPanel();
            this.SuspendLayout();
            InitNewsControl();
            AdjustToolStripSize();
            this.ResumeLayout(false);
        }
        protected override void UnRegisterEvent()
        {
            // The manager panel always exists, but the exclude panel may never have been opened.
            managerPanel.UnLoadEvent();
            if (excludePanel != null)
            {
                excludePanel.UnLoadEvent();
            }
            ClearTabEventHandler();
        }
        /// <summary>
        /// Makes the base editor fields point at the manager panel's objects. It also hands the
        /// manager panel this panel's callbacks, so requests from inside it go through this panel's
        /// members.
        /// </summary>
        private void InitAccountManagerPanel()
        {
            this.editorPane = this.managerPanel.EditorPanel;
            this.parentCreater = this.managerPanel.ParentCreater;
            this.sourceObject = this.managerPanel.SourceObject;
            this.managerPanel.CurrentAccountChanged = CurrentAccountChanged;
            this.managerPanel.CheckUpdate = CheckUpdate;
            this.managerPanel.OpenAccount = OpenAccount;
            this.managerPanel.ExitApp = ExitApp;
            this.managerPanel.OnlineSupportAction = OnlineSupportAction;
            this.managerPanel.DownloadData = DownloadData;
        }

        public override void InitializeCompleted()
        {
            managerPanel.InitializeCompleted();
        }

        public override void InitUserList()
        {
            managerPanel.InitUserList();
        }
        public override void LoadUserData()
        {
            managerPanel.LoadUserData();
        }

        public override void CleanData()
        {
            managerPanel.CleanData();
        }

        /// <summary>
        /// Global commands are answered first, whatever tab is selected. Any other command is
        /// passed to the selected tab's panel.
        /// </summary>
        public override bool UpdateCommand(System.ComponentModel.Design.MenuCommand command)
        {
            if (command.CommandID == SEMObjectDesignUtils.SWITCH_PLATFORM)
            {//此Command是全局的，与Tab无关
                command.Enabled = !ServerSycnUtils.IsSyncing();
                return true;
            }
            if (command.CommandID == StandardCommands.Paste)
            {
                command.Enabled = this.CanPaste();
                return true;
            }
            if (StandardCommands.Copy == command.CommandID)
            {
                command.Enabled = (this.CurrentPage != null && this.CurrentPage.PageGridView != null && (this.CurrentPage.PageGridView as GarveRel.SEMObjects.Design.SEMObjectGenericGridViewBase).CanCopy());
                return true;

            }
            if (SEMObjectDesignUtils.BEIDOU_EXCLUDE_SETTINGS_COMMAND == command.CommandID)
            {
                // Enabled only when the current account has at least one child that itself has
                // children.
                command.Enabled = SEMObjectManagementManager.Manager.CurrentAccount != null &&
                    SEMObjectManagementManager.Manager.CurrentAccount.Children.Where(cam => cam.Children.Count() > 0).Count() > 0;
                return true;
            }
            if (SEMObjectDesignUtils.EDITORSETTIONG_COMMAND == command.CommandID)
            {
                command.Enabled = true;
                return true;
            }
            if (beidouTabControl.SelectedTab == _tabAccountManagement)
            {
                return managerPanel.UpdateCommand(command);
            }
            else if (beidouTabControl.SelectedTab == _tabExcludeSettings)
            {
                // The exclude tab is selected but has no panel, so the command is reported handled
                // and left unchanged.
                if (excludePanel == null) return true;
                return excludePanel.UpdateCommand(command);
            }
            return true;
        }

        public override bool CanDispose()
        {
            return managerPanel.CanDispose();
        }

        #region<<Command 处理部分>>
        /// <summary>
        /// Passes the command to the SwitchPlatform delegate when one is assigned; otherwise it
        /// just reports success.
        /// </summary>
        private bool Begin_SwitchPlatform(MenuCommand command)
        {
            if (SwitchPlatform != null)
                return SwitchPlatform(command);
            else
                return true;
        }
        /// <summary>
        /// Moving to the exclude tab backs up the perf mode and points the exclude panel at the
        /// quick editor's current parent. Coming back reverts the perf mode and resets the manager
        /// panel's parent only if it changed meanwhile. It then clears the saved parent and
        /// activates the current page.
        /// </summary>
        private void OnTabSelected(object sender, EventArgs e)
        {
            if (this.beidouTabControl.SelectedTab == _tabAccountManagement)
            {
                BeidouSourceObject.Instance.RevertPerfMode();
                if (this.managePanelParent != null)
                {
                    if (!this.managePanelParent.Equals(QuickEditorSourceObject.Instance.CurrentParent))
                    {
                        this.managerPanel.SetCurrentParent(this.managePanelParent);
                    }
                    this.managePanelParent = null;
                    if (this.managerPanel.EditorPanel.CurrentPage != null)
                    {
                        this.managerPanel.EditorPanel.CurrentPage.ActiveControl();
                    }
                }
            }
            else if (this.beidouTabControl.SelectedTab == _tabExcludeSettings)
            {
                this.managePanelParent = QuickEditorSourceObject.Instance.CurrentParent;
                BeidouSourceObject.Instance.BackUpPerfMode();
                if (this.managePanelParent != null)
                {
                    excludePanel.SetCurrentParent(this.managePanelParent);
                    SetExcludeCurrentPage();
                }
            }
        }

        /// <summary>
        /// Maps the manager panel's page to an exclude page: BeidouExecutionUnit goes to
        /// RegionPkgs, BeidouDevice to Device, and anything else to TitleFile. The switch only
        /// happens when the exclude panel is not already on that page.
        /// </summary>
        private void SetExcludeCurrentPage()
        {
            if (this.managerPanel.EditorPanel.CurrentPage == null)
            {
                return;
            }
            SEMObjectDetailType detailType = this.managerPanel.EditorPanel.CurrentPage.PageDetailType;
            SEMObjectType excludePageType = SEMObjectType.TitleFile;
            if (detailType == SEMObjectDetailType.BeidouExecutionUnit)
            {
                excludePageType = SEMObjectType.RegionPkgs;
            }
            else if (detailType == SEMObjectDetailType.BeidouDevice)
            {
                excludePageType = SEMObjectType.Device;
            }
            if (excludePanel.EditorPanel.CurrentPage.PageType != excludePageType)
            {
                excludePanel.EditorPanel.SwitchCurrentPage(excludePageType);
            }
        }


        /// <summary>
        /// Creates the exclude panel once and adds its tab only if it is absent. A tab removed by
        /// CloseTab is therefore added again with the same panel. Selecting the tab runs
        /// OnTabSelected.
        /// </summary>
        private bool Begin_ExcludeSetting(MenuCommand command)
        {
            if (excludePanel == null)
            {
                excludePanel = new BeidouExcludeEditorPanel(commandService, commandHandlers);
            }
            if (!beidouTabControl.ContainsTab(_tabExcludeSettings))
            {
                beidouTabControl.Add(_tabExcludeSettings, excludePanel);
            }
            beidouTabControl.SelectedTab = _tabExcludeSettings;
            return true;
        }

        /// <summary>
        /// Removes the tab only when present, so closing an already closed tab does nothing.
        /// </summary>
        private void CloseTab(EditorTab tab)
        {
            if (beidouTabControl.ContainsTab(tab))
            {
                beidouTabControl.Remove(tab);
            }
        }

        #region 复制

        private bool Begin_Copy(MenuCommand command)
        {
            return this.CopySEMObject(ClipboardType.Normal);
        }

        /// <summary>
        /// Asks the current page's grid to put its selected objects on the clipboard with the given
        /// clipboard type.
        /// </summary>
        private bool CopySEMObject(ClipboardType type)
        {
            (this.CurrentPage.PageGridView as GarveRel.SEMObjects.Design.SEMObjectGenericGridViewBase).SetClipboardObjects(type);
            return true;
        }

        private bool End_Copy(MenuCommand command)
        {
            return true;
        }

        private bool Begin_PasteSEMObject(MenuCommand command)
        {
            // Checks again here, so a paste the current tab would refuse returns false without
            // touching either panel.
            if (!this.CanPaste())
            {
                return false;
            }
            if (beidouTabControl.SelectedTab == _tabAccountManagement)
            {
                ((managerPanel as BeidouEditorPanel2)).PasteSEMObject();
            }
            if (beidouTabControl.SelectedTab == _tabExcludeSettings)
            {
                ((excludePanel as BeidouExcludeEditorPanel)).PasteSEMObject();
            }
            return true;
        }

        private bool End_PasteSEMObject(MenuCommand command)
        {
            return true;
        }

        #endregion 复制

        /// <summary>
        /// The clipboard must first be effective. The account tab then accepts only non-exclude
        /// material and the exclude tab only exclude material. For example, exclude material copied
        /// from the exclude tab cannot be pasted into the account tab. With neither tab selected,
        /// pasting is allowed.
        /// </summary>
        private bool CanPaste()
        {
            bool canPaste = true;
            if (!ClipboardEngine.IsClipboardEffective())
            {
                canPaste = false;
            }
            else if (beidouTabControl.SelectedTab == _tabAccountManagement)
            {
                canPaste = !ClipboardEngine.IsCopiedMaterialExclude();
            }
            else if (beidouTabControl.SelectedTab == _tabExcludeSettings)
            {
                canPaste = ClipboardEngine.IsCopiedMaterialExclude();
            }
            else
            {
                canPaste = true;
            }
            return canPaste;
        }

        #endregion//右键菜单功能
        #endregion//方法


        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; everything else is left to the base
            // Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.beidouTabControl = new GarveRel.Search.AdManagement.BeidouTabControl();
            this.SuspendLayout();
            // 
            // beidouTabControl
            // 
            this.beidouTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.beidouTabControl.Location = new System.Drawing.Point(0, 0);
            this.beidouTabControl.Name = "beidouTabControl";
            this.beidouTabControl.Size = new System.Drawing.Size(862, 567);
            this.beidouTabControl.TabIndex = 0;
            // 
            // BeidouMainTabPanel
            // 
            this.Controls.Add(this.beidouTabControl);
            this.Name = "BeidouMainTabPanel";
            this.Size = new System.Drawing.Size(862, 567);
            this.ResumeLayout(false);

        }
        #endregion
    }
}

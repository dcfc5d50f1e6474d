/*
 * Builds a one-row tool strip that holds an account split button, a navigation link and a
 * quick-search box, and passes the link's scope and monitor clicks out through its own events.
 * Opening the split button's drop-down lists every account of every user in a popup. Picking a
 * different account opens it and raises DownloadAllData, and the add item raises openAccount.
 * SetNavigateLink keeps the button text in step with the current account and sets isFromNoAccount,
 * which lets a culture change put back the localized no-account text. The constructor must run
 * InitializeComponent before InitControls, because the first creates TSSearch and the second fills
 * it. The culture subscription made there is removed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.OptionConfig;
using System.Collections;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.AdManagement.Controls.ToolStrip;
using GarveRel.Search.AdManagement.Filter;
using GarveRel.Search.AdManagement.Performance;
using GarveRel.Search.AdManagement.Controls.Common;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Search.Presentation.EditorControl;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.Search.AdManagement.AccountManagement;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.Search.AdManagement.EditorPanel
{
    public class PhoenixMiddlePanel : UserControl
    {
        /// <summary>
        /// Its text is either the current account's name or the localized no-account text, as set
        /// by SetNavigateLink and CultureChangedHandler.
        /// </summary>
        private ToolStripSplitButton AccountSplitButton;
        private PhoenixNavigateLink navigateLink;
        private ToolStripControlHost navigateLinkHost;
        private ToolStripControlHost quickSearchControlHost;
        private PhoenixQuickSearch quickSearchControl;
        /// <summary>
        /// Set to true only at the end of InitControls, and OnSizeChanged returns early while it is
        /// false.
        /// </summary>
        private bool isInitialized = false;
        /// <summary>
        /// (-1, -1) marks that no link size has been stored yet. OnPaint reapplies the size only
        /// after RefreshNavigateLink or SetNavigateLink has recorded a real one.
        /// </summary>
        private System.Drawing.Size navigateLinkSize = new Size(-1, -1);
        /// <summary>
        /// Starts true and stays true until SetNavigateLink sees a current account. While it is
        /// true, a culture change resets the button to the no-account text.
        /// </summary>
        private bool isFromNoAccount = true; //切换账户时替换的文字信息

        private static Color CUSTOMIZE_FILTER_COLOR = Color.FromArgb(206, 227, 250);

        public event Action<SEMObjectBase> NavigateLinkClicked;
        public event Action<SEMObjectBase> MonitorLinkClicked;
        /// <summary>
        /// Raised with the current account when the button part of the account split button is
        /// clicked.
        /// </summary>
        public event Action<SEMObjectBase> setSEMObjectNode;
        /// <summary>
        /// Invoked when the add-account item of the account popup is chosen. It is skipped when
        /// unset.
        /// </summary>
        public System.Action openAccount;
        /// <summary>
        /// Invoked after a different account has been opened from the popup. It is skipped when
        /// unset.
        /// </summary>
        public System.Action DownloadAllData;

        /// <summary>
        /// 构造函数
        /// </summary>
        public PhoenixMiddlePanel()
        {
            // Stays false until InitControls has built and laid out the tool strip items.
            this.isInitialized = false;

            // Creates TSSearch, which InitControls then fills, so this call must come first.
            InitializeComponent();
            this.InitControls();
            SubscribeCultureChangedEvent();
        }

        #region 语言切换事件跟踪
        void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= CultureChangedHandler;
        }

        void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += CultureChangedHandler;
        }

        /// <summary>
        /// Reapplies the culture to the whole panel and then, if no account has been shown yet,
        /// puts the localized no-account text back on the account button.
        /// </summary>
        void CultureChangedHandler(object sender, Shared.CultureChanger.CultureChangeEvent e)
        {
            Shared.CultureChanger.CultureChanger.Instance.ApplyCultureToForm(this);
            if (isFromNoAccount)
            {
                AccountSplitButton.Text = SR.NavigateNoAccount;
            }
        }
        #endregion

        /// <summary>
        /// Creates the three tool strip items and adds them through LayoutControls, left-aligned
        /// account button and link and right-aligned search box, then styles TSSearch and sets
        /// isInitialized.
        /// </summary>
        private void InitControls()
        {
            SuspendLayout();
            AutoSize = true;

            // navigateLink
            this.navigateLink = new PhoenixNavigateLink();
            this.navigateLinkHost = new ToolStripControlHost(this.navigateLink);
            this.navigateLinkHost.Margin = new Padding(6, 6, 0, 6);
            this.navigateLinkHost.AutoSize = true;
            this.navigateLink.ChangeScopeHandler += this.OnNavigateLinkClicked;
            this.navigateLink.ChangeMonitorHandler += this.OnMonitorLinkClicked;
            this.navigateLinkHost.Overflow = ToolStripItemOverflow.AsNeeded;
            this.navigateLinkHost.Alignment = ToolStripItemAlignment.Left;
            // Starts the link with no object, since no account is open yet.
            this.navigateLink.SetNavigate(null);



            // Layout of the strip is suspended while its items are built and added, then resumed
            // and performed once below.
            this.TSSearch.SuspendLayout();
            this.TSSearch.CanOverflow = true;

            //账户选择框
            this.AccountSplitButton = new ToolStripSplitButton();
            this.AccountSplitButton.Name = "AccountSplitButton";
            this.AccountSplitButton.AccessibleName = "AccountSplitButton";
            this.AccountSplitButton.ButtonClick += new EventHandler(AccountDropDownButton_Click);
            this.AccountSplitButton.Alignment = ToolStripItemAlignment.Left;
            this.AccountSplitButton.Size = new Size(20, 30);
            this.AccountSplitButton.Text = SR.NavigateNoAccount;
            this.AccountSplitButton.ForeColor = System.Drawing.Color.Blue; 
            // The image comes from the shared context-menu image table, keyed by the
            // account-management entry.
            this.AccountSplitButton.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AccountManagement];
            this.AccountSplitButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.AccountSplitButton.ImageScaling = ToolStripItemImageScaling.SizeToFit;
            this.AccountSplitButton.DropDownOpening += new EventHandler(AccountSplitButton_DropDownOpening);
            this.AccountSplitButton.Overflow = ToolStripItemOverflow.AsNeeded;

            // quickSearchControl
            this.quickSearchControl = new PhoenixQuickSearch();
            this.quickSearchControlHost = new ToolStripControlHost(this.quickSearchControl);
            quickSearchControlHost.Alignment = ToolStripItemAlignment.Right;
            quickSearchControlHost.Margin = new Padding(5, 6, 0, 0);
            quickSearchControlHost.Overflow = ToolStripItemOverflow.AsNeeded;

            // Clears the strip and adds the account button, the link host and the search host in
            // that order.
            this.LayoutControls();
            this.TSSearch.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.TSSearch.ResumeLayout(false);
            this.TSSearch.PerformLayout();

            this.TSSearch.Padding = new Padding(5, 0, 0, 0);
            this.TSSearch.StyleName = "NavigateToolStrip";
            NavigationStyle.SetNavigationStyle(this.TSSearch);
            this.isInitialized = true;

            this.isFromNoAccount = true;

            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Each paint puts back the link size last stored by RefreshNavigateLink or
        /// SetNavigateLink, and sets the account button text to blue again.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (navigateLinkSize != new Size(-1, -1))
            {
                this.navigateLink.Size = navigateLinkSize;
            }
           // 修复账户更新样式问题
            this.AccountSplitButton.ForeColor = System.Drawing.Color.Blue; 
        }

        /// <summary>
        /// Builds a new AccountSwitchPanel each time the drop-down opens, so the list shows the
        /// users and accounts as they are at that moment. Each user's Children are added as account
        /// items, one item per child, named by the child's Name.
        /// </summary>
        private void AccountSplitButton_DropDownOpening(object sender, EventArgs e)
        {
            AccountSwitchPanel accountSwitchPanel = new AccountSwitchPanel();
            accountSwitchPanel.AddNewAccount += new Action(accountSwitchPanel_AddNewAccount);
            accountSwitchPanel.SelectAccount += new Action<object>(accountSwitchPanel_SelectAccount);
            List<SEMObjectBase> users = SEMObjectManagementManager.Manager.GetAllUsers().ToList();
            foreach (var user in users)
            {
                IEnumerable<SEMObjectBase> accounts = user.Children;
                foreach (var account in accounts)
                {
                    accountSwitchPanel.AddAccountItem(account.Name, account);
                }
            }
            accountSwitchPanel.UpdateView();
            // Shows the list as a popup under the tool strip's bottom-left corner, aligned to its
            // left edge.
            PopupMenuTool.CreatePopup(
                accountSwitchPanel,
                this.TSSearch,
                PopupLocation.BottomLeft,
                PopupAlignment.LeftEdge,
                Color.FromArgb(255, 126, 174, 213));

        }

        private void accountSwitchPanel_AddNewAccount()
        {
            if (null != this.openAccount)
            {
                this.openAccount();
            }
        }

        /// <summary>
        /// Does nothing when the object is not an SEMAccountBase or is already the current account.
        /// Otherwise it opens the account and then raises DownloadAllData.
        /// </summary>
        private void accountSwitchPanel_SelectAccount(object obj)
        {
            //如果和当前所选账户不同时，才切换账户
            SEMAccountBase account = obj as SEMAccountBase;
            if (null != account && account != SEMObjectManagementManager.Manager.CurrentAccount)
            {
                //账户切换
                AccountManagementUtils.OpenPhoenixAccount(account);
                if (this.DownloadAllData != null)
                    this.DownloadAllData();

            }
        }

        /// <summary>
        /// Switches the quick editor to Editor view and raises setSEMObjectNode with the current
        /// account when there is one. It then points the link at that account, which is null when
        /// none is open.
        /// </summary>
        private void AccountDropDownButton_Click(object sender, EventArgs e)
        {
            QuickEditorSourceObject.Instance.CurrentViewMode = SEMViewMode.Editor;
            if (null != SEMObjectManagementManager.Manager.CurrentAccount)
                this.setSEMObjectNode(SEMObjectManagementManager.Manager.CurrentAccount);
            navigateLink.SetNavigate(SEMObjectManagementManager.Manager.CurrentAccount);
        }

        private void LayoutControls()
        {
            // Clearing first means repeated calls never leave duplicate items on the strip.
            TSSearch.Items.Clear();

            TSSearch.Items.AddRange(
                new ToolStripItem[] {
                    this.AccountSplitButton, 
                    this.navigateLinkHost,
                    this.quickSearchControlHost});
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (!this.isInitialized)
            {
                return;
            }
        }

        private void OnNavigateLinkClicked(SEMObjectBase semObj)
        {
            if (null != NavigateLinkClicked)
            {
                NavigateLinkClicked(semObj);
            }
        }

        private void OnMonitorLinkClicked(SEMObjectBase semObj)
        {
            if (null != MonitorLinkClicked)
            {
                MonitorLinkClicked(semObj);
            }
        }

        /// <summary>
        /// Stores the refreshed link size so that OnPaint can restore it on later paints.
        /// </summary>
        public void RefreshNavigateLink(SEMObjectBase semObj)
        {
            navigateLink.RefreshNavigate(semObj);
            navigateLinkSize = navigateLink.Size;
        }


        public void RefreshQuickSearch()
        {
            this.quickSearchControl.clearSearch();
        }

        /// <summary>
        /// 设置导航栏链接内容
        /// </summary>
        /// <param name="semObj"></param>
        public void SetNavigateLink(SEMObjectBase semObj)
        {
            // Shows the current account's name on the button and clears isFromNoAccount, then
            // refreshes the top-level window if there is one. With no account, it shows the
            // no-account text and sets the flag again. In both cases the link is set to semObj and
            // its size is stored.
            if (null != SEMObjectManagementManager.Manager.CurrentAccount)
            {
                this.AccountSplitButton.Text = SEMObjectManagementManager.Manager.CurrentAccount.Name;
                if (isFromNoAccount)
                {
                    isFromNoAccount = false;
                }
                if (this.TopLevelControl != null)
                {
                    this.TopLevelControl.Refresh();
                }
            }
            else
            {
                this.AccountSplitButton.Text = SR.NavigateNoAccount;
                isFromNoAccount = true;
            }

            navigateLink.SetNavigate(semObj);
            navigateLinkSize = navigateLink.Size;

        }

        public void setEnable(bool enable)
        {
            this.quickSearchControl.Enabled = enable;
        }

        /// <summary>
        /// Reuses the button-click handler with null sender and arguments, which that handler never
        /// reads.
        /// </summary>
        public void setAccount()
        {
            this.AccountDropDownButton_Click(null, null);
        }

        /// <summary>
        /// The culture handler is removed whenever the panel is disposed, so the static
        /// CultureChanger subscription does not outlive it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            if (disposing)
            {
                UnsubscribeCultureChangedEvent();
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
            this.TSSearch = new FilterToolStrip();
            this.SuspendLayout();
            // 
            // TSSearch
            // 
            this.TSSearch.AccessibleDescription = "TSSearch";
            this.TSSearch.AccessibleName = "TSSearch";
            this.TSSearch.Dock = DockStyle.Fill;
            this.TSSearch.Font = new Font("Tahoma", 9F);
            this.TSSearch.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.TSSearch.Location = new Point(0, 0);
            this.TSSearch.Name = "TSSearch";
            this.TSSearch.Padding = new Padding(0);
            this.TSSearch.ShowImageMargin = false;
            this.TSSearch.Size = new Size(647, 35);
            this.TSSearch.StyleName = "FilterToolStrip";
            this.TSSearch.TabIndex = 1;
            this.TSSearch.Text = "SearchPane";
            // 
            // PhoenixMiddlePanel
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.TSSearch);
            this.Margin = new Padding(0);
            this.MinimumSize = new Size(100, 35);
            this.Name = "PhoenixMiddlePanel";
            this.Size = new Size(647, 35);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private FilterToolStrip TSSearch;
    }
}

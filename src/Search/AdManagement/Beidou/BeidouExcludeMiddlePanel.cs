/*
 * Builds a one-row tool strip that holds an account button, a navigation-link control and a
 * quick-search box. The constructor creates the strip in InitializeComponent, then InitControls
 * builds the three items, and LayoutControls adds them in that order. SetNavigateLink and
 * RefreshNavigateLink update the link and store its resulting size in navigateLinkSize, and
 * OnPaint puts that size back on every repaint. The account button shows the manager's current
 * account name, or the no-account text when there is none. Clicks on the link are passed to
 * subscribers of NavigateLinkClicked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.AdManagement.Controls.Common;
using System.Drawing;
using GarveRel.Search.AdManagement.Filter;
using GarveRel.Shared.CultureChanger;


namespace GarveRel.Search.AdManagement.Beidou
{
    public class BeidouExcludeMiddlePanel : BeidouMiddlePanelBase
    {
        private ToolStripButton AccountButton;
        private BeidouNavigateLink navigateLink;
        private ToolStripControlHost navigateLinkHost;
        private ToolStripControlHost quickSearchControlHost;
        private BeidouQuickSearch quickSearchControl;

        private System.ComponentModel.IContainer components;
        private FilterToolStrip TSSearch;

        /// <summary>
        /// The value (-1, -1) means no size has been stored yet, so OnPaint leaves the link's size
        /// alone until SetNavigateLink or RefreshNavigateLink saves a real one.
        /// </summary>
        private Size navigateLinkSize = new Size(-1, -1); 

        //标识是否初始化完成
        private bool isInitialized;

        //标识是否从“直接登录”进入到该界面中的
        private bool isFromNoAccount = true;

        public BeidouExcludeMiddlePanel()
        {
            // InitializeComponent must run before InitControls because InitControls fills
            // TSSearch, which InitializeComponent creates; isInitialized only becomes true at the
            // end of InitControls.
            isInitialized = false;
            this.InitializeComponent();
            InitControls();


        }

        /// <summary>
        /// The handler method must be the same one used in SubscribeCultureChangedEvent so that the
        /// removed delegate matches the one that was added.
        /// </summary>
        private void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= new CultureChangedEventHandler(CultureChangedHandler);
        }

        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(CultureChangedHandler);
        }

        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {


        }

        /// <summary>
        /// Creates the navigation link, account button and quick-search hosts, adds them to
        /// TSSearch, and styles the strip, with layout suspended on both the panel and the strip
        /// until the end.
        /// </summary>
        private void InitControls()
        {
            this.SuspendLayout();
            this.AutoSize = true;
            //初始化树节点导航链接
            //注意一定要在实例化之后，加入panel控件之前设置样式，否则图标会不能居中
            navigateLink = new BeidouNavigateLink();
            navigateLinkHost = new ToolStripControlHost(navigateLink);
            navigateLinkHost.Margin = new Padding(6, 6, 0, 6);
            navigateLinkHost.AutoSize = true;
            // When the link reports a scope change for an SEM object, OnNavigateLinkClicked passes
            // it on to NavigateLinkClicked.
            navigateLink.ChangeScopeHandler += OnNavigateLinkClicked;
            //注意设置控件排列属性
            navigateLinkHost.Overflow = ToolStripItemOverflow.AsNeeded;
            navigateLinkHost.Alignment = ToolStripItemAlignment.Left;
            // The link starts with no navigation target; SetNavigateLink fills it in later.
            navigateLink.SetNavigate(null);

            // The strip's layout is held until LayoutControls has added all the items, and resumes
            // further down.
            this.TSSearch.SuspendLayout();
            TSSearch.CanOverflow = true;

            //初始化账户切换按钮
            AccountButton = new ToolStripButton();
            AccountButton.Name = "AccountSplitButton";
            AccountButton.AccessibleName = "AccountSplitButton";
            AccountButton.Size = new Size(20, 30);
            AccountButton.Text = SR.NavigateNoAccount;
            AccountButton.Click += new System.EventHandler(this.AccountDropDownButton_Click);
            AccountButton.ForeColor = Color.Blue;
            // This starting icon comes from the shared context-menu image dictionary;
            // UpdateAccountButton can replace it later.
            AccountButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Account];

            //初始化搜索条件
            quickSearchControl = new BeidouQuickSearch(true);
            quickSearchControlHost = new ToolStripControlHost(quickSearchControl);
            //调整控件宽度和样式
            quickSearchControlHost.Alignment = ToolStripItemAlignment.Right;
            quickSearchControlHost.Margin = new Padding(5, 6, 0, 0);
            quickSearchControlHost.Overflow = ToolStripItemOverflow.AsNeeded;


            // This call must come after all three items exist, because LayoutControls adds them to
            // the strip by reference.
            LayoutControls();
            this.TSSearch.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;

            this.TSSearch.ResumeLayout(false);
            this.TSSearch.PerformLayout();
            this.TSSearch.Padding = new Padding(5, 0, 0, 0);
            // Set navigate toolstrip and searchcontrol style
            TSSearch.StyleName = "BeidouNavigateToolStrip";
            // The shared navigation style is applied after the strip's StyleName is set.
            NavigationStyle.SetBeidouNavigationStyle(this.TSSearch, false);

            isInitialized = true;
            isFromNoAccount = true;

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private static Color CUSTOMIZE_FILTER_COLOR = System.Drawing.Color.FromArgb(206, 227, 250);

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The stored link size is put back after the base paint whenever one has been
            // recorded.
            if (navigateLinkSize != new Size(-1, -1))
            {
                navigateLink.Size = navigateLinkSize;
            }
            // The button's text color is set back to blue on every paint.
            AccountButton.ForeColor = Color.Blue;
        }

        private void AccountDropDownButton_Click(object sender, EventArgs e)
        {
            // setSEMObjectNode is called only for a real account, but SetNavigateLink runs either
            // way; with no account it shows the no-account text.
            if (SEMObjectManagementManager.Manager.CurrentAccount != null)
            {
                this.setSEMObjectNode(SEMObjectManagementManager.Manager.CurrentAccount);
            }
            this.SetNavigateLink(SEMObjectManagementManager.Manager.CurrentAccount);
        }

        /// <summary>
        /// 布局控件
        /// </summary>
        private void LayoutControls()
        {
            // Clearing first means a repeated call gives the same three items once each, in this
            // order.
            this.TSSearch.Items.Clear();
            this.TSSearch.Items.AddRange(new ToolStripItem[] {
                   AccountButton,
                   navigateLinkHost,
                   quickSearchControlHost
            });
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
        }

        private void OnNavigateLinkClicked(SEMObjectBase semObj)
        {
            // When no one has subscribed, the click is dropped.
            if (NavigateLinkClicked != null)
            {
                NavigateLinkClicked(semObj);
            }
        }

        /// <summary>
        /// 刷新树节点导航链接
        /// </summary>
        public override void RefreshNavigateLink(SEMObjectBase semObj)
        {
            this.navigateLink.RefreshNavigate(semObj);
            // The size is read after the refresh so that the next OnPaint restores the link's new
            // size.
            this.navigateLinkSize = navigateLink.Size; 
        }

        public override void RefreshQuickSearch()
        {
            this.quickSearchControl.clearSearch();
        }

        /// <summary>
        /// 设置树节点导航链接
        /// </summary>
        public override void SetNavigateLink(SEMObjectBase semObj)
        {
            // When there is an account, the button shows its name and the whole form is redrawn.
            // Otherwise the button shows the no-account text and isFromNoAccount goes back to
            // true.
            if (SEMObjectManagementManager.Manager.CurrentAccount != null)
            {
                this.AccountButton.Text = SEMObjectManagementManager.Manager.CurrentAccount.Name;
                if (isFromNoAccount)
                {
                    this.isFromNoAccount = false;
                }
                // TopLevelControl is null while the panel is not yet placed on a form, so the
                // redraw is skipped then.
                if (this.TopLevelControl != null)
                {
                    this.TopLevelControl.Refresh();
                }

            }
            else
            {
                this.AccountButton.Text = SR.NavigateNoAccount;
                this.isFromNoAccount = true;
            }
            // The link is updated in both cases, and its size is stored for OnPaint.
            navigateLink.SetNavigate(semObj);
            this.navigateLinkSize = navigateLink.Size; 
            
        }

        /// <summary>
        /// 使控件可用或不可用
        /// </summary>
        public override void setEnable(bool enable)
        {
            // Only the quick-search box is turned on or off; the account button and link stay
            // usable.
            this.quickSearchControl.Enabled = enable;
        }

        public override void setAccount()
        {
            // The click handler does not use its sender or event arguments, so nulls are passed.
            this.AccountDropDownButton_Click(null, null);

        }


        /// <summary>
        /// 重置搜索控件
        /// </summary>
        public override void ResetQuickSearchText()
        {
            this.quickSearchControl.Reset();
        }

        public override void UpdateAccountButton(SEMObjectBase semObj)
        {
            Image image;
            string toolTip; 
            // The image and tooltip for semObj come from one call and are set on the button
            // together.
            GetAccountButtonImageAndToolTip(semObj, out image, out toolTip); 
            this.AccountButton.Image = image; 
            this.AccountButton.ToolTipText = toolTip; 
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// TSSearch fills the panel. Panel and strip both start at 647x35, and the panel cannot
        /// shrink below 100x35.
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
            // BeidouExcludeMiddlePanel
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.TSSearch);
            this.Margin = new Padding(0);
            this.MinimumSize = new Size(100, 35);
            this.Name = "BeidouExcludeMiddlePanel";
            this.Size = new Size(647, 35);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

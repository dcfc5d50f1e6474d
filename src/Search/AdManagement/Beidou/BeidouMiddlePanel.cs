/*
 * Builds a one-row toolbar from a single FilterToolStrip holding three items: an account split
 * button, a hosted BeidouNavigateLink breadcrumb and a hosted BeidouQuickSearch box, with the
 * search box aligned to the right. The constructor runs the designer setup and then InitControls,
 * which creates the items and hands them to LayoutControls. Account switching flows from the split
 * button's drop-down into an AccountSwitchPanel popup, whose callbacks open the chosen account and
 * raise DownloadAllData. The public overrides let the owner push an object into the breadcrumb,
 * reset the search box and refresh the account button, while navigateLinkSize keeps the
 * breadcrumb's last measured size for OnPaint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.Presentation.EditorControl;
using GarveRel.Search.AdManagement.Filter;
using GarveRel.Search.AdManagement.AccountManagement;
using GarveRel.Search.AdManagement.Controls.Common;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.Search.AdManagement.Beidou
{
    public partial class BeidouMiddlePanel : BeidouMiddlePanelBase
    {
        /// <summary>
        /// Shows the current account's name, or SR.NavigateNoAccount when there is none; its main
        /// part re-selects the current account and its arrow part opens the account switch popup.
        /// </summary>
        private ToolStripSplitButton AccountSplitButton;
        private BeidouNavigateLink navigateLink;
        private ToolStripControlHost navigateLinkHost;
        private static Color CUSTOMIZE_FILTER_COLOR = Color.FromArgb(206, 227, 250);
        /// <summary>
        /// Created by InitializeComponent and docked to fill the panel; every item of this toolbar
        /// lives on this one strip.
        /// </summary>
        private FilterToolStrip TSSearch;

        private ToolStripControlHost quickSearchControlHost;
        private BeidouQuickSearch quickSearchControl;

        /// <summary>
        /// (-1, -1) means no breadcrumb size has been captured yet, so OnPaint only reapplies a
        /// size once RefreshNavigateLink or SetNavigateLink has stored a real one.
        /// </summary>
        private Size navigateLinkSize = new Size(-1, -1);
        private bool isInitialized = false;
        /// <summary>
        /// True while no current account is known; it starts true, SetNavigateLink clears it when
        /// an account exists and sets it again when none does.
        /// </summary>
        private bool isFromNoAccount = true;

        #region Constructor
        public BeidouMiddlePanel()
        {
            isInitialized = false;

            // InitializeComponent must run before InitControls, because InitControls configures
            // TSSearch, which only the designer code creates.
            InitializeComponent();
            InitControls();
        }
        #endregion

        #region Culture change event
        private void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= CultureChangedHandler;
        }

        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += CultureChangedHandler;
        }

        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
        }
        #endregion

        #region Init controls
        /// <summary>
        /// Layout of both the panel and TSSearch is suspended while items are created and added, so
        /// the strip is arranged once at the end instead of after each change.
        /// </summary>
        private void InitControls()
        {
            this.SuspendLayout();
            this.AutoSize = true;

            #region Navigate Link
            this.navigateLink = new BeidouNavigateLink();
            this.navigateLinkHost = new ToolStripControlHost(this.navigateLink);
            this.navigateLinkHost.Margin = new Padding(6, 6, 0, 6);
            this.navigateLinkHost.AutoSize = true;
            // Breadcrumb clicks come back through ChangeScopeHandler and are passed on by
            // OnNavigateLinkClicked as NavigateLinkClicked.
            this.navigateLink.ChangeScopeHandler += OnNavigateLinkClicked;
            this.navigateLinkHost.Overflow = ToolStripItemOverflow.AsNeeded;

            this.navigateLinkHost.Alignment = ToolStripItemAlignment.Left;

            // Passing null hides every breadcrumb label, so the strip starts with an empty
            // breadcrumb.
            this.navigateLink.SetNavigate(null);
            #endregion

            TSSearch.SuspendLayout();

            TSSearch.CanOverflow = true;

            AccountSplitButton = new ToolStripSplitButton();
            AccountSplitButton.Name = "AccountSplitButton";
            AccountSplitButton.AccessibleName = "AccountSplitButton";
            // ButtonClick fires only for the main part of the split button; the arrow part raises
            // DropDownOpening instead, which opens the account list.
            AccountSplitButton.ButtonClick += new EventHandler(AccountDropDownButton_Click);
            AccountSplitButton.Alignment = ToolStripItemAlignment.Left;
            AccountSplitButton.Size = new Size(20, 30);
            AccountSplitButton.Text = SR.NavigateNoAccount;
            AccountSplitButton.ForeColor = Color.Blue;
            AccountSplitButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AccountDropDown];
            AccountSplitButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            AccountSplitButton.ImageScaling = ToolStripItemImageScaling.SizeToFit;
            AccountSplitButton.DropDownOpening += new EventHandler(AccountSplitButton_DropDownOpening);
            AccountSplitButton.Overflow = ToolStripItemOverflow.AsNeeded;

            this.quickSearchControl = new BeidouQuickSearch();
            this.quickSearchControlHost = new ToolStripControlHost(this.quickSearchControl);
            // Right alignment puts the quick search box at the far end of the strip, apart from
            // the left-aligned account button and breadcrumb.
            this.quickSearchControlHost.Alignment = ToolStripItemAlignment.Right;
            this.quickSearchControlHost.Margin = new System.Windows.Forms.Padding(2, 3, 0, 0);
            // With CanOverflow turned on above, each of the three items can move into the overflow
            // menu when the strip is too narrow.
            this.quickSearchControlHost.Overflow = ToolStripItemOverflow.AsNeeded;

            LayoutControls();

            TSSearch.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;

            TSSearch.ResumeLayout(false);
            TSSearch.PerformLayout();

            // Padding and style name are set after the designer's values, replacing its Padding of
            // 0 and its "FilterToolStrip" style name.
            TSSearch.Padding = new Padding(5, 0, 0, 0);
            this.TSSearch.StyleName = "BeidouNavigateToolStrip";

            //Set navigation background color
            NavigationStyle.SetBeidouNavigationStyle(this.TSSearch, true);

            isInitialized = true;

            this.isFromNoAccount = true;

            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// On every repaint the breadcrumb is forced back to the size captured after its last
        /// update, and the account button's text colour is set back to blue.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (navigateLinkSize != (new Size(-1, -1)))
            {
                this.navigateLink.Size = navigateLinkSize;
            }

            this.AccountSplitButton.ForeColor = Color.Blue;
        }

        /// <summary>
        /// A new AccountSwitchPanel is built each time the drop-down opens, so the list reflects
        /// the users known at that moment. Every child of every user is added under its Name, then
        /// the panel pops up under TSSearch, left aligned.
        /// </summary>
        private void AccountSplitButton_DropDownOpening(object sender, EventArgs e)
        {
            AccountSwitchPanel switchPanel = new AccountSwitchPanel(true);

            switchPanel.AddNewAccount += accountSwitchPanel_AddNewAccount;
            switchPanel.SelectAccount += accountSwitchPanel_SelectAccount;

            List<SEMObjectBase> users = SEMObjectManagementManager.Manager.GetAllUsers().ToList<SEMObjectBase>();
            foreach (SEMObjectBase user in users)
            {
                IEnumerable<SEMObjectBase> accounts = user.Children;
                foreach (SEMObjectBase acc in accounts)
                {
                    switchPanel.AddAccountItem(acc.Name, acc);
                }
            }

            switchPanel.UpdateView();

            PopupMenuTool.CreatePopup(switchPanel, this.TSSearch, PopupLocation.Bottom, PopupAlignment.Left,
                System.Drawing.Color.FromArgb(255, 126, 174, 213));
        }

        /// <summary>
        /// Forwards the panel's add-account request to openAccount when a handler is attached; with
        /// none attached nothing happens.
        /// </summary>
        private void accountSwitchPanel_AddNewAccount()
        {
            if (openAccount != null)
            {
                openAccount();
            }
        }

        /// <summary>
        /// Anything that is not an SEMAccountBase is ignored, and so is the account that is already
        /// current. Picking another account opens it and then raises DownloadAllData if a handler
        /// is attached.
        /// </summary>
        private void accountSwitchPanel_SelectAccount(object obj)
        {
            SEMAccountBase account = obj as SEMAccountBase;
            if (account != null && account != SEMObjectManagementManager.Manager.CurrentAccount)
            {
                AccountManagementUtils.OpenBeidouAccount(account);
                if (DownloadAllData != null)
                {
                    this.DownloadAllData();
                }
            }
        }

        /// <summary>
        /// Open and select the account
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AccountDropDownButton_Click(object sender, EventArgs e)
        {
            // The current account node is only selected when one exists, but the breadcrumb is
            // updated in both cases, so with no account it is hidden.
            if (SEMObjectManagementManager.Manager.CurrentAccount != null)
            {
                setSEMObjectNode(SEMObjectManagementManager.Manager.CurrentAccount);
            }
            navigateLink.SetNavigate(SEMObjectManagementManager.Manager.CurrentAccount);
        }

        /// <summary>
        /// Clearing first lets this run again without duplicating items; the AddRange order sets
        /// the left-to-right order of the left-aligned items.
        /// </summary>
        private void LayoutControls()
        {
            this.TSSearch.Items.Clear();
            this.TSSearch.Items.AddRange(
                new ToolStripItem[] {
					this.AccountSplitButton,
                    this.navigateLinkHost,
					this.quickSearchControlHost
				});
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
        }

        #region OnNavigateLinkClicked event handler
        private void OnNavigateLinkClicked(SEMObjectBase semObj)
        {
            if (NavigateLinkClicked != null)
            {
                NavigateLinkClicked(semObj);
            }
        }
        #endregion

        #region Refresh navigate
        /// <summary>
        /// Refresh component.
        /// </summary>
        public override void RefreshNavigateLink(SEMObjectBase semObj)
        {
            // RefreshNavigate only rebuilds when semObj has the same ID as the breadcrumb's stored
            // object, but the size is captured either way for OnPaint.
            this.navigateLink.RefreshNavigate(semObj);
            this.navigateLinkSize = this.navigateLink.Size;
        }

        /// <summary>
        /// Refresh component.
        /// </summary>
        public override void RefreshQuickSearch()
        {
            quickSearchControl.clearSearch();
        }

        /// <summary>
        /// Set the navigate link
        /// </summary>
        /// <param name="semObj"></param>
        public override void SetNavigateLink(SEMObjectBase semObj)
        {
            // The button text follows the current account, not semObj, so it can name a different
            // object than the breadcrumb does. When an account exists the whole top-level form is
            // repainted at once.
            if (SEMObjectManagementManager.Manager.CurrentAccount != null)
            {
                this.AccountSplitButton.Text = SEMObjectManagementManager.Manager.CurrentAccount.Name;
                if (this.isFromNoAccount)
                {
                    this.isFromNoAccount = false;
                }
                if (this.TopLevelControl != null)
                {
                    this.TopLevelControl.Refresh();
                }
            }
            else
            {
                this.AccountSplitButton.Text = SR.NavigateNoAccount;
                this.isFromNoAccount = true;
            }

            // The breadcrumb is updated after the button text, and its new size is stored so that
            // OnPaint does not restore an older one.
            this.navigateLink.SetNavigate(semObj);
            this.navigateLinkSize = this.navigateLink.Size;
        }
        #endregion

        #region Set enable or disable
        /// <summary>
        /// Set the enable
        /// </summary>
        /// <param name="enable"></param>
        public override void setEnable(bool enable)
        {
            // Only the quick search box is enabled or disabled; the account button and breadcrumb
            // keep their state.
            quickSearchControl.Enabled = enable;
        }
        #endregion

        /// <summary>
        /// Select the account when clicking
        /// </summary>
        public override void setAccount()
        {
            // Takes the same path as clicking the main part of the account button; the handler
            // ignores its sender and event arguments, so null is passed for both.
            AccountDropDownButton_Click(null, null);
        }

        /// <summary>
        /// Reset the quickSearchControl text
        /// </summary>
        public override void ResetQuickSearchText()
        {
            quickSearchControl.Reset();
        }

        /// <summary>
        /// Update the account button
        /// </summary>
        /// <param name="semObj"></param>
        public override void UpdateAccountButton(SEMObjectBase semObj)
        {
            // The image and tooltip for the given object come from one call and are applied
            // together, so the two always match.
            Image image;
            string toolTip;
            GetAccountButtonImageAndToolTip(semObj, out image, out toolTip);
            this.AccountSplitButton.Image = image;
            this.AccountSplitButton.ToolTipText = toolTip;
        }
    }
}

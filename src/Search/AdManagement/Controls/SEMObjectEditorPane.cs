using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Search.AdManagement.Controls.Beidou;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.Search.AdManagement.Controls
{
    /// <summary>
    /// The editor pane of the main window: a tab control with one page per kind of object under
    /// the current parent of the source object (built by SEMObjectTabPageFactory for the view
    /// mode, or the Beidou exclusion pages), and which page is current. SetParent shows the
    /// children of a new parent; SwitchCurrentPage moves to the page of a type.
    /// </summary>
    public class SEMObjectEditorPane : SageUserControl
    {
        /// <summary>
        /// False until BuildCurrentPages has filled the tab control; ReloadPages clears it so the
        /// pages are rebuilt.
        /// </summary>
        private bool pageInited;
        /// <summary>
        /// Set while the tab pages are cleared and rebuilt so the Selecting events those changes
        /// raise do not call TabPageLeave or change currentPage.
        /// </summary>
        private bool ignoreEvent = true;
        private readonly bool isBeidouExclude;
        private readonly QuickEditorSourceObject sourceObj;
        private SEMObjectTabPageBase currentPage;
        private SEMObjectTabPageBase[] currentPages;
        private ISEMObjectChangeService changeService;

        public SEMObjectEditorPane(QuickEditorSourceObject source)
            : this(source, false)
        {
        }

        /// <summary>
        /// isBeidouExclude: the pane of the Beidou exclusion editor, with its fixed pages.
        /// </summary>
        public SEMObjectEditorPane(QuickEditorSourceObject source, bool isBeidouExclude)
        {
            InitializeComponent();
            this.sourceObj = source;
            this.isBeidouExclude = isBeidouExclude;
            this.HasBorder = false;
            this.tcAds.Dock = DockStyle.Fill;
            this.tcAds.Margin = new Padding(0);
            InitChangeService();
        }

        /// <summary>
        /// 编辑的SEMObject对象源
        /// </summary>
        public QuickEditorSourceObject SourceObj
        {
            get { return sourceObj; }
        }

        /// <summary>
        /// 当前编辑SEMObject类型分页
        /// </summary>
        public SEMObjectTabPageBase CurrentPage
        {
            get { return currentPage; }
        }

        /// <summary>
        /// 当前分页集合
        /// </summary>
        public SEMObjectTabPageBase[] CurrentPages
        {
            get { return currentPages; }
        }

        /// <summary>
        /// The generic page being shown: the current page, or the selected page inside it when it
        /// holds several; null when that is not a generic page.
        /// </summary>
        public SEMObjectGenericTabPage CurrentGenericTabPage
        {
            get { return currentPage == null ? null : currentPage.GetCurrentPage() as SEMObjectGenericTabPage; }
        }

        /// <summary>
        /// 当前分页改变事件
        /// </summary>
        public event Action<SEMObjectType, SEMObjectDetailType> SelectedTabPageChanged;

        private void InitChangeService()
        {
            changeService = SEMObjectServicesContainer.GeneralServiceContainer.GetService(typeof(ISEMObjectChangeService)) as ISEMObjectChangeService;
            if (changeService != null)
            {
                changeService.ComponentsChanged += new ComponentsChangeEventHandler(changeService_ComponentsChanged);
            }
        }

        /// <summary>
        /// The service can raise this from a worker thread; grid work is marshalled back to the UI
        /// thread.
        /// </summary>
        private void changeService_ComponentsChanged(object sender, ComponentsChangeEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(RefreshGridView));
                return;
            }
            RefreshGridView();
        }

        private void RefreshGridView()
        {
            if (!Visible || currentPage == null || currentPage.PageGridView == null)
            {
                return;
            }
            currentPage.PageGridView.GridRefresh();
        }

        private void SEMObjectEditorPane_Load(object sender, EventArgs e)
        {
            ignoreEvent = false;
            tcAds.Selecting += new TabControlCancelEventHandler(tcAds_Selecting);
            tcAds.KeyDown += new KeyEventHandler(tcAds_KeyDown);
        }

        /// <summary>
        /// Insert adds an object of the current generic page (through the parent creator, which
        /// creates a missing parent first).
        /// </summary>
        private void tcAds_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert && CurrentGenericTabPage != null)
            {
                ParentCreator.Instance.InsertSEMObjectMenuItem.PerformClick();
            }
        }

        /// <summary>
        /// Leaving a page tells it so (it is not saved then); the new page becomes current.
        /// </summary>
        private void tcAds_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (!e.Cancel && !ignoreEvent && e.TabPage != null)
            {
                if (currentPage != null)
                {
                    currentPage.TabPageLeave();
                }
                currentPage = e.TabPage as SEMObjectTabPageBase;
                OnSelectedTabPageChanged();
            }
        }

        private void OnSelectedTabPageChanged()
        {
            if (currentPage == null)
            {
                return;
            }
            // The editors' handlers load the page, and only while there is a parent to show.
            if (SelectedTabPageChanged != null)
            {
                SelectedTabPageChanged(currentPage.PageType, currentPage.PageDetailType);
            }
        }

        #region 分页刷新Reload等操作
        /// <summary>
        /// Rebuilds every page (after the view mode changed) and shows the current parent's
        /// objects again.
        /// </summary>
        public void ReloadPages()
        {
            pageInited = false;
            SetParent();
        }

        /// <summary>
        /// Shows the objects under the source object's current parent: builds the pages on first
        /// use, stays on the current page unless it lists objects above the parent, and loads it
        /// (not without a parent).
        /// </summary>
        public void SetParent()
        {
            LoadPages();
            SwitchCurrentPage();
            if (currentPage != null && sourceObj.CurrentParent != null)
            {
                currentPage.ActiveControl();
            }
            SetTabControlStatus();
        }

        /// <summary>
        /// The Beidou form of SetParent: a page holding sub pages (multab) first shows the sub page
        /// of the given type, then that type's page becomes current and is loaded.
        /// </summary>
        public void BeidouSetParent(BeidouMultiSubTabPage multab, SEMObjectType type)
        {
            LoadPages();
            if (multab != null)
            {
                multab.UpdatePageType(type);
            }
            SwitchCurrentPage(type);
            if (currentPage == null)
            {
                SwitchCurrentPage();
            }
            if (currentPage != null && sourceObj.CurrentParent != null)
            {
                currentPage.ActiveControl();
            }
            SetTabControlStatus();
        }

        private void LoadPages()
        {
            using (new WaitCursor())
            {
                tcAds.Enabled = true;
                if (!pageInited)
                {
                    bool oldIgnore = ignoreEvent;
                    ignoreEvent = true;
                    // Cleared before Clear so the removed page is not kept as current and gets no
                    // TabPageLeave call.
                    currentPage = null;
                    // No page selected first: Mono's tab control reads its selected page while the
                    // focused page is removed, past the pages left.
                    tcAds.SelectedIndex = -1;
                    tcAds.TabPages.Clear();
                    BuildCurrentPages();
                    ignoreEvent = oldIgnore;
                    pageInited = true;
                }
                tcAds.Visible = true;
            }
        }

        /// <summary>
        /// 根据源对象构建分页集合
        /// </summary>
        private void BuildCurrentPages()
        {
            currentPages = isBeidouExclude
                ? SEMObjectTabPageFactory.GetBeidouExcludeTabPages(sourceObj)
                : SEMObjectTabPageFactory.GetTabPages(sourceObj);
            tcAds.TabPages.AddRange(currentPages);
        }

        private SEMObjectType? shownParentType;

        /// <summary>
        /// Stays on the current page while the parent is of the type shown before (another ad
        /// group keeps the creative page) and the page lists objects under it; else it moves to
        /// the page of the parent's children (campaigns of an account, ad groups of a campaign,
        /// keywords of an ad group, monitors of a folder), else to the nearest page below it.
        /// </summary>
        private void SwitchCurrentPage()
        {
            SEMObjectType parentType = sourceObj.CurrentParentType;
            bool sameLevel = shownParentType == parentType;
            shownParentType = parentType;
            if ((currentPage == null || currentPage.PageType <= parentType || !sameLevel) && currentPages != null)
            {
                SEMObjectType type;
                if (!childTypes.TryGetValue(parentType, out type) || !currentPages.Any(page => page.PageType == type))
                {
                    type = currentPages.Select(page => page.PageType).Where(pageType => pageType > parentType).DefaultIfEmpty(parentType).Min();
                }
                SwitchCurrentPage(type);
            }
            if (currentPage == null && currentPages != null && currentPages.Length > 0)
            {
                SelectPage(currentPages[0]);
            }
        }

        private static readonly Dictionary<SEMObjectType, SEMObjectType> childTypes = new Dictionary<SEMObjectType, SEMObjectType>
        {
            { SEMObjectType.Account, SEMObjectType.Campaign },
            { SEMObjectType.Campaign, SEMObjectType.AdGroup },
            { SEMObjectType.AdGroup, SEMObjectType.OrderItem },
            { SEMObjectType.Folder, SEMObjectType.Monitor },
        };

        /// <summary>
        /// 根据类型切换分页: the page of that type (or the page holding a sub page of that type)
        /// becomes current and is selected; nothing changes when no page has the type.
        /// </summary>
        public void SwitchCurrentPage(SEMObjectType targetPageType)
        {
            if (currentPages == null)
            {
                LoadPages();
            }
            if (currentPage != null && currentPage.PageType == targetPageType)
            {
                return;
            }
            foreach (SEMObjectTabPageBase page in currentPages)
            {
                if (page.PageType == targetPageType || page.TrySwitchToTabPage(targetPageType))
                {
                    SelectPage(page);
                    return;
                }
            }
        }

        private void SelectPage(SEMObjectTabPageBase page)
        {
            if (tcAds.SelectedTab == page)
            {
                // Selecting the tab already selected raises no Selecting event.
                if (currentPage != page)
                {
                    currentPage = page;
                    OnSelectedTabPageChanged();
                }
                return;
            }
            // Without the Load handler (ignoreEvent still set) Selecting is not handled, so the
            // page is made current here.
            bool handled = !ignoreEvent;
            tcAds.SelectTab(page);
            if (!handled || currentPage != page)
            {
                currentPage = page;
                OnSelectedTabPageChanged();
            }
        }
        #endregion

        #region 屏蔽
        /// <summary>
        /// Pages are usable only while there is a parent whose objects they list.
        /// </summary>
        public void SetTabControlStatus()
        {
            tcAds.Enabled = sourceObj.CurrentParent != null;
        }

        /// <summary>
        /// 更新分页状态: the ad group pages are disabled while the current parent is the account.
        /// </summary>
        public virtual void UpdateTabPageStatus()
        {
            if (currentPages == null || sourceObj.CurrentParentType == SEMObjectType.Unknown)
            {
                return;
            }
            bool bFlag = (sourceObj.CurrentParentType != SEMObjectType.Account);
            foreach (SEMObjectTabPageBase itemTab in currentPages)
            {
                if (itemTab.PageType == SEMObjectType.AdGroup)
                {
                    itemTab.Enabled = bFlag;
                }
            }
            tcAds.Refresh();
        }

        /// <summary>
        /// Empties the current page (no parent selected): its grid and editor show nothing. A page
        /// not loaded yet (no editor) has nothing to empty.
        /// </summary>
        public virtual void ClearCurrentAdPagePage()
        {
            if (currentPage != null && currentPage.PageEditor != null)
            {
                currentPage.DisabledTabPage();
            }
        }

        /// <summary>
        /// Forgets the current page (after it was left), so the next SwitchCurrentPage selects and
        /// loads its page again.
        /// </summary>
        public void CleanCurrentPage()
        {
            if (currentPage != null)
            {
                currentPage.TabPageLeave();
            }
            currentPage = null;
        }
        #endregion

        /// <summary>
        /// Applies the active filter to the current page by loading it again.
        /// </summary>
        public void SetFilter()
        {
            if (currentPage != null)
            {
                currentPage.ActiveControl();
            }
        }

        /// <summary>
        /// Screen point under the middle of the tab of the ads (creatives), where a hint about
        /// them is shown; the pane's top left corner when there is no such tab.
        /// </summary>
        public Point GetAdControlTabLocation()
        {
            if (currentPages != null)
            {
                for (int i = 0; i < currentPages.Length; i++)
                {
                    SEMObjectTabPageBase adPage;
                    if (currentPages[i].PageType == SEMObjectType.Ad || currentPages[i].TryGetTabPage(SEMObjectType.Ad, out adPage))
                    {
                        Rectangle rect = tcAds.GetTabRect(i);
                        return tcAds.PointToScreen(new Point(rect.Left + rect.Width / 2, rect.Bottom));
                    }
                }
            }
            return this.PointToScreen(Point.Empty);
        }

        private System.ComponentModel.IContainer components = null;
        private EditorMaterialSubTabControl tcAds;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (changeService != null)
                {
                    changeService.ComponentsChanged -= new ComponentsChangeEventHandler(changeService_ComponentsChanged);
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tcAds = new EditorMaterialSubTabControl();
            this.SuspendLayout();
            this.tcAds.Name = "tcAds";
            this.tcAds.SelectedIndex = 0;
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tcAds);
            this.Name = "SEMObjectEditorPane";
            this.Load += new EventHandler(this.SEMObjectEditorPane_Load);
            this.ResumeLayout(false);
        }
    }
}

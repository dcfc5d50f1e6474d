/*
 * Hosts a tab control of SEMObject sub-pages for a QuickEditorSourceObject and tracks which page
 * is current. ReloadPages has the factory rebuild the page set, activates each page, then moves
 * selection to the page for the requested type through SwitchCurrentPage. User tab changes pass
 * through tcAds_Selecting, which tells the old page it is leaving, records the new page and raises
 * SelectedTabPageChanged. ComponentsChanged from the change service refreshes the current grid on
 * the UI thread, but only for a BeidouGenericTabPage. The Selecting and KeyDown handlers are
 * attached only when the Load event runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarveRel.Search.Presentation;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.CultureChanger;
using GarveRel.SEMObjectManagement;
using System.Drawing;
using GarveRel.Search.Presentation.Controls;
namespace GarveRel.Search.AdManagement.Controls.Beidou
{
    /// <summary>
    /// Holds an account name together with its numeric ID.
    /// </summary>
    public class AccountSimple
    {
        public String Name { get; set; }
        public Int64 ID { get; set; }
    }
    public class SEMObjectSubEditorPane : SageUserControl
    {

        /// <summary>
        /// Set once the tab pages are built. ReloadPages clears it so that LoadPages rebuilds them;
        /// while it stays true, LoadPages only switches pages.
        /// </summary>
        bool pageInited;
        /// <summary>
        /// Set while LoadPages clears and refills the tabs, so those programmatic selections
        /// neither call TabPageLeave nor raise SelectedTabPageChanged.
        /// </summary>
        bool ignoreEvent;
        /// <summary>
        /// 编辑的SEMObject对象源
        /// </summary>
        QuickEditorSourceObject sourceObj;
        /// <summary>
        /// 当前的分页
        /// </summary>
        SEMObjectTabPageBase currentPage;
        /// <summary>
        /// 分页集合
        /// </summary>
        SEMObjectTabPageBase[] currentPages;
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
        /// Looked up in InitChangeService; its ComponentsChanged event drives grid refreshes for
        /// this pane.
        /// </summary>
        ISEMObjectChangeService changeService;

        /// <summary>
        /// The change service is attached before sourceObj is stored; the source is then used by
        /// page building and SwitchCurrentPage. An ItemSize height of 30 fixes the tab header
        /// height.
        /// </summary>
        public SEMObjectSubEditorPane(QuickEditorSourceObject source)
        {
            InitializeComponent();
            InitChangeService();



            sourceObj = source;
            HasBorder = false;

            tcAds.ItemSize = new System.Drawing.Size(0, 30);
            tcAds.Dock = DockStyle.Fill;
            tcAds.Margin = new Padding(0);
            //Tab栏线条颜色：5B81D5
            tcAds.ColorLineSelected = ColorTranslator.FromHtml("#5B81D5");
            //边框颜色：CEDAE7
            tcAds.ColorSepLine = ColorTranslator.FromHtml("#CEDAE7");
            //选中的文字颜色：203649
            tcAds.ColorTextSelected = ColorTranslator.FromHtml("#203649");
            // Creates a 2-pixel strip in the tab line colour #5B81D5, docked to the top of the
            // pane.
            InitTopLine();
        }

        Label topLine;

        private void InitTopLine()
        {
            topLine = new Label() {
                BackColor = Color.FromArgb(0xFF, 0x5B, 0x81, 0xD5),
                AutoSize = false,
                Height = 2,
                Width = DisplayRectangle.Width,
                Dock = DockStyle.Top
            };
            Controls.Add(topLine);
        }


        private void InitChangeService()
        {

            // The service is looked up once per pane; the subscription that follows makes every
            // pane refresh on each change the service reports.
            changeService = SEMObjectServicesContainer.GeneralServiceContainer.GetService(typeof(ISEMObjectChangeService)) as ISEMObjectChangeService;
            changeService.ComponentsChanged += new ComponentsChangeEventHandler(changeService_ComponentsChanged);
        }

        void changeService_ComponentsChanged(object sender, ComponentsChangeEventArgs e)
        {
            // The change event may arrive off the UI thread, so Invoke runs the refresh
            // synchronously on the control's thread.
            if (InvokeRequired)
            {
                Invoke(new Action(RefreshGridView));
                return;
            }
            RefreshGridView();
        }

        private void RefreshGridView()
        {
            // Hidden panes skip the refresh, and other page kinds are left alone.
            if (!Visible) return;

            if (currentPage != null && currentPage is BeidouGenericTabPage)
                (currentPage as BeidouGenericTabPage).PageGridView.GridRefresh();
        }


        /// <summary>
        /// 界面控件初始化
        /// </summary>
        private void InitializeControl()
        {
            // Runs from the Load handler, so tab selection tracking and the Insert shortcut start
            // working only after the pane has loaded.
            tcAds.Selecting += new TabControlCancelEventHandler(tcAds_Selecting);
            tcAds.KeyDown += new KeyEventHandler(tcAds_KeyDown);
        }

        private void tcAds_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (currentPage != null)
            {
                // Re-applies the focus colour to the editor of the page recorded as current.
                currentPage.PageEditor.SetFocusColor();
            }
        }
        private void SEMObjectEditorPane_Load(object sender, EventArgs e)
        {
            // Clears ignoreEvent before the tab handlers are wired, so the first user selection is
            // handled.
            ignoreEvent = false;
            InitializeControl();
        }
        /// <summary>
        /// tcAds的键盘事件，实现快捷键Insert的实现
        /// 进行了添加对象的快捷方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tcAds_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert)
            {
                // Insert acts only on generic SEMObject pages, and it does so by clicking
                // ParentCreator's shared insert menu item.
                if (CurrentPage is SEMObjectGenericTabPage)
                {
                    ParentCreator.Instance.InsertSEMObjectMenuItem.PerformClick();
                }
            }
        }
        /// <summary>
        /// tcAds的SelectingEvent,离开当前页面时通知当前页面离开
        /// 离开时不进行保存，当点击存入按钮时再进行保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tcAds_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Skips selections that are already cancelled, those made while LoadPages rebuilds the
            // tabs, and those with no page. The old page gets TabPageLeave before currentPage is
            // replaced, because the event handler reads the new page.
            if (!e.Cancel && !ignoreEvent && e.TabPage != null)
            {
                if (currentPage != null)
                    currentPage.TabPageLeave();
                currentPage = e.TabPage as SEMObjectTabPageBase;

                OnSelectedTabPageChanged();
            }
        }
        #region 分页刷新Reload等操作
        /// <summary>
        /// 加载当前的页面
        /// </summary>
        /// <param name="semObjectType">SEMObject的类型</param>
        public void ReloadPages(SEMObjectType semObjectType)
        {
            // Forces LoadPages to discard and rebuild every tab for semObjectType; after that,
            // each new page is activated and SetTabControlStatus runs.
            pageInited = false;
            LoadPages(null, semObjectType);
            foreach (SEMObjectTabPageBase page in CurrentPages)
            {
                page.ActiveControl();
            }
            SetTabControlStatus();
        }
        /// <summary>
        /// 加载的及时处理
        /// </summary>
        private void LoadPages(int? type, SEMObjectType semObjectType)
        {
            // With pageInited false, the tabs are cleared and rebuilt under ignoreEvent. In every
            // case, selection then moves to the page for semObjectType.
            using (new WaitCursor())
            {
                tcAds.Enabled = true;
                if (!pageInited)
                {
                    ignoreEvent = true;
                    // Nulling currentPage makes SwitchCurrentPage treat the rebuilt set as having
                    // no selection, so it picks a page.
                    currentPage = null;
                    tcAds.TabPages.Clear();
                    BuildCurrentPages(semObjectType);
                    ignoreEvent = false;
                    pageInited = true;
                }
                SwitchCurrentPage(semObjectType);
                tcAds.Visible = true;


            }
        }
        /// <summary>
        /// Uses the source's current parent type when no page is current, or when the current
        /// page's type sorts below that type in enum order; otherwise it keeps the current page's
        /// type.
        /// </summary>
        protected virtual void SwitchCurrentPage()
        {
            SEMObjectType type;
            if (currentPage == null || currentPage.PageType < sourceObj.CurrentParentType)
            {
                type = sourceObj.CurrentParentType;
            }
            else
            {
                type = currentPage.PageType;
            }

            SwitchCurrentPage(type);
        }

        /// <summary>
        /// 根据源对象构建分页集合
        /// </summary>
        private void BuildCurrentPages(SEMObjectType semObjectType)
        {
            // The factory builds the pages from the source and the type. The same array is kept as
            // currentPages, which SwitchCurrentPage and UpdateTabPageStatus iterate, and is added
            // to tcAds in the same order.
            currentPages = SEMObjectTabPageFactory.GetBediouSubTabPages(sourceObj, semObjectType);
            tcAds.TabPages.AddRange(currentPages);
        }
        #endregion

        #region 当前分页改变事件
        /// <summary>
        /// 当前分页改变事件
        /// </summary>
        public event Action<SEMObjectType, SEMObjectDetailType> SelectedTabPageChanged;
        /// <summary>
        /// 触发当前分页改变事件
        /// </summary>
        void OnSelectedTabPageChanged()
        {
            if (SelectedTabPageChanged != null)
            {
                // This reads CurrentPage, so it must run after currentPage is assigned.
                // Subscribers receive the page type and detail type, and then the page is
                // activated.
                SelectedTabPageChanged(CurrentPage.PageType, CurrentPage.PageDetailType);
            }
            currentPage.ActiveControl();
        }
        #region 屏蔽
        /// <summary>
        /// 更新分页状态
        /// </summary>
        public virtual void UpdateTabPageStatus()
        {
            // When the parent type is Unknown, nothing changes. Otherwise every AdGroup page is
            // disabled when the parent is a Campaign and enabled for any other parent type.
            if (sourceObj.CurrentParentType == SEMObjectType.Unknown) return;

            bool bFlag = (sourceObj.CurrentParentType != SEMObjectType.Campaign);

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
        /// 清除选择的搜索引擎Ad对象
        /// </summary>
        public virtual void ClearCurrentAdPagePage()
        {

            // Forgets the current page only; the selected tab in tcAds stays as it is.
            currentPage = null;
        }
        /// <summary>
        /// 根据类型切换分页
        /// </summary>
        public void SwitchCurrentPage(SEMObjectType targetPageType)
        {
            // Does no work when the current page already has the target type. With no current
            // parent, the first page becomes current without being selected in tcAds, so
            // currentPages must hold at least one page.
            if (currentPage == null || currentPage.PageType != targetPageType)
            {
                SEMObjectTabPageBase targetPage = null;
                if (sourceObj.CurrentParent == null)
                {
                    currentPage = currentPages[0];
                    return;
                }
                foreach (SEMObjectTabPageBase page in currentPages)
                {
                    if (page.PageType == targetPageType)
                    {
                        targetPage = page;
                        break;
                    }
                }
                // If no page has the target type, currentPage becomes null and the tab selection
                // does not change.
                if (targetPage == null)
                {
                    currentPage = null;
                    return;
                }
                // Once the handle exists, SelectTab raises Selecting, so tcAds_Selecting may set
                // currentPage and raise SelectedTabPageChanged before the assignment below.
                tcAds.SelectTab(targetPage);
                currentPage = targetPage;
            }
        }

        #endregion
        #endregion

        public void SetTabControlStatus()
        {
        }

        /// <summary>
        /// Re-activates the current page, so a current page must exist.
        /// </summary>
        public void SetFilter()
        {
            CurrentPage.ActiveControl();
        }


        /// <summary>
        /// 无效化UI控件
        /// </summary>
        public void DisabledEditorPane()
        {
            // Marshals to the UI thread when needed; the current page is disabled before the whole
            // tab control.
            if (InvokeRequired)
               Invoke(new MethodInvoker(DisabledEditorPane));
            else
            {
                if (currentPage != null)
                {
                    currentPage.DisabledTabPage();
                }
                tcAds.Enabled = false;
            }

        }
        /// <summary>
        /// 有效化UI控件
        /// </summary>
        public void EnabledEditorPane()
        {
            // Marshalled like DisabledEditorPane; the current page is re-activated first, then the
            // tab control is enabled again.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(EnabledEditorPane));
            }
            else
            {
                if (currentPage != null)
                {
                    currentPage.ActiveControl();
                }
                tcAds.Enabled = true;
            }
        }

        private System.ComponentModel.IContainer components = null;
        private EditorMaterialSubTabControl tcAds;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies resources to the tab control and the pane, and wires the Load handler that
        /// attaches the tab events.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SEMObjectEditorPane));
            this.tcAds = new EditorMaterialSubTabControl();
            this.SuspendLayout();
            resources.ApplyResources(this.tcAds, "tcAds");
            this.tcAds.Name = "tcAds";
            this.tcAds.SelectedIndex = 0;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tcAds);
            this.Name = "SEMObjectEditorPane";
            this.Load += new EventHandler(this.SEMObjectEditorPane_Load);
            this.ResumeLayout(false);
        }
    }
}

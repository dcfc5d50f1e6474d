/*
 * Hosts one quick-edit tab for a single SEM object type. It builds a tool strip, a grid view and
 * an editor for that type and stacks them with an error panel, an idea panel and a shrink bar.
 * InitControl creates PageToolStrip, PageGridView and PageEditor from PageType, and
 * InitCommonControl creates errorInfo, ideaInfo and the shrink bar; InitLayOut and InitEvent
 * dereference all of these, so they must run afterwards. DataBind merges the page filter into
 * SourceObject, shows or removes the filter strip, loads the grid and refreshes the idea panel,
 * then clears the shared waiting flag that AddSEMObject polls. Grid selection flows into the
 * editor and out through SelectObjectsChanged, and editor validation errors flow into errorInfo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects.Design;
using System.Windows.Forms;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.AdManagement.Controls.ToolStrip;
using GarveRel.Search.AdManagement.Properties;
using GarveRel.Search.AdManagement.Filter;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared.CultureChanger;
using GarveRel.SEMObjectManagement.AO;

namespace GarveRel.Search.AdManagement.Controls
{
    public class SEMObjectGenericTabPage : SEMObjectTabPageBase
    {
        protected const string PAGENAME_PREFIX = "QuickEdit_TabPage_";

        protected const string UpArrow = "SplitArrowUp.png";

        protected const string DownArrow = "SplitArrowDown.png";

        protected const int StandardPaddingTOP = 4;

        /// <summary>
        /// Screen position given to the shared ParentCreator in InitLayOut and
        /// InitControlStatusControl; the Y value is also subtracted when sizing the grid in
        /// InitLayOut.
        /// </summary>
        public const int PARENT_CREATOR_X_LOCATION = 16;
        public const int PARENT_CREATOR_Y_LOCATION = 138;
        
        protected Label labEditorPadding;
        protected Label lblPaddingTop;

        protected SEMObjectPropertyErrorResultList errorResults;
        //解决用户快速切换导航时goodid相当于下标越界的问题
        protected bool waiting;
        /// <summary>
        /// Read only in InitCommonControl, so it must be set before that method runs to hide the
        /// top line.
        /// </summary>
        private bool _hasTopLine = true;
        public bool HasTopLine
        {
            get { return _hasTopLine; }
            set { _hasTopLine = value; }
        }

        /// <summary>
        /// errorInfo is always created, while ideaInfo is created only when IsShowAO is true, so
        /// every use of ideaInfo sits behind that check or a null check.
        /// </summary>
        protected ErrorInfoView errorInfo;
        protected IdeaInfoView ideaInfo;
        /// <summary>
        /// Last selection reported by the grid; it is handed to most editors at construction and
        /// reused to refresh the editor when the shrink bar reopens it.
        /// </summary>
        protected SelectedObject selectedObject;

        protected ShrinkControl shrinkControl;
        protected System.Windows.Forms.Button btShrink;
        protected System.Drawing.Image imageArrowUp;
        protected System.Drawing.Image imageArrowDown;
        /// <summary>
        /// True while the editor area is expanded; it starts true and is flipped only by
        /// btShrink_Click.
        /// </summary>
        protected bool showEditor;

        #region 事件
        #region SelectObjectsChanged
        private Action<int, int> selectObjectsChanged;

        /// <summary>
        /// Raised with the grid's selected and total counts after each data bind and each selection
        /// change.
        /// </summary>
        public event Action<int, int> SelectObjectsChanged
        {
            // Synchronized on an instance accessor locks on this page, so adding and removing
            // handlers from different threads cannot interleave.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.selectObjectsChanged += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.selectObjectsChanged -= value;
            }
        }
        #endregion SelectObjectsChanged
        #endregion 事件

        /// <summary>
        /// waiting starts true, so any AddSEMObject call blocks until the first DataBind finishes.
        /// </summary>
        public SEMObjectGenericTabPage(QuickEditorSourceObject source,
           SEMObjectType semObjectType, SEMObjectDetailType semObjectDetailType)
        {
            this.showEditor = true;
            this.Text = semObjectType.GetObjectTypeText();
            waiting = true;
            this.PageType = semObjectType;
            this.PageDetailType = semObjectDetailType;
            this.SourceObject = source;
            this.BackColor = Color.Transparent;
            selectedObject = new SelectedObject();

            //订阅文化改变的事件
            this.SubscribeCultureChangedEvent();
        } //end constructor

        /// <summary>
        /// This constructor sets no PageType, detail type or source, and leaves the page disabled.
        /// </summary>
        public SEMObjectGenericTabPage()
        {
            this.showEditor = true;
            this.Enabled = false;
            //订阅文化改变的事件
            this.SubscribeCultureChangedEvent();
        }// for design

        public SelectedObject SelectedObject
        {
            get { return selectedObject; }
        }

        /// <summary>
        /// The finalizer unsubscribes too, in case the page is collected without being disposed;
        /// removing a handler that is already gone has no effect.
        /// </summary>
        ~SEMObjectGenericTabPage()
        {
            this.UnsubscribeCultureChangedEvent();
        }

        #region 响应文化改变的动作
        /// <summary>
        /// 注销文化改变的事件
        /// </summary>
        private void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= CultureChangedHandler;
        }
        /// <summary>
        /// 订阅文化改变的事件
        /// </summary>
        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += CultureChangedHandler;
            // Unsubscribing on Disposed stops the process-wide CultureChanger from holding on to a
            // closed page and refreshing it.
            this.Disposed += delegate { this.UnsubscribeCultureChangedEvent(); };
        }
        /// <summary>
        /// 文化改变事件的处理器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            // Only the tab caption and the idea panel are re-localized here, and the idea panel
            // only under the same AO rules that DataBind uses.
            this.Text = this.PageType.GetObjectTypeText();

            if (this.IsShowAO())
            {
                if (this.ideaInfo != null)
                {
                    if(this.CanAccessAO())
                    {
                        this.ideaInfo.DoRefresh();
                    }
                }
            }
        }
        #endregion

        public override void AddSEMObject()
        {
            // Pumps window messages until DataBind sets waiting to false. The grid can therefore
            // finish loading before a new row is appended to it.
            while (waiting)
            {
                System.Windows.Forms.Application.DoEvents();
            }
            AddPhoenixObject();
            PageEditor.SetFocusColor();            
        }

        /// <summary>
        /// Chooses a factory from PageType. Campaign and ad group objects are created under
        /// SourceObject.CurrentParent; the other types take no parent. Any other page type, such as
        /// Account or Monitor, throws.
        /// </summary>
        private void AddPhoenixObject()
        {
            SEMObjectBase so;

            switch (PageType)
            {
                case SEMObjectType.Campaign:
                    so = PhoenixObjectUtils.CreateCampaign(this.SourceObject.CurrentParent);
                    break;
                case SEMObjectType.AdGroup:
                    so = PhoenixObjectUtils.CreateAdGroup(this.SourceObject.CurrentParent);
                    break;
                case SEMObjectType.Ad:
                    so = PhoenixObjectUtils.CreateAd();
                    break;
                case SEMObjectType.OrderItem:
                    so = PhoenixObjectUtils.CreateKeyword();
                    break;
                case SEMObjectType.Folder:
                    so = PhoenixObjectUtils.CreateFolder();
                    break;
                case SEMObjectType.SublinkAd:
                    so = PhoenixObjectUtils.CreateSublinkAd();
                    break;
                default:
                    throw new Exception();
            }

            if (this.PageGridView != null)
            {
                (this.PageGridView as SEMObjectGenericGridViewBase).NewSEMObject(so);
            }
            
        }

        //初始化数据
        protected override void InitData()
        {
            // Raising waiting again makes AddSEMObject wait until this rebind ends.
            waiting = true;
            this.DataBind();
            // Reports the counts right after binding, so listeners see the new totals even when no
            // selection event fires.
            OnSelectObjectsChanged(this.PageGridView.SelectedCount, this.PageGridView.TotalCount);
        }

        protected override void InitLayOut()
        {
            this.SuspendLayout();
            this.PageGridView.Dock = DockStyle.Fill;
            this.errorInfo.Dock = DockStyle.Bottom;
            this.PageEditor.Dock = DockStyle.Bottom;
            this.PageToolStrip.Dock = DockStyle.Top;
            //将grid向右进行偏移
            this.PageGridView.Width = this.Width - 16;

            // Example: a page 600 pixels high gives the grid 600 - 138 - 112 = 350 pixels.
            this.PageGridView.Height = this.Height - PARENT_CREATOR_Y_LOCATION - 112;

            //当编辑光标移动到某个控件时，错误信息列表中相应的条目变色以提醒用户
            this.PageEditor.EditFocusedCallback += errorInfo.SetGridViewBackColor;
            this.PageEditor.EditLeavedCallback += errorInfo.ClearGridViewBackColor;
            // WinForms docks from the highest child index down. The later-added lblPaddingTop and
            // PageToolStrip therefore take the top edge first, and PageEditor takes the bottom
            // edge outermost, with ideaInfo, errorInfo and shrinkControl stacked above it.
            // PageGridView, added first, fills the space left over.
            this.Controls.Add(this.PageGridView);
            this.Controls.Add(shrinkControl);
            this.Controls.Add(this.errorInfo);
            if (IsShowAO())
            {
                this.ideaInfo.Dock = DockStyle.Bottom;
                this.Controls.Add(this.ideaInfo);
            }
            this.Controls.Add(this.PageEditor);
            this.Controls.Add(this.PageToolStrip);
            this.Controls.Add(this.lblPaddingTop);
            if (this.FilterItemsTooStrip != null)
            {
                // Only the dock style is set here; DataBind adds or removes the strip depending on
                // whether a filter exists.
                this.FilterItemsTooStrip.Dock = DockStyle.Top;
            }
            this.ResumeLayout(false);
            this.PerformLayout();
        }


        protected override void InitEvent()
        {
            // The grid's selection feeds the editor, editor changes and additions reload or
            // repaint the grid, and errors go to errorInfo, whose item clicks lead back to the
            // matching editor control.
            PageGridView.SelectObjectsChanged += PageGridView_SelectChanged;
            PageEditor.SEMObjectPropertyChanged += editor_SEMObjectPropertyChanged;
            PageEditor.SEMObjectsAdded += PageEditor_SEMObjectsAdded;
            PageEditor.SetErrorInfoControl += editor_SetValueError;
            PageEditor.SetTextBoxError += PageEditor_SetTextBoxError;
            errorInfo.ValidationItemSelected += errorInfo_ValidationItemSelected;
        }

        void PageEditor_SetTextBoxError(SEMObjectPropertyErrorResultList errors)
        {
            PageEditor.SetAllTextBoxErrors(errors);
        }

        /// <summary>
        /// Reloads the whole grid from SourceObject after the editor adds objects, so the new rows
        /// appear with the current filter applied.
        /// </summary>
        protected void PageEditor_SEMObjectsAdded()
        {
            SEMObjectGenericGridViewBase tempGridView = PageGridView as SEMObjectGenericGridViewBase;
            if (tempGridView != null)
            {
                tempGridView.ShowSEMObjects(this.SourceObject);
            }
        }

        protected override void InitCommonControl()
        {
            if (IsShowAO())
            {
                ideaInfo = new IdeaInfoView();
                // Sublink ad pages get a 30-pixel idea panel; the other two AO detail types get 50
                // pixels.
                if (this.PageDetailType == SEMObjectDetailType.PhoenixSublinkAd)
                {
                    ideaInfo.Height = 30;
                }
                else
                {
                    ideaInfo.Height = 50;
                }
                ideaInfo.HasBorder = false;
            }

            errorInfo = new ErrorInfoView();
            errorInfo.BorderAnchor = EditorBorderAnchorStyles.Top;
            errorInfo.StyleName = "EditorUserControlAppend";
            // Ad and SublinkAd pages hide the error grid. Types without a case, such as Account,
            // keep ErrorInfoView's default.
            switch (this.PageType)
            {
                case SEMObjectType.Campaign:
                    errorInfo.setShowGridView(true);
                    break;
                case SEMObjectType.AdGroup:
                    errorInfo.setShowGridView(true);
                    break;
                case SEMObjectType.OrderItem:
                    errorInfo.setShowGridView(true);
                    break;
                case SEMObjectType.Ad:
                    errorInfo.setShowGridView(false);
                    break;
                case SEMObjectType.Folder:
                    errorInfo.setShowGridView(true);
                    break;
                case SEMObjectType.Monitor:
                    errorInfo.setShowGridView(true);
                    break;
                case SEMObjectType.SublinkAd:
                    errorInfo.setShowGridView(false);
                    break;
            }//end switch

            this.InitShrinkControl();
            //为gird view，tool strip与editor控件之间，添加一个灰色间隔
            labEditorPadding = new Label();
            this.labEditorPadding.BackColor = Color.Transparent; 
            this.labEditorPadding.AutoSize = false;
            this.labEditorPadding.Height = 4;

            // A 2-pixel bar docked at the top that spans the page's display width.
            lblPaddingTop = new Label();
            this.lblPaddingTop.BackColor = Color.FromArgb(255, 57, 88, 127);
            this.lblPaddingTop.AutoSize = false;
            this.lblPaddingTop.Height = 2;
            this.lblPaddingTop.Width = this.DisplayRectangle.Width;
            this.lblPaddingTop.Dock = DockStyle.Top;

            if (!this.HasTopLine)
            {
                this.lblPaddingTop.Visible = false;
            }
        }

        //主要初始化 GridView 、 ToolStrip 、 Editor三个变量
        protected override void InitControl()
        {
            // Each case assigns the tool strip, grid and editor for its type. Every case except
            // Account also creates a filter strip, so DataBind skips filter handling on account
            // pages. The Account and SublinkAd editors are built without the shared selection and
            // source.
            SEMObjectType curType = PageType;

            switch (curType)
            {
                //帐户
                case SEMObjectType.Account:

                    PageToolStrip = new PhoenixAccountToolStrip();
                    PageGridView = new PhoenixAccountGridView(SourceObject);
                    PageEditor = new PhoenixAccountEditor();
                    break;

                //计划
                case SEMObjectType.Campaign:
                    PageToolStrip = new PhoenixCampaignToolStrip();
                    PageGridView = new PhoenixCampaignGridView(SourceObject);
                    PageEditor = new PhoenixCampaignEditor(selectedObject, SourceObject);
                    this.FilterItemsTooStrip = new FilterItemTooStrip(PageType);
                    break;

                //单元
                case SEMObjectType.AdGroup:
                    PageToolStrip = new PhoenixAdGroupToolStrip();
                    PageGridView = new PhoenixAdGroupGridView(SourceObject);
                    PageEditor = new PhoenixAdGroupEditor(selectedObject, SourceObject);
                    this.FilterItemsTooStrip = new FilterItemTooStrip(PageType);
                    break;

                //创意
                case SEMObjectType.Ad:
                    PageToolStrip = new PhoenixTextAdToolStrip();
                    PageGridView = new PhoenixTextAdGridView(SourceObject);
                    PageEditor = new PhoenixUnionAdEditor(selectedObject, SourceObject);
                    this.FilterItemsTooStrip = new FilterItemTooStrip(PageType);
                    break;

                //关键词
                case SEMObjectType.OrderItem:
                    PageToolStrip = new PhoenixKeywordToolStrip();
                    PageGridView = new PhoenixKeywordGridView(SourceObject);
                    PageEditor = new PhoenixKeywordEditor(selectedObject, SourceObject);
                    this.FilterItemsTooStrip = new FilterItemTooStrip(PageType);
                    break;

                //推广组（名字是历史遗留原因）
                case SEMObjectType.Folder:
                    PageToolStrip = new PhoenixFolderToolStrip();
                    PageGridView = new PhoenixFolderGridView(SourceObject);
                    PageEditor = new PhoenixFolderEditor(selectedObject, SourceObject);
                    FilterItemsTooStrip = new FilterItemTooStrip(PageType);
                    break;

                //监控对象
                case SEMObjectType.Monitor:
                    PageToolStrip = new PhoenixMonitorToolStrip();
                    PageGridView = new PhoenixMonitorGridView(SourceObject);
                    PageEditor = new PhoenixMonitorEditor(selectedObject, SourceObject);
                    FilterItemsTooStrip = new FilterItemTooStrip(PageType);
                    break;

                //双链创意
                case SEMObjectType.SublinkAd:
                    PageToolStrip = new PhoenixSublinkAdToolStrip();
                    PageGridView = new PhoenixSublinkAdGridView(SourceObject);
                    PageEditor = new PhoenixSublinkAdEditor();
                    FilterItemsTooStrip = new FilterItemTooStrip(PageType);
                    break;

                default:
                    throw new Exception();
            }//end switch

            if (PageToolStrip != null && PageGridView != null)
            {
                PageToolStrip.ToolStrip.StyleName = "EditorToolStrip";
                PageToolStrip.StyleName = "EditorUserControl";
                PageToolStrip.BorderAnchor = EditorBorderAnchorStyles.Top;
                PageToolStrip.Padding = new Padding(0, 0, 0, 1);

                PageEditor.BorderAnchor = EditorBorderAnchorStyles.Bottom;
                PageEditor.StyleName = "PageEditorUserControl";

                // The grid pushes count changes straight to the tool strip label and sends
                // column-filter clicks to the ColumnFilterEngine singleton.
                PageGridView.SelectObjectsCountChanged += PageToolStrip.UpdateCountLabel;
                PageGridView.ColumnFilterClick +=
                    new System.Action<Rectangle, object>(ColumnFilterEngine.Instance.ColumnFilterClick);
            }
        }

        /// <summary>
        /// Clears the grid by setting its row count to zero and blanks the editor by giving it a
        /// null source. It also hides the shared ParentCreator, so this page leaves no creator
        /// overlay on screen.
        /// </summary>
        public override void DisabledTabPage()
        {
            this.PageGridView.GridView.RowCount = 0;
            PageEditor.SetSource(null);
            PageEditor.SetControlValue();
            this.PageGridView.GridView.Refresh();
            ParentCreator.Instance.Visible = false;
        }

        public override void TabPageLeave()
        {
            if (this.PageGridView != null)
            {
                // The grid's loaded collection is released whenever the tab is left; DataBind
                // reloads it through ShowSEMObjects.
                this.PageGridView.DisposeCollection();
            }
            if (ideaInfo != null)
            {
                // The idea panel is told about the leave only when an account is current and
                // SmallFlowManager allows AO, matching when it was refreshed.
                if(this.CanAccessAO())
                {
                    this.ideaInfo.OnLeave();
                }
            }
        }

        public virtual void ShowSEMObject()
        {
            ActiveControl();
        }


        /// <summary>
        /// Sets waiting before binding, so an AddSEMObject called meanwhile waits for this reload.
        /// </summary>
        protected virtual void InnerControlDataBind()
        {
            waiting = true;
            DataBind();
        }
        protected virtual void InnerControlStatusControl()
        {
            ParentCreator.Instance.Location = new Point(PARENT_CREATOR_X_LOCATION, PARENT_CREATOR_Y_LOCATION);
            // Lets ParentCreator decide whether it is visible from this page's type and the least
            // object type the source can create.
            ParentCreator.Instance.UpdateControl(this.PageType, this.SourceObject.LeastCreateSEMObjectType);
            if (PageToolStrip != null)
            {
                // The grid and tool strip are enabled only while ParentCreator is hidden, so the
                // creator overlay is the only thing the user can act on while it is open.
                PageGridView.Enabled = PageToolStrip.Enabled = !ParentCreator.Instance.Visible;
            }
        }

        //当选择行改变时，设置EditorControl和ErrrorList的现实
        protected virtual void PageGridView_SelectChanged(SelectedObject selectObj)
        {
            // The error list is cleared on every selection change, because its entries belonged to
            // the previous objects.
            selectedObject = selectObj;
            errorInfo.ClearErrorResult();
            PageEditor.RefreshControl(selectedObject);

            OnSelectObjectsChanged(this.PageGridView.SelectedCount, this.PageGridView.TotalCount);
        }

        protected void OnSelectObjectsChanged(int selectedCount, int totalCount)
        {
            // Copying is not done here, so the null check and the call read the field separately.
            if (this.selectObjectsChanged != null)
            {
                selectObjectsChanged(selectedCount, totalCount);
            }
        }


        //当保存数据时，显示错误信息
        protected void editor_SetValueError(SEMObjectPropertyErrorResultList errorResults)
        {
            this.errorInfo.SetValidationErrorInfo(errorResults);
        }

        //点击错误列表时，定位对应的Editor控件
        protected void errorInfo_ValidationItemSelected(string obj)
        {
            // Focuses the editor first, then the control named by the error item; the string comes
            // from errorInfo's selected validation entry.
            this.PageEditor.Select();
            this.PageEditor.SelectedEditorControl(obj);
        }

        //当调价推广数据时，refresh推广节点
        protected void editor_SEMObjectPropertyChanged()
        {
            PageGridView.GridRefresh();
        }

        #region "添加方法"
        private void RefreshFilter()
        {
            // When called off the UI thread, the method re-runs itself through Invoke on the
            // control's thread and returns, so the filter and grid work below always runs on the
            // UI thread.
            MethodInvoker mi = delegate { this.RefreshFilter(); };
            if (this.InvokeRequired == true)
            {
                this.Invoke(mi);
                return;
            }

            // Unlike DataBind, this reloads with the merged filter but leaves the filter strip,
            // the AO panel and the waiting flag untouched.
            this.SourceObject.Filter = FilterManager.Instance.MergeFilter(PageType);
            this.PageGridView.ShowSEMObjects(this.SourceObject);
        }


        /// <summary>
        /// 刷新对象信息
        /// </summary>
        private void DataBind()
        {
            MethodInvoker mi = delegate { this.DataBind(); };
            if (this.InvokeRequired == true)
            {
                this.Invoke(mi);
                return;
            }

            // The merged filter is stored on SourceObject before anything else, so ShowSEMObjects
            // below loads rows that match it.
            this.SourceObject.Filter = FilterManager.Instance.MergeFilter(PageType);

            if (FilterItemsTooStrip != null)
            {
                if (FilterManager.Instance.HasFilter(this.PageType))
                {
                    if (!this.Controls.Contains(FilterItemsTooStrip))
                    {
                        // After the add, SendToBack moves the tool strip and then the top bar to
                        // the end of the child order, so they dock at the top before the filter
                        // strip, which then sits just below them.
                        this.Controls.Add(FilterItemsTooStrip);
                        this.PageToolStrip.SendToBack();
                        this.lblPaddingTop.SendToBack();
                        // A strip still at Y 0 has not been placed yet. Bringing it and then the
                        // grid to the front puts the grid first in the child order and the strip
                        // second, so the strip docks before the grid fills the rest.
                        if (this.FilterItemsTooStrip.Location.Y == 0)
                        {
                            FilterItemsTooStrip.BringToFront();
                            this.PageGridView.BringToFront();
                        }
                    }
                    // Rebuilt on every bind, even when the strip was already shown, so it reflects
                    // the current filter items.
                    FilterItemsTooStrip.BuildFilterItems();
                }
                else
                {
                    if (this.Controls.Contains(FilterItemsTooStrip))
                    {
                        this.Controls.Remove(FilterItemsTooStrip);
                    }
                }
            }

            this.PageGridView.ShowSEMObjects(this.SourceObject);
            // A locked parent still loads rows first, but DisabledTabPage then clears them and
            // blanks the editor.
            if (this.SourceObject.LockedParent)
            {
                this.DisabledTabPage();
            }

            if (IsShowAO())
            {
                if (this.PageToolStrip != null)
                {
                    this.PageToolStrip.RefreshForSmallFlow();
                }
                // Without a current account or SmallFlowManager permission, the idea panel stays
                // hidden whatever showEditor says.
                if (!this.CanAccessAO())
                {
                    ideaInfo.Visible = false;
                }
                else
                {
                    ideaInfo.Visible = showEditor;
                    // The AO queue is switched to this page's detail type before the refresh, so
                    // the panel refreshes for the page now shown.
                    AOQueueManager.Instance.CurrentObjectDetailType = this.PageDetailType;
                    ideaInfo.DoRefresh();
                }
            } //end if

            // Reached on the UI thread at the end of every bind, which releases the wait loop in
            // AddSEMObject.
            waiting = false;
        }
        #endregion 

        //下面三个函数主要是在Editor空间与线条条之间添加 三角minimax按钮
        private void InitShrinkControl()
        {
            // The arrow images come from the embedded resources. The down arrow is shown first
            // because showEditor starts true.
            this.imageArrowUp = GarveRel.Search.AdManagement.Properties.Resources.SplitArrowUp;
            this.imageArrowDown = GarveRel.Search.AdManagement.Properties.Resources.SplitArrowDown;

            this.shrinkControl = new ShrinkControl();
            this.shrinkControl.setImage(this.imageArrowDown);
            this.shrinkControl.Dock = DockStyle.Bottom;
            // The shrink bar calls back through clickShrink, which passes null sender and args, so
            // overrides of btShrink_Click must not depend on them.
            this.shrinkControl.click = clickShrink;
        }

        private void clickShrink()
        {
            btShrink_Click(null, null);
        }

        protected virtual void btShrink_Click(object sender, EventArgs e)
        {
            // One toggle hides or shows the idea panel, the error panel, the editor and the editor
            // padding together, and swaps the arrow: down while expanded, up while collapsed.
            this.showEditor = !this.showEditor;
            if (IsShowAO())
            {
                if (this.CanAccessAO())
                {
                    this.ideaInfo.Visible = this.showEditor;
                }
            }
            this.errorInfo.Visible = this.showEditor;
            this.PageEditor.Visible = this.showEditor;
            this.labEditorPadding.Visible = this.showEditor;
            this.shrinkControl.setImage(this.showEditor ? this.imageArrowDown : this.imageArrowUp);

            //由于editor控件似乎不能按照你想象中的那样得到及时的更新，所以当我们把它重新显现出来的时候，
            //们也必须主动地refresh一下它。
            if (this.showEditor && this.selectedObject != null && this.PageEditor != null)
            {
                // The editor may have missed selection changes while collapsed, so it is refreshed
                // from the stored selection when it is shown again.
                this.PageEditor.RefreshControl(this.selectedObject);
            }
        }

        private bool IsShowAO()
        {
            // Only the ad, keyword and idea-group detail types get an idea panel; every AO call in
            // this class checks this first.
            return this.PageDetailType == SEMObjectDetailType.PhoenixAd
                || this.PageDetailType == SEMObjectDetailType.PhoenixKeyword
                || this.PageDetailType == SEMObjectDetailType.PhoenixIdeaGroup;
        }

        private bool CanAccessAO()
        {
            // Both conditions are read live on each call, so a change of account or permission
            // takes effect on the next bind, culture change, leave or shrink toggle.
            return SEMObjectManagementManager.Manager.CurrentAccount != null
                && SmallFlowManager.Instance.CanAccessAO;
        }

    }
}

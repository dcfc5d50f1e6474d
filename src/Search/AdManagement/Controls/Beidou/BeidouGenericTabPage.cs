/*
 * Hosts one Beidou object type as a tab page made of a toolbar, a filter strip, a grid, an error
 * list and an editor that can be collapsed. InitControl builds the controls for the page's
 * SEMObjectType, InitCommonControl builds the shared error view, collapse button and top line,
 * InitLayOut docks them all and InitEvent wires them together. DataBind loads the grid from
 * SourceObject on the UI thread and then clears the waiting flag, which AddSEMObject spins on
 * before it creates a new object. A change of selection in the grid flows to the editor and is
 * re-raised as SelectObjectsChanged with the selected and total counts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using GarveRel.Search.AdManagement.Filter;
using GarveRel.Search.AdManagement.Filter.Beidou;
using GarveRel.Search.AdManagement.Controls.ToolStrip;
using GarveRel.Search.AdManagement.Properties;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Beidou;
using GarveRel.Beidou.Design;
using GarveRel.Beidou.Design.BaseControl;
using GarveRel.Beidou.Design.TabPages;
using GarveRel.Beidou.Design.TabPages.CampaignTabPage;
using GarveRel.Beidou.Design.TabPages.ExcludeWordTabPage;
using GarveRel.Beidou.Design.TabPages.GroupMarketPages.DisplaySiteTabPage;
using GarveRel.Beidou.Design.TabPages.GroupMarketPages.ExcludeSiteTabPage;
using GarveRel.Beidou.Design.TabPages.GroupMarketPages.SiteTabPage;
using GarveRel.Beidou.Design.TabPages.GroupMarketPages.TradeTabPage;
using GarveRel.Beidou.Design.TabPages.InterestTabPages;
using GarveRel.Beidou.Design.TabPages.PicCreativeTabPage;
using GarveRel.Beidou.Design.TabPages.QTWordTabPage;
using GarveRel.Beidou.Design.TabPages.TextCreativeTabPage;
using GarveRel.Beidou.Entity;

namespace GarveRel.Search.AdManagement.Controls.Beidou
{
    public class BeidouGenericTabPage : SEMObjectTabPageBase
    {
        #region const Fields

        protected const string PAGENAME_PREFIX = "QuickEdit_TabPage_";
        protected const string UpArrow = "SplitArrowUp.png";
        protected const string DownArrow = "SplitArrowDown.png";
        /// <summary>
        /// Position, in page coordinates, at which InnerControlStatusControl places the shared
        /// ParentCreator instance: (16, 138).
        /// </summary>
        public const int PARENT_CREATOR_X_LOCATION = 16;
        public const int PARENT_CREATOR_Y_LOCATION = 138;

        #endregion

        #region Fields

        protected SEMObjectPropertyErrorResultList errorResults;
        bool _hasTopLine = true;
        /// <summary>
        /// Set true by the first constructor, InitData and InnerControlDataBind, and cleared only
        /// at the end of DataBind's UI-thread branch. AddSEMObject pumps messages until it is
        /// false, so nothing can be added before the first load has finished.
        /// </summary>
        protected bool waiting;
        protected BeidouErrorInfoView errorInfo;
        /// <summary>
        /// Replaced by the grid's SelectedObject on each selection change. The editors built in
        /// InitControl receive the instance that exists at that moment, and later selections reach
        /// them through RefreshControl.
        /// </summary>
        protected SelectedObject selectedObject;
        protected ShrinkControl btShrink;
        protected Image imageArrowUp;
        protected Image imageArrowDown;
        /// <summary>
        /// Flipped by the collapse button. It decides whether the editor and error view are visible
        /// and which arrow image the button shows.
        /// </summary>
        protected bool showEditor = true;
        /// <summary>
        /// A 2-pixel coloured strip docked at the very top of the page.
        /// </summary>
        protected Label lblPaddingTop;

        /// <summary>
        /// Read only inside InitCommonControl, so it has to be set before that runs to hide the top
        /// line.
        /// </summary>
        public bool HasTopLine
        {
            get { return _hasTopLine; }
            set { _hasTopLine = value; }
        }
        #endregion

        #region Events

        /// <summary>
        /// 当前选中对象发生更改时触发
        /// 
        /// 参数1：当前选中数量
        /// 参数2：总对象数量
        /// </summary>
        public event Action<int, int> SelectObjectsChanged;

        #endregion

        #region Contructor

        /// <summary>
        /// Picks the exclude-variant title when the detail type is an exclude type, and the normal
        /// object-type title otherwise. The waiting flag starts true, so AddSEMObject blocks until
        /// DataBind completes. The child controls are not created here but by the Init overrides.
        /// </summary>
        public BeidouGenericTabPage(QuickEditorSourceObject source,
            SEMObjectType semObjectType,
            SEMObjectDetailType semObjectDetailType)
        {
            this.Text = BeidouUtility.IsExcludeType(semObjectDetailType) ?
                SEMObjectUtils.GetBeidouExcludeObjectTypeText(semObjectType)
                : SEMObjectUtils.GetBeidouObjectTypeText(semObjectType);
            waiting = true;
            PageType = semObjectType;
            PageDetailType = semObjectDetailType;
            SourceObject = source;
            selectedObject = new SelectedObject();
            SubscribeCultureChangedEvent();
        }

        /// <summary>
        /// Builds a disabled page with no page type, no source and a null selectedObject.
        /// </summary>
        public BeidouGenericTabPage()
        {
            showEditor = true;
            Enabled = false;
            SubscribeCultureChangedEvent();
        }

        public SelectedObject SelectedObject
        {
            get { return selectedObject; }
        }

        /// <summary>
        /// Also removes the culture handler. Removing a handler that is not subscribed does
        /// nothing, so running after Dispose has already removed it is harmless.
        /// </summary>
        ~BeidouGenericTabPage()
        {
            UnsubscribeCultureChangedEvent();
        }

        /// <summary>
        /// On an explicit Dispose, detaches from the CultureChanger singleton before base disposal,
        /// so the singleton's event stops calling into this page.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                UnsubscribeCultureChangedEvent();
            }
            base.Dispose(disposing);
        }

        private void UnsubscribeCultureChangedEvent()
        {
            Shared.CultureChanger.CultureChanger.Instance.cultureChanged -= new Shared.CultureChanger.CultureChangedEventHandler(CultureChangedHandler);
        }

        private void SubscribeCultureChangedEvent()
        {
            Shared.CultureChanger.CultureChanger.Instance.cultureChanged += new Shared.CultureChanger.CultureChangedEventHandler(CultureChangedHandler);

        }

        /// <summary>
        /// Recomputes the tab title from PageType alone through GetObjectTypeText whenever the UI
        /// culture changes.
        /// </summary>
        private void CultureChangedHandler(object sender, Shared.CultureChanger.CultureChangeEvent e)
        {
            this.Text = SEMObjectUtils.GetObjectTypeText(PageType);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Forwards a parent and its children to the grid. This expects the grid to derive from
        /// SEMObjectGenericGridViewBase and does nothing when no grid exists.
        /// </summary>
        public void AddSEMObjectRange(SEMObjectBase parent, List<SEMObjectBase> children)
        {
            if (PageGridView != null)
            {
                (PageGridView as SEMObjectGenericGridViewBase).NewSEMObjectRange(parent, children);
            }
        }

        /// <summary>
        /// Application.DoEvents processes queued UI messages, including a DataBind marshalled
        /// through Invoke, until waiting is cleared. After that a new object is created and the
        /// editor gets its focus colour.
        /// </summary>
        public override void AddSEMObject()
        {
            while (waiting)
            {
                Application.DoEvents();
            }
            AddBeiddouObject();
            PageEditor.SetFocusColor();
        }

        /// <summary>
        /// The last object handed to the grid by AddBeiddouObject; it is set only when a grid
        /// exists.
        /// </summary>
        public SEMObjectBase NewSEMObject { get; private set; }

        /// <summary>
        /// Maps PageType to a BeidouObjectUtils factory. Only Campaign and AdGroup are created
        /// under SourceObject.CurrentParent. Page types not listed, such as Interest,
        /// ExcludeInterest, DisplaySite and ExcludePeople, reach the default branch and throw.
        /// </summary>
        private void AddBeiddouObject()
        {
            SEMObjectBase newObj;

            switch (PageType)
            {
                case SEMObjectType.QTWord:
                    newObj = BeidouObjectUtils.CreateQTWord();
                    break;
                case SEMObjectType.QtWordDel:
                    newObj = BeidouObjectUtils.CreateExWord();
                    break;
                case SEMObjectType.ExcludeIp:
                    newObj = BeidouObjectUtils.CreateExIp();
                    break;
                case SEMObjectType.Campaign:
                    newObj = BeidouObjectUtils.CreateCampaign(SourceObject.CurrentParent);
                    break;
                case SEMObjectType.ImageAd:
                    newObj = BeidouObjectUtils.CreateImgAd();
                    break;
                case SEMObjectType.AdGroup:
                    newObj = BeidouObjectUtils.CreateAdGroup(SourceObject.CurrentParent);
                    break;
                case SEMObjectType.WordAd:
                    newObj = BeidouObjectUtils.CreateWordAd();
                    break;
                case SEMObjectType.Trade:
                    newObj = BeidouObjectUtils.CreateTrade();
                    break;
                case SEMObjectType.SiteAdd:
                    newObj = BeidouObjectUtils.CreateSiteAdd();
                    break;
                case SEMObjectType.SiteDel:
                    newObj = BeidouObjectUtils.CreateSiteDel();
                    break;
                default:
                    throw new Exception();
            }
            // Without a grid the created object is dropped and NewSEMObject keeps its earlier
            // value.
            if (PageGridView != null)
            {
                (PageGridView as SEMObjectGenericGridViewBase).NewSEMObject(newObj);
                NewSEMObject = newObj;
            }

        }

        /// <summary>
        /// Re-arms waiting, loads the data, then reports the grid's initial selected and total
        /// counts to SelectObjectsChanged listeners.
        /// </summary>
        protected override void InitData()
        {
            waiting = true;
            DataBind();
            OnSelectObjectsChanged(PageGridView.SelectedCount, PageGridView.TotalCount);
        }

        /// <summary>
        /// Docked controls are laid out from the last one added to the first. At the top this gives
        /// the padding line, then the toolbar, then the filter strip. At the bottom it gives the
        /// editor at the edge, the error view above it and the collapse button above that, with the
        /// grid filling the rest. It relies on InitCommonControl and InitControl having created
        /// these controls.
        /// </summary>
        protected override void InitLayOut()
        {
            this.SuspendLayout();
            PageGridView.Dock = DockStyle.Fill;
            errorInfo.Dock = DockStyle.Bottom;
            PageEditor.Dock = DockStyle.Bottom;
            PageToolStrip.Dock = DockStyle.Top;

            PageGridView.Width = this.Width - 16;
            PageGridView.Height = this.Height - 250;

            // While the editor has focus, the error view tints the grid background, and it clears
            // the tint when the editor loses focus.
            PageEditor.EditFocusedCallback += errorInfo.SetGridViewBackColor;
            PageEditor.EditLeavedCallback += errorInfo.ClearGridViewBackColor;

            Controls.Add(PageGridView);
            Controls.Add(btShrink);
            Controls.Add(errorInfo);
            Controls.Add(PageEditor);
            Controls.Add(FilterItemsTooStrip);


            // The toolbar is added only inside this branch, and every case in InitControl creates
            // a filter strip, so each handled page type gets both.
            if (FilterItemsTooStrip != null)
            {
                FilterItemsTooStrip.Dock = DockStyle.Top;
                Controls.Add(PageToolStrip);
                // Starts hidden; DataBind shows it only when the filter container reports a filter
                // for this page type.
                FilterItemsTooStrip.Visible = false;
            }

            Controls.Add(lblPaddingTop);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Wires the grid, editor and error view of the page together; the ad group editor also
        /// asks the page to switch to another object page.
        /// </summary>
        protected override void InitEvent()
        {
            PageGridView.SelectObjectsChanged += PageGridView_SelectChanged;
            PageEditor.SEMObjectPropertyChanged += editor_SEMObjectPropertyChanged;
            PageEditor.SEMObjectsAdded += PageEditor_SEMObjectsAdded;
            PageEditor.SetErrorInfoControl += editor_SetValueError;
            PageEditor.SetTextBoxError += PageEditor_SetTextBoxError;
            errorInfo.ValidationItemSelected += errorInfo_ValidationItemSelected;
            // Only the ad group editor receives a page-switch callback and an account-confirmation
            // callback.
            BeidouAdGroupEditor adGroupEditor = PageEditor as BeidouAdGroupEditor;
            if (adGroupEditor != null)
            {
                adGroupEditor.SwitchPage = Editor_AddAdGroup;
                adGroupEditor.ConfirmAccount = AccountConfirmManagement.ConfirmAccount;
            }
        }

        /// <summary>
        /// Passes the editor's validation errors back into the editor so each text box can mark its
        /// own error.
        /// </summary>
        private void PageEditor_SetTextBoxError(SEMObjectPropertyErrorResultList errors)
        {
            this.PageEditor.SetAllTextBoxErrors(errors);
        }

        /// <summary>
        /// After the editor adds objects, the grid reloads everything from SourceObject. Grids that
        /// do not derive from SEMObjectGenericGridViewBase are left as they are.
        /// </summary>
        protected void PageEditor_SEMObjectsAdded()
        {
            SEMObjectGenericGridViewBase gridview = this.PageGridView as SEMObjectGenericGridViewBase;

            if (gridview != null)
            {
                gridview.ShowSEMObjects(this.SourceObject);
            }
        }

        /// <summary>
        /// Creates errorInfo, btShrink and lblPaddingTop, which InitLayOut and InitEvent use
        /// without null checks, so this has to run before both.
        /// </summary>
        protected override void InitCommonControl()
        {
            errorInfo = new BeidouErrorInfoView();
            errorInfo.BorderAnchor = EditorBorderAnchorStyles.Bottom;
            this.errorInfo.StyleName = "BeidouEditorUserControlAppend";
            InitShrinkControl();
            lblPaddingTop = new Label();
            lblPaddingTop.BackColor = Color.FromArgb(255, 91, 129, 213);
            lblPaddingTop.AutoSize = false;
            lblPaddingTop.Height = 2;
            lblPaddingTop.Width = this.DisplayRectangle.Width;
            lblPaddingTop.Dock = DockStyle.Top;
            // HasTopLine is checked only here; the label is still added to the page but stays
            // hidden.
            if (!HasTopLine)
            {
                lblPaddingTop.Visible = false;
            }
        }

        /// <summary>
        /// Builds a matching toolbar, grid, editor and filter strip for the page type. Every editor
        /// receives the current selectedObject and SourceObject. For a type with no case, all four
        /// stay null and the styling below is skipped.
        /// </summary>
        protected override void InitControl()
        {
            switch (PageType)
            {
                case SEMObjectType.Campaign:
                    PageToolStrip = new CampaignToolstripControl();
                    PageGridView = new CampaignGridViewControl(SourceObject);
                    PageEditor = new CampaignEdiorControl(selectedObject, SourceObject);
                    FilterItemsTooStrip = new BeidouFilterItemTooStrip(PageType);
                    break;
                case SEMObjectType.AdGroup:
                    PageToolStrip = new BeidouAdGroupToolStrip();
                    PageGridView = new BeidouAdGroupGridView(SourceObject);
                    PageEditor = new BeidouAdGroupEditor(selectedObject, SourceObject);
                    FilterItemsTooStrip = new BeidouFilterItemTooStrip(PageType);
                    break;
                case SEMObjectType.ImageAd:
                    PageToolStrip = new PicCreativeToolStrip();
                    PageGridView = new PicCreativeGridView(SourceObject);
                    PageEditor = new PicCreativeEditor(selectedObject, SourceObject);
                    FilterItemsTooStrip = new BeidouFilterItemTooStrip(PageType);
                    (PageGridView as BeidouDataGridViewBase).AfterColumnVisible = ChangeLinkTextForPC;
                    break;
                case SEMObjectType.WordAd:
                    PageToolStrip = new TextCreativeToolstrip();
                    PageGridView = new TextCreativeGridView(SourceObject);
                    PageEditor = new TextCreativeEditor(selectedObject, SourceObject);
                    FilterItemsTooStrip = new BeidouFilterItemTooStrip(PageType);
                    (PageGridView as BeidouDataGridViewBase).AfterColumnVisible = ChangeLinkTextForPC;
                    break;
                case SEMObjectType.QTWord:
                    PageToolStrip = new QTWordToolstripControl();
                    PageGridView = new QTWordGridViewControl(SourceObject);
                    PageEditor = new QTWordEditorControl(selectedObject, SourceObject);
                    ((PageEditor as QTWordEditorControl)).ParentPage = this;
                    FilterItemsTooStrip = new BeidouFilterItemTooStrip(PageType);
                    break;
                case SEMObjectType.Trade:

                    PageToolStrip = new TradeToolstrip();
                    PageGridView = new TradeGridView(SourceObject);
                    PageEditor = new TradeEditor(selectedObject, SourceObject);
                    FilterItemsTooStrip = new BeidouFilterItemTooStrip(PageType);
                    break;
                case SEMObjectType.SiteAdd:

                    PageToolStrip = new SiteToolstrip();
                    PageGridView = new SiteGridView(SourceObject);
                    PageEditor = new SiteEditor(selectedObject, SourceObject);   
                    (PageEditor as SiteEditor).ParentPage = this;           
                    FilterItemsTooStrip = new BeidouFilterItemTooStrip(PageType);
                    break;
                case SEMObjectType.SiteDel:
                    PageToolStrip = new ExcludeSiteToolstrip();
                    PageGridView = new ExcludeSiteGridView(SourceObject);
                    PageEditor = new ExcludeSiteEditor(selectedObject, SourceObject);
                    FilterItemsTooStrip = new BeidouFilterItemTooStrip(PageType);
                    break;
                case SEMObjectType.QtWordDel:
                    PageToolStrip = new ExcludeWordToolstripControl();
                    PageGridView = new ExcludeWordGridViewControl(SourceObject);
                    PageEditor = new ExcludeWordEditorControl(selectedObject, SourceObject);
                    FilterItemsTooStrip = new BeidouFilterItemTooStrip(PageType);
                    break;
                case SEMObjectType.ExcludeIp:
                    PageToolStrip = new ExcludeIpToolstripControl();
                    PageGridView = new ExcludeIpGridViewControl(SourceObject);
                    PageEditor = new ExcludeIpEditorControl(selectedObject, SourceObject);
                    FilterItemsTooStrip = new BeidouFilterItemTooStrip(PageType);
                    break;
                    //兴趣定向
                case SEMObjectType.Interest:
                    PageToolStrip = new InterestAddToolstrip();
                    PageGridView = new InterestAddGridView(SourceObject);
                    PageEditor = new InterestAddEditor(selectedObject, SourceObject);
                    FilterItemsTooStrip = new BeidouFilterItemTooStrip(PageType);
                    break;
                case SEMObjectType.ExcludeInterest:
                    PageToolStrip = new InterestDelToolstrip();
                    PageGridView = new InterestDelGridView(SourceObject);
                    PageEditor = new InterestDelEditor(selectedObject, SourceObject);
                    FilterItemsTooStrip = new BeidouFilterItemTooStrip(PageType);
                    break;

                case SEMObjectType.DisplaySite:
                    PageToolStrip = new DisplaySiteToolstrip();
                    PageGridView = new DisplaySiteGridView(SourceObject);
                    PageEditor = new DisplaySiteEditor(selectedObject, SourceObject);
                    
                    (PageGridView as BeidouDisplayMaterialDataGridViewBase).InitReportTip(this);

                    FilterItemsTooStrip = new BeidouFilterItemTooStrip(PageType);
                    break;
                //通投人群排除
                case SEMObjectType.ExcludePeople:
                    PageToolStrip = new ExcludePeopleToolstripControl();
                    PageGridView = new ExcludePeopleGridViewControl(SourceObject);
                    PageEditor = new ExcludePeopleEditorControl(selectedObject, SourceObject);
                    FilterItemsTooStrip = new BeidouFilterItemTooStrip(PageType);
                    break;
            }

            // Styling and event wiring need both a toolbar and a grid. PageEditor is also used
            // here, and every case that sets the first two also sets an editor.
            if (PageToolStrip != null && PageGridView != null)
            {
                PageToolStrip.ToolStrip.StyleName = "BeidouEditorToolStrip";
                PageToolStrip.StyleName = "BeidouEditorUserControl";
                PageToolStrip.BorderAnchor = EditorBorderAnchorStyles.Bottom;
                PageToolStrip.Padding = new Padding(0, 0, 0, 1);
                PageEditor.HasBorder = false;
                // Both selection-count events update the toolbar's count label.
                PageGridView.SelectObjectsCountChanged += PageToolStrip.UpdateCountLabel;
                PageGridView.SelectObjectsCountChangedWithFlag += PageToolStrip.UpdateCountLabel;
                // A column filter click builds the column filter dialog of this page type's filter
                // container, passing the click's two arguments on as an object array.
                PageGridView.ColumnFilterClick += (x, y) =>
                {
                    BeidouFilterServiceContainer.GetContainer(PageType).
                          GetService(FilterType.ColumnFilter)
                          .BuildDlg(new object[] { x, y });
                };
            }
        }

        /// <summary>
        /// Tries the picture creative grid first and the text creative grid second, updating the
        /// grid and the matching editor with the same flag. The early return keeps the picture
        /// branch from also running the text branch.
        /// </summary>
        private void ChangeLinkTextForPC(bool isWhiteAcc)
        {
            var picViewObj = (this.PageGridView as PicCreativeGridView);
            if (picViewObj != null)
            {
                picViewObj.ChangeTextForPC(isWhiteAcc);
                (this.PageEditor as PicCreativeEditor).ChangeTextForPC(isWhiteAcc);
                return;
            }
            var textViewObj = (this.PageGridView as TextCreativeGridView);
            if (textViewObj != null)
            {
                textViewObj.ChangeTextForPC(isWhiteAcc);
                (this.PageEditor as TextCreativeEditor).ChangeTextForPC(isWhiteAcc);
            }
        }
        /// <summary>
        /// Empties the grid by setting RowCount to 0, clears the editor's source and values,
        /// repaints, and hides the shared ParentCreator. DataBind calls this when
        /// SourceObject.LockedParent is true.
        /// </summary>
        public override void DisabledTabPage()
        {
            this.PageGridView.GridView.RowCount = 0;
            this.PageEditor.SetSource(null);
            this.PageEditor.SetControlValue();
            this.PageGridView.GridView.Refresh();
            ParentCreator.Instance.Visible = false;
        }

        /// <summary>
        /// Releases the grid's loaded collection when the user leaves the tab.
        /// </summary>
        public override void TabPageLeave()
        {
            if (this.PageGridView != null)
            {
                PageGridView.DisposeCollection();
            }
        }

        public virtual void ShowSEMObject()
        {
            this.ActiveControl();
        }

        /// <summary>
        /// Lets subclasses reload the page with the same waiting handshake that InitData uses.
        /// </summary>
        protected virtual void InnerControlDataBind()
        {
            waiting = true;
            DataBind();
        }

        /// <summary>
        /// Moves the shared ParentCreator to the fixed location and updates it for this page type
        /// and the least creatable type. While it is visible, the grid and toolbar are disabled.
        /// For example, Visible true gives both Enabled false.
        /// </summary>
        protected virtual void InnerControlStatusControl()
        {

            ParentCreator.Instance.Location = new Point(PARENT_CREATOR_X_LOCATION, PARENT_CREATOR_Y_LOCATION);
            ParentCreator.Instance.UpdateControl(PageType, this.SourceObject.LeastCreateSEMObjectType);

            if (PageToolStrip != null)
            {
                PageGridView.Enabled = PageToolStrip.Enabled = !ParentCreator.Instance.Visible;
            }
        }

        /// <summary>
        /// The page adopts the grid's selection, clears earlier validation errors, reloads the
        /// editor from the new selection and re-raises the counts.
        /// </summary>
        protected virtual void PageGridView_SelectChanged(SelectedObject selectObj)
        {
            this.selectedObject = selectObj;
            errorInfo.ClearErrorResult();
            PageEditor.RefreshControl(selectedObject);
            OnSelectObjectsChanged(PageGridView.SelectedCount, PageGridView.TotalCount);
        }

        private void GridViewEnablePage(SEMObjectType type)
        {
            if (PageType == SEMObjectType.AdGroup)
            {
                TabControl control = Parent as TabControl;
                if (control == null)
                {
                    return;
                }
                SEMObjectEditorPane pane = control.Parent as SEMObjectEditorPane;
                if (pane == null)
                {
                    return;
                }

                if (pane.CurrentPages.Length == 6)
                {
                    pane.UpdateTabPageStatus();
                }
            }
        }

        /// <summary>
        /// Raises SelectObjectsChanged only when there is a subscriber; the arguments are the
        /// selected count, then the total count.
        /// </summary>
        protected void OnSelectObjectsChanged(int selectedCount, int totalCount)
        {
            if (SelectObjectsChanged != null)
            {
                SelectObjectsChanged(selectedCount, totalCount);
            }
        }

        /// <summary>
        /// Shows the editor's validation results in the error list.
        /// </summary>
        protected void editor_SetValueError(SEMObjectPropertyErrorResultList errorResults)
        {
            errorInfo.SetValidationErrorInfo(errorResults);
        }

        /// <summary>
        /// Clicking an error item focuses the editor and selects the editor control named by the
        /// item's string.
        /// </summary>
        protected void errorInfo_ValidationItemSelected(string obj)
        {
            PageEditor.Select();
            PageEditor.SelectedEditorControl(obj);
        }

        /// <summary>
        /// Any property edit in the editor repaints the grid so the row shows the new value.
        /// </summary>
        protected void editor_SEMObjectPropertyChanged()
        {
            PageGridView.GridRefresh();
        }

        /// <summary>
        /// Called from a worker thread, this re-runs itself on the UI thread through a blocking
        /// Invoke. On the UI thread it assigns the filter to SourceObject before the grid reads
        /// SourceObject, shows or hides the filter strip, loads the grid and disables the page when
        /// the parent is locked.
        /// </summary>
        private void DataBind()
        {
            MethodInvoker act = delegate
            {
                DataBind();
            };
            if (this.InvokeRequired)
            {
                this.Invoke(act);
            }
            else
            {
                //初始化过滤器
                if (FilterItemsTooStrip != null)
                {
                    SourceObject.Filter = BeidouFilterServiceContainer.GetContainer(PageType).
                        BuildFilter(PageType);
                    if (BeidouFilterServiceContainer.GetContainer(PageType).HasFilter(PageType))
                    {
                        FilterItemsTooStrip.Visible = true;
                        FilterItemsTooStrip.BuildFilterItems();
                    }
                    else
                    {
                        FilterItemsTooStrip.Visible = false;
                    }
                }
                PageGridView.ShowSEMObjects(SourceObject);
                if (SourceObject.LockedParent)
                {
                    DisabledTabPage();
                }

                // Cleared on the locked path as well, which releases any AddSEMObject that is
                // waiting.
                waiting = false;
            }
        }

        /// <summary>
        /// Uses the two HTML colours for the collapse button and starts it with the down arrow,
        /// matching showEditor being true. The button's callbacks call the virtual handlers with
        /// null arguments, so subclasses can override them.
        /// </summary>
        private void InitShrinkControl()
        {
            imageArrowUp = Resources.beidouUpNormal;
            imageArrowDown = Resources.beidouDownNormal;
            this.btShrink = new ShrinkControl(ColorTranslator.FromHtml("#CEDAE7"), ColorTranslator.FromHtml("#F3F6F8"));
            this.btShrink.setImage(this.imageArrowDown);
            this.btShrink.Dock = DockStyle.Bottom;
            this.btShrink.click = delegate()
            {
                this.btShrink_Click(null, null);
            };
            this.btShrink.MouseEnterAction = delegate()
            {
                this.btShrink_MouseEnter(null, null);
            };
            this.btShrink.MouseLeaveAction = delegate()
            {
                this.btShrink_MouseLeave(null, null);
            };
        }

        /// <summary>
        /// Example: with showEditor true, a click sets it false, hides the editor and error view
        /// and shows the up arrow. The next click reverses this and reloads the editor from the
        /// current selection, which may have changed while the editor was hidden.
        /// </summary>
        protected virtual void btShrink_Click(object sender, EventArgs e)
        {
            showEditor = !showEditor;
            errorInfo.Visible = showEditor;
            PageEditor.Visible = showEditor;
            btShrink.setImage(showEditor ? imageArrowDown : imageArrowUp);
            if (showEditor && selectedObject != null && PageEditor != null)
            {
                PageEditor.RefreshControl(selectedObject);
            }
        }

        /// <summary>
        /// The hover variants follow the same rule: down while the editor is shown, up while it is
        /// collapsed.
        /// </summary>
        protected virtual void btShrink_MouseEnter(object sender, EventArgs e)
        {
            btShrink.setImage(showEditor ? Resources.beidouDownHover : Resources.beidouUpHover);

        }

        protected virtual void btShrink_MouseLeave(object sender, EventArgs e)
        {
            btShrink.setImage(showEditor ? imageArrowDown : imageArrowUp);
        }

        #endregion

        #region UI显示处理
        /// <summary>
        /// 切换到指定对象页面
        /// </summary>
        /// <param name="x">要切换到的对象页面类型</param>
        /// <param name="y">要展示的对象</param>
        private void Editor_AddAdGroup(SEMObjectType x, BeidouAdGroup y)
        {
            // Needs this page to sit in an EditorMaterialSubTabControl inside a
            // SEMObjectEditorPane and returns silently otherwise. It is only wired to the ad group
            // editor, so the grid cast below targets the ad group grid.
            EditorMaterialSubTabControl control = Parent as EditorMaterialSubTabControl;
            if (control == null)
            {
                return;
            }
            SEMObjectEditorPane pane = control.Parent as SEMObjectEditorPane;
            if (pane == null)
            {
                return;
            }
            if (y != null)
            {
                (PageGridView as BeidouAdGroupGridView).ShowSpecifyAdgroup(y);
            }

            // Example: with x = SiteDel and six pages in the pane, the page at index 2 is told the
            // type SiteDel before the pane switches to it. Other target types switch directly.
            if (x == SEMObjectType.Trade || x == SEMObjectType.SiteAdd || x == SEMObjectType.SiteDel || x == SEMObjectType.DisplaySite)
            {
                if (pane.CurrentPages.Length == 6)
                {
                    BeidouMultiSubTabPage page = pane.CurrentPages[2] as BeidouMultiSubTabPage;
                    if (page != null)
                    {
                        page.UpdatePageType(x);
                    }
                }
            }
            pane.SwitchCurrentPage(x);
        }
        //过滤器点击事件处理
        private void PageGridView_ColumnFilterClick(System.Drawing.Rectangle r, object arg)
        {
            BeidouFilterServiceContainer.GetContainer(PageType).
              GetService(FilterType.ColumnFilter)
              .BuildDlg(new object[] { r, arg });
        }
        #endregion
    }
}

/*
 * Shows the items of an AO idea in a grid, with an info bar, an optional filter bar, an action
 * toolbar and a collapsible editor panel stacked around it. Activate first drops items whose
 * suggestion is already met, then sets each bar's visibility and binds the grid. Grid selection
 * events drive the toolbar's enabled state and the editor. Toolbar actions call AOOperationUtil
 * and rebind or refresh the grid. The fields idea, selectedObj and showEditor are the state these
 * handlers share.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.DataAccess.FastReflection;
using com.phoenix.v2;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    public class AOEditMainPane : UserControl
    {
        private readonly AutoResetEvent are = new AutoResetEvent(false);

        private System.ComponentModel.IContainer components = null;

        protected const string UpArrow = "SplitArrowUp.png";

        protected const string DownArrow = "SplitArrowDown.png";

        private AOIdeaBase idea;

        #region Control

        private AOInfoArea infoArea;

        /// <summary>
        /// 操作栏
        /// </summary>
        private AOEditToolStrip editToolStrip;

        private AOFilterToolStrip filterToolStrip;

        /// <summary>
        /// 编辑器收缩工具栏
        /// </summary>
        private ShrinkCtrl shrinkControl;

        /// <summary>
        /// 主数据展示栏
        /// </summary>
        private AOGridView gridView;

        /// <summary>
        /// 编辑器
        /// </summary>
        private AOEditPanel editPanel;

        protected System.Drawing.Image imageArrowUp;

        protected System.Drawing.Image imageArrowDown;

        /// <summary>
        /// Whether the editor is expanded. clickShrink toggles it, RefreshEditorPanel sets it from
        /// the idea ID, and OnLeave resets it to true.
        /// </summary>
        protected bool showEditor;

        /// <summary>
        /// Last selection raised by the grid. clickShrink reuses it when it reopens the editor.
        /// </summary>
        private SelectedObject selectedObj;

        #endregion

        public AOEditMainPane()
            : base()
        {
            // The designer setup runs first, then InitControl builds the child controls and lays
            // them out on top of it.
            InitializeComponent();
            InitControl();
        }
        /// <summary>
        /// 初始化控件列表
        /// </summary>
        private void InitControl()
        {
            infoArea = new AOInfoArea();
            infoArea.Padding = new Padding(0, 0, 0, 1);
            infoArea.StyleName = "EditorUserControl";
            infoArea.Dock = DockStyle.Top;

            filterToolStrip = new AOFilterToolStrip();
            // The filter bar calls back OnFilter, which pushes its expression into the grid.
            filterToolStrip.onFilter = OnFilter;
            filterToolStrip.StyleName = "EditorUserControl";
            filterToolStrip.Padding = new Padding(0, 0, 0, 1);
            filterToolStrip.Dock = DockStyle.Top;

            #region 操作栏控件
            editToolStrip = new AOEditToolStrip();
            editToolStrip.Padding = new Padding(0, 0, 0, 1);
            editToolStrip.ToolStrip.StyleName = "EditorToolStrip";
            editToolStrip.StyleName = "EditorUserControl";
            editToolStrip.BorderAnchor = EditorBorderAnchorStyles.Bottom;
            #endregion

            // 主数据展示栏
            #region 主数据展示栏
            gridView = new AOGridView();
            gridView.GridView.StyleName = "EditorGridView";
            gridView.GridView.OffSetWidth = false;
            #endregion

            // Must run before InitializeLayout, because the layout adds shrinkControl and
            // ShowEditPanel uses the arrow images it loads.
            InitShrinkControl();

            #region 编辑器
            editPanel = new AOEditPanel();
            editPanel.BorderAnchor = EditorBorderAnchorStyles.Top;
            editPanel.StyleName = "PageEditorUserControl";
            // The editor pulls the current grid selection through this delegate instead of holding
            // its own copy.
            editPanel.GetSelectedIdeaItems = GetSelectedItems;
            #endregion

            #region 注册操作栏的Button的Action
            editToolStrip.OnReturn = ReturnToAOMain;
            editToolStrip.AdoptSuggestion = AdoptSuggestion;
            editToolStrip.AdoptNewKeywords = AdoptNewKeywords;
            editToolStrip.OnNewAd = NewAd;
            editToolStrip.OnModifyAd = ModifyAd;
            // The grid can trigger the same adoption as the toolbar, so both paths share
            // AdoptSuggestion's checks.
            gridView.adoptSuggestions = AdoptSuggestion;
            #endregion

            // Layout and event wiring come last because they use every control created above.
            InitializeLayout();
            InitEvent();
        }

        protected void InitializeLayout()
        {
            this.SuspendLayout();
            // Clearing first means a repeated call re-adds the controls rather than duplicating
            // them.
            this.Controls.Clear();
            gridView.Dock = DockStyle.Fill;

            editToolStrip.Dock = DockStyle.Top;
            editPanel.Dock = DockStyle.Bottom;
    
            // WinForms docks controls from the end of the Controls collection backwards. So
            // infoArea ends up topmost, then editToolStrip, then filterToolStrip. editPanel sits
            // at the very bottom with shrinkControl just above it, and the Fill grid takes the
            // space that remains.
            this.Controls.Add(gridView);
            this.Controls.Add(shrinkControl);
            this.Controls.Add(editPanel);
            this.Controls.Add(filterToolStrip);
            this.Controls.Add(editToolStrip);
            this.Controls.Add(infoArea);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected void InitEvent()
        {
            this.gridView.SelectObjectsChanged += new Action<SelectedObject>(GridView_SelectChanged);
            this.editPanel.SEMObjectPropertyChanged += new Action(editor_SEMObjectPropertyChanged);
            // Selection count changes go straight to the toolbar's count label, separate from the
            // enable logic in GridView_SelectChanged.
            gridView.SelectObjectsCountChanged += new Action<int,int>(editToolStrip.UpdateCountLabel);
        }

        /// <summary>
        /// 激活当前界面显示页,刷新数据栏，刷新操作栏（enable or disable）,刷新筛选栏（enable or disable），刷新编辑栏（enable or disable）
        /// </summary>
        /// <param name="idea"></param>
        public void Activate(AOIdeaBase idea)
        {
            // The pane stays hidden while the idea is pruned and the info and filter bars are set,
            // and is shown again before the control states are refreshed and the grid is bound.
            this.Visible = false;

            this.idea = idea;
            // Pruning mutates idea.DataItems before SetDataSource runs below, so removed items
            // never reach the grid.
            RefreshIdea(this.idea);

            if (idea.PackageType == AOPackageType.Sample)
            {
                // Bold tags become spaces, so "a<B>b</B>" displays as "a b ".
                infoArea.SetInfoText(idea.DisplayText.Replace("<B>", " ").Replace("</B>", " "));
            }

            // The filter is filled only for this ID; RefreshFilterToolStrip likewise shows the
            // filter bar only for a Sample idea with this ID.
            if (this.idea.ID == 303)
            {
                this.filterToolStrip.SetFilter(idea);
            }
            Visible = true;

            RefreshControlsState(this.idea);
            gridView.SetDataSource(idea);
        }

        /// <summary>
        /// 控件状态回到离开时的样子，编辑器选中，编辑条显示
        /// </summary>
        public void OnLeave()
        {
            //是否显示编辑界面
            showEditor = true;
            // Both controls are made visible and the editor expanded. The next Activate may hide
            // them again through RefreshEditorPanel.
            shrinkControl.Visible = true;
            editPanel.Visible = true;
            ShowEditPanel(showEditor);
            gridView.ResetInitialState();
        }

        #region 控件状态刷新
        private void RefreshControlsState(AOIdeaBase idea)
        {
            //信息状态栏
            RefreshInfoArea(idea);

            //操作栏状态刷新
            RefreshEditToolStrip(idea);

            //筛选栏状态刷新
            RefreshFilterToolStrip(idea);

            //编辑面板状态刷新
            RefreshEditorPanel(idea);
        }

        private void RefreshInfoArea(AOIdeaBase idea)
        {
            // The info bar is hidden for Ideatype and TradeMark packages and shown for every other
            // type.
            if (idea.PackageType == AOPackageType.Ideatype || idea.PackageType == AOPackageType.TradeMark)
            {
                infoArea.Visible = false;
            }
            else
            {
                infoArea.Visible = true;
            }
        }

        private void RefreshEditToolStrip(AOIdeaBase idea)
        {
            editToolStrip.LoadMenuItems(idea);
        }

        private void RefreshFilterToolStrip(AOIdeaBase idea)
        {
            if (idea.PackageType == AOPackageType.Sample && idea.ID == 303)
            {
                filterToolStrip.Visible = true;
            }
            else
            {
                filterToolStrip.Visible = false;
            }
        }

        private void RefreshEditorPanel(AOIdeaBase idea)
        {
            // For IDs 302 and 303 the editor and its toggle bar are hidden, and showEditor is
            // false. The panel is refreshed only when it stays visible.
            bool isSuggestion = idea.ID == 302 || idea.ID == 303;
            showEditor = !isSuggestion;
            shrinkControl.Visible = !isSuggestion;
            editPanel.Visible = !isSuggestion;
            if (editPanel.Visible)
            {
                editPanel.RefreshPanel(this.idea);
            }
        }
        #endregion

        #region 编辑面板及其收缩面板

        //初始化按钮控件
        private void InitShrinkControl()
        {
            imageArrowUp = Properties.Resources.SplitArrowUp;
            imageArrowDown = Properties.Resources.SplitArrowDown;
            shrinkControl = new ShrinkCtrl();
            // It starts with the down arrow, which matches an expanded editor.
            shrinkControl.setImage(this.imageArrowDown);
            shrinkControl.Dock = DockStyle.Bottom;
            shrinkControl.click = clickShrink;
        }

        //按钮的响应函数：收缩弹出编辑器
        private void clickShrink()
        {
            // GridView_SelectChanged skips the editor while it is hidden. Reopening therefore
            // refreshes it with the last selection, so it does not show stale data.
            showEditor = !showEditor;
            ShowEditPanel(showEditor);
            if (showEditor && selectedObj != null && editPanel != null)
            {
                editPanel.RefreshControl(selectedObj);
            }
        }

        private void ShowEditPanel(bool show)
        {
            editPanel.Visible = show;
            // A down arrow is shown while the editor is open and an up arrow while it is
            // collapsed.
            shrinkControl.setImage(show ? imageArrowDown : imageArrowUp);
        }

        #endregion
        #region AOGridViewEvent
        private void editor_SEMObjectPropertyChanged()
        {
            // Edits made in the editor change the underlying objects, so the grid is redrawn to
            // show them.
            this.gridView.GridRefresh();
        }

        /// <summary>
        /// 设置操作栏操作切换后菜单选项的status
        /// </summary>
        /// <param name="selectObj"></param>
        protected void GridView_SelectChanged(SelectedObject selectObj)
        {
            selectedObj = selectObj;
            //按钮状态刷新
            List<AOIdeaItemBase> ideaItems = gridView.GetSelectedIdeaItems();
            int actualSelectedCount = 0;
                if (ideaItems != null)
                {
                    actualSelectedCount = ideaItems.Count;
                }
            editToolStrip.UpdateMenuItemsStatus(actualSelectedCount);

            // A hidden editor is not refreshed here; clickShrink catches it up when it is
            // reopened.
            if (editPanel.Visible)
            {
                editPanel.RefreshControl(selectedObj);
            }
        }
        #endregion

        #region 操作栏和筛选栏的功能实现
        private void OnFilter()
        {
            gridView.SetFilter(filterToolStrip.GetFilterExpression());
        }

        public void DoSearch(string queryText)
        {
            gridView.SetSearch(queryText);
        }
        #endregion
        #region 数据操作，数据栏的同步更新
        private void ReturnToAOMain()
        {
            // Returning is done through the shared AOSourceObject: it leaves the edit page and
            // switches the view mode back to Normal.
            AOSourceObject.Instance.OnLeaveEditPage();
            AOSourceObject.Instance.CurrentViewMode = AOViewMode.Normal;
        }

        private void AdoptSuggestion()
        {
            // LongTail suggestions are ignored by this action.
            if (this.idea.SuggestType == SuggestType.LongTail)
            {
                return;
            }

            List<AOIdeaItemBase> selectedItems = GetSelectedItems();
            // With a null or empty selection nothing is adopted and the grid is left as it is.
            if (selectedItems == null || selectedItems.Count == 0)
            {
                return;
            }

            AOOperationUtil.AdoptSuggestion(this.idea, selectedItems);
            // Adopted items are removed from the local list and the grid is rebound, so they
            // disappear without a reload.
            idea.DataItems.RemoveAll(x => selectedItems.Contains(x));
            gridView.SetDataSource(idea);
        }

        private void AdoptNewKeywords(bool adoptAll)
        {
                       
            // The using block disposes the WaitCursor when the adoption and grid refresh finish or
            // throw. Unlike AdoptSuggestion, the grid is refreshed in place rather than having
            // items removed.
            using (new WaitCursor(this))
            {
                AOOperationUtil.AdoptNewKeywords(this.idea, gridView.GetSelectedIdeaItems(), adoptAll);
                gridView.RefreshAOIdea();
            }
        }

        private void NewAd()
        {
            using (new WaitCursor(this))
            {
                AOOperationUtil.NewAd(GetSelectedItems());
            }
        }

        private void ModifyAd()
        {
            // No wait cursor and no grid refresh are applied here, unlike NewAd and
            // AdoptNewKeywords.
            AOOperationUtil.ModifyAd(GetSelectedItems());
        }

        private List<AOIdeaItemBase> GetSelectedItems()
        {
            return gridView.GetSelectedIdeaItems();
        }
        #endregion

        #region 刷新idea以同步数据表单
        /// <summary>
        ///刷新idea以同步数据表单
        /// </summary>
        /// <param name="idea"></param>
        private void RefreshIdea(AOIdeaBase idea)
        {
            IPropertyAccessor property = null;
            // Removals are gathered separately because a List cannot be changed while a foreach
            // runs over it.
            List<AOIdeaItemBase> removedItems = new List<AOIdeaItemBase>();
            
            //每次进入页面时刷新idea， 此时根据数据类型不同，需要删除的数据对象也不同
            foreach (AOIdeaItemBase entity in idea.DataItems)
            {
                SEMObjectBase semObj = entity.Target;
                switch (idea.SuggestType)
                {                 
                    case SuggestType.Price:
                        //优化出价建议：删除当前出价直接用推荐出价的数据栏
                        double oldPrice = (((semObj as PhoenixOrderItem).Price?? (semObj as PhoenixOrderItem).ParentAdGroup.MaxPrice.GetValueOrDefault()));
                        double suggestPrice = (double)entity.Properties["recmbid"];
                        if (oldPrice >= suggestPrice)
                        {
                            removedItems.Add(entity);
                        }
                        break;
                    case SuggestType.MatchType:
                        //Suggestion界面优化匹配方式          
                        KeywordTypeMatchType? oldMatchtype = (semObj as PhoenixOrderItem).MatchType;
                        // An item is removed when its current match type equals the recommended
                        // one. A keyword with no match type is kept.
                        KeywordTypeMatchType suggestMatchType = (KeywordTypeMatchType)entity.Properties["recmwmatch"];
                        if (oldMatchtype.HasValue && (oldMatchtype.Value == suggestMatchType))
                        {
                            removedItems.Add(entity);
                        }
                        break;

                    case SuggestType.AdRotate:
                        //优化推广单元的建议:将处于停投状态的数据表单删除
                        property = AOUtil.GetPropertyAccessor(semObj, "Pause");
                        bool? isAdGroupPaused = property.GetValue(semObj) as bool?;
                        if (isAdGroupPaused.HasValue && (!isAdGroupPaused.Value))
                        {
                            removedItems.Add(entity);
                        }
                        break;

                }
            }

            //移除已优化数据
            if (removedItems.Count > 0)
            {
                // Each remaining item is checked against the removal list, and all matches are
                // dropped in one pass.
                idea.DataItems.RemoveAll(x => removedItems.Contains(x));
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; child controls are released by the
            // base Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "AOEditMainPane";
            this.Size = new System.Drawing.Size(697, 427);
            this.ResumeLayout(false);
        }
    }
}

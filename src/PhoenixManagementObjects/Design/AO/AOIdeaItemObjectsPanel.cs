/*
 * Shows the keyword preview for one idea: a grid of its items fills the panel, with a "more
 * keywords" link, an expand/collapse strip and an edit panel stacked along the bottom.
 * SetDataSource binds a new idea to the edit panel and grid and resets the link. Grid selection
 * changes are cached, passed to the SelectedItemsChanged callback and shown in the edit panel when
 * it is visible. When the grid reports it has scrolled to the end, the link appears if the idea's
 * properties say more recommended words exist; clicking it fetches them and appends them to the
 * grid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement.AO;
using GarveRel.PhoenixManagementObjects.Design.Properties;
namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// 获取关键词预览控件
    /// </summary>
    public partial class AOIdeaItemObjectsPanel : SageUserControl
    {
        const string UpArrow = "SplitArrowUp.png";
        const string DownArrow = "SplitArrowDown.png";
        /// <summary>
        /// The bound idea; GridView_ScrollToEnd and OnClickMore read it, so SetDataSource must run
        /// before either.
        /// </summary>
        AOIdeaBase idea;
        Image imageArrowUp;
        Image imageArrowDown;
        /// <summary>
        /// Flipped by each click on the shrink strip.
        /// </summary>
        bool showEditor;

        ShrinkCtrl shrinkControl;
        AOGridView gridView;
        AOEditPanel editPanel;
        MoreWordsCtrl moreWordsCtrl;
        /// <summary>
        /// 暂存的Grid对应的EditPanel内容
        /// </summary>
        SelectedObject selectedObj;

        public AOIdeaItemObjectsPanel()
        {
            InitializeComponent();
            InitControl();
        }
        /// <summary>
        /// 获取选中创意项集合
        /// </summary>
        public System.Collections.Generic.List<AOIdeaItemBase> GetSelectedItems()
        {
            return gridView.GetSelectedIdeaItems();
        }

        //选中多选项
        public System.Action<System.Collections.Generic.List<AOIdeaItemBase>> SelectedItemsChanged;

        /// <summary>
        /// 计划单元变更，数据源本改变
        /// </summary>
        public void SetDataSource(AOIdeaBase idea)
        {
            this.idea = idea;
            editPanel.RefreshPanel(this.idea);
            gridView.SetDataSource(idea);
            // Runs after the grid is bound so the scroll-end check sees the new rows; it also
            // restores the link's text.
            InitMoreWordShowing();
        }

        public AOGridView GridView { get { return gridView; } }

        /// <summary>
        /// 初始化控件
        /// </summary>
        void InitControl()
        {
            gridView = new AOGridView();
            gridView.GridView.StyleName = "EditorGridView";
            gridView.GridView.OffSetWidth = false;
            InitShrinkControl();
            editPanel = new AOEditPanel();
            editPanel.BorderAnchor = EditorBorderAnchorStyles.Top;
            editPanel.StyleName = "PageEditorUserControl";
            // The edit panel pulls the current grid selection through this delegate rather than
            // keeping its own copy.
            editPanel.GetSelectedIdeaItems = GetSelectedItems;
            //更多词类型
            moreWordsCtrl = new MoreWordsCtrl();
            moreWordsCtrl.Visible = false;
            moreWordsCtrl.OnClickMore += OnClickMore;
            InitializeLayout();
            InitEvent();
        }

        /// <summary>
        /// 初始化关联区域收缩控件
        /// </summary>
        void InitShrinkControl()
        {
            this.imageArrowUp = Resources.SplitArrowUp;
            this.imageArrowDown = Resources.SplitArrowDown;
            this.shrinkControl = new ShrinkCtrl();
            this.shrinkControl.setImage(imageArrowDown);
            this.shrinkControl.click = ClickShrink;
        }

        /// <summary>
        /// 初始化布局
        /// </summary>
        protected void InitializeLayout()
        {
            this.SuspendLayout();
            this.Controls.Clear();
            gridView.Dock = DockStyle.Fill;
            shrinkControl.Dock = DockStyle.Bottom;
            editPanel.Dock = DockStyle.Bottom;
            moreWordsCtrl.Dock = DockStyle.Bottom;
            // Docking lays out the last-added control first: editPanel sits at the very bottom,
            // shrinkControl above it, moreWordsCtrl above that, and the grid fills what is left.
            this.Controls.Add(gridView);
            this.Controls.Add(moreWordsCtrl);
            this.Controls.Add(shrinkControl);
            this.Controls.Add(editPanel);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 初始化事件
        /// </summary>
        protected void InitEvent()
        {
            gridView.SelectObjectsChanged += GridView_SelectChanged;
            gridView.ScrollToEnd += GridView_ScrollToEnd;
            editPanel.SEMObjectPropertyChanged += EditPanel_SEMObjectPropertyChanged;
        }

        void InitMoreWordShowing()
        {
            gridView.CheckScrollToEnd();
            moreWordsCtrl.Reset();
        }

        void EditPanel_SEMObjectPropertyChanged()
        {
            //属性修改，刷新主表格
            gridView.GridRefresh();
        }

        /// <summary>
        /// 主表格选择发生变更
        /// </summary>
        protected void GridView_SelectChanged(SelectedObject selectObj)
        {
            // Cached so ClickShrink can fill the edit panel when it is reopened, since a hidden
            // panel is not refreshed here.
            this.selectedObj = selectObj;
            if (SelectedItemsChanged != null)
            {
                SelectedItemsChanged(gridView.GetSelectedIdeaItems());
            }
            if (editPanel.Visible)
            {
                editPanel.RefreshControl(selectedObj);
            }
        }

        void GridView_ScrollToEnd(bool isScrollEnded)
        {
            if (!isScrollEnded)
            {
                ShowMoreWords(false);
            }
            else
            {
                int totalnum = 0;
                int totalrecmnum = 0;
                // Both counts stay 0 unless both keys exist, so a missing key hides the link; a
                // value that is not an integer makes int.Parse throw FormatException.
                if (idea.Properties.ContainsKey("totalnum") && idea.Properties.ContainsKey("totalrecmnum"))
                {
                    totalnum = int.Parse(idea.Properties["totalnum"]);
                    totalrecmnum = int.Parse(idea.Properties["totalrecmnum"]);
                }
                // For example, totalnum 200 and totalrecmnum 500 on an idea not yet extended shows
                // the link; once OnClickMore marks the idea completed, the link stays hidden.
                if (totalrecmnum > totalnum && !idea.HasGetMoreWordsCompleted)
                {
                    ShowMoreWords(true);
                }
                else
                {
                    ShowMoreWords(false);
                }
            }
        }

        /// <summary>
        /// 点击更多词
        /// </summary>
        void OnClickMore(object sender, EventArgs e)
        {
            // If verification fails, the method returns without a message, leaving the link and
            // data unchanged.
            if (!AOUtil.VerifiedPassword())
            {
                return;
            }
            var ideaMgr = AOIdeaEngine.Instance.CurrentAOIdeaManager;
            // Suggestions are requested for the manager's original idea, not for the displayed
            // one.
            AOIdeaBase originalIdea = ideaMgr.GetOriginalIdea(idea); 
            WordModelBase model = new MoreWordModel(originalIdea);
            AOIdeaBase ideaExtra = model.GetSuggestion();
            // Taken before the append, so it is the index of the first new row: with 200 items
            // shown, the grid scrolls to row 200 once the extra items are added.
            int beginIndex = idea.DataItems.Count;
            if (model.IsFailed)
            {
                // On failure the link stays visible, so the user can click it again.
                SageMessageBox.Show(SR.AO_AddWords_Get_Suggestion_Fail, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // A canceled request changes nothing and leaves the link as it was.
            if (!model.IsCanceled)
            {
                ShowMoreWords(false);
                if (originalIdea != null && ideaExtra != null)
                {
                    originalIdea.HasGetMoreWordsCompleted = true;
                    idea.HasGetMoreWordsCompleted = true;
                    // The same extra items go to both the original and the displayed idea, and
                    // both are marked completed, so the link is not offered again for either.
                    originalIdea.DataItems.AddRange(ideaExtra.DataItems);
                    idea.DataItems.AddRange(ideaExtra.DataItems);
                    // Rebinding the whole idea makes the grid show the appended rows.
                    GridView.SetDataSource(idea);
                    GridView.GridView.FirstDisplayedScrollingRowIndex = beginIndex;
                }
            }
        }

        void ShowMoreWords(bool showMore)
        {
            //表格
            int firstRow = gridView.GridView.FirstDisplayedScrollingRowIndex;
            moreWordsCtrl.Visible = showMore;
            //在设定ItemState之后，firstRow值可能会发生变更，丢失当前定位位置
            if (firstRow >= 0 && firstRow < gridView.GridView.RowCount)
            {
                gridView.GridView.FirstDisplayedScrollingRowIndex = firstRow;
            }
        }

        bool NeedShowMore()
        {
            int totalnum = 0;
            int totalrecmnum = 0;
            if (idea.Properties.ContainsKey("totalnum") && idea.Properties.ContainsKey("totalrecmnum"))
            {
                totalnum = int.Parse(idea.Properties["totalnum"]);
                totalrecmnum = int.Parse(idea.Properties["totalrecmnum"]);
            }
            return totalrecmnum > totalnum && !idea.HasGetMoreWordsCompleted;
        }

        /// <summary>
        /// 点击展开\收缩时间
        /// </summary>
        void ClickShrink()
        {
            // Each click flips the state and applies it to the edit panel's visibility and the
            // arrow image.
            showEditor = !showEditor;
            ShowEditPanel(showEditor);
            if (showEditor && selectedObj != null && editPanel != null)
            {
                // Fills the newly shown panel from the cached selection, because
                // GridView_SelectChanged skips refreshing while the panel is hidden.
                editPanel.RefreshControl(selectedObj);
            }
        }

        void ShowEditPanel(bool show)
        {
            editPanel.Visible = show;
            // A visible panel shows the down arrow, a hidden one the up arrow.
            shrinkControl.setImage(show ? imageArrowDown : imageArrowUp);
        }
    }
}

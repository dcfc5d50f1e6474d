/*
 * Hosts the add-words area, with a group selector on top, a toolbar under it and a keyword preview
 * panel filling the rest. Choosing a plan or unit sets the current idea, which is bound to the
 * panel and updates the toolbar's word count. Grid selections enable toolbar items. The toolbar's
 * adopt command writes the selected or all items through AOOperationUtil, then refreshes the grid.
 */
using System;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.Search.Presentation;
using GarveRel.SEMObjects.Design;
namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    public partial class AOAddWordsMainCtrl : UserControl
    {
        AddWordsGroupCtrl groupCtrl;
        AddWordsToolStrip toolStrip;
        AOIdeaItemObjectsPanel itemsPanel;
        /// <summary>
        /// Set only while Activate runs, so selection-change notifications raised during activation
        /// are dropped.
        /// </summary>
        bool ignoreEvent;
        AOIdeaBase currentIdea;
        public AOAddWordsMainCtrl()
        {
            InitializeComponent();
            InitControl();
        }
        /// <summary>
        /// 激活，设置ignoreEvent
        /// </summary>
        public void Activate()
        {
            //激活时期间，如果有计划、单元数据更改，此时不触发数据更新
            this.ignoreEvent = true;
            groupCtrl.Activate();
            // The idea is applied once, after activation: if activation switched the selection
            // twice, neither switch reached SetCurrentIdea, and only this call rebinds the panel.
            SetCurrentIdea(groupCtrl.CurrentIdea);
            this.ignoreEvent = false;
        }
        /// <summary>
        /// 初始化控件，将加词区域的各控件加入
        /// </summary>
        void InitControl()
        {
            //分组控件
            groupCtrl = new AddWordsGroupCtrl();
            groupCtrl.SelectedIdeaChanged += OnSelectedIdeaChanged;
            groupCtrl.Dock = DockStyle.Top;
            //工具条
            toolStrip = new AddWordsToolStrip();
            toolStrip.Padding = new Padding(0, 1, 0, 1);
            toolStrip.AdoptNewKeywords = AdoptNewKeywords;
            toolStrip.Dock = DockStyle.Top;
            //获取关键词预览
            itemsPanel = new AOIdeaItemObjectsPanel();
            itemsPanel.SelectedItemsChanged = OnSelectedIdeaItemsChanged;
            // The toolbar's count label follows the grid's selected-object count directly.
            itemsPanel.GridView.SelectObjectsCountChanged += toolStrip.UpdateCountLabel;
            itemsPanel.Dock = DockStyle.Fill;

            // Docking lays out the last-added control first, so groupCtrl takes the top, toolStrip
            // sits under it, and itemsPanel, added first with Fill, gets the rest.
            this.Controls.Add(itemsPanel);
            this.Controls.Add(toolStrip);
            this.Controls.Add(groupCtrl);
        }
        /// <summary>
        /// 采纳新词
        /// </summary>
        /// <param name="adoptAll"><c>true</c>采纳全部，<c>false</c>采纳选中</param>
        void AdoptNewKeywords(bool adoptAll)
        {
            using (new WaitCursor(this))
            {
                AOOperationUtil.AdoptNewKeywords(currentIdea, itemsPanel.GetSelectedItems(), adoptAll);
                itemsPanel.GridView.RefreshAOIdea();
            }
        }

        /// <summary>
        /// 选中结果项目更改
        /// </summary>
        void OnSelectedIdeaItemsChanged(System.Collections.Generic.List<AOIdeaItemBase> selectedItems)
        {
            // A null selection list counts as no selection.
            bool selectCount = selectedItems != null && selectedItems.Count > 0;
            bool showWordNum = currentIdea != null && currentIdea.DataItems.Count > 0;
            toolStrip.SetToolStripItemStatus(selectCount, showWordNum);

            // A null current idea shows a total of 0 words.
            toolStrip.SetAllWordsNumber(currentIdea != null ? currentIdea.DataItems.Count : 0);
        }

        /// <summary>
        /// 选中计划或单元更改
        /// </summary>
        void OnSelectedIdeaChanged(object sender, IdeaChangeEventArgs e)
        {
            //只有在非选中的情况下，才更新数据
            if (!ignoreEvent)
            {
                SetCurrentIdea(e.Idea);
            }
        }

        /// <summary>
        /// 设置当前AOIdea
        /// </summary>
        void SetCurrentIdea(AOIdeaBase idea)
        {
            this.currentIdea = idea;
            this.itemsPanel.GridView.ResetInitialState();
            itemsPanel.SetDataSource(idea);
            toolStrip.SetAllWordsNumber(idea.DataItems.Count);
        }
    }
}

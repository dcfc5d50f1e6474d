/*
 * Shows a suggestion toolbar whose buttons are rebuilt for each suggestion passed to
 * LoadMenuItems. A back button is always present, and the suggestion's SuggestType decides which
 * adopt, new-ad or modify-ad buttons follow it. Clicks go to public Action fields assigned by the
 * host; AdoptNewKeywords receives true for adopt-all and false for adopt-selected. The loaded
 * suggestion is kept so that UpdateMenuItemsStatus can later enable buttons from the selected row
 * count. The constructor must create the back button before LoadMenuItems runs, since each reload
 * re-adds and relabels it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using GarveRel.Shared.TraceControl;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// 组合方案编辑工具条
    /// </summary>
    public class AOEditToolStrip : SEMObjectToolStripBase
    {
        /// <summary>
        /// 采纳创意
        /// </summary>
        public Action AdoptSuggestion;
        /// <summary>
        /// 采纳关键词
        /// </summary>
        public Action<bool> AdoptNewKeywords;
        /// <summary>
        /// 返回
        /// </summary>
        public Action OnReturn;
        /// <summary>
        /// 新增创意
        /// </summary>
        public Action OnNewAd;
        /// <summary>
        /// 修改创意
        /// </summary>
        public Action OnModifyAd;

        #region 工具按钮定义
        /// <summary>
        /// Created once by InitControl and reused across every reload. The other button fields are
        /// recreated or set to null on each LoadMenuItems.
        /// </summary>
        private ToolStripButton returnButton;
        private ToolStripButton adoptNewKWButton;
        private ToolStripButton adoptAllNewKWButton;
        private ToolStripButton adoptButton;
        private ToolStripButton modifyAdButton;
        private ToolStripButton newAdButton;
        #endregion

        #region 成员
        /// <summary>
        /// Stored by LoadMenuItems. UpdateMenuItemsStatus returns early while it is null and
        /// otherwise switches on its SuggestType, so the status logic matches the last loaded
        /// layout.
        /// </summary>
        private AOIdeaBase idea;
        #endregion

        /// <summary>
        /// 编辑工具条
        /// </summary>
        public AOEditToolStrip()
            : base()
        {
            InitializeComponent();
            // Border drawing is turned off, the border anchor is set to the bottom edge, and one
            // pixel of bottom padding is kept under the buttons.
            this.HasBorder = false;
            this.BorderAnchor = EditorBorderAnchorStyles.Bottom;
            this.Padding = new Padding(0, 0, 0, 1);
            // The command service is nulled so all actions go through the Action fields.
            this.commandService = null;

            // InitControl runs last so returnButton exists before any LoadMenuItems call. It
            // builds the back button but does not add it; Clear does that on each load.
            InitControl();
        }

        private void InitControl()
        {
            returnButton = new TraceToolStripButton("AOEditToolStrip->returnButton");
            returnButton.Text = SR.AO_Operaton_Back;
            returnButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.BACK];
            returnButton.ToolTipText = SR.AO_Operaton_Back;
            returnButton.Margin = new Padding(4, 4, 4, 4);
            // OnReturn is read at click time, so a null field makes the back button do nothing.
            returnButton.Click += (a,c) =>
                {
                    if (OnReturn != null)
                    {
                        OnReturn();
                    }
                };
        }

        /// <summary>
        /// 加载菜单项
        /// </summary>
        /// <param name="idea">优化建议</param>
        public void LoadMenuItems(AOIdeaBase idea)
        {
            #region 加载创意菜单
            // Clear resets the strip to its kept first item plus the back button. The button
            // fields are then nulled so UpdateMenuItemsStatus cannot touch buttons left over from
            // an earlier suggestion type.
            Clear();
            adoptButton = null;
            adoptNewKWButton = null;
            adoptAllNewKWButton = null;
            modifyAdButton = null;
            newAdButton = null;
            // The back caption is re-read from SR on each load. This strip has no culture
            // subscription, so reloading is how its text is refreshed.
            returnButton.Text = SR.AO_Operaton_Back;
            returnButton.ToolTipText = SR.AO_Operaton_Back;
            // The idea must be non-null: after it is stored, idea.SuggestType is read, which
            // throws NullReferenceException on null.
            this.idea = idea;
            
            // Each case appends its own buttons after the back button. A SuggestType with no case
            // leaves only the kept first item and the back button, and all optional button fields
            // stay null.
            switch (idea.SuggestType)
            {
                case SuggestType.KeywordForSearchWord:
                    // The three single-adopt cases build the same kind of button, differing only
                    // in caption, tooltip and icon, and all call AdoptSuggestion.
                    adoptButton = new TraceToolStripButton("AOEditToolStrip->adoptButton");
                    adoptButton.Text = SR.AO_Operaton_Accept_Bid;
                    adoptButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ACEPTADD];
                    adoptButton.ToolTipText = SR.AO_Operaton_Accept_Bid_Tip;
                    adoptButton.Margin = new Padding(4, 4, 4, 4);
                    adoptButton.Click += (a, c) =>
                        {
                            if (AdoptSuggestion != null)
                            {
                                AdoptSuggestion();
                            }
                        };
                    ToolStrip.Items.Add(adoptButton);
                    break;
                case SuggestType.PhraseMatchSuggestion:
                    adoptButton = new TraceToolStripButton("AOEditToolStrip->adoptButton");
                    adoptButton.Text = SR.AO_Operaton_Accept_Match;
                    adoptButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.POWERADD];
                    adoptButton.ToolTipText = SR.AO_Operaton_Accept_Match_Tip;
                    adoptButton.Margin = new Padding(4, 4, 4, 4);
                    adoptButton.Click += (a, c) =>
                    {
                        if (AdoptSuggestion != null)
                        {
                            AdoptSuggestion();
                        }
                    };
                    ToolStrip.Items.Add(adoptButton);
                    break;
                case SuggestType.ExcellentContentPlanSuggestion:
                    adoptButton = new TraceToolStripButton("AOEditToolStrip->adoptButton");
                    adoptButton.Text = SR.AO_Operaton_Accept_State;
                    adoptButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.POWERADD];
                    adoptButton.ToolTipText = SR.AO_Operaton_Accept_State_Tip;
                    adoptButton.Margin = new Padding(4, 4, 4, 4);
                    adoptButton.Click += (a, c) =>
                    {
                        if (AdoptSuggestion != null)
                        {
                            AdoptSuggestion();
                        }
                    };
                    ToolStrip.Items.Add(adoptButton);
                    break;
                case SuggestType.KeywordForCorebox:
                    // Core-box suggestions get two buttons that share AdoptNewKeywords: adopt-all
                    // passes true and adopt-selected passes false.
                    adoptAllNewKWButton = new TraceToolStripButton("AOEditToolStrip->shiftKwButton");
                    adoptAllNewKWButton.Text = SR.AO_Operation_Adopt_All;
                    adoptAllNewKWButton.ToolTipText = SR.AO_Operation_Adopt_All;
                    adoptAllNewKWButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ADOPTALL];
                    adoptAllNewKWButton.Margin = new Padding(4, 4, 4, 4);
                    adoptAllNewKWButton.Click += (a, c) =>
                        {
                            if (AdoptNewKeywords != null)
                            { 
                                AdoptNewKeywords(true); 
                            }
                        };
                    ToolStrip.Items.Add(adoptAllNewKWButton);
                    adoptNewKWButton = new TraceToolStripButton("AOEditToolStrip->shiftKwButton");
                    adoptNewKWButton.Text = SR.AO_Operation_Adopt_Selected;
                    adoptNewKWButton.ToolTipText = SR.AO_Operation_Adopt_Selected;
                    adoptNewKWButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ADOPTSELECTED];
                    adoptNewKWButton.Margin = new Padding(4, 4, 4, 4);
                    adoptNewKWButton.Click += (a, c) =>
                        {
                            if (AdoptNewKeywords != null) 
                            {
                                AdoptNewKeywords(false); 
                            }
                        };
                    ToolStrip.Items.Add(adoptNewKWButton);
                    break;
                case SuggestType.ExtendPlanSuggestion:
                    // Extended-plan suggestions get a new-ad button and a modify-ad button, which
                    // forward to OnNewAd and OnModifyAd.
                    newAdButton = new TraceToolStripButton("AOEditToolStrip->adoptButton");
                    newAdButton.Text = SR.AO_Operation_Add_Creative;
                    newAdButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.NEWAD];
                    newAdButton.ToolTipText = SR.AO_Operation_Add_Creative;
                    newAdButton.Margin = new Padding(4, 4, 4, 4);
                    newAdButton.Click += (a, c) =>
                        {
                            if (OnNewAd != null) 
                            {
                                OnNewAd(); 
                            }
                        };
                    ToolStrip.Items.Add(newAdButton);
                    modifyAdButton = new TraceToolStripButton("AOEditToolStrip->adoptButton");
                    modifyAdButton.Text = SR.AO_Operation_Modify_Creative;
                    modifyAdButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.MODIFYAD];
                    modifyAdButton.ToolTipText = SR.AO_Operation_Modify_Creative;
                    modifyAdButton.Margin = new Padding(4, 4, 4, 4);
                    modifyAdButton.Click += (a, c) =>
                        {
                            if (OnModifyAd != null) 
                            { 
                                OnModifyAd(); 
                            }
                        };
                    ToolStrip.Items.Add(modifyAdButton);
                    break;
            }
            #endregion
        }

        private void Clear()
        {
            // ToolStrip must hold at least one item, or Items[0] throws
            // ArgumentOutOfRangeException. That first item survives every reload and stays ahead
            // of the back button.
            ToolStripItem returnItem = ToolStrip.Items[0];
            ToolStrip.Items.Clear();
            ToolStrip.Items.Add(returnItem);
            ToolStrip.Items.Add(returnButton);
        }

        /// <summary>
        /// 更新菜单状态
        /// </summary>
        /// <param name="selectedRowCount">当前选中行数</param>
        public void UpdateMenuItemsStatus(int selectedRowCount)
        {
            // A call before any LoadMenuItems changes nothing, because no suggestion is loaded
            // yet.
            if (this.idea == null)
            {
                return;
            }
            switch (idea.SuggestType)
            {
                case SuggestType.KeywordForSearchWord:
                case SuggestType.PhraseMatchSuggestion:
                case SuggestType.ExcellentContentPlanSuggestion:
                    if (adoptButton != null)
                    {
                        // Single-adopt buttons need at least one selected row: 0 disables the
                        // button, and 1 or 3 enables it.
                        adoptButton.Enabled = selectedRowCount > 0;
                    }
                    break;
                case SuggestType.KeywordForCorebox:
                    if (adoptNewKWButton != null)
                    {
                        // Adopt-selected follows the selection count, while adopt-all follows the
                        // suggestion's DataItems. With 0 rows selected and 5 data items, only
                        // adopt-all is enabled; a null or empty DataItems disables adopt-all.
                        adoptNewKWButton.Enabled = selectedRowCount > 0;
                        adoptAllNewKWButton.Enabled = this.idea != null && this.idea.DataItems != null && this.idea.DataItems.Count > 0;
                    }
                    break;
                case SuggestType.ExtendPlanSuggestion:
                    if (newAdButton != null && modifyAdButton != null)
                    {
                        // New-ad and modify-ad need exactly one selected row: 1 enables both,
                        // while 0 or 2 disables both.
                        newAdButton.Enabled = selectedRowCount == 1;
                        modifyAdButton.Enabled = selectedRowCount == 1;
                    }
                    break;
            }
        }

        /// <summary>
        /// Left empty because this strip builds its buttons in InitControl and LoadMenuItems
        /// instead.
        /// </summary>
        protected override void BuildMenuItems()
        {
        }

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// No culture-change handler is attached here, so only the designer components and the base
        /// need releasing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AOEditToolStrip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AOEditToolStrip";
            this.Size = new System.Drawing.Size(602, 35);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}

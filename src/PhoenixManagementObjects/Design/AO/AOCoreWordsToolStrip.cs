/*
 * Shows a core-word toolbar with four buttons (advanced bid, manage core words, adopt all and
 * adopt selected) that forward clicks to public Action fields set by the host. Both adopt buttons
 * share onBulkAdoption and are told apart by its bool argument. UpdateMenuItemsStatus derives
 * enabled states from the current selection and the total core-word count. The strip subscribes to
 * the shared culture changer at construction to refresh all four captions and tooltips, and
 * detaches in Dispose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Shared.CultureChanger;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.TraceControl;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// 组合方案编辑核心词工具条
    /// </summary>
    public class AOCoreWordsToolStrip : SEMObjectToolStripBase
    {
        /// <summary>
        /// 设置高级出价
        /// </summary>
        public Action onClickAdvancedBid;
        /// <summary>
        /// 管理核心词
        /// </summary>
        public Action onClickManageCoreWords;
        /// <summary>
        /// 批量采纳核心词
        /// </summary>
        public Action<bool> onBulkAdoption;

        #region 工具按钮定义
        /// <summary>
        /// These fields are created in BuildMenuItems. UpdateMenuItemsStatus and the culture
        /// handler dereference them, so both need BuildMenuItems to have run first.
        /// </summary>
        private ToolStripButton advancedBidButton;
        private ToolStripButton manageCoreWordsButton;
        private ToolStripButton adoptAllButton;
        private ToolStripButton adoptSelectedButton;
        #endregion

        /// <summary>
        /// 编辑工具条（核心词编辑）
        /// </summary>
        public AOCoreWordsToolStrip()
            : base()
        {
            InitializeComponent();
            // The command service is nulled so the buttons act only through the Action fields.
            this.commandService = null;
            SubscribeCultureChangedEvent();
        }

        /// <summary>
        /// 构建工具栏按钮
        /// </summary>
        protected override void BuildMenuItems()
        {
            #region 增加设置高级出价按钮
            // This override does not call base.BuildMenuItems, and each button is added to
            // ToolStrip right after it is built, so the visible order follows the regions below.
            advancedBidButton = new TraceToolStripButton("AOEditToolStrip->advancedBidButton");
            advancedBidButton.Text = SR.ToolStrip_AdvancedBid;
            advancedBidButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AOBIDADJUSTMENT];
            advancedBidButton.ToolTipText = SR.ToolStrip_AdvancedBid;
            advancedBidButton.Margin = new Padding(4, 4, 4, 4);
            // The delegate is read at click time, so the host may assign it after construction; a
            // null field turns the click into a no-op.
            advancedBidButton.Click +=
                (a, c) =>
                {
                    if (onClickAdvancedBid != null)
                    {
                        onClickAdvancedBid();
                    }
                };
            ToolStrip.Items.Add(advancedBidButton);
            #endregion

            #region 添加管理核心词按钮
            manageCoreWordsButton = new TraceToolStripButton("AOEditToolStrip->manageCoreWordsButton");
            manageCoreWordsButton.Text = SR.AO_CoreWords_Manage;
            manageCoreWordsButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.NEWAD];
            manageCoreWordsButton.ToolTipText = SR.AO_CoreWords_Manage;
            manageCoreWordsButton.Margin = new Padding(4, 4, 4, 4);
            manageCoreWordsButton.Click +=
                (a, c) =>
                {
                    if (onClickManageCoreWords != null)
                    {
                        onClickManageCoreWords();
                    }
                };
            ToolStrip.Items.Add(manageCoreWordsButton);
            #endregion

            #region 添加全部采纳核心词按钮
            adoptAllButton = new TraceToolStripButton("AOEditToolStrip->adoptAllButton");
            adoptAllButton.Text = SR.AO_Operation_Adopt_All;
            adoptAllButton.ToolTipText = SR.AO_Operation_Adopt_All;
            adoptAllButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ADOPTALL];
            adoptAllButton.Margin = new Padding(4, 4, 4, 4);
            adoptAllButton.Click +=
                (a, c) =>
                {
                    if (onBulkAdoption != null)
                    {
                        // True asks the host to adopt every core word; the adopt-selected button
                        // below passes false through the same delegate.
                        onBulkAdoption(true);
                    }
                };
            ToolStrip.Items.Add(adoptAllButton);
            #endregion

            #region 添加采纳选中的核心词按钮
            adoptSelectedButton = new TraceToolStripButton("AOEditToolStrip->adoptSelectedButton");
            adoptSelectedButton.Text = SR.AO_Operation_Adopt_Selected;
            adoptSelectedButton.ToolTipText = SR.AO_Operation_Adopt_Selected;
            adoptSelectedButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ADOPTSELECTED];
            adoptSelectedButton.Margin = new Padding(4, 4, 4, 4);
            adoptSelectedButton.Click +=
                (a, c) =>
                {
                    if (onBulkAdoption != null)
                    {
                        onBulkAdoption(false);
                    }
                };
            ToolStrip.Items.Add(adoptSelectedButton);
            #endregion
        }

        /// <summary>
        /// 更新菜单状态
        /// </summary>
        /// <param name="selectedObj">选中对象</param>
        /// <param name="totalCorewordsCount">核心词计数</param>
        public void UpdateMenuItemsStatus(SelectedObject selectedObj, int totalCorewordsCount)
        {
            // Both selection-dependent buttons are disabled when there is no selection object or
            // it has no SEMObjects list. An empty but non-null list still enables them.
            if (selectedObj == null || selectedObj.SEMObjects == null)
            {
                advancedBidButton.Enabled = false;
                adoptSelectedButton.Enabled = false;
            }
            else
            {
                adoptSelectedButton.Enabled = true;
                advancedBidButton.Enabled = true;
            }
            // Adopt-all depends only on the count: 0 or a negative count disables it, and 1 or
            // more enables it. Manage core words is never changed by this method.
            adoptAllButton.Enabled = totalCorewordsCount > 0;
        }

        /// <summary>
        /// Detaching from the shared CultureChanger.Instance matters because that instance would
        /// otherwise keep this strip reachable and keep rewriting its buttons after disposal.
        /// </summary>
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
            advancedBidButton.Text = SR.ToolStrip_AdvancedBid;
            advancedBidButton.ToolTipText = SR.ToolStrip_AdvancedBid;
            manageCoreWordsButton.Text = SR.AO_CoreWords_Manage;
            manageCoreWordsButton.ToolTipText = SR.AO_CoreWords_Manage;
            adoptAllButton.Text = SR.AO_Operation_Adopt_All;
            adoptAllButton.ToolTipText = SR.AO_Operation_Adopt_All;
            adoptSelectedButton.Text = SR.AO_Operation_Adopt_Selected;
            adoptSelectedButton.ToolTipText = SR.AO_Operation_Adopt_Selected;
        }

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The unsubscribe runs whether or not disposing is true, so the strip leaves the shared
        /// event on both dispose paths.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            UnsubscribeCultureChangedEvent();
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
            // AOCoreWordsToolStrip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AOCoreWordsToolStrip";
            this.Size = new System.Drawing.Size(616, 35);
            this.ResumeLayout(false);
        }
        #endregion
    }
}

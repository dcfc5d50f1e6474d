/*
 * Builds the toolbar for a monitor (promotion URL) list. When the base class asks for its items,
 * it creates a delete button, a separator, and buttons for revert, search-term report, activate,
 * KR batch add, data-analysis batch add and estimate. It binds each button to a command key
 * through the inherited command service and appends them in a fixed order. The constructor
 * subscribes to the shared culture-change event, CultureChangedHandler reloads every caption and
 * tooltip from the resource strings, and Dispose unsubscribes. Several buttons reuse the keyword
 * resource strings and only delete has monitor-specific text, so the two sets of assignments must
 * stay in step.
 */
using System.Windows.Forms;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.TraceControl;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design
{
    /// <summary>
    /// 推广URL工具条
    /// </summary>
    public class PhoenixMonitorToolStrip : SEMObjectToolStripBase
    {
        #region 属性
        //删除按钮
        private ToolStripButton deleteButton;

        //分割线
        private ToolStripSeparator separator;

        //还原按钮
        private ToolStripButton revertButton;

        //搜索词按钮
        private ToolStripButton searchTermButton;

        //激活按钮
        private ToolStripButton activeButton;

        //推广url预估按钮
        private ToolStripButton estimateButton;

        //KR批量添加按钮
        private ToolStripButton krButton;

        //数据分析批量添加按钮
        private ToolStripButton dataAnalysisButton;

        /// <summary>
        /// Designer container. This class never assigns it, so Dispose disposes it only when
        /// something else has set it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        public PhoenixMonitorToolStrip()
        {
            InitializeComponent();
            // Subscribing here means a culture change can arrive before BuildMenuItems has created
            // the buttons. The handler's null check covers that window.
            SubscribeCultureChangedEvent();
        }

        protected override void BuildMenuItems()
        {
            base.BuildMenuItems();
            // Each button gets its text, image, tooltip and 4-pixel margin, then AddUICommand ties
            // it to a command key. Delete uses DELETE_MONITOR_COMMAND, while the KR and estimate
            // buttons use the batch command keys.
            deleteButton = new TraceToolStripButton("PhoenixMonitorToolStrip->deleteButton"); //删除
            deleteButton.Text = SR.Monitor_Button_Delete;
            deleteButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.MonitorDelete];
            deleteButton.ToolTipText = SR.Monitor_ToolStrip_Delete;
            deleteButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            commandService.AddUICommand(deleteButton, SEMObjectDesignUtils.DELETE_MONITOR_COMMAND);

            // The separator has no command. Its 16-pixel left and 12-pixel right margins widen the
            // gap that sets delete apart from the buttons that follow.
            separator = new ToolStripSeparator();   //分割线
            separator.Margin = new System.Windows.Forms.Padding(16, 4, 12, 4);

            revertButton = new TraceToolStripButton("PhoenixMonitorToolStrip->revertButton"); //还原
            revertButton.Text = SR.Keyword_Button_Revert;
            revertButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Revert];
            revertButton.ToolTipText = SR.Keyword_ToolStrip_Revert;
            revertButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            commandService.AddUICommand(revertButton, SEMObjectDesignUtils.REVERT_MONITOR_COMMAND);

            searchTermButton = new TraceToolStripButton("PhoenixMonitorToolStrip->searchTermButton"); ;//搜索词选词报告
            searchTermButton.Text = SR.ToolStripButton_SearchTerm;
            searchTermButton.ToolTipText = SR.ToolStripButton_Tooltips_SearchTerm;
            searchTermButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.SearchTermReport];
            searchTermButton.Margin = new Padding(4, 4, 4, 4);
            commandService.AddUICommand(searchTermButton, SEMObjectDesignUtils.FC_SEARCHTERMREPORT_TAB);

            activeButton = new TraceToolStripButton("PhoenixMonitorToolStrip->activeButton"); //激活
            activeButton.Text = SR.Keyword_Button_Active;
            activeButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Active];
            activeButton.ToolTipText = SR.Keyword_ToolStrip_Active;
            activeButton.Margin = new Padding(4, 4, 4, 4);
            commandService.AddUICommand(activeButton, SEMObjectDesignUtils.ACTIVATE_MONITOR_COMMAND);

            krButton = new TraceToolStripButton("PhoenixMonitorToolStrip->krButton"); //KR批量添加
            krButton.Text = SR.Keyword_Button_KR;
            krButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.KrToolStripButton];
            krButton.ToolTipText = SR.Keyword_ToolStrip_KR;
            krButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            commandService.AddUICommand(krButton, SEMObjectDesignUtils.BATCH_KR_COMMAND);

            // The search-term button is wired to the same FC_SEARCHTERMREPORT_TAB key as the
            // folder toolbar, while data analysis uses the monitor-specific
            // MONITOR_QUICK_DATA_ANALYSIS key.
            dataAnalysisButton = new TraceToolStripButton("PhoenixKeywordToolStrip->dataAnalysisButton"); //数据分析批量添加
            dataAnalysisButton.Text = SR.Keyword_Button_Analysis;
            dataAnalysisButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.DataAnalysisSmall];
            dataAnalysisButton.ToolTipText = SR.Keyword_ToolStrip_Analysis;
            dataAnalysisButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            commandService.AddUICommand(dataAnalysisButton, SEMObjectDesignUtils.MONITOR_QUICK_DATA_ANALYSIS);

            estimateButton = new TraceToolStripButton("PhoenixMonitorToolStrip->estimateButton");//预估
            estimateButton.Text = SR.Keyword_Button_Estimate;
            estimateButton.ToolTipText = SR.Keyword_ToolStrip_Estimate;
            estimateButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Estimate];
            estimateButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            commandService.AddUICommand(estimateButton, SEMObjectDesignUtils.BATCH_ESTIMATE_COMMAND);

            //依次添加
            this.ToolStrip.Items.Add(deleteButton);
            // The Items.Add calls fix the display order: delete, separator, revert, search term,
            // activate, KR, data analysis, estimate. The separator must stay second to keep delete
            // isolated.
            this.ToolStrip.Items.Add(separator);
            this.ToolStrip.Items.Add(revertButton);
            this.ToolStrip.Items.Add(searchTermButton);
            this.ToolStrip.Items.Add(activeButton);
            this.ToolStrip.Items.Add(krButton);
            this.ToolStrip.Items.Add(dataAnalysisButton);
            this.ToolStrip.Items.Add(estimateButton);
        }

        void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= new CultureChangedEventHandler(CultureChangedHandler);
        }

        void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(CultureChangedHandler);
        }

        void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            // Only three of the buttons are checked, but all of them are assigned together in
            // BuildMenuItems. Non-null here therefore means the toolbar has been built.
            if (revertButton != null && activeButton != null && estimateButton != null)
            {
                // Tooltips come first, then captions. Each pair must use the same resource keys as
                // BuildMenuItems, or the text would change when the language is switched.
                deleteButton.ToolTipText = SR.Monitor_ToolStrip_Delete;
                revertButton.ToolTipText = SR.Keyword_ToolStrip_Revert;
                activeButton.ToolTipText = SR.Keyword_ToolStrip_Active;
                estimateButton.ToolTipText = SR.Keyword_ToolStrip_Estimate;

                deleteButton.Text = SR.Monitor_Button_Delete;
                revertButton.Text = SR.Keyword_Button_Revert;
                activeButton.Text = SR.Keyword_Button_Active;
                estimateButton.Text = SR.Keyword_Button_Estimate;
                krButton.Text = SR.Keyword_Button_KR;
                krButton.ToolTipText = SR.Keyword_ToolStrip_KR;
                dataAnalysisButton.Text = SR.Keyword_Button_Analysis;
                dataAnalysisButton.ToolTipText = SR.Keyword_ToolStrip_Analysis;
                searchTermButton.Text = SR.ToolStripButton_SearchTerm;
                searchTermButton.ToolTipText = SR.ToolStripButton_Tooltips_SearchTerm;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // This detaches from the CultureChanger singleton so its event no longer keeps this
            // control alive or calls into it after disposal. It runs for both values of disposing.
            UnsubscribeCultureChangedEvent();
            base.Dispose(disposing);
        }

        /// <summary>
        /// This sets a fixed 500x35 size with no autoscaling before the base adds any items.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PhoenixMonitorToolStrip
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "PhoenixMonitorToolStrip";
            this.Size = new System.Drawing.Size(500, 35);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

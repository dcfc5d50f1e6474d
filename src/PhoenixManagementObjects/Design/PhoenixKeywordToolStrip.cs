/*
 * Builds the keyword tool strip. An override of the base class's build step creates buttons, a
 * split button and an edit drop-down. It binds each of these to a command ID through the inherited
 * commandService, then adds them to ToolStrip in a fixed visual order. Captions and tooltips come
 * from SR, and a handler subscribed in the constructor to the CultureChanger singleton rewrites
 * them when the culture changes. The item fields are assigned only inside BuildMenuItems, so that
 * handler checks them for null first, and Dispose removes the subscription.
 */
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.TraceControl;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.PhoenixManagementObjects.Design
{
    /// <summary>
    /// Derives from SEMObjectToolStripBase, which supplies commandService, ToolStrip and the
    /// BuildMenuItems step overridden here.
    /// </summary>
    public class PhoenixKeywordToolStrip : SEMObjectToolStripBase
    {
        private ToolStripButton addButton;
        private ToolStripButton deleteButton;
        /// <summary>
        /// addsButton and deletesButton are menu items rather than buttons because they sit in the
        /// drop-down of multiOperationButton, not directly on the strip.
        /// </summary>
        private ToolStripMenuItem addsButton;
        private ToolStripMenuItem deletesButton;
        private ToolStripSplitButton multiOperationButton;
        private ToolStripSeparator separator;
        private ToolStripButton revertButton;
        private ToolStripButton searchTermButton;
        private ToolStripButton activeButton;
        private ToolStripButton estimateButton;
        private ToolStripButton optimizeButton;
        private ToolStripButton krButton;
        private ToolStripButton dataAnalysisButton;
        private ToolStripButton addMonitorButton;
        private ToolStripDropDownButton editButton;
        /// <summary>
        /// Unlike the other item fields, the edit menu items are protected, so derived classes can
        /// reach them; all of them are placed in the editButton drop-down.
        /// </summary>
        protected ToolStripMenuItem copyMenuItem;
        protected ToolStripMenuItem cutMenuItem;
        protected ToolStripMenuItem pasteMenuItem;
        protected ToolStripMenuItem replaceTextMenuItem;
        protected ToolStripMenuItem advancedBidMenuItem;
        protected ToolStripMenuItem appendTextMenuItem;
        protected ToolStripMenuItem advancedUrlMenuItem;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Runs the designer layout first and then subscribes to culture changes. The items
        /// themselves are not created here but in BuildMenuItems, so the culture handler can fire
        /// while the item fields are still null.
        /// </summary>
        public PhoenixKeywordToolStrip()
        {
            InitializeComponent();
            SubscribeCultureChangedEvent();
        }

        /// <summary>
        /// Creates every item and sets its caption, image, tooltip and margin. It then registers
        /// the item with commandService under a command ID, so each item is tied to its command
        /// through that service; this class attaches no click handlers of its own. Construction
        /// order does not decide placement on the strip, the Items.Add calls at the end do.
        /// </summary>
        protected override void BuildMenuItems()
        {
            // Lets the base class run its own build step before any keyword item is added to
            // ToolStrip.
            base.BuildMenuItems();

            //新增        
            addButton = new TraceToolStripButton("PhoenixKeywordToolStrip->addButton");
            addButton.Text = SR.Keyword_Button_Add;
            addButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Add16];
            addButton.ToolTipText = SR.Keyword_ToolStrip_Add;
            // Padding takes left, top, right, bottom, so the regular buttons get an even 4-pixel
            // margin on every side.
            addButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            commandService.AddUICommand(addButton, SEMObjectDesignUtils.ADD_KEYWORD_COMMAND);

            //删除
            deleteButton=new TraceToolStripButton("PhoenixKeywordToolStrip->deleteButton");
            deleteButton.Text=SR.Keyword_Button_Delete;
            deleteButton.Image=SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Delete16];
            deleteButton.ToolTipText=SR.Keyword_ToolStrip_Delete;
            deleteButton.Margin=new System.Windows.Forms.Padding(4, 4, 4, 4);
            commandService.AddUICommand(deleteButton,SEMObjectDesignUtils.DELETE_KEYWORD_COMMAND);


            //多重操作
            multiOperationButton = new ToolStripSplitButton(SR.ToolBar_ToolStripButton_Multi_Operation, SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.MultiOperation]);
            multiOperationButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);

            addsButton = new TraceToolStripMenuItem("PhoenixKeywordToolStrip->addsButton",SR.Keyword_Button_Adds, SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Adds]);
            commandService.AddUICommand(addsButton, SEMObjectDesignUtils.BULK_ADD_KEYWORD_COMMAND);

            deletesButton = new TraceToolStripMenuItem("PhoenixKeywordToolStrip->deletesButton",SR.Keyword_Button_Deletes, SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Deletes]);
            commandService.AddUICommand(deletesButton, SEMObjectDesignUtils.BULK_DELETE_KEYWORD_COMMAND);

            multiOperationButton.DropDown.Items.AddRange(new ToolStripItem[] { addsButton, deletesButton });

            // The split button's main face is bound to the same bulk-add command as addsButton, so
            // clicking it and choosing the first drop-down entry reach the same command ID.
            commandService.AddUICommand(multiOperationButton, SEMObjectDesignUtils.BULK_ADD_KEYWORD_COMMAND);
            //separator
            separator = new ToolStripSeparator();
            // Left 12 and right 16, against 4 on the buttons, widen the gap around the separator,
            // which ends up between the edit drop-down and the recommendation button.
            separator.Margin = new System.Windows.Forms.Padding(12, 4, 16, 4);

            //还原
            revertButton=new TraceToolStripButton("PhoenixKeywordToolStrip->revertButton");
            revertButton.Text=SR.Keyword_Button_Revert;
            revertButton.Image=SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Revert];
            revertButton.ToolTipText=SR.Keyword_ToolStrip_Revert;
            revertButton.Margin=new System.Windows.Forms.Padding(4, 4, 4, 4);
            commandService.AddUICommand(revertButton,SEMObjectDesignUtils.REVERT_KEYWORD_COMMAND);


            //搜索词报告
            searchTermButton = new TraceToolStripButton("PhoenixKeywordToolStrip->searchTermButton");
            searchTermButton.Text = SR.ToolStripButton_SearchTerm;
            searchTermButton.ToolTipText = SR.ToolStripButton_Tooltips_SearchTerm;
            searchTermButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.SearchTermReport];
            searchTermButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            commandService.AddUICommand(searchTermButton, SEMObjectDesignUtils.FC_SEARCHTERMREPORT_TAB);

            //激活
            activeButton=new TraceToolStripButton("PhoenixKeywordToolStrip->activeButton");
            activeButton.Text=SR.Keyword_Button_Active;
            activeButton.Image=SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.SelectKeyword2];
            activeButton.ToolTipText=SR.Keyword_ToolStrip_Active;
            activeButton.Margin=new System.Windows.Forms.Padding(4, 4, 4, 4);
            commandService.AddUICommand(activeButton,SEMObjectDesignUtils.ACTIVE_SEMOBJECT_COMMAND);

            //关键词推荐
            krButton=new TraceToolStripButton("PhoenixKeywordToolStrip->krButton");
            krButton.Text=SR.Keyword_Button_KR;
            krButton.Image=SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.KR];
            krButton.ToolTipText=SR.Keyword_ToolStrip_KR;
            krButton.Margin=new System.Windows.Forms.Padding(4, 4, 4, 4);
            commandService.AddUICommand(krButton, SEMObjectDesignUtils.BATCH_KR_COMMAND);

            //快速数据分析
            dataAnalysisButton = new TraceToolStripButton("PhoenixKeywordToolStrip->dataAnalysisButton");
            dataAnalysisButton.Text = SR.Keyword_Button_Analysis;
            dataAnalysisButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.DataAnalysis];
            dataAnalysisButton.ToolTipText=SR.Keyword_ToolStrip_Analysis;
            dataAnalysisButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            commandService.AddUICommand(dataAnalysisButton, SEMObjectDesignUtils.KEYWORD_QUICK_DATA_ANALYSIS);

            optimizeButton = new TraceToolStripButton("PhoenixKeywordToolStrip->optimizeButton");
            optimizeButton.Text = SR.AO_Optimize;
            optimizeButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Optimize];
            optimizeButton.ToolTipText = SR.AO_Optimize_Tooltip;
            optimizeButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            commandService.AddUICommand(optimizeButton, SEMObjectDesignUtils.KEYWORD_OPTIMIZE);

            //估算
            estimateButton=new TraceToolStripButton("PhoenixKeywordToolStrip->estimateButton");
            estimateButton.Text=SR.Keyword_Button_Estimate;
            estimateButton.Image=SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.EstimationManager];
            estimateButton.ToolTipText=SR.Keyword_ToolStrip_Estimate;
            estimateButton.Margin=new System.Windows.Forms.Padding(4, 4, 4, 4);
            commandService.AddUICommand(estimateButton,SEMObjectDesignUtils.BATCH_ESTIMATE_COMMAND);


            //添加监控
            addMonitorButton = new TraceToolStripButton("PhoenixKeywordToolStrip->addMonitorButton");
            addMonitorButton.Text = SR.Keyword_Button_Monitor;
            addMonitorButton.ToolTipText = SR.Monitor_ToolStrip_Add;
            addMonitorButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Monitor];
            addMonitorButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            commandService.AddUICommand(addMonitorButton, SEMObjectDesignUtils.ADD_MONITOR_COMMAND);


            //编辑按钮
            cutMenuItem = new TraceToolStripMenuItem("SEMObjectGenericGridViewBase->cutMenuItem", SR.MenuItem_Cut);
            cutMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Cut];
            // Cut, copy and paste use the framework's StandardCommands IDs rather than the custom
            // IDs in SEMObjectDesignUtils, so they match the IDs System.ComponentModel.Design
            // defines for those actions.
            commandService.AddUICommand(cutMenuItem, StandardCommands.Cut);

            copyMenuItem = new TraceToolStripMenuItem("SEMObjectGenericGridViewBase->copyMenuItem",SR.MenuItem_Copy);
            copyMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Copy];
            commandService.AddUICommand(copyMenuItem, StandardCommands.Copy);

            pasteMenuItem = new TraceToolStripMenuItem("SEMObjectGenericGridViewBase->pasteMenuItem",SR.MenuItem_Paste);
            pasteMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Paste];
            commandService.AddUICommand(pasteMenuItem, StandardCommands.Paste);

            cutMenuItem.Text = SR.MenuItem_Cut;
            copyMenuItem.Text = SR.MenuItem_Copy;
            pasteMenuItem.Text = SR.MenuItem_Paste;

            // The four advanced edit items are plain ToolStripMenuItem instances built without an
            // identifier string, unlike the Trace items above.
            replaceTextMenuItem = new ToolStripMenuItem();
            replaceTextMenuItem.Text = SR.ToolStrip_ReplaceText;
            replaceTextMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ReplaceText];
            commandService.AddUICommand(replaceTextMenuItem, SEMObjectDesignUtils.ADVANCED_REPLACE_TEXT_COMMAND);

            advancedBidMenuItem = new ToolStripMenuItem();
            advancedBidMenuItem.Text = SR.ToolStrip_AdvancedBid;
            advancedBidMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AdvancedBid];
            commandService.AddUICommand(advancedBidMenuItem, SEMObjectDesignUtils.ADVANCED_BID_COMMAND);

            advancedUrlMenuItem = new ToolStripMenuItem();
            advancedUrlMenuItem.Text = SR.ToolStrip_AdvancedUrl;
            advancedUrlMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AdvancedUrl];
            commandService.AddUICommand(advancedUrlMenuItem, SEMObjectDesignUtils.ADVANCED_URL_COMMAND);

            appendTextMenuItem = new ToolStripMenuItem();
            appendTextMenuItem.Text = SR.ToolStrip_AppendText;
            appendTextMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AppendText];
            commandService.AddUICommand(appendTextMenuItem, SEMObjectDesignUtils.ADVANCED_APPEND_TEXT_COMMAND);

            // editButton has no command of its own; only the items in its drop-down are registered
            // with commandService.
            editButton = new ToolStripDropDownButton();
            editButton.Text = SR.PageToolStrip_EditButton;
            editButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Replacement];

            editButton.DropDownItems.Add(cutMenuItem);
            editButton.DropDownItems.Add(copyMenuItem);
            editButton.DropDownItems.Add(pasteMenuItem);

            // The separator splits the clipboard actions from the four advanced text, bid and URL
            // actions. The URL item is added last even though it was built before the append item,
            // and this Add order is what the user sees.
            editButton.DropDownItems.Add(new ToolStripSeparator());

            editButton.DropDownItems.Add(replaceTextMenuItem);
            editButton.DropDownItems.Add(advancedBidMenuItem);
            editButton.DropDownItems.Add(appendTextMenuItem);
            editButton.DropDownItems.Add(advancedUrlMenuItem);

            // These Add calls set the left-to-right order: add, delete, bulk operations, edit,
            // separator, then recommendation, analysis, estimate, monitor, revert, search term and
            // activate. Reordering them changes the layout without touching any command binding.
            ToolStrip.Items.Add(addButton);
            ToolStrip.Items.Add(deleteButton);
            ToolStrip.Items.Add(multiOperationButton);
            ToolStrip.Items.Add(editButton);
            ToolStrip.Items.Add(separator);
            ToolStrip.Items.Add(krButton);
            ToolStrip.Items.Add(dataAnalysisButton);
            ToolStrip.Items.Add(estimateButton);
            ToolStrip.Items.Add(addMonitorButton);
            ToolStrip.Items.Add(revertButton);
            ToolStrip.Items.Add(searchTermButton);
            ToolStrip.Items.Add(activeButton);
        }

        /// <summary>
        /// Pairs with SubscribeCultureChangedEvent. Dispose calls it so the singleton's event no
        /// longer holds a reference to this control.
        /// </summary>
        private void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= CultureChangedHandler;
        }

        /// <summary>
        /// CultureChanger.Instance is a shared singleton, so this subscription keeps the control
        /// reachable until it is removed; each constructor call adds one handler.
        /// </summary>
        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += CultureChangedHandler;
        }

        /// <summary>
        /// Reapplies the same SR strings that BuildMenuItems used, so captions and tooltips switch
        /// language in place without rebuilding the items or their command bindings. Images and
        /// margins stay as they are because they do not depend on culture.
        /// </summary>
        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            // The guard tests seven of the fields. BuildMenuItems assigns them all in one pass, so
            // a non-null set means the items exist. If the culture changes before the build has
            // run, nothing is updated here, and the later build reads SR at that point.
            if (addButton != null && addsButton != null && deletesButton != null && deleteButton != null && revertButton != null && activeButton != null && estimateButton != null)
            {
                addButton.ToolTipText=SR.Keyword_ToolStrip_Add;
                deleteButton.ToolTipText=SR.Keyword_ToolStrip_Delete;
                revertButton.ToolTipText=SR.Keyword_ToolStrip_Revert;
                activeButton.ToolTipText=SR.Keyword_ToolStrip_Active;
                estimateButton.ToolTipText=SR.Keyword_ToolStrip_Estimate;
                addMonitorButton.ToolTipText = SR.Monitor_ToolStrip_Add;

                addButton.Text=SR.Keyword_Button_Add;
                multiOperationButton.Text=SR.ToolBar_ToolStripButton_Multi_Operation;
                addsButton.Text=SR.Keyword_Button_Adds;
                deletesButton.Text=SR.Keyword_Button_Deletes;
                deleteButton.Text=SR.Keyword_Button_Delete;
                revertButton.Text=SR.Keyword_Button_Revert;
                activeButton.Text=SR.Keyword_Button_Active;
                estimateButton.Text=SR.Keyword_Button_Estimate;
                addMonitorButton.Text = SR.Keyword_Button_Monitor;

                krButton.Text=SR.Keyword_Button_KR;
                krButton.ToolTipText=SR.Keyword_ToolStrip_KR;
                dataAnalysisButton.Text=SR.Keyword_Button_Analysis;
                dataAnalysisButton.ToolTipText=SR.Keyword_ToolStrip_Analysis;
                

                editButton.Text=SR.PageToolStrip_EditButton;
                cutMenuItem.Text = SR.MenuItem_Cut;
                copyMenuItem.Text = SR.MenuItem_Copy;
                pasteMenuItem.Text = SR.MenuItem_Paste;
                replaceTextMenuItem.Text = SR.ToolStrip_ReplaceText;
                appendTextMenuItem.Text = SR.ToolStrip_AppendText;
                advancedUrlMenuItem.Text = SR.ToolStrip_AdvancedUrl;
                advancedBidMenuItem.Text = SR.ToolStrip_AdvancedBid;

                optimizeButton.Text = SR.AO_Optimize;
                optimizeButton.ToolTipText = SR.AO_Optimize_Tooltip;
                searchTermButton.Text = SR.ToolStripButton_SearchTerm;
                searchTermButton.ToolTipText = SR.ToolStripButton_Tooltips_SearchTerm;
            }
        }
        /// <summary>
        /// Disposes the designer components only on an explicit dispose, but detaches the culture
        /// handler on both paths before handing off to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs regardless of disposing, so the handler is removed whenever Dispose is reached.
            // Otherwise a later culture change would still set text on the items of a disposed
            // strip.
            UnsubscribeCultureChangedEvent();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup that sizes the control to 500 by 35 pixels with AutoScaleMode.None, so
        /// that size is not rescaled for font or DPI. It wraps the change in SuspendLayout and
        /// ResumeLayout(false), then forces one layout pass with PerformLayout.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PhoenixKeywordToolStrip
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "PhoenixKeywordToolStrip";
            this.Size = new System.Drawing.Size(500, 35);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

/*
 * Builds the toolstrip for the campaign page and keeps its labels in step with the current
 * language. The `BuildMenuItems` override creates the buttons and an Edit dropdown. It registers
 * each item with `commandService` under a command ID and then adds the items to `ToolStrip` in
 * display order. The constructor subscribes to the `CultureChanger` singleton, so
 * `CultureChangedHandler` re-reads the `SR` strings on a language switch, and `Dispose` removes
 * that subscription. The item fields are set only in `BuildMenuItems` and are read later by the
 * handler and by `RefreshForSmallFlow`.
 */
using System.Windows.Forms;
using GarveRel.Search.Presentation;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.TraceControl;
using System.ComponentModel.Design;
using GarveRel.PhoenixManagementObjects.Design.AO;

namespace GarveRel.PhoenixManagementObjects.Design
{
    public class PhoenixCampaignToolStrip : SEMObjectToolStripBase
    {
        private ToolStripButton addButton;
        private ToolStripButton deleteButton;

        private ToolStripSeparator separator;
        private ToolStripButton revertButton;

        private ToolStripButton searchTermButton;
	    private ToolStripButton optimizeButton;

        //快速新建计划按钮
        private ToolStripButton quickNewButton;

        private ToolStripDropDownButton editButton;

        /// <summary>
        /// Copy, cut and paste items are protected rather than private, so derived toolstrips can
        /// reach the Edit dropdown's entries.
        /// </summary>
        protected ToolStripMenuItem copyMenuItem;
        protected ToolStripMenuItem cutMenuItem;
        protected ToolStripMenuItem pasteMenuItem;

        protected ToolStripMenuItem replaceTextMenuItem;
        protected ToolStripMenuItem appendTextMenuItem;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// `InitializeComponent` sizes the control first, and then the control subscribes. From
        /// then on the singleton's event holds a delegate to this instance until `Dispose`
        /// unsubscribes it.
        /// </summary>
        public PhoenixCampaignToolStrip()
        {
            InitializeComponent();
            SubscribeCultureChangedEvent();
        }

        /// <summary>
        /// Runs the base build first, then creates every item of this strip. Each `AddUICommand`
        /// call ties an item to a command ID, so its click is routed through the command service
        /// and not through a local handler.
        /// </summary>
        protected override void BuildMenuItems()
        {
            base.BuildMenuItems();

            this.addButton = new TraceToolStripButton("PhoenixCampaignToolStrip->addButton");
            this.addButton.Text = SR.Campaign_Button_Add;
            this.addButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Add];
            this.addButton.ToolTipText = SR.Campaign_ToolStrip_Add;
            this.addButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.commandService.AddUICommand(this.addButton, SEMObjectDesignUtils.ADD_CAMPAIGN_ADGROUP_COMMAND);

            this.deleteButton = new TraceToolStripButton("PhoenixCampaignToolStrip->deleteButton");
            this.deleteButton.Text = SR.Campaign_Button_Delete;
            this.deleteButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Delete];
            this.deleteButton.ToolTipText = SR.Campaign_ToolStrip_Delete;
            this.deleteButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.commandService.AddUICommand(this.deleteButton, SEMObjectDesignUtils.DELETE_CAMPAIGN_COMMAND);

            this.separator = new ToolStripSeparator();
            // The separator's 12 and 16 pixel side margins leave a wider gap than the 4 pixel
            // margins used on the buttons.
            this.separator.Margin = new System.Windows.Forms.Padding(12, 4, 16, 4);

            this.revertButton = new TraceToolStripButton("PhoenixCampaignToolStrip->revertButton");
            this.revertButton.Text = SR.Campaign_Button_Revert;
            this.revertButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Revert];
            this.revertButton.ToolTipText = SR.Campaign_ToolStrip_Revert;
            this.revertButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.commandService.AddUICommand(this.revertButton, SEMObjectDesignUtils.REVERT_CAMPAIGN_COMMAND);

            // add SearchTermButton
            this.searchTermButton = new TraceToolStripButton("PhoenixCampaignToolStrip->searchTermButton");
            this.searchTermButton.Text = SR.ToolStripButton_SearchTerm;
            this.searchTermButton.ToolTipText = SR.ToolStripButton_Tooltips_SearchTerm;
            this.searchTermButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.SearchTerm];
            this.searchTermButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.commandService.AddUICommand(this.searchTermButton, SEMObjectDesignUtils.FC_SEARCHTERMREPORT_TAB);


            this.optimizeButton = new TraceToolStripButton("PhoenixCampaignToolStrip->optimizeButton");
            this.optimizeButton.Text = SR.AO_Optimize;
            this.optimizeButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Optimization];
            this.optimizeButton.ToolTipText = SR.AO_Optimize_Tooltip;
            this.optimizeButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.commandService.AddUICommand(this.optimizeButton, SEMObjectDesignUtils.CAMPAIGN_OPTIMIZE);

            //快速新建计划按钮
            this.quickNewButton = new TraceToolStripButton("PhoenixCampaignToolStrip->quickNewButton");
            this.quickNewButton.Text = SR.EOS_QUICK_NEW_PLAN_MIN;
            this.quickNewButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.FastAddCamp];
            this.quickNewButton.ToolTipText = SR.EOS_QUICK_NEW_PLAN;
            this.quickNewButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.commandService.AddUICommand(this.quickNewButton, SEMObjectDesignUtils.QUICK_NEW_PLAN);

            // Copy and paste are bound to the standard `StandardCommands.Copy` and
            // `StandardCommands.Paste` IDs, while replace and append use this program's own IDs.
            this.copyMenuItem = new TraceToolStripMenuItem("SEMObjectGenericGridViewBase->copyMenuItem", SR.MenuItem_Copy);
            this.copyMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Copy];
            this.commandService.AddUICommand(this.copyMenuItem, StandardCommands.Copy);

            this.pasteMenuItem = new TraceToolStripMenuItem("SEMObjectGenericGridViewBase->pasteMenuItem", SR.MenuItem_Paste);
            this.pasteMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Paste];
            this.commandService.AddUICommand(this.pasteMenuItem, StandardCommands.Paste);

            // The constructor already passed these captions; here they are set again from the same
            // `SR` entries.
            this.copyMenuItem.Text = SR.MenuItem_Copy;
            this.pasteMenuItem.Text = SR.MenuItem_Paste;

            // Replace and append are plain `ToolStripMenuItem`s, not the `Trace` variants used for
            // the other items.
            this.replaceTextMenuItem = new ToolStripMenuItem();
            this.replaceTextMenuItem.Text = SR.ToolStrip_ReplaceText;
            this.replaceTextMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ReplaceText];
            this.commandService.AddUICommand(this.replaceTextMenuItem, SEMObjectDesignUtils.ADVANCED_REPLACE_TEXT_COMMAND);

            this.appendTextMenuItem = new ToolStripMenuItem();
            this.appendTextMenuItem.Text = SR.ToolStrip_AppendText;
            this.appendTextMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AppendText];
            this.commandService.AddUICommand(this.appendTextMenuItem, SEMObjectDesignUtils.ADVANCED_APPEND_TEXT_COMMAND);

            // The Edit dropdown has no command of its own. It only hosts copy and paste, a
            // separator, then replace and append.
            this.editButton = new ToolStripDropDownButton();
            this.editButton.Text = SR.PageToolStrip_EditButton;
            this.editButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Edit];

            this.editButton.DropDownItems.Add(this.copyMenuItem);
            this.editButton.DropDownItems.Add(this.pasteMenuItem);

            this.editButton.DropDownItems.Add(new ToolStripSeparator());

            this.editButton.DropDownItems.Add(this.replaceTextMenuItem);
            this.editButton.DropDownItems.Add(this.appendTextMenuItem);

            // Display order differs from creation order: add, quick new, delete, edit, separator,
            // revert, search term.
            this.ToolStrip.Items.Add(this.addButton);
            this.ToolStrip.Items.Add(this.quickNewButton);
            this.ToolStrip.Items.Add(this.deleteButton);
            this.ToolStrip.Items.Add(this.editButton);
            this.ToolStrip.Items.Add(this.separator);
            this.ToolStrip.Items.Add(this.revertButton);
            this.ToolStrip.Items.Add(this.searchTermButton);
        }

        private void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= this.CultureChangedHandler;
        }

        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += this.CultureChangedHandler;
        }

        /// <summary>
        /// Labels are reapplied from `SR`, so they pick up the strings of the newly selected
        /// culture.
        /// </summary>
        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            // If the culture changes before `BuildMenuItems` has run, these fields are still null
            // and the handler does nothing. The three buttons checked here are the ones whose
            // absence skips the update.
            if (this.addButton != null && this.deleteButton != null && this.revertButton != null)
            {
                this.addButton.ToolTipText = SR.Campaign_ToolStrip_Add;
                this.deleteButton.ToolTipText = SR.Campaign_ToolStrip_Delete;
                this.revertButton.ToolTipText = SR.Campaign_ToolStrip_Revert;
                this.addButton.Text = SR.Campaign_Button_Add;
                this.deleteButton.Text = SR.Campaign_Button_Delete;
                this.revertButton.Text = SR.Campaign_Button_Revert;
                this.editButton.Text = SR.PageToolStrip_EditButton;
                this.copyMenuItem.Text = SR.MenuItem_Copy;
                this.pasteMenuItem.Text = SR.MenuItem_Paste;
                this.replaceTextMenuItem.Text = SR.ToolStrip_ReplaceText;
                this.appendTextMenuItem.Text = SR.ToolStrip_AppendText;
                this.optimizeButton.Text = SR.AO_Optimize;
                this.optimizeButton.ToolTipText = SR.AO_Optimize_Tooltip;

                this.quickNewButton.Text = SR.EOS_QUICK_NEW_PLAN_MIN;
                this.quickNewButton.ToolTipText = SR.EOS_QUICK_NEW_PLAN;

                this.searchTermButton.Text = SR.ToolStripButton_SearchTerm;
                this.searchTermButton.ToolTipText = SR.ToolStripButton_Tooltips_SearchTerm;
            }
        }

        /// <summary>
        /// Visibility is recomputed on each call from `SmallFlowUtil.CanAccessFastNewCampaign`.
        /// This method reads `quickNewButton`, so it depends on `BuildMenuItems` having created it.
        /// </summary>
        public override void RefreshForSmallFlow()
        {
            this.quickNewButton.Visible = SmallFlowUtil.CanAccessFastNewCampaign();
        }

        /// <summary>
        /// `components` is disposed only on an explicit dispose. The culture subscription is
        /// removed in both cases, so the singleton no longer refers to this instance afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            this.UnsubscribeCultureChangedEvent();
            base.Dispose(disposing);
        }

        /// <summary>
        /// `SuspendLayout` and `ResumeLayout` batch the property changes into one layout pass. The
        /// control starts at 500 by 35 pixels with automatic scaling off.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "PhoenixCampaignToolStrip";
            this.Size = new System.Drawing.Size(500, 35);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

/*
 * Builds the ad toolbar: add, delete, bulk-add, revert, search-term and activate buttons, plus an
 * Edit drop-down with cut, copy, paste, replace text, append text and advanced URL. Each item is
 * bound to a command ID through the base class's commandService, so a click runs a command rather
 * than a local event handler. The constructor lays out the control and subscribes to the
 * CultureChanger singleton's culture event. The handler then re-reads every localized label, and
 * Dispose unsubscribes so the singleton stops holding a reference to a disposed toolbar.
 */
using System.Windows.Forms;
using System.ComponentModel.Design;
using GarveRel.Shared.TraceControl;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.PhoenixManagementObjects.Design
{
    using System.ComponentModel;
    using GarveRel.DataAccess;
    using GarveRel.SEMObjects.Design;

    public class PhoenixTextAdToolStrip : SEMObjectToolStripBase
    {
        private ToolStripButton addButton;
        private ToolStripButton deleteButton;
        private ToolStripButton multiOperationButton;
        private ToolStripSeparator separator;
        private ToolStripButton revertButton;
        private ToolStripButton searchTermButton;
        private ToolStripButton activeButton;
        private ToolStripDropDownButton editButton;
        /// <summary>
        /// These menu items are protected rather than private so derived toolbars can reach the
        /// Edit drop-down entries.
        /// </summary>
        protected ToolStripMenuItem copyMenuItem;
        protected ToolStripMenuItem cutMenuItem;
        protected ToolStripMenuItem pasteMenuItem;
        protected ToolStripMenuItem replaceTextMenuItem;
        protected ToolStripMenuItem advancedUrlMenuItem;
        protected ToolStripMenuItem appendTextMenuItem;
        private IContainer components;

        /// <summary>
        /// The subscription happens here, before BuildMenuItems has created any item. This is why
        /// CultureChangedHandler checks its buttons for null before touching them.
        /// </summary>
        public PhoenixTextAdToolStrip()
        {
            this.InitializeComponent();
            this.SubscribeCultureChangedEvent();
        }

        /// <summary>
        /// Runs the base version first, then creates each item and binds it to a command ID with
        /// AddUICommand. Only at the end are the items added to ToolStrip, so the item fields are
        /// all assigned before any of them become visible.
        /// </summary>
        protected override void BuildMenuItems()
        {
            base.BuildMenuItems();
            this.addButton = new TraceToolStripButton("PhoenixTextAdToolStrip->addButton");
            this.addButton.Text = SR.Ad_Button_Add;
            this.addButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AddAd];
            this.addButton.ToolTipText = SR.Ad_ToolStrip_Add;
            // Every toolbar button uses the same 4-pixel margin on each side, so the buttons are
            // evenly spaced.
            this.addButton.Margin = new Padding(4, 4, 4, 4);
            base.commandService.AddUICommand(this.addButton, SEMObjectDesignUtils.ADD_AD_COMMAND);
            this.deleteButton = new TraceToolStripButton("PhoenixTextAdToolStrip->deleteButton");
            this.deleteButton.Text = SR.Ad_Button_Delete;
            this.deleteButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Delete];
            this.deleteButton.ToolTipText = SR.Ad_ToolStrip_Delete;
            this.deleteButton.Margin = new Padding(4, 4, 4, 4);
            base.commandService.AddUICommand(this.deleteButton, SEMObjectDesignUtils.DELETE_AD_COMMAND);
            this.multiOperationButton = new TraceToolStripButton("PhoenixTextAdToolStrip->multiOperationButton");
            this.multiOperationButton.Text = SR.ToolBar_ToolStripButton_Multi_Operation;
            this.multiOperationButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.MultiOperation];
            this.multiOperationButton.ToolTipText = SR.ToolBar_ToolStripButton_Multi_Operation;
            this.multiOperationButton.Margin = new Padding(4, 4, 4, 4);
            // The multi-operation button is bound to the bulk-add command, so on this toolbar it
            // adds several ads at once.
            base.commandService.AddUICommand(this.multiOperationButton, SEMObjectDesignUtils.BULK_ADD_AD_COMMAND);
            this.separator = new ToolStripSeparator();
            // The uneven margin, 12 on the left and 16 on the right, widens the gap between the
            // Edit drop-down and the revert group.
            this.separator.Margin = new Padding(12, 4, 16, 4);
            this.revertButton = new TraceToolStripButton("PhoenixTextAdToolStrip->revertButton");
            this.revertButton.Text = SR.Ad_Button_Revert;
            this.revertButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Revert];
            this.revertButton.ToolTipText = SR.Ad_ToolStrip_Revert;
            this.revertButton.Margin = new Padding(4, 4, 4, 4);
            base.commandService.AddUICommand(this.revertButton, SEMObjectDesignUtils.REVERT_AD_COMMAND);
            this.searchTermButton = new TraceToolStripButton("PhoenixTextAdToolStrip->searchTermButton");
            this.searchTermButton.Text = SR.ToolStripButton_SearchTerm;
            this.searchTermButton.ToolTipText = SR.ToolStripButton_Tooltips_SearchTerm;
            this.searchTermButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.SearchTerm];
            this.searchTermButton.Margin = new Padding(4, 4, 4, 4);
            // This button is bound to the FC_SEARCHTERMREPORT_TAB identifier rather than to a
            // command named after an ad action.
            base.commandService.AddUICommand(this.searchTermButton, SEMObjectDesignUtils.FC_SEARCHTERMREPORT_TAB);
            this.activeButton = new TraceToolStripButton("PhoenixTextAdToolStrip->activeButton");
            this.activeButton.Text = SR.Ad_Button_Active;
            this.activeButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Active];
            this.activeButton.ToolTipText = SR.Ad_ToolStrip_Active;
            this.activeButton.Margin = new Padding(4, 4, 4, 4);
            base.commandService.AddUICommand(this.activeButton, SEMObjectDesignUtils.ACTIVE_SEMOBJECT_COMMAND);
            // Cut, copy and paste are bound to the StandardCommands IDs from
            // System.ComponentModel.Design, so they go through the command service's standard
            // clipboard commands, not ad-specific ones.
            this.cutMenuItem = new TraceToolStripMenuItem("SEMObjectGenericGridViewBase->cutMenuItem", SR.MenuItem_Cut);
            this.cutMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Cut];
            base.commandService.AddUICommand(this.cutMenuItem, StandardCommands.Cut);
            this.copyMenuItem = new TraceToolStripMenuItem("SEMObjectGenericGridViewBase->copyMenuItem", SR.MenuItem_Copy);
            this.copyMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Copy];
            base.commandService.AddUICommand(this.copyMenuItem, StandardCommands.Copy);
            this.pasteMenuItem = new TraceToolStripMenuItem("SEMObjectGenericGridViewBase->pasteMenuItem", SR.MenuItem_Paste);
            this.pasteMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Paste];
            base.commandService.AddUICommand(this.pasteMenuItem, StandardCommands.Paste);
            this.cutMenuItem.Text = SR.MenuItem_Cut;
            this.copyMenuItem.Text = SR.MenuItem_Copy;
            this.pasteMenuItem.Text = SR.MenuItem_Paste;
            // Replace text, append text and advanced URL are plain ToolStripMenuItem instances,
            // not traced ones; they are bound to the advanced editing commands.
            this.replaceTextMenuItem = new ToolStripMenuItem();
            this.replaceTextMenuItem.Text = SR.ToolStrip_ReplaceText;
            this.replaceTextMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ReplaceText];
            base.commandService.AddUICommand(this.replaceTextMenuItem, SEMObjectDesignUtils.ADVANCED_REPLACE_TEXT_COMMAND);
            this.appendTextMenuItem = new ToolStripMenuItem();
            this.appendTextMenuItem.Text = SR.ToolStrip_AppendText;
            this.appendTextMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AppendText];
            base.commandService.AddUICommand(this.appendTextMenuItem, SEMObjectDesignUtils.ADVANCED_APPEND_TEXT_COMMAND);
            this.advancedUrlMenuItem = new ToolStripMenuItem();
            this.advancedUrlMenuItem.Text = SR.ToolStrip_AdvancedUrl;
            this.advancedUrlMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AdvancedUrl];
            base.commandService.AddUICommand(this.advancedUrlMenuItem, SEMObjectDesignUtils.ADVANCED_URL_COMMAND);
            // The Edit drop-down groups the clipboard items above an inline separator and the text
            // and URL tools below it. That separator is not kept in a field, because nothing
            // refers to it later.
            this.editButton = new ToolStripDropDownButton();
            this.editButton.Text = SR.PageToolStrip_EditButton;
            this.editButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.EditButton];
            this.editButton.DropDownItems.Add(this.cutMenuItem);
            this.editButton.DropDownItems.Add(this.copyMenuItem);
            this.editButton.DropDownItems.Add(this.pasteMenuItem);
            this.editButton.DropDownItems.Add(new ToolStripSeparator());
            this.editButton.DropDownItems.Add(this.replaceTextMenuItem);
            this.editButton.DropDownItems.Add(this.appendTextMenuItem);
            this.editButton.DropDownItems.Add(this.advancedUrlMenuItem);
            // The order of these Add calls is the left-to-right order on screen: add, delete, bulk
            // add, Edit, separator, revert, search term, active.
            base.ToolStrip.Items.Add(this.addButton);
            base.ToolStrip.Items.Add(this.deleteButton);
            base.ToolStrip.Items.Add(this.multiOperationButton);
            base.ToolStrip.Items.Add(this.editButton);
            base.ToolStrip.Items.Add(this.separator);
            base.ToolStrip.Items.Add(this.revertButton);
            base.ToolStrip.Items.Add(this.searchTermButton);
            base.ToolStrip.Items.Add(this.activeButton);
        }

        private void UnsubscribeCultureChangedEvent()
        {
            // This removes the same method group that SubscribeCultureChangedEvent added, so the
            // delegates match by target and method.
            CultureChanger.Instance.cultureChanged -= this.CultureChangedHandler;
        }

        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += this.CultureChangedHandler;
        }

        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            // The guard skips the refresh until BuildMenuItems has created the checked buttons,
            // since the culture event can fire as soon as the constructor subscribes.
            if ((this.addButton != null) && (this.multiOperationButton != null) && (this.deleteButton != null) && (this.revertButton != null) && (this.activeButton != null))
            {
                // Only text and tooltips are refreshed; the images do not depend on culture. Any
                // new localized item must also be added here, or it keeps the old language.
                this.addButton.ToolTipText = SR.Ad_ToolStrip_Add;
                this.addButton.Text = SR.Ad_Button_Add;
                this.multiOperationButton.ToolTipText = SR.ToolBar_ToolStripButton_Multi_Operation;
                this.multiOperationButton.Text = SR.ToolBar_ToolStripButton_Multi_Operation;
                this.deleteButton.ToolTipText = SR.Ad_ToolStrip_Delete;
                this.deleteButton.Text = SR.Ad_Button_Delete;
                this.revertButton.ToolTipText = SR.Ad_ToolStrip_Revert;
                this.revertButton.Text = SR.Ad_Button_Revert;
                this.activeButton.ToolTipText = SR.Ad_ToolStrip_Active;
                this.activeButton.Text = SR.Ad_Button_Active;
                this.cutMenuItem.Text = SR.MenuItem_Cut;
                this.copyMenuItem.Text = SR.MenuItem_Copy;
                this.pasteMenuItem.Text = SR.MenuItem_Paste;
                this.editButton.Text = SR.PageToolStrip_EditButton;
                this.replaceTextMenuItem.Text = SR.ToolStrip_ReplaceText;
                this.appendTextMenuItem.Text = SR.ToolStrip_AppendText;
                this.advancedUrlMenuItem.Text = SR.ToolStrip_AdvancedUrl;
                this.searchTermButton.Text = SR.ToolStripButton_SearchTerm;
                this.searchTermButton.ToolTipText = SR.ToolStripButton_Tooltips_SearchTerm;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The handler is detached whether or not disposing is true, so the CultureChanger
            // singleton no longer calls into this instance once it is disposed.
            this.UnsubscribeCultureChangedEvent();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gives the toolbar a fixed 500 by 35 size with auto scaling turned off, with layout
        /// suspended while the values are set.
        /// </summary>
        private void InitializeComponent()
        {
            base.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.None;
            base.Name = "PhoenixTextAdToolStrip";
            base.Size = new System.Drawing.Size(500, 35);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}

/*
 * Builds the trade tab's toolstrip with add, stop-trade, batch-add, an edit drop-down holding copy
 * and paste, a separator and a revert button. BuildMenuItems creates each item, gives it text, an
 * image from the shared image dictionary and a trace name, then registers it with the inherited
 * commandService under a command ID. No click handlers live here, so the items act only through
 * those command registrations. The constructor sets only the control's own size and scaling, so
 * the items exist only after BuildMenuItems has run.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

using GarveRel.SEMObjects;
using GarveRel.Beidou;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.TraceControl;

namespace GarveRel.Beidou.Design.TabPages.GroupMarketPages.TradeTabPage
{
    public class TradeToolstrip : SEMObjectToolStripBase
    {
        /// <summary>
        /// These item fields stay null until BuildMenuItems runs.
        /// </summary>
        private System.Windows.Forms.ToolStripButton addButton;
        private System.Windows.Forms.ToolStripButton deleteButton;
        private System.Windows.Forms.ToolStripButton batchAddButton;

        private System.Windows.Forms.ToolStripDropDownButton editButton;
        private System.Windows.Forms.ToolStripMenuItem mi_copy;
        private System.Windows.Forms.ToolStripMenuItem mi_paste;

        private System.Windows.Forms.ToolStripSeparator separator;
        private System.Windows.Forms.ToolStripButton revertButton;
        private System.ComponentModel.IContainer components;

        public TradeToolstrip()
        {
            InitializeComponent();
        }

        protected override void BuildMenuItems()
        {
            // The base call runs first, so anything it sets up is in place before this toolstrip's
            // items are added.
            base.BuildMenuItems();

            addButton = new TraceToolStripButton("TradeToolstrip->addButton");
            addButton.Text = SR.Button_AddAndEdit;
            addButton.Name = "addButton";
            addButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AddEntities];
            addButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            // The command ID is the only link between the button and the trade action; a wrong ID
            // leaves the button bound to some other command or to none.
            commandService.AddUICommand(addButton, SEMObjectDesignUtils.BEIDOU_ADD_TRADE_COMMAND);

            deleteButton = new TraceToolStripButton("TradeToolstrip->deleteButton");
            deleteButton.Text = SR.Button_StopTrade;
            deleteButton.Name = "deleteButton";
            deleteButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.DeleteEntities];
            deleteButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            commandService.AddUICommand(deleteButton, SEMObjectDesignUtils.BEIDOU_DEL_TRADE_COMMAND);

            batchAddButton = new TraceToolStripButton("TradeToolstrip->batchAddButton");
            batchAddButton.Text = SR.Button_Batch;
            batchAddButton.Name = "batchAddButton";
            batchAddButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.BatchAddEntities];
            batchAddButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            commandService.AddUICommand(batchAddButton, SEMObjectDesignUtils.BEIDOU_BATCH_ADDTRADE_COMMAND);

            separator = new ToolStripSeparator();
            // The wider left and right margins (12 and 16) set the gap between the edit drop-down
            // and the revert button.
            separator.Margin = new System.Windows.Forms.Padding(12, 4, 16, 4);
            revertButton = new TraceToolStripButton("TradeToolstrip->revertButton");
            revertButton.Text = SR.Button_Revert;
            revertButton.Name = "revertButton";
            revertButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.CancelModify];
            revertButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            commandService.AddUICommand(revertButton, SEMObjectDesignUtils.BEIDOU_REVERT_TRADE_COMMAND);

            // The edit drop-down and its items use fixed literal text, unlike the buttons above,
            // which take localized SR strings.
            editButton = new ToolStripDropDownButton() { Name = "btnEdit", AccessibleName = "btnEdit", Text = "编辑", };
            editButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Edit];
            mi_copy = new ToolStripMenuItem() { Name = "menuItemCopy", AccessibleName = "menuItemCopy", Text = "复制", };
            mi_copy.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Copy];

            // Copy and paste use the framework's StandardCommands, not the trade-specific command
            // IDs used by the buttons.
            commandService.AddUICommand(mi_copy, StandardCommands.Copy);
            mi_paste = new ToolStripMenuItem() { Name = "menuItemPaste", AccessibleName = "menuItemPaste", Text = "粘帖", };
            mi_paste.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Paste];
            commandService.AddUICommand(mi_paste, StandardCommands.Paste);

            editButton.DropDownItems.Add(mi_copy);
            editButton.DropDownItems.Add(mi_paste);
            // The order of these Add calls is the left-to-right order on screen: add, delete,
            // batch add, edit, separator, revert.
            this.ToolStrip.Items.Add(addButton);
            this.ToolStrip.Items.Add(deleteButton);
            this.ToolStrip.Items.Add(batchAddButton);
            this.ToolStrip.Items.Add(editButton);
            this.ToolStrip.Items.Add(separator);
            this.ToolStrip.Items.Add(revertButton);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoScaleMode None keeps the 500 by 35 size fixed rather than rescaling it. The
        /// PerformLayout call after ResumeLayout(false) applies the layout once.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TradeToolstrip
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "TradeToolstrip";
            this.Size = new System.Drawing.Size(500, 35);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}

/*
 * Builds the site list toolbar. The BuildMenuItems override creates add, stop, batch and revert
 * buttons plus an edit drop-down holding copy and paste. Each clickable item is registered with
 * commandService, either under a site command id or a standard designer command. The items are
 * then appended to ToolStrip in display order. Button captions come from SR resources, while the
 * edit menu captions are fixed Chinese strings.
 */
using System.Windows.Forms;
using System.ComponentModel.Design;
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjects.Design;

using GarveRel.Shared.TraceControl;

namespace GarveRel.Beidou.Design.TabPages.GroupMarketPages.SiteTabPage
{
    public class SiteToolstrip : SEMObjectToolStripBase
    {
        #region 自动生成的变量声明
        private ToolStripButton addButton;
        private ToolStripButton deleteButton;
        private ToolStripButton batchButton;
        private ToolStripDropDownButton editButton;
        private ToolStripMenuItem mi_copy;
        private ToolStripMenuItem mi_paste;
        private ToolStripSeparator separator;
        private ToolStripButton revertButton;
        private System.ComponentModel.IContainer components;
        #endregion

        public SiteToolstrip()
            : base()
        {
            InitializeComponent();
        }

        protected override void BuildMenuItems()
        {
            // The base's own item building runs before any of these items are created.
            base.BuildMenuItems();
            // The string passed to TraceToolStripButton names the button for tracing.
            this.addButton = new TraceToolStripButton("SiteToolstrip->addButton");
            this.addButton.Text = SR.Button_Add;
            this.addButton.Name = "addButton";
            this.addButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.NewCreativeCommand];
            this.addButton.Margin = new System.Windows.Forms.Padding(4);
            // AddUICommand links the button to the site-add command id, so a click dispatches
            // through commandService.
            this.commandService.AddUICommand(addButton, SEMObjectDesignUtils.BEIDOU_ADD_SITEADD_COMMAND);
            this.deleteButton = new TraceToolStripButton("SiteToolstrip->deleteButton");
            // The delete button uses the stop-trade caption but is bound to the site delete
            // command.
            this.deleteButton.Text = SR.Button_StopTrade;
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.DeleteCreativeCommand];
            this.deleteButton.Margin = new System.Windows.Forms.Padding(4);
            this.commandService.AddUICommand(deleteButton, SEMObjectDesignUtils.BEIDOU_DEL_SITEADD_COMMAND);
            this.batchButton = new TraceToolStripButton("SiteToolstrip->batchButton");
            this.batchButton.Text = SR.Button_Batch;
            this.batchButton.Name = "batchButton";
            this.batchButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.BatchCreativeCommand];
            this.batchButton.ToolTipText = SR.Button_Batch;
            this.batchButton.Margin = new System.Windows.Forms.Padding(4);
            this.commandService.AddUICommand(batchButton, SEMObjectDesignUtils.BEIDOU_BATCH_SITEADD_COMMAND);
            this.separator = new System.Windows.Forms.ToolStripSeparator();
            // Wider left and right margins (12 and 16 against 4 on the buttons) set revert apart
            // from the other buttons.
            this.separator.Margin = new System.Windows.Forms.Padding(12, 4, 16, 4);
            this.revertButton = new TraceToolStripButton("SiteToolstrip->revertButton");
            this.revertButton.Text = SR.Button_Revert;
            this.revertButton.Name = "revertButton";
            this.revertButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.RevertCreativeCommand];
            this.revertButton.Margin = new System.Windows.Forms.Padding(4);
            this.commandService.AddUICommand(revertButton, SEMObjectDesignUtils.BEIDOU_REVERT_SITEADD_COMMAND);

            // The drop-down has no command of its own; only its two menu items are registered.
            editButton = new ToolStripDropDownButton()
            {
                Name = "btnEdit",//编辑
                AccessibleName = "btnEdit",
                Text = "编辑"
            };
            editButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.EditCreativeGrid];

            mi_copy = new ToolStripMenuItem()
            {
                Name = "menuItemCopy",//复制
                AccessibleName = "menuItemCopy",
                Text = "复制"
            };
            mi_copy.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Copy];
            // Copy and Paste use System.ComponentModel.Design standard command ids rather than
            // site-specific ones.
            this.commandService.AddUICommand(mi_copy,
                StandardCommands.Copy);

            mi_paste = new ToolStripMenuItem()
            {
                Name = "menuItemPaste",//粘帖->paste
                AccessibleName = "menuItemPaste",
                Text = "粘帖"
            };
            mi_paste.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Paste];
            this.commandService.AddUICommand(mi_paste,
                StandardCommands.Paste);
            //添加复制、粘帖两个子菜单到编辑菜单下
            editButton.DropDownItems.Add(mi_copy);
            editButton.DropDownItems.Add(mi_paste);

            // The order of these Add calls sets the left-to-right order on the toolbar.
            this.ToolStrip.Items.Add(this.addButton);
            this.ToolStrip.Items.Add(this.deleteButton);
            this.ToolStrip.Items.Add(this.batchButton);
            this.ToolStrip.Items.Add(this.editButton);
            this.ToolStrip.Items.Add(this.separator);
            this.ToolStrip.Items.Add(this.revertButton);

        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region 自动生成代码
        /// <summary>
        /// The control has a fixed 500 by 35 size, and AutoScaleMode None keeps it from being
        /// rescaled by font.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SiteToolstrip
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "SiteToolstrip";
            this.Size = new System.Drawing.Size(500, 35);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}

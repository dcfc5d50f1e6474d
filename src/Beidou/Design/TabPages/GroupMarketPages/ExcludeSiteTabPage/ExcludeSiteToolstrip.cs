/*
 * Builds a toolbar control with add, delete, batch, an edit drop-down holding copy and paste, a
 * separator and a revert button, each tied to a command through the inherited command service. The
 * constructor only sizes the control itself through InitializeComponent. The items are created in
 * the BuildMenuItems override, which lets the base class build first and then appends its own
 * items in display order. Dispose releases the designer container before the base cleanup runs.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.TraceControl;

namespace GarveRel.Beidou.Design.TabPages.GroupMarketPages.ExcludeSiteTabPage
{
    public class ExcludeSiteToolstrip : SEMObjectToolStripBase
    {
        #region 控件

        private ToolStripButton addButton;
        private ToolStripButton deleteButton;
        private ToolStripButton batchButton;
        private ToolStripDropDownButton editButton;
        private ToolStripMenuItem mi_copy;
        private ToolStripMenuItem mi_paste;
        private ToolStripSeparator separator;
        private ToolStripButton revertButton;

        #endregion

        private IContainer components;

        public ExcludeSiteToolstrip()
        {
            InitializeComponent();

        }

        protected override void BuildMenuItems()
        {
            // The base builds its items before any of these are created, so everything added below
            // is appended after whatever the base has already placed.
            base.BuildMenuItems();

            addButton = new TraceToolStripButton("ExcludeSiteToolstrip->addButton");
            addButton.Text = SR.Button_Add;
            addButton.Name = "addButton";
            addButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Add];
            addButton.Margin = new System.Windows.Forms.Padding(4);
            // Registers the button with the command service under the add command id. The delete,
            // batch and revert buttons follow the same pattern, each with its own id.
            commandService.AddUICommand(addButton, SEMObjectDesignUtils.BEIDOU_ADD_SITEDEL_COMMAND);

            deleteButton = new TraceToolStripButton("ExcludeSiteToolstrip->deleteButton");
            deleteButton.Text = SR.Button_Delete;
            deleteButton.Name = "deleteButton";
            deleteButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Delete];
            deleteButton.Margin = new System.Windows.Forms.Padding(4);
            commandService.AddUICommand(deleteButton, SEMObjectDesignUtils.BEIDOU_DEL_SITEDEL_COMMAND);

            batchButton = new TraceToolStripButton("ExcludeSiteToolstrip->batchButton");
            batchButton.Text = SR.Button_Batch;
            batchButton.Name = "batchButton";
            batchButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Batch];
            batchButton.ToolTipText = SR.Button_Batch;
            batchButton.Margin = new System.Windows.Forms.Padding(4);
            commandService.AddUICommand(batchButton, SEMObjectDesignUtils.BEIDOU_BATCH_SITEDEL_COMMAND);

            separator = new ToolStripSeparator();
            // The left and right margins of 12 and 16 pixels, against 4 on every button, leave a
            // wider gap that sets the revert button apart from the editing buttons.
            separator.Margin = new System.Windows.Forms.Padding(12, 4, 16, 4);

            revertButton = new TraceToolStripButton("ExcludeSiteToolstrip->revertButton");
            revertButton.Text = SR.Button_Revert;
            revertButton.Name = "revertButton";
            revertButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Revert];
            revertButton.Margin = new System.Windows.Forms.Padding(4);
            commandService.AddUICommand(revertButton, SEMObjectDesignUtils.BEIDOU_REVERT_SITEDEL_COMMAND);

            // Unlike the other buttons, the edit drop-down is a plain ToolStripDropDownButton
            // rather than a trace button, and its text is fixed here instead of taken from SR.
            editButton = new ToolStripDropDownButton() { Name = "btnEdit", AccessibleName = "btnEdit", Text = "编辑" };
            editButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Edit];
            mi_copy = new ToolStripMenuItem() { Name = "menuItemCopy", AccessibleName = "menuItemCopy", Text = "复制" };
            mi_copy.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Copy];
            // Copy and paste bind to the standard design-time Copy and Paste command ids rather
            // than to ids of their own.
            commandService.AddUICommand(mi_copy, StandardCommands.Copy);
            mi_paste = new ToolStripMenuItem() { Name = "menuItemPaste", AccessibleName = "menuItemPaste", Text = "粘帖" };
            mi_paste.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Paste];
            commandService.AddUICommand(mi_paste, StandardCommands.Paste);
            // Both menu items go into the drop-down, so only the edit button itself is added to
            // the strip.
            editButton.DropDownItems.Add(mi_copy);
            editButton.DropDownItems.Add(mi_paste);

            // The order of these Add calls sets the left-to-right order: add, delete, batch, edit,
            // separator, revert.
            ToolStrip.Items.Add(addButton);
            ToolStrip.Items.Add(deleteButton);
            ToolStrip.Items.Add(batchButton);
            ToolStrip.Items.Add(editButton);
            ToolStrip.Items.Add(separator);
            ToolStrip.Items.Add(revertButton);
        }

        #region 资源释放

        /// <summary>
        /// 清除所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose and only if it exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class is disposed in every case, including when disposing is false.
            base.Dispose(disposing);
        }

        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "ExcludeSiteToolstrip";
            this.Size = new System.Drawing.Size(500, 35);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }    
}

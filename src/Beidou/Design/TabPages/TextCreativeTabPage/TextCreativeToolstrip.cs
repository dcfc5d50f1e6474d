/*
 * Builds the toolbar for text creative items. It creates add, delete, batch and revert buttons,
 * plus an edit drop-down holding copy, paste and three text and URL editing entries. Each item is
 * bound to a command ID through the inherited commandService and then appended to the inherited
 * ToolStrip. This class attaches no click handlers, so every item's behavior comes from the
 * command registered under its ID. The constructor only sets size and layout; the items are
 * created in BuildMenuItems, after the base class's own build step runs.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects;
using GarveRel.Beidou;
using GarveRel.Shared.TraceControl;

namespace GarveRel.Beidou.Design.TabPages.TextCreativeTabPage
{
    /// <summary>
    /// Derives from SEMObjectToolStripBase, which supplies the commandService, the ToolStrip and
    /// the virtual BuildMenuItems overridden here.
    /// </summary>
    public class TextCreativeToolstrip : SEMObjectToolStripBase
    {
        private ToolStripButton addButton;
        private ToolStripButton deleteButton;
        private ToolStripButton batchButton;
        private ToolStripDropDownButton editButton;
        private ToolStripMenuItem mi_copy;
        private ToolStripMenuItem mi_paste;
        private ToolStripMenuItem mi_replaceUrl;
        private ToolStripMenuItem mi_replaceText;
        private ToolStripMenuItem mi_appendText;
        private ToolStripSeparator separator;
        private ToolStripButton revertButton;
        private System.ComponentModel.IContainer components;

        public TextCreativeToolstrip()
        {
            InitializeComponent();
        }

        protected override void BuildMenuItems()
        {
            base.BuildMenuItems();
            // Each top-level button is a TraceToolStripButton given a "class->field" label string,
            // while the edit drop-down and its menu items below use plain ToolStrip types.
            this.addButton = new TraceToolStripButton("TextCreativeToolstrip->addButton");

            this.addButton.Text = SR.Button_Add;
            this.addButton.Name = "addButton";
            this.addButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Add];
            this.addButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);

            // Binds the button to the add command ID; without this call the button would still be
            // shown but would do nothing, since no handler is attached in this class.
            this.commandService.AddUICommand(this.addButton, SEMObjectDesignUtils.BEIDOU_ADD_WORD_COMMAND);

            this.deleteButton = new TraceToolStripButton("TextCreativeToolstrip->deleteButton");

            this.deleteButton.Text = SR.Button_Delete;
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Delete];
            this.deleteButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);

            this.commandService.AddUICommand(this.deleteButton, SEMObjectDesignUtils.BEIDOU_DEL_WORD_COMMAND);

            this.batchButton = new TraceToolStripButton("TextCreativeToolstrip->batchButton");

            this.batchButton.Text = SR.Button_Batch;
            this.batchButton.Name = "batchButton";
            this.batchButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Batch];
            this.batchButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);

            this.commandService.AddUICommand(this.batchButton, SEMObjectDesignUtils.BEIDOU_BATCH_WORD_COMMAND);

            this.separator = new System.Windows.Forms.ToolStripSeparator();
            // The separator's side margins (12 left, 16 right) are wider than the 4-pixel margins
            // on the buttons, which sets the revert button apart from the editing group.
            this.separator.Margin = new System.Windows.Forms.Padding(12, 4, 16, 4);

            this.revertButton = new TraceToolStripButton("TextCreativeToolstrip->revertButton");

            this.revertButton.Text = SR.Button_Revert;
            this.revertButton.Name = "revertButton";
            this.revertButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Rollback];
            this.revertButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);

            this.commandService.AddUICommand(this.revertButton, SEMObjectDesignUtils.BEIDOU_REVERT_WORD_COMMAND);

            // The drop-down button gets no command of its own; clicking it only opens its
            // DropDownItems list.
            this.editButton = new ToolStripDropDownButton()
            {
                Name = "btnEdit",
                AccessibleName="btnEdit",
                Text = "编辑",
                
            };
            this.editButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.EditButton];

            this.mi_copy = new ToolStripMenuItem()
            {
                Name = "menuItemCopy",
                AccessibleName="menuItemCopy",
                Text = "复制",
            };
            this.mi_copy.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Copy];

            // Copy and paste use the standard designer command IDs from StandardCommands, while
            // the other entries use IDs defined in SEMObjectDesignUtils.
            this.commandService.AddUICommand(this.mi_copy, StandardCommands.Copy);

            this.mi_paste = new ToolStripMenuItem()
            {
                Name = "menuItemPaste",
                AccessibleName="menuItemPaste",
                Text = "粘帖",
            };
            this.mi_paste.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Paste];

            this.commandService.AddUICommand(this.mi_paste, StandardCommands.Paste);

            this.mi_replaceUrl = new ToolStripMenuItem()
            {
                Name = "menuItemReplaceUrl",
                AccessibleName="menuItemReplaceUrl",
                Text = "高级网址更改",
            };
            this.mi_replaceUrl.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AdvancedURL];

            this.commandService.AddUICommand(this.mi_replaceUrl, SEMObjectDesignUtils.BEIDOU_ADVANCED_URL_COMMAND);

            this.mi_replaceText = new ToolStripMenuItem()
            {
                Name = "menuItemReplaceText",
                AccessibleName="menuItemReplaceText",
                Text = "文字替换",
            };
            this.mi_replaceText.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ReplaceText];

            this.commandService.AddUICommand(this.mi_replaceText, SEMObjectDesignUtils.BEIDOU_ADVANCED_REPLACE_TEXT_COMMAND);

            this.mi_appendText = new ToolStripMenuItem()
            {
                Name = "menuItemAppendText",
                AccessibleName="menuItemAppendText",
                Text = "前后缀插入",
            };
            this.mi_appendText.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AppendText];

            this.commandService.AddUICommand(this.mi_appendText, SEMObjectDesignUtils.BEIDOU_ADVANCED_APPEND_TEXT_COMMAND);

            // Drop-down order is copy and paste, then an unnamed separator that is not kept in a
            // field, then the URL, replace-text and append-text entries.
            this.editButton.DropDownItems.Add(mi_copy);
            this.editButton.DropDownItems.Add(mi_paste);
            this.editButton.DropDownItems.Add(new ToolStripSeparator());
            this.editButton.DropDownItems.Add(mi_replaceUrl);
            this.editButton.DropDownItems.Add(mi_replaceText);
            this.editButton.DropDownItems.Add(mi_appendText);

            // Items are shown in the order added: add, delete, batch, the edit drop-down, the
            // separator, then revert; reordering these calls reorders the toolbar.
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
            // disposing is false when called from a finalizer, and managed components must not be
            // touched then; the null check lets disposal proceed when no designer container was
            // created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class releases its own resources after the container, so this call must
            // stay last.
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TextCreativeToolstrip
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "TextCreativeToolstrip";
            this.Size = new System.Drawing.Size(500, 35);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}

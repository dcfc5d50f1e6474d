/*
 * Builds the toolstrip for a designer tab page: when the base class calls BuildMenuItems, it
 * creates add, delete, edit, separator and revert items and hands each command item to
 * commandService with a command id. Copy and paste sit in the edit drop-down and are bound to the
 * standard designer Copy and Paste commands, while the other commands use ids from
 * SEMObjectDesignUtils. The constructor only sets the fixed size and scaling, and Dispose frees
 * the designer container before the base disposal runs.
 */
#region using

using System.Windows.Forms;
using System.ComponentModel.Design;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.TraceControl;
using GarveRel.SEMObjects;

#endregion

namespace GarveRel.Beidou.Design.TabPages.InterestTabPages
{

    public class InterestDelToolstrip : SEMObjectToolStripBase
    {
        #region 按钮
        private ToolStripButton addButton;
        private ToolStripButton deleteButton;
        private ToolStripDropDownButton editButton;
        private ToolStripMenuItem mi_copy;
        private ToolStripMenuItem mi_paste;
        private ToolStripSeparator separator;
        private ToolStripButton revertButton;
        #endregion

        /// <summary>
        /// Designer component container; InitializeComponent never assigns it, so it is only freed
        /// if something else sets it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region 构造
        public InterestDelToolstrip()
        {
            InitializeComponent();
        }

        protected override void BuildMenuItems()
        {
            // The base builds its items first, so anything it places on ToolStrip comes before the
            // items appended below.
            base.BuildMenuItems();

            // The string passed to TraceToolStripButton names this button for tracing; the
            // separator and drop-down items are plain WinForms types and carry no such name.
            addButton = new TraceToolStripButton("InterestDelToolstrip->addButton");
            // One string serves as both the caption and the tooltip.
            addButton.Text = addButton.ToolTipText = "添加/编辑";
            addButton.Name = "addButton";
            addButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Search_Editor_Add];
            addButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            // Binds the button to its add command id, so clicks are routed through the command
            // service rather than a local handler.
            commandService.AddUICommand(addButton, SEMObjectDesignUtils.BEIDOU_ADD_INTERESTDEL_COMMAND);

            deleteButton = new TraceToolStripButton("InterestDelToolstrip->deleteButton");
            deleteButton.Text = deleteButton.ToolTipText = "删除";
            deleteButton.Name = "deleteButton";
            deleteButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Search_Editor_Del];
            deleteButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            commandService.AddUICommand(deleteButton, SEMObjectDesignUtils.BEIDOU_DEL_INTERESTDEL_COMMAND);

            separator = new ToolStripSeparator();
            // Wider side margins (12 left, 16 right, against 4 on the buttons) set revert apart
            // from the editing buttons.
            separator.Margin = new System.Windows.Forms.Padding(12, 4, 16, 4);

            revertButton = new TraceToolStripButton("InterestDelToolstrip->revertButton");
            revertButton.Text = SR.Button_Revert;
            revertButton.Name = "revertButton";
            revertButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Search_Editor_Revert];
            revertButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            commandService.AddUICommand(revertButton, SEMObjectDesignUtils.BEIDOU_REVERT_INTERESTDEL_COMMAND);


            // This drop-down gets no command of its own; it only opens the copy and paste items
            // added to it below.
            editButton = new ToolStripDropDownButton()
            {
                Name = "btnEdit",
                AccessibleName = "btnEdit",
                Text = "编辑"
            };
            editButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Edit];

            mi_copy = new ToolStripMenuItem()
            {
                Name = "menuItemCopy",
                AccessibleName = "menuItemCopy",
                Text = "复制"
            };
            mi_copy.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Copy];

            // Copy and paste use the standard design-time commands, so they follow whatever
            // handler the command service has for those ids.
            commandService.AddUICommand(mi_copy, StandardCommands.Copy);

            mi_paste = new ToolStripMenuItem()
            {
                Name = "menuItemPaste",
                AccessibleName = "menuItemPaste",
                Text = "粘帖"
            };
            mi_paste.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Paste];
            commandService.AddUICommand(mi_paste, StandardCommands.Paste);

            editButton.DropDownItems.Add(mi_copy);
            editButton.DropDownItems.Add(mi_paste);

            // The order of these adds sets the order of the items on the strip: add, delete, edit,
            // separator, revert.
            ToolStrip.Items.Add(addButton);
            ToolStrip.Items.Add(deleteButton);
            ToolStrip.Items.Add(editButton);
            ToolStrip.Items.Add(separator);
            ToolStrip.Items.Add(revertButton);
        }
        #endregion

        #region 要求的属性设置

        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The container is freed only on an explicit dispose and only when it exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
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

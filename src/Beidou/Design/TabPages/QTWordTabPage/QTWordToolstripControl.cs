/*
 * Builds the QTWord tab page's toolbar. It derives from SEMObjectToolStripBase, and its
 * BuildMenuItems override creates add, delete, batch, revert and keyword-tool buttons plus an edit
 * drop-down holding copy, paste, text-replace and prefix/suffix-insert items. Each item is bound
 * to a command ID through the inherited commandService, so its behaviour comes from whatever is
 * registered under that ID. This class attaches no click handlers of its own. The items are then
 * appended to the inherited ToolStrip in a fixed left-to-right order, while the constructor only
 * sets the control's own size and scaling.
 */
using GarveRel.SEMObjects.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Windows;
using System.ComponentModel;
using System.Drawing;
using GarveRel.Shared.TraceControl;

namespace GarveRel.Beidou.Design.TabPages.QTWordTabPage
{
    public class QTWordToolstripControl : SEMObjectToolStripBase
    {
        /// <summary>
        /// 菜单项-添加
        /// </summary>
        private ToolStripButton addButton;
        /// <summary>
        /// 菜单项-删除
        /// </summary>
        private ToolStripButton deleteButton;
        /// <summary>
        /// 菜单项-批量操作
        /// </summary>
        private ToolStripButton batchButton;
        /// <summary>
        /// 编辑
        /// </summary>
        private ToolStripDropDownButton editButton;
        /// <summary>
        /// 复制
        /// </summary>
        private ToolStripMenuItem mi_copy;
        /// <summary>
        /// 粘贴
        /// </summary>
        private ToolStripMenuItem mi_paste;
        /// <summary>
        /// 文字替换
        /// </summary>
        private ToolStripMenuItem mi_replaceText;
        /// <summary>
        /// 前后缀插入
        /// </summary>
        private ToolStripMenuItem mi_appendText;
        //分割符
        private ToolStripSeparator separator;
        /// <summary>
        /// 菜单项-撤销
        /// </summary>
        private ToolStripButton revertButton;
        /// <summary>
        /// 菜单项-关键词工具
        /// </summary>
        private ToolStripButton keywordToolButton;
        /// <summary>
        /// Designer container released in Dispose; the null check there covers the case where
        /// nothing was ever placed in it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region 构造函数
        /// <summary>
        /// Only sets size and scaling; the toolbar items are created in BuildMenuItems, not here.
        /// </summary>
        public QTWordToolstripControl()
        {
            this.InitializeComponent();
        }
        #endregion

        #region 生成菜单项
        /// <summary>
        /// Each button follows the same steps: create it with a trace name, take its caption from
        /// SR, look up its image in DicContextMenuImages by a ContextMenuImage key, give it 4 px
        /// margins, then register it with commandService.
        /// </summary>
        protected override void BuildMenuItems()
        {
            //必须继承这个方法
            base.BuildMenuItems();
            //增加
            this.addButton = new TraceToolStripButton("QTWordToolstripControl->addButton");
            this.addButton.Text = SR.QTWord_Button_Add;
            this.addButton.Name = "addButton";
            this.addButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Add];
            this.addButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            // Binding to BEIDOU_ADD_QTWORD_COMMAND is what makes the button do anything, since no
            // Click handler is attached here.
            this.commandService.AddUICommand(this.addButton, SEMObjectDesignUtils.BEIDOU_ADD_QTWORD_COMMAND);
            //删除
            this.deleteButton = new TraceToolStripButton("QTWordToolstripControl->deleteButton");
            this.deleteButton.Text = SR.QTWord_Button_Delete;
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Delete];
            this.deleteButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.commandService.AddUICommand(this.deleteButton, SEMObjectDesignUtils.BEIDOU_DELETE_QTWORD_COMMAND);
            //批量操作
            this.batchButton = new TraceToolStripButton("QTWordToolstripControl->batchButton");
            this.batchButton.Text = SR.QTWord_Button_Batch;
            this.batchButton.Name = "batchButton";
            this.batchButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Batch];
            this.batchButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.commandService.AddUICommand(this.batchButton, SEMObjectDesignUtils.BEIDOU_BATCH_QTWORD_COMMAND);

            //分割符
            this.separator = new ToolStripSeparator();
            // Padding(12, 4, 16, 4) is 12 px left, 4 top, 16 right and 4 bottom, so this separator
            // sits in a wider gap than the 4 px on every side of the buttons, setting revert and
            // keyword tool apart from the editing group.
            this.separator.Margin = new System.Windows.Forms.Padding(12, 4, 16, 4); 

            //撤销
            this.revertButton = new TraceToolStripButton("QTWordToolstripControl->revertButton");
            this.revertButton.Text = SR.QTWord_Button_Revert;
            this.revertButton.Name = "revertButton";
            this.revertButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Undo];
            this.revertButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.commandService.AddUICommand(this.revertButton, SEMObjectDesignUtils.BEIDOU_REVERT_QTWORD_COMMAND);
            //关键词生成工具
            this.keywordToolButton = new TraceToolStripButton("QTWordToolstripControl->keywordToolButton");
            this.keywordToolButton.Text = SR.MenuItem_KeywordTool;
            this.keywordToolButton.Name = "keywordToolButton";
            this.keywordToolButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Keyword];
            // Only this button sets ToolTipText, here to the same string as its Text.
            this.keywordToolButton.ToolTipText = SR.MenuItem_KeywordTool;
            this.keywordToolButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.commandService.AddUICommand(this.keywordToolButton, SEMObjectDesignUtils.BEIDOU_KEYWORD_TOOL_COMMAND);

            // The edit drop-down and its four items are plain WinForms items rather than
            // TraceToolStripButton and take literal Chinese captions instead of SR strings; the
            // drop-down itself gets no command and only opens its item list.
            this.editButton = new ToolStripDropDownButton()
            {
                Name = "btnEdit",
                AccessibleName = "btnEdit",
                Text = "编辑"
            };
            this.editButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Edit];
            this.mi_copy = new ToolStripMenuItem()
            {
                Name = "menuItemCopy",
                AccessibleName = "menuItemCopy",
                Text = "复制"
            };
            this.mi_copy.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Copy];
            // Copy and paste use the framework's StandardCommands IDs rather than BEIDOU_* IDs, so
            // they run whatever is registered for the standard copy and paste commands.
            this.commandService.AddUICommand(this.mi_copy, StandardCommands.Copy);
            
            this.mi_paste = new ToolStripMenuItem()
            {
                Name = "menuItemPaste",
                AccessibleName = "menuItemPaste",
                Text = "粘帖"
            };
            this.mi_paste.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Paste];
            this.commandService.AddUICommand(this.mi_paste, StandardCommands.Paste);
            
            this.mi_replaceText = new ToolStripMenuItem()
            {
                Name = "menuItemReplaceText",
                AccessibleName = "menuItemReplaceText",
                Text = "文字替换"
            };
            this.mi_replaceText.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ReplaceText];
            this.commandService.AddUICommand(this.mi_replaceText, SEMObjectDesignUtils.BEIDOU_ADVANCED_REPLACE_TEXT_COMMAND);

            this.mi_appendText = new ToolStripMenuItem()
            {
                Name = "menuItemAppendText",
                AccessibleName = "menuItemAppendText",
                Text = "前后缀插入"
            };
            this.mi_appendText.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.InsertText];
            this.commandService.AddUICommand(this.mi_appendText, SEMObjectDesignUtils.BEIDOU_ADVANCED_APPEND_TEXT_COMMAND);

            this.editButton.DropDownItems.Add(this.mi_copy);
            this.editButton.DropDownItems.Add(this.mi_paste);
            // Unnamed separator splitting the clipboard items from the two text-editing items.
            this.editButton.DropDownItems.Add(new ToolStripSeparator());
            this.editButton.DropDownItems.Add(this.mi_replaceText);
            this.editButton.DropDownItems.Add(this.mi_appendText);

            //将菜单项加入设计器中
            this.ToolStrip.Items.Add(this.addButton);
            // The order of these Add calls is the on-screen order: add, delete, batch, edit,
            // separator, revert, keyword tool.
            this.ToolStrip.Items.Add(this.deleteButton);
            this.ToolStrip.Items.Add(this.batchButton);
            this.ToolStrip.Items.Add(this.editButton);
            this.ToolStrip.Items.Add(this.separator);
            this.ToolStrip.Items.Add(this.revertButton);
            this.ToolStrip.Items.Add(this.keywordToolButton);
        }
        #endregion


        /// <summary>
        /// With disposing true the components container is released before the base class disposes
        /// the rest; with disposing false only the base call runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets an initial size of 500 by 35 with AutoScaleMode.None, so no automatic font or DPI
        /// rescaling is applied; ResumeLayout(false) defers layout until the PerformLayout call
        /// runs it once after all properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // QTWordToolstripControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "QTWordToolstripControl";
            this.Size = new System.Drawing.Size(500, 35);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

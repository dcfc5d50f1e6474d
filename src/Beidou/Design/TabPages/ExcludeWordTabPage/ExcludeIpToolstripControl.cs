/*
 * Builds the toolstrip for the exclude-IP tab page: BuildMenuItems creates add, delete, batch and
 * revert buttons plus an edit drop-down holding copy and paste. It registers each of them with the
 * inherited commandService under a command id, then appends them to the inherited ToolStrip in one
 * fixed order. Each item's behaviour comes from the command it is registered with; this class
 * defines no click handlers.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;

using GarveRel.Shared.TraceControl;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.Beidou.Design.TabPages.ExcludeWordTabPage
{
    /// <summary>
    /// Toolstrip control whose items are created in the BuildMenuItems override rather than in the
    /// constructor.
    /// </summary>
    public class ExcludeIpToolstripControl : SEMObjectToolStripBase
    {
        #region Fields

        /// <summary>
        /// 添加
        /// </summary>
        private ToolStripButton addButton;

        /// <summary>
        /// 删除
        /// </summary>
        private ToolStripButton deleteButton;

        /// <summary>
        /// 批量
        /// </summary>
        private ToolStripButton batchButton;

        /// <summary>
        /// 编辑
        /// </summary>
        private ToolStripDropDownButton editButton;

        /// <summary>
        /// 复制
        /// </summary>
        ToolStripMenuItem mi_copy;
        /// <summary>
        /// 粘帖
        /// </summary>
        ToolStripMenuItem mi_paste;

        /// <summary>
        /// 分割线
        /// </summary>
        private ToolStripSeparator separator;

        /// <summary>
        /// 恢复
        /// </summary>
        private ToolStripButton revertButton;

        private System.ComponentModel.IContainer components;
        #endregion

        #region Constructors

        /// <summary>
        /// 构造方法
        /// </summary>
        public ExcludeIpToolstripControl()
        {
            // Only sets the control's name, a fixed 500 by 35 size and no automatic scaling; no
            // buttons exist until BuildMenuItems runs.
            this.InitializeComponent();
        }

        #endregion


        /// <summary>
        /// Builds every item, wires each to a command through commandService.AddUICommand, and adds
        /// them to ToolStrip; it relies on commandService and ToolStrip being usable when it is
        /// called.
        /// </summary>
        protected override void BuildMenuItems()
        {
            // Runs the base implementation first, so whatever it sets up is in place before this
            // control's items are created and appended.
            base.BuildMenuItems();

            #region 添加
            // The string passed to the button's constructor is an identifier of the form
            // "control->button".
            addButton = new TraceToolStripButton(
                "ExcludeIpToolstripControl->addButton");
            addButton.Text = SR.QTWord_Button_Add;
            addButton.Name = "addButton";
            addButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.add];
            addButton.Margin = new Padding(4, 4, 4, 4);
            // Binds the button to the add command id, so enabling and invoking it go through the
            // command service rather than a Click handler.
            this.commandService.AddUICommand(this.addButton,
                               SEMObjectDesignUtils.BEIDOU_ADD_EXCLUDEIP_COMMAND);
            #endregion

            #region 删除
            deleteButton = new TraceToolStripButton(
                "ExcludeIpToolstripControl->deleteButton");
            deleteButton.Text = SR.QTWord_Button_Delete;
            deleteButton.Name = "deleteButton";
            deleteButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.delete];
            deleteButton.Margin = new Padding(4, 4, 4, 4);
            this.commandService.AddUICommand(this.deleteButton,
                               SEMObjectDesignUtils.BEIDOU_DELETE_EXCLUDEIP_COMMAND);
            #endregion

            #region 批量
            batchButton = new TraceToolStripButton(
                "ExcludeIpToolstrip->batchButton");
            batchButton.Text = SR.Button_Batch;
            batchButton.Name = "batchButton";
            batchButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.batch];
            batchButton.ToolTipText = SR.Button_Batch;
            batchButton.Margin = new Padding(4, 4, 4, 4);
            this.commandService.AddUICommand(this.batchButton,
                               SEMObjectDesignUtils.BEIDOU_BATCH_EXCLUDEIP_COMMAND);
            #endregion

            #region 分割线
            // The separator's left and right margins, 12 and 16, are wider than the 4 used on the
            // buttons, which sets revert apart from the other items.
            this.separator = new ToolStripSeparator();
            this.separator.Margin = new Padding(12, 4, 16, 4);
            #endregion

            #region 恢复
            revertButton = new TraceToolStripButton(
                "ExcludeIpToolstripControl->revertButton");
            revertButton.Text = SR.QTWord_Button_Revert;
            revertButton.Name = "revertButton";
            revertButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.revert];
            revertButton.Margin = new Padding(4, 4, 4, 4);
            this.commandService.AddUICommand(this.revertButton,
                               SEMObjectDesignUtils.BEIDOU_REVERT_EXCLUDEIP_COMMAND);
            #endregion

            #region 编辑
            //编辑
            this.editButton = new ToolStripDropDownButton()
            {
                Name = "btnEdit",
                AccessibleName = "btnEdit",
                Text = "编辑"
            };
            editButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Edit];
            //复制
            mi_copy = new ToolStripMenuItem()
            {
                Name = "menuItemCopy",
                AccessibleName = "menuItemCopy",
                Text = "复制"
            };
            mi_copy.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Copy];
            // Copy and paste use the standard designer command ids rather than exclude-IP specific
            // ones, so they act through whichever handler serves StandardCommands.Copy and
            // StandardCommands.Paste.
            commandService.AddUICommand(mi_copy, StandardCommands.Copy);

            //粘贴
            mi_paste = new ToolStripMenuItem()
            {
                Name = "menuItemPaste",
                AccessibleName = "menuItemPaste",
                Text = "粘帖"
            };
            mi_paste.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Paste];
            commandService.AddUICommand(mi_paste, StandardCommands.Paste);
            #endregion
            //将“编辑-复制、粘帖”，添加到编辑菜单栏上
            editButton.DropDownItems.Add(mi_copy);
            editButton.DropDownItems.Add(mi_paste);

            //将各按钮及编辑菜单栏，添加到工具栏中
            this.ToolStrip.Items.Add(addButton);
            this.ToolStrip.Items.Add(deleteButton);
            this.ToolStrip.Items.Add(batchButton);
            this.ToolStrip.Items.Add(editButton);
            this.ToolStrip.Items.Add(separator);
            this.ToolStrip.Items.Add(revertButton);
   
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose call, not during
            // finalization, and only when it is non-null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal runs in every case, after this control's own cleanup.
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化组件
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ExcludeIpToolstripControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "ExcludeIpToolstripControl";
            this.Size = new System.Drawing.Size(500, 35);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

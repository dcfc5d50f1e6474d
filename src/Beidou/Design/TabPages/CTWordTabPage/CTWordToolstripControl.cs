/*
 * Builds the toolbar for a tab page. The overridden BuildMenuItems first lets the base class add
 * its items, then creates four traced buttons and a separator. Each button gets its localized
 * text, tooltip, icon and a 4-pixel margin, is tied to a command constant through the inherited
 * commandService, and is appended to the inherited ToolStrip. The constructor runs the base
 * constructor and then InitializeComponent, which sets the control's name, its 500 by 35 size and
 * unscaled layout.
 */
using GarveRel.Shared.TraceControl;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.SEMObjects.Design;

namespace GarveRel.Beidou.Design.TabPages.CTWordTabPage
{
    /// <summary>
    /// 投放词Tabpage的工具栏控件
    /// </summary>
    public class CTWordToolstripControl : SEMObjectToolStripBase
    {
        public CTWordToolstripControl()
            : base()
        {
            // Runs after the base constructor, so the name, size and scaling set here override
            // anything the base applied.
            InitializeComponent();
        }

        /// <summary>
        /// 构造StripMenu
        /// </summary>
        protected override void BuildMenuItems()
        {
            // Called first, so anything the base adds to ToolStrip sits ahead of the buttons
            // appended below.
            base.BuildMenuItems();

            // Each button gets a distinct "class->field" label string that matches its field name.
            this.addButton = new TraceToolStripButton("CTWordToolstripControl->addButton");
            this.deleteButton = new TraceToolStripButton("CTWordToolstripControl->deleteButton");
            this.batchButton = new TraceToolStripButton("CTWordToolstripControl->batchButton");
            this.revertButton = new TraceToolStripButton("CTWordToolstripControl->revertButton");

            #region 添加控件

            this.addButton.Text = SR.CTWord_Button_Add;
            this.addButton.Name = "addButton";
            this.addButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AddCTWord];
            this.addButton.ToolTipText = SR.CTWord_ToolStrip_Add;
            this.addButton.Margin = new System.Windows.Forms.Padding(4);
            // Registers the button with commandService under the add command constant; the delete,
            // batch and revert buttons below follow the same pattern with their own constants.
            this.commandService.AddUICommand(this.addButton, SEMObjectDesignUtils.BEIDOU_ADD_CTWORD_COMMAND);

            this.deleteButton.Text = SR.CTWord_Button_Delete;
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.DeleteCTWord];
            this.deleteButton.ToolTipText = SR.CTWord_ToolStrip_Delete;
            this.deleteButton.Margin = new System.Windows.Forms.Padding(4);
            this.commandService.AddUICommand(this.deleteButton,SEMObjectDesignUtils.BEIDOU_DELETE_CTWORD_COMMAND);

            this.batchButton.Text = SR.CTWord_Button_Batch;
            this.batchButton.Name = "batchButton";
            this.batchButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.BatchCTWord];
            this.batchButton.ToolTipText = SR.CTWord_ToolStrip_Batch;
            this.batchButton.Margin = new System.Windows.Forms.Padding(4);
            this.commandService.AddUICommand(this.batchButton, SEMObjectDesignUtils.BEIDOU_BATCH_CTWORD_COMMAND);

            this.separator = new ToolStripSeparator();
            // Margins of 12 pixels on the left and 16 on the right, against 4 on the buttons,
            // widen the gap so revert stands apart from the first three buttons.
            this.separator.Margin = new System.Windows.Forms.Padding(12, 4, 16, 4);

            this.revertButton.Text = SR.CTWord_Button_Revert;
            this.revertButton.Name = "revertButton";
            this.revertButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.RevertCTWord];
            this.revertButton.ToolTipText = SR.CTWord_ToolStrip_Revert;
            this.revertButton.Margin = new System.Windows.Forms.Padding(4);
            this.commandService.AddUICommand(this.revertButton, SEMObjectDesignUtils.BEIDOU_REVERT_CTWORD_COMMAND);

            // The order of these Add calls gives the left-to-right order on the toolbar: add,
            // delete, batch, separator, revert.
            this.ToolStrip.Items.Add(this.addButton);
            this.ToolStrip.Items.Add(this.deleteButton);
            this.ToolStrip.Items.Add(this.batchButton);
            this.ToolStrip.Items.Add(this.separator);
            this.ToolStrip.Items.Add(this.revertButton);

            #endregion
        }

        /// <summary>
        /// 清除资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless assigned, so the check skips it in that case;
            // base.Dispose runs either way.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Private Members
        private ToolStripButton addButton;
        private ToolStripButton deleteButton;
        private ToolStripButton batchButton;
        private ToolStripSeparator separator;
        private ToolStripButton revertButton;
        /// <summary>
        /// Container for designer-created components, released in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CTWordToolstripControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "CTWordToolstripControl";
            this.Size = new System.Drawing.Size(500, 35);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}

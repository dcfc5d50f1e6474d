/*
 * Builds the toolbar for the exclude-word tab: add, delete, add-as-chosen-keyword, an edit
 * drop-down holding copy and paste, a separator and revert. Each item is bound to a command ID
 * through commandService, so clicks are handled wherever those IDs are handled, not in this class.
 * The constructor only sets size and layout; the items are created in the BuildMenuItems override.
 */
#define Trace
using System.Windows.Forms;
using System.ComponentModel;
using GarveRel.Beidou;
using GarveRel.Beidou.Design;
using GarveRel.Shared.TraceControl;
using System.Drawing;
using System.ComponentModel.Design;

using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using System.Drawing.Drawing2D;

namespace GarveRel.Beidou.Design.TabPages.ExcludeWordTabPage
{
    public class ExcludeWordToolstripControl : GarveRel.SEMObjects.Design.SEMObjectToolStripBase
    {
        ToolStripButton addButton;
        ToolStripButton deleteButton;
        ToolStripButton addToChooseButton;
        ToolStripDropDownButton editButton;
        ToolStripMenuItem mi_copy;
        ToolStripMenuItem mi_paste;
        ToolStripSeparator separator;
        ToolStripButton revertButton;

        private IContainer components;

        public ExcludeWordToolstripControl()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The base method runs first, so anything it places on ToolStrip comes before the items
        /// added here.
        /// </summary>
        protected override void BuildMenuItems()
        {
            base.BuildMenuItems();

            // The string passed to the constructor is separate from Name; the two can differ, as
            // for addToChooseButton.
            addButton = new TraceToolStripButton("ExcludeWordToolstripControl->addButton");
            addButton.Text = SR.QTWord_Button_Add;
            addButton.Name = "addButton";
            addButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.MCQ];
            addButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            // No Click handler is attached; the click reaches the handler through commandService
            // under this command ID.
            commandService.AddUICommand(addButton, SEMObjectDesignUtils.BEIDOU_ADD_EXCLUDEWORD_COMMAND);

            deleteButton = new TraceToolStripButton("ExcludeWordToolstripControl->deleteButton");
            deleteButton.Text = SR.QTWord_Button_Delete;
            deleteButton.Name = "deleteButton";
            deleteButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Delete];
            deleteButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            commandService.AddUICommand(deleteButton, SEMObjectDesignUtils.BEIDOU_DELETE_EXCLUDEWORD_COMMAND);

            addToChooseButton = new TraceToolStripButton("ExcludeWordToolstripControl->batchButton");
            // This label is a literal rather than an SR resource, and the same literal is reused
            // as the tooltip.
            addToChooseButton.Text = "添加为正选关键词";
            addToChooseButton.Name = "addToChooseButton";
            addToChooseButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.SYSTEM_BatchAlterWord];
            addToChooseButton.ToolTipText = "添加为正选关键词";
            addToChooseButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            commandService.AddUICommand(addToChooseButton, SEMObjectDesignUtils.BEIDOU_ADDCHOOSE_EXCLUDEWORD_COMMAND);

            separator = new ToolStripSeparator();
            // The uneven margins (12 left, 16 right) put a wider gap on each side of the
            // separator, splitting revert off from the editing items.
            separator.Margin = new System.Windows.Forms.Padding(12, 4, 16, 4);

            revertButton = new TraceToolStripButton("ExcludeWordToolstripControl->revertButton");
            revertButton.Text = SR.QTWord_Button_Revert;
            revertButton.Name = "revertButton";
            revertButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Undo];
            revertButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            commandService.AddUICommand(revertButton, SEMObjectDesignUtils.BEIDOU_REVERT_EXCLUDEWORD_COMMAND);

            // The drop-down has no command of its own; only its two menu items are bound.
            editButton = new ToolStripDropDownButton()
            {
                Name = "btnEdit",
                AccessibleName = "btnEdit",
                Text = "编辑",
            };
            editButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Edit];

            mi_copy = new ToolStripMenuItem()
            {
                Name = "menuItemCopy",
                AccessibleName = "menuItemCopy",
                Text = "复制",
            };
            mi_copy.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Cut];
            // Copy and paste use the standard design-time command IDs from StandardCommands rather
            // than the exclude-word IDs used by the buttons.
            commandService.AddUICommand(mi_copy, StandardCommands.Copy);

            mi_paste = new ToolStripMenuItem()
            {
                Name = "menuItemPaste",
                AccessibleName = "menuItemPaste",
                Text = "粘帖"
            };
            mi_paste.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Paste];
            commandService.AddUICommand(mi_paste, StandardCommands.Paste);

            this.editButton.DropDownItems.Add(mi_copy);
            this.editButton.DropDownItems.Add(mi_paste);

            // The order of these calls sets the left-to-right order on the toolbar. editButton
            // already has its drop-down items by this point.
            this.ToolStrip.Items.Add(addButton);
            this.ToolStrip.Items.Add(deleteButton);
            this.ToolStrip.Items.Add(addToChooseButton);
            this.ToolStrip.Items.Add(this.editButton);
            this.ToolStrip.Items.Add(separator);
            this.ToolStrip.Items.Add(revertButton);
        }
        /// <summary>
        /// components is disposed only when disposing is true and it is non-null; base.Dispose runs
        /// in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 自动生成的代码
        /// <summary>
        /// Fixes the control at 500 by 35 pixels with no automatic scaling. The layout calls are
        /// paired so that the property changes cause only one layout pass.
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
        #endregion 自动生成的代码
    }
}

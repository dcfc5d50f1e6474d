/*
 * Builds the ad group toolbar for the Beidou design page: add, delete, batch, an Edit drop-down
 * holding copy and paste, a separator and revert. BuildMenuItems creates each item, gives it a
 * label and an image, and binds it through commandService to a command ID. Labels for most buttons
 * come from SR resources, and the culture handler rewrites them later. The Edit drop-down and its
 * two items use fixed literal texts, so the handler leaves them unchanged.
 */
using GarveRel.SEMObjects.Design;
using System.Windows.Forms;
using System.Drawing;
using GarveRel.Shared.TraceControl;
using System.ComponentModel.Design;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.Beidou.Design.TabPages
{
    public class BeidouAdGroupToolStrip : SEMObjectToolStripBase
    {
        private ToolStripButton addButton;
        private ToolStripButton multiOperationButton;
        private ToolStripDropDownButton editButton;
        private ToolStripMenuItem mi_copy;
        private ToolStripMenuItem mi_paste;
        private ToolStripSeparator separator;
        private ToolStripButton deleteButton;
        private ToolStripButton revertButton;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Only sets the control's size and scaling; the buttons stay null until BuildMenuItems
        /// runs, which is why the culture handler checks for null.
        /// </summary>
        public BeidouAdGroupToolStrip()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The base call runs first, so these items are appended after anything it puts on
        /// ToolStrip.
        /// </summary>
        protected override void BuildMenuItems()
        {
            base.BuildMenuItems();

            // The string passed to TraceToolStripButton is a per-button identifier of the form
            // "owner->field", separate from Name.
            addButton = new TraceToolStripButton("BeidouAdGroupToolStrip->addButton");
            addButton.Text = SR.AdGroup_Button_Add;
            addButton.Name = "addButton";
            addButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Create];
            addButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            // Binds the button to a Beidou-specific command ID; commandService is inherited, not
            // declared in this class.
            commandService.AddUICommand(addButton, SEMObjectDesignUtils.BEIDOU_ADD_ADGROUP_COMMAND);

            deleteButton = new TraceToolStripButton("BeidouAdGroupToolStrip->deleteButton");
            deleteButton.Text = SR.AdGroup_Button_Delete;
            deleteButton.Name = "deleteButton";
            deleteButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.DeleteWithoutMessage];
            deleteButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            commandService.AddUICommand(deleteButton, SEMObjectDesignUtils.BEIDOU_DELETE_ADGROUP_COMMAND);

            multiOperationButton = new TraceToolStripButton("BeidouAdGroupToolStrip->multiOperationButton");
            multiOperationButton.Text = SR.ToolBar_ToolStripButton_Multi_Operation;
            multiOperationButton.Name = "multiOperationButton";
            multiOperationButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.BatchModify];
            // This is the only button given a tooltip at build time; add, delete and revert get
            // theirs only when the culture handler runs.
            multiOperationButton.ToolTipText = SR.ToolBar_ToolStripButton_Multi_Operation;
            multiOperationButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            commandService.AddUICommand(multiOperationButton, SEMObjectDesignUtils.BEIDOU_BATCH_ADGROUP_COMMAND);

            separator = new ToolStripSeparator();
            // The wider left and right margins (12 and 16 against 4) set revert apart from the
            // editing buttons.
            separator.Margin = new System.Windows.Forms.Padding(12, 4, 16, 4);

            revertButton = new TraceToolStripButton("BeidouAdGroupToolStrip->revertButton");
            revertButton.Text = SR.AdGroup_Button_Revert;
            revertButton.Name = "revertButton";
            revertButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Revert];
            revertButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            commandService.AddUICommand(revertButton, SEMObjectDesignUtils.BEIDOU_REVERT_ADGROUP_COMMAND);

            // Drop down button 'Edit'
            editButton = new ToolStripDropDownButton()
            {
                Name = "btnEdit",
                AccessibleName = "btnEdit",
                Text = "编辑"
            };
            editButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Edit];

            // Menu item under 'Edit'
            mi_copy = new ToolStripMenuItem()
            {
                Name = "menuItemCopy",
                AccessibleName = "menuItemCopy",
                Text = "复制"
            };
            mi_copy.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Copy];
            // Copy and paste bind to the shared StandardCommands IDs from
            // System.ComponentModel.Design rather than to ad group commands.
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

            // The order of these Add calls is the left-to-right order on the bar: add, delete,
            // batch, edit, separator, revert.
            this.ToolStrip.Items.Add(addButton);
            this.ToolStrip.Items.Add(deleteButton);
            this.ToolStrip.Items.Add(multiOperationButton);
            this.ToolStrip.Items.Add(editButton);
            this.ToolStrip.Items.Add(separator);
            this.ToolStrip.Items.Add(revertButton);
        }

        private void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= new CultureChangedEventHandler(CultureChangedHandler);
        }

        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(CultureChangedHandler);
        }

        /// <summary>
        /// Reapplies SR texts after a culture switch; tooltips for add, delete and revert use the
        /// separate AdGroup_ToolStrip_* keys.
        /// </summary>
        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            // Does nothing if BuildMenuItems has not yet created all four buttons.
            if (addButton != null && multiOperationButton != null && deleteButton != null && revertButton != null)
            {
                addButton.ToolTipText = SR.AdGroup_ToolStrip_Add;
                deleteButton.ToolTipText = SR.AdGroup_ToolStrip_Delete;
                revertButton.ToolTipText = SR.AdGroup_ToolStrip_Revert;

                addButton.Text = SR.AdGroup_Button_Add;
                deleteButton.Text = SR.AdGroup_Button_Delete;
                revertButton.Text = SR.AdGroup_Button_Revert;

                // The batch button's text and tooltip share one resource, so both are assigned
                // together.
                multiOperationButton.Text = multiOperationButton.ToolTipText = SR.ToolBar_ToolStripButton_Multi_Operation;
            }
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on an explicit dispose, not from a
            // finalizer; the base disposal runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fixes the control at 500 by 35, and AutoScaleMode.None keeps that size when fonts or DPI
        /// change.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BeidouAdGroupToolStrip
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "BeidouAdGroupToolStrip";
            this.Size = new System.Drawing.Size(500, 35);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Builds the toolbar for the interest tab page. On top of whatever the base class supplies, it
 * adds add, delete and revert buttons, an edit drop-down holding copy and paste, and a separator.
 * Each clickable item is registered with commandService under a command ID, so clicks are handled
 * by those commands rather than by handlers in this class. The constructor only sets size and
 * layout; the items are created in the BuildMenuItems override.
 */
namespace GarveRel.Beidou.Design.TabPages.InterestTabPages
{
    using GarveRel.SEMObjects.Design;
    using GarveRel.Shared;
    using GarveRel.Shared.TraceControl;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Windows.Forms;
    using SR = GarveRel.Beidou.Design.SR;

    public class InterestAddToolstrip : SEMObjectToolStripBase
    {
        private ToolStripButton addButton;
        private ToolStripButton deleteButton;
        private ToolStripDropDownButton editButton;
        private ToolStripMenuItem mi_copy;
        private ToolStripMenuItem mi_paste;
        private ToolStripSeparator separator;

        private ToolStripButton revertButton;
        private System.ComponentModel.IContainer components;

        public InterestAddToolstrip()
        {
            this.InitializeComponent();
        }

        protected override void BuildMenuItems()
        {
            // The base implementation runs first, and the items below are then appended to
            // ToolStrip after anything it added.
            base.BuildMenuItems();

            addButton = new TraceToolStripButton("InterestAddToolstrip->addButton");
            addButton.Text = addButton.ToolTipText = "添加/编辑";
            addButton.Name = "addButton";
            addButton.Image= SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Interest_Add];
            addButton.Margin = new Padding(4, 4, 4, 4);
            // Registers the button with the command service under the add-interest command ID; the
            // action for a click lives with that command, not here.
            commandService.AddUICommand(addButton, SEMObjectDesignUtils.BEIDOU_ADD_INTEREST_COMMAND);

            deleteButton = new TraceToolStripButton("InterestAddToolstrip->deleteButton");
            deleteButton.Text = deleteButton.ToolTipText = "停止投放";
            deleteButton.Name = "deleteButton";
            deleteButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Interest_Del];
            deleteButton.Margin = new Padding(4, 4, 4, 4);
            commandService.AddUICommand(deleteButton, SEMObjectDesignUtils.BEIDOU_DEL_INTEREST_COMMAND);

            separator = new ToolStripSeparator();
            separator.Margin=new Padding(12, 4, 16, 4);

            revertButton = new TraceToolStripButton("InterestAddToolstrip->revertButton");
            revertButton.Text = SR.Button_Revert;
            revertButton.Name = "revertButton";
            revertButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Revert];
            revertButton.Margin = new Padding(4, 4, 4, 4);
            commandService.AddUICommand(revertButton, SEMObjectDesignUtils.BEIDOU_REVERT_INTEREST_COMMAND);

            // A plain drop-down button with no command of its own; it only opens the copy and
            // paste entries added below.
            editButton = new ToolStripDropDownButton{Name = "btnEdit",AccessibleName="btnEdit",Text = "编辑"};
            editButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Site_SelectAll];

            mi_copy = new ToolStripMenuItem{ Name = "menuItemCopy", AccessibleName = "menuItemCopy", Text = "复制" };
            mi_copy.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Site_Copy];
            // Copy and paste use the standard StandardCommands IDs rather than Beidou-specific
            // ones, so whatever handles those standard commands serves them.
            commandService.AddUICommand(mi_copy, StandardCommands.Copy);

            mi_paste = new ToolStripMenuItem{ Name = "menuItemPaste", AccessibleName = "menuItemPaste", Text = "粘帖" };
            mi_paste.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Bid_Paste];
            commandService.AddUICommand(mi_paste, StandardCommands.Paste);

            editButton.DropDownItems.Add(mi_copy);
            editButton.DropDownItems.Add(mi_paste);

            // The order of these calls sets the left-to-right order: add, delete, edit, separator,
            // revert; the separator's 12 and 16 side margins set revert apart.
            ToolStrip.Items.Add(this.addButton);
            ToolStrip.Items.Add(deleteButton);            
            ToolStrip.Items.Add(editButton);
            ToolStrip.Items.Add(this.separator);
            ToolStrip.Items.Add(revertButton);
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, and the null check covers the
            // case where no container was created.
            if (disposing && (this.components!=null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gives the control a fixed 500 by 35 size with no automatic scaling, suspending layout
        /// during the changes and performing it once at the end.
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
    }
}

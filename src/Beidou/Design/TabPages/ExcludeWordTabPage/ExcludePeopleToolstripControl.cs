/*
 * Builds the toolbar for the excluded-people page: add and delete buttons, an edit drop-down
 * holding copy and paste, a separator, and a revert button. Each clickable item is registered with
 * the inherited commandService under a command ID, so its action comes from that command's handler
 * rather than from click handlers here. The constructor only applies the designer size; the items
 * exist only once the BuildMenuItems override runs.
 */
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.TraceControl;

namespace GarveRel.Beidou.Design.TabPages.ExcludeWordTabPage
{
    /// <summary>
    /// The toolstrip control.
    /// </summary>
    public partial class ExcludePeopleToolstripControl : SEMObjectToolStripBase
    {
        /// <summary>
        /// These fields are null until BuildMenuItems assigns them.
        /// </summary>
        private ToolStripButton addButton;
        private ToolStripButton deleteButton;
        private ToolStripButton revertButton;
        private ToolStripDropDownButton editButton;
        private ToolStripMenuItem mi_copy;
        private ToolStripMenuItem mi_paste;
        private ToolStripSeparator separator;

        /// <summary>
        /// The constructor.
        /// </summary>
        public ExcludePeopleToolstripControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Build the toolbar items.
        /// </summary>
        protected override void BuildMenuItems()
        {
            // The base version runs first, so the items below are appended after anything it adds
            // to the ToolStrip.
            base.BuildMenuItems();

            // Each button gets a trace label combining this control's name and the field name, for
            // example "ExcludePeopleToolstripControl->addButton".
            this.addButton = new TraceToolStripButton("ExcludePeopleToolstripControl->addButton");
            this.addButton.Text = SR.QTWord_Button_Add;
            this.addButton.Name = "addButton";
            this.addButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.QT_ADDWORD];
            this.addButton.Margin = new Padding(4, 4, 4, 4);
            // Binds the button to the add-excluded-people command, so clicking it goes through the
            // command service.
            this.commandService.AddUICommand(addButton, SEMObjectDesignUtils.BEIDOU_ADD_EXCLUDEPEOPLE_COMMAND);

            this.deleteButton = new TraceToolStripButton("ExcludePeopleToolstripControl->deleteButton");
            this.deleteButton.Text = SR.QTWord_Button_Delete;
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.QT_DELETEWORD];
            this.deleteButton.Margin = new Padding(4, 4, 4, 4);
            this.commandService.AddUICommand(deleteButton, SEMObjectDesignUtils.BEIDOU_DELETE_EXCLUDEPEOPLE_COMMAND);

            // The separator has no command, and its wider side margins (12 left, 16 right) set
            // revert apart from the other buttons.
            this.separator = new ToolStripSeparator();
            this.separator.Margin = new Padding(12, 4, 16, 4);

            this.revertButton = new TraceToolStripButton("ExcludePeopleToolstripControl->revertButton");
            this.revertButton.Text = SR.QTWord_Button_Revert;
            this.revertButton.Name = "revertButton";
            this.revertButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.QT_REVERTWORD];
            this.revertButton.Margin = new Padding(4, 4, 4, 4);
            this.commandService.AddUICommand(revertButton, SEMObjectDesignUtils.BEIDOU_REVERT_EXCLUDEPEOPLE_COMMAND);

            // The edit button is not registered with a command; it only opens its drop-down of
            // copy and paste.
            this.editButton = new ToolStripDropDownButton();
            this.editButton.Name = "btnEdit";
            this.editButton.AccessibleName = "btnEdit";
            this.editButton.Text = "编辑";
            this.editButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.QT_EDIT];

            this.mi_copy = new ToolStripMenuItem();
            this.mi_copy.Name = "menuItemCopy";
            this.mi_copy.AccessibleName = "menuItemCopy";
            this.mi_copy.Text = "复制";
            this.mi_copy.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Copy];
            // Copy and paste use the standard designer command IDs rather than page-specific ones.
            this.commandService.AddUICommand(this.mi_copy, StandardCommands.Copy);

            this.mi_paste = new ToolStripMenuItem();
            this.mi_paste.Name = "menuItemPaste";
            this.mi_paste.AccessibleName = "menuItemPaste";
            this.mi_paste.Text = "粘帖";
            this.mi_paste.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Paste];
            this.commandService.AddUICommand(this.mi_paste, StandardCommands.Paste);

            this.editButton.DropDownItems.Add(this.mi_copy);
            this.editButton.DropDownItems.Add(this.mi_paste);

            // Insertion order sets display order: add, delete, edit, separator, revert, even
            // though revert was created before edit.
            this.ToolStrip.Items.Add(this.addButton);
            this.ToolStrip.Items.Add(this.deleteButton);
            this.ToolStrip.Items.Add(this.editButton);
            this.ToolStrip.Items.Add(this.separator);
            this.ToolStrip.Items.Add(this.revertButton);
        }

    }
}

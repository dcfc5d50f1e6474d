/*
 * Builds a tool strip for sublink ads and keeps its labels in step with the current culture.
 * BuildMenuItems calls the base first. It then creates the add, delete, bulk operation, edit
 * drop-down, separator and revert items in display order, binding the commands through the command
 * service. SetAllMenuItemsText sets every label and tooltip; it runs at the end of BuildMenuItems
 * and again on each culture change, so it needs those items to exist. The culture event is
 * subscribed in the constructor and removed on disposal.
 */
using GarveRel.Shared.CultureChanger;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design
{
    public class PhoenixSublinkAdToolStrip : SEMObjectToolStripBase
    {
        private ToolStripButton _btnAdd;
        private ToolStripButton _btnDelete;
        private ToolStripButton _btnMultiOperation;
        private ToolStripDropDownButton _btnEdit;
        private ToolStripSeparator _separator;
        private ToolStripButton _btnRevert;

        private ToolStripMenuItem _cutMenuItem;
        private ToolStripMenuItem _copyMenuItem;
        private ToolStripMenuItem _pasteMenuItem;
        private ToolStripMenuItem _replaceTextMenuItem;
        private ToolStripMenuItem _advancedUrlMenuItem;
        private ToolStripMenuItem _appendTextMenuItem;

        /// <summary>
        /// Designer container; it is disposed along with the tool strip when it is not null.
        /// </summary>
        private IContainer components;

        public PhoenixSublinkAdToolStrip()
        {
            InitializeComponent();
            // Subscribed after InitializeComponent. The handler relabels items that BuildMenuItems
            // creates.
            SubscribeCultureChangedEvent();
        }

        private void UnsubscribeCultureChangedEvent()
        {
            // A newly built delegate over the same method and target compares equal to the added
            // one, so this removes it.
            CultureChanger.Instance.cultureChanged -= new CultureChangedEventHandler(CultureChangedHandler);
        }

        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(CultureChangedHandler);
        }

        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            SetAllMenuItemsText();
        }

        protected override void BuildMenuItems()
        {
            // The base items are built first, so the buttons below follow them in ToolStrip.
            base.BuildMenuItems();

            _btnAdd = new ToolStripButton{Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AddAd],Margin=new Padding(4,4,4,4)};
            commandService.AddUICommand(_btnAdd, SEMObjectDesignUtils.ADD_SUBLINK_AD_COMMAND);
            ToolStrip.Items.Add(_btnAdd);

            _btnDelete = new ToolStripButton { Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.DeleteAd] ,Margin=new Padding(4,4,4,4)};
            commandService.AddUICommand(_btnDelete, SEMObjectDesignUtils.DELETE_SUBLINK_AD_COMMAND);
            ToolStrip.Items.Add(_btnDelete);

            _btnMultiOperation = new ToolStripButton { Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AdMultiOperation],Margin=new Padding(4,4,4,4) };
            commandService.AddUICommand(_btnMultiOperation, SEMObjectDesignUtils.BULK_ADD_SUBLINK_AD_COMMAND);
            ToolStrip.Items.Add(_btnMultiOperation);

            // The edit drop-down has no command of its own; its items do. Cut, copy and paste use
            // the standard commands, followed by a separator and then the advanced replace, append
            // and URL commands.
            _btnEdit = new ToolStripDropDownButton { Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.EditAd] };
            _cutMenuItem = CreateEditMenuItem(ContextMenuImage.CutKeyWord, StandardCommands.Cut);
            _copyMenuItem = CreateEditMenuItem(ContextMenuImage.CopyKeyWord, StandardCommands.Copy);
            _pasteMenuItem = CreateEditMenuItem(ContextMenuImage.PasteKeyWord, StandardCommands.Paste);
            _replaceTextMenuItem = CreateEditMenuItem(ContextMenuImage.ReplaceText, SEMObjectDesignUtils.ADVANCED_REPLACE_TEXT_COMMAND);
            _appendTextMenuItem = CreateEditMenuItem(ContextMenuImage.AppendText, SEMObjectDesignUtils.ADVANCED_APPEND_TEXT_COMMAND);
            _advancedUrlMenuItem = CreateEditMenuItem(ContextMenuImage.Url, SEMObjectDesignUtils.ADVANCED_URL_COMMAND);
            _btnEdit.DropDownItems.AddRange(new ToolStripItem[] { _cutMenuItem, _copyMenuItem, _pasteMenuItem, new ToolStripSeparator(),_replaceTextMenuItem,_appendTextMenuItem, _advancedUrlMenuItem });
            ToolStrip.Items.Add(_btnEdit);

            // Wider left and right margins set the revert button apart from the editing buttons.
            _separator = new ToolStripSeparator{Margin = new Padding(12,4,16,4)};
            ToolStrip.Items.Add(_separator);

            _btnRevert = new ToolStripButton {Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.RecoverAd],Margin=new Padding(4,4,4,4) };
            commandService.AddUICommand(_btnRevert, SEMObjectDesignUtils.REVERT_SUBLINK_AD_COMMAND);
            ToolStrip.Items.Add(_btnRevert);

            // Text is set last because every field that SetAllMenuItemsText touches is assigned
            // above.
            SetAllMenuItemsText();
        }

        private ToolStripMenuItem CreateEditMenuItem(ContextMenuImage imgId, CommandID cmdId)
        {
            // Each item is created with this tool strip's command service, so it is bound to the
            // given command id.
            return PhoenixObjectUiUtils.CreateCommandMenuItem(imgId, cmdId, this.commandService);
        }

        void SetAllMenuItemsText()
        {
            _btnAdd.Text = SR.Ad_Button_Add;
            // Each button's label and tooltip come from different resources; only the
            // multi-operation button uses the same resource for both.
            _btnAdd.ToolTipText = SR.Sublink_ToolStrip_Add;

            _btnDelete.Text = SR.Ad_Button_Delete;
            _btnDelete.ToolTipText = SR.Sublink_ToolStrip_Delete;
            _btnMultiOperation.Text = SR.ToolBar_ToolStripButton_Multi_Operation;
            _btnMultiOperation.ToolTipText = SR.ToolBar_ToolStripButton_Multi_Operation;

            _btnRevert.Text = SR.Ad_Button_Revert;
            _btnRevert.ToolTipText = SR.Sublink_ToolStrip_Revert;

            this._btnEdit.Text = SR.PageToolStrip_EditButton;
            _cutMenuItem.Text = SR.MenuItem_Cut;
            _copyMenuItem.Text = SR.MenuItem_Copy;
            _pasteMenuItem.Text = SR.MenuItem_Paste;

            _replaceTextMenuItem.Text = SR.ToolStrip_ReplaceText;
            _appendTextMenuItem.Text = SR.ToolStrip_AppendText;
            _advancedUrlMenuItem.Text = SR.ToolStrip_AdvancedUrl;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (disposing)
            {
                // Removes the shared event's reference to this tool strip, so it is neither kept
                // alive nor relabelled after disposal.
                this.UnsubscribeCultureChangedEvent();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PhoenixSublinkAdToolStrip
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "PhoenixSublinkAdToolStrip";
            this.Size = new System.Drawing.Size(500, 35);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

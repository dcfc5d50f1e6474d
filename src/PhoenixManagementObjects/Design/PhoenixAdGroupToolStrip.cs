/*
 * Builds the ad group tool strip: add, delete and bulk-add buttons, an edit drop-down with cut,
 * copy, paste, replace text and append text, then a separator, revert and search-term buttons.
 * AddUICommand binds each item to a command ID, which decides what a click runs. The constructor
 * sizes the control and subscribes to the CultureChanger singleton. On each culture change the
 * handler re-reads the labels from SR into the fields that BuildMenuItems filled. Dispose removes
 * that subscription.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.TraceControl;

namespace GarveRel.PhoenixManagementObjects.Design
{
    public class PhoenixAdGroupToolStrip : SEMObjectToolStripBase
    {       
        /// <summary>
        /// These fields keep the items built in BuildMenuItems so that CultureChangedHandler can
        /// relabel them later.
        /// </summary>
        ToolStripButton addButton;
        ToolStripButton multiOperationButton;
        ToolStripSeparator separator;
        ToolStripButton deleteButton;
        ToolStripButton revertButton;
        ToolStripButton searchTermButton;
        ToolStripButton optimizeButton;
        ToolStripDropDownButton editButton;
        /// <summary>
        /// The edit menu items are protected, so a derived strip can reach them.
        /// </summary>
        protected ToolStripMenuItem copyMenuItem;
        protected ToolStripMenuItem cutMenuItem;
        protected ToolStripMenuItem pasteMenuItem;
        protected ToolStripMenuItem replaceTextMenuItem;
        protected ToolStripMenuItem appendTextMenuItem;
        /// <summary>
        /// Dispose disposes this only when it is not null.
        /// </summary>
        private IContainer components;
        
        public PhoenixAdGroupToolStrip()
            : base()
        {
            InitializeComponent();
            // Once subscribed, the singleton's event holds a reference to this strip until Dispose
            // removes the handler.
            SubscribeCultureChangedEvent();
        }
        protected override void BuildMenuItems()
        {
            // The base version runs first, then this strip's items are created.
            base.BuildMenuItems();
            // TraceToolStripButton takes a name string, written here as class->field.
            addButton = new TraceToolStripButton("PhoenixAdGroupToolStrip->addButton");
            addButton.Text = SR.AdGroup_Button_Add;
            addButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AddItem];
            addButton.ToolTipText = SR.AdGroup_ToolStrip_Add;
            addButton.Margin = new Padding(4, 4, 4, 4);
            // AddUICommand ties the button to a command ID. Text, image and tooltip are set here,
            // but the ID decides the action.
            commandService.AddUICommand(addButton, SEMObjectDesignUtils.ADD_ADGROUP_COMMAND);

            deleteButton = new TraceToolStripButton("PhoenixAdGroupToolStrip->deleteButton");
            deleteButton.Text = SR.AdGroup_Button_Delete;
            deleteButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.DeleteItem];
            deleteButton.ToolTipText = SR.AdGroup_ToolStrip_Delete;
            deleteButton.Margin = new Padding(4, 4, 4, 4);
            commandService.AddUICommand(deleteButton, SEMObjectDesignUtils.DELETE_ADGROUP_COMMAND);

            multiOperationButton = new TraceToolStripButton("PhoenixAdGroupToolStrip->multiOperationButton");
            multiOperationButton.Text = SR.ToolBar_ToolStripButton_Multi_Operation;
            multiOperationButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Add];
            multiOperationButton.ToolTipText = SR.ToolBar_ToolStripButton_Multi_Operation;
            multiOperationButton.Margin = new Padding(4, 4, 4, 4);

            // This button runs the bulk-add ad group command, although it is labeled as
            // multi-operation.
            commandService.AddUICommand(multiOperationButton, SEMObjectDesignUtils.BULK_ADD_ADGROUP_COMMAND);

            separator = new ToolStripSeparator();
            // The wider left and right margins set the gap between the edit group and the revert
            // button.
            separator.Margin = new Padding(12, 4, 16, 4);

            revertButton = new TraceToolStripButton("PhoenixAdGroupToolStrip->revertButton");
            revertButton.Text = SR.AdGroup_Button_Revert;
            revertButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Back];
            revertButton.ToolTipText = SR.AdGroup_ToolStrip_Revert;
            revertButton.Margin = new Padding(4, 4, 4, 4);
            commandService.AddUICommand(revertButton, SEMObjectDesignUtils.REVERT_ADGROUP_COMMAND);

            searchTermButton = new TraceToolStripButton("PhoenixAdGroupToolStrip->searchTermButton");
            searchTermButton.Text = SR.ToolStripButton_SearchTerm;
            searchTermButton.ToolTipText = SR.ToolStripButton_Tooltips_SearchTerm;
            searchTermButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.FC_SEARCHTERMREPORT];
            searchTermButton.Margin = new Padding(4, 4, 4, 4);
            commandService.AddUICommand(searchTermButton, SEMObjectDesignUtils.FC_SEARCHTERMREPORT_TAB);

            optimizeButton = new TraceToolStripButton("PhoenixAdGroupToolStrip->optimizeButton");
            optimizeButton.Text = SR.AO_Optimize;            
            optimizeButton.Image = SEMObjectDesignUtils.DicContextMenuImages[
                ContextMenuImage.AdvancedOperation1];
            optimizeButton.ToolTipText = SR.AO_Optimize_Tooltip;
            optimizeButton.Margin = new Padding(4, 4, 4, 4);
            commandService.AddUICommand(optimizeButton, SEMObjectDesignUtils.ADGROUP_OPTIMIZE);

            cutMenuItem = new TraceToolStripMenuItem("SEMObjectGenericGridViewBase->cutMenuItem", SR.MenuItem_Cut);
            cutMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Cut];
            // Cut, copy and paste use the standard designer command IDs from
            // System.ComponentModel.Design instead of the custom IDs the other items use.
            commandService.AddUICommand(cutMenuItem, StandardCommands.Cut);

            copyMenuItem = new TraceToolStripMenuItem("SEMObjectGenericGridViewBase->copyMenuItem", SR.MenuItem_Copy);
            copyMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Copy];
            commandService.AddUICommand(copyMenuItem, StandardCommands.Copy);

            pasteMenuItem = new TraceToolStripMenuItem("SEMObjectGenericGridViewBase->pasteMenuItem", SR.MenuItem_Paste);
            pasteMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Paste];
            commandService.AddUICommand(pasteMenuItem, StandardCommands.Paste);
            cutMenuItem.Text = SR.MenuItem_Cut;
            copyMenuItem.Text = SR.MenuItem_Copy;
            pasteMenuItem.Text = SR.MenuItem_Paste;

            // Replace and append are plain ToolStripMenuItem objects, so they take no trace name.
            replaceTextMenuItem = new ToolStripMenuItem();
            replaceTextMenuItem.Text = SR.ToolStrip_ReplaceText;
            replaceTextMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ReplaceText];
            commandService.AddUICommand(replaceTextMenuItem, SEMObjectDesignUtils.ADVANCED_REPLACE_TEXT_COMMAND);

            appendTextMenuItem = new ToolStripMenuItem();
            appendTextMenuItem.Text = SR.ToolStrip_AppendText;
            appendTextMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AppendText];
            commandService.AddUICommand(appendTextMenuItem, SEMObjectDesignUtils.ADVANCED_APPEND_TEXT_COMMAND);

            // The drop-down groups the clipboard items, then a separator, then the text-editing
            // items.
            editButton = new ToolStripDropDownButton();
            editButton.Text = SR.PageToolStrip_EditButton;
            editButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.BatchEdit];
            editButton.DropDownItems.Add(cutMenuItem);
            editButton.DropDownItems.Add(copyMenuItem);
            editButton.DropDownItems.Add(pasteMenuItem);
            editButton.DropDownItems.Add(new ToolStripSeparator());
            editButton.DropDownItems.Add(replaceTextMenuItem);
            editButton.DropDownItems.Add(appendTextMenuItem);

            // The order of these Add calls sets the left-to-right order on the strip.
            ToolStrip.Items.Add(addButton);
            ToolStrip.Items.Add(deleteButton);
            ToolStrip.Items.Add(multiOperationButton);
            ToolStrip.Items.Add(editButton);
            ToolStrip.Items.Add(separator);
            ToolStrip.Items.Add(revertButton);
            ToolStrip.Items.Add(searchTermButton);           
        }

        /// <summary>
        /// Pairs with SubscribeCultureChangedEvent. The handler must be the same method so that
        /// removing it matches the one added.
        /// </summary>
        private void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= new CultureChangedEventHandler(CultureChangedHandler);
        }

        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(CultureChangedHandler);
        }

        /// <summary>
        /// The null check skips the update if the culture changes before BuildMenuItems has created
        /// these buttons.
        /// </summary>
        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            if (addButton != null && multiOperationButton != null && deleteButton != null && revertButton != null)
            {
                addButton.ToolTipText = SR.AdGroup_ToolStrip_Add;
                deleteButton.ToolTipText = SR.AdGroup_ToolStrip_Delete;
                revertButton.ToolTipText = SR.AdGroup_ToolStrip_Revert;
                addButton.Text = SR.AdGroup_Button_Add;
                deleteButton.Text = SR.AdGroup_Button_Delete;
                revertButton.Text = SR.AdGroup_Button_Revert;
                editButton.Text = SR.PageToolStrip_EditButton;
                cutMenuItem.Text = SR.MenuItem_Cut;
                copyMenuItem.Text = SR.MenuItem_Copy;
                pasteMenuItem.Text = SR.MenuItem_Paste;
                replaceTextMenuItem.Text = SR.ToolStrip_ReplaceText;
                appendTextMenuItem.Text = SR.ToolStrip_AppendText;
                // The chained assignment gives Text and ToolTipText the same string.
                multiOperationButton.Text = multiOperationButton.ToolTipText = SR.ToolBar_ToolStripButton_Multi_Operation;
                optimizeButton.Text = SR.AO_Optimize;
                optimizeButton.ToolTipText = SR.AO_Optimize_Tooltip;
                searchTermButton.Text = SR.ToolStripButton_SearchTerm;
                searchTermButton.ToolTipText = SR.ToolStripButton_Tooltips_SearchTerm;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The culture handler is removed on every call, whatever the value of disposing,
            // before base.Dispose runs.
            UnsubscribeCultureChangedEvent();
            base.Dispose(disposing);        
        }
        /// <summary>
        /// Sets a fixed 500 by 35 size with auto-scaling off. Layout is suspended while these
        /// properties change and then run once with PerformLayout.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "PhoenixAdGroupToolStrip";
            this.Size = new System.Drawing.Size(500 , 35);
            this.ResumeLayout(false);
            this.PerformLayout();
            
        }
    }

}

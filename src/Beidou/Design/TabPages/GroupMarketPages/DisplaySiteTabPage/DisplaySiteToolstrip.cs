/*
 * Tool strip with two buttons that hand the selected sites to commands. The base class supplies
 * ToolStrip and commandService and calls BuildMenuItems. This class builds the two buttons, binds
 * each to a command id and appends them to the strip. No click handling lives here; the commands
 * do the work.
 */
using System.ComponentModel;
using System.Windows.Forms;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.TraceControl;

namespace GarveRel.Beidou.Design.TabPages.GroupMarketPages.DisplaySiteTabPage
{
    /// <summary>
    /// Tool strip of the displayed-sites page. The sites are read from the reports, not edited,
    /// so it offers only what the grid's context menu offers: take the selected sites into the
    /// ad group's chosen sites or into its excluded sites.
    /// </summary>
    public class DisplaySiteToolstrip : SEMObjectToolStripBase
    {
        /// <summary>
        /// Both buttons are created in BuildMenuItems, not in InitializeComponent, so they stay
        /// null until the base class has built the menu.
        /// </summary>
        private ToolStripButton addToSelectButton;
        private ToolStripButton addToExcludeButton;

        private IContainer components;

        public DisplaySiteToolstrip()
        {
            InitializeComponent();
        }

        protected override void BuildMenuItems()
        {
            // The base items are built first, so these two buttons come after whatever the base
            // adds.
            base.BuildMenuItems();

            addToSelectButton = new TraceToolStripButton("DisplaySiteToolstrip->addToSelectButton");
            addToSelectButton.Text = SR.DisplaySite_AddToSelect;
            addToSelectButton.Name = "addToSelectButton";
            addToSelectButton.ToolTipText = SR.DisplaySite_AddToSelect;
            addToSelectButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.LinkSelect];
            addToSelectButton.Margin = new System.Windows.Forms.Padding(4);
            // The button gets no Click handler here. It is registered with commandService under
            // the command id, and whatever serves that command decides what happens and when the
            // button is enabled.
            commandService.AddUICommand(addToSelectButton, SEMObjectDesignUtils.BEIDOU_ADDTOSELECT_DISPLAYSITE_COMMAND);

            addToExcludeButton = new TraceToolStripButton("DisplaySiteToolstrip->addToExcludeButton");
            addToExcludeButton.Text = SR.DisplaySite_AddToExclude;
            addToExcludeButton.Name = "addToExcludeButton";
            addToExcludeButton.ToolTipText = SR.DisplaySite_AddToExclude;
            addToExcludeButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.LinkUnSelect];
            addToExcludeButton.Margin = new System.Windows.Forms.Padding(4);
            // This uses a different command id from the first button, so the two buttons are told
            // apart only by the command each is bound to.
            commandService.AddUICommand(addToExcludeButton, SEMObjectDesignUtils.BEIDOU_ADDTOEXCLUDE_DISPLAYSITE_COMMAND);

            // Items appear in the order they are added: "add to chosen" first, then "add to
            // excluded".
            ToolStrip.Items.Add(addToSelectButton);
            ToolStrip.Items.Add(addToExcludeButton);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container only on an explicit Dispose call, not during finalization,
            // and then always lets the base dispose its own parts.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoScaleMode.None keeps the 500×35 size in pixels whatever the screen DPI.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "DisplaySiteToolstrip";
            this.Size = new System.Drawing.Size(500, 35);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

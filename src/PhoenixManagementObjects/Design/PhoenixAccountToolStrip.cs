/*
 * Adds a single revert button to the toolbar that SEMObjectToolStripBase builds, and keeps the
 * button's texts in step with the UI language. The base class decides when BuildMenuItems runs.
 * This override lets the base add its items first, then creates the button and registers it with
 * the command service under the account revert command, which handles the clicks. The constructor
 * subscribes to the shared CultureChanger instance and Dispose unsubscribes, so the instance stops
 * calling a disposed strip.
 */
using System.Windows.Forms;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.TraceControl;

namespace GarveRel.PhoenixManagementObjects.Design
{
    /// <summary>
    /// Account-level toolbar: the account cannot be added or deleted, so it only offers the
    /// revert button, bound to the account revert command through the command service.
    /// </summary>
    public class PhoenixAccountToolStrip : SEMObjectToolStripBase
    {
        private ToolStripButton revertButton;

        public PhoenixAccountToolStrip()
        {
            InitializeComponent();
            SubscribeCultureChangedEvent();
        }

        protected override void BuildMenuItems()
        {
            // The base items are added before the revert button, so the button comes after them in
            // the strip.
            base.BuildMenuItems();

            this.revertButton = new TraceToolStripButton("PhoenixAccountToolStrip->revertButton");
            this.revertButton.Text = SR.Campaign_Button_Revert;
            this.revertButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Revert];
            this.revertButton.ToolTipText = SR.Account_ToolStrip_Revert;
            this.revertButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            // The button is tied to its command only through the command service; no Click handler
            // is attached here.
            this.commandService.AddUICommand(this.revertButton, SEMObjectDesignUtils.REVERT_ACCOUNT_COMMAND);

            this.ToolStrip.Items.Add(this.revertButton);
        }

        private void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= this.CultureChangedHandler;
        }

        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += this.CultureChangedHandler;
        }

        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            // The button exists only once BuildMenuItems has run.
            if (this.revertButton != null)
            {
                this.revertButton.Text = SR.Campaign_Button_Revert;
                this.revertButton.ToolTipText = SR.Account_ToolStrip_Revert;
            }
        }

        protected override void Dispose(bool disposing)
        {
            this.UnsubscribeCultureChangedEvent();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "PhoenixAccountToolStrip";
            this.Size = new System.Drawing.Size(500, 35);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Provides a tool strip with two buttons that pass a click to the AdoptNewKeywords callback: true
 * means adopt all keywords and false means adopt the selected ones. The BuildMenuItems override
 * creates the buttons. The constructor subscribes to the CultureChanger singleton so the labels
 * are reloaded from SR, and Dispose removes that subscription. The owner calls
 * SetToolStripItemStatus to enable the buttons and SetAllWordsNumber to show a count.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.TraceControl;
using TraceToolStripButton = GarveRel.Shared.TraceControl.TraceToolStripButton;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// Tool strip for adopting new keywords
    /// </summary>
    public class AddWordsToolStrip : SEMObjectToolStripBase
    {
        private ToolStripButton adoptNewKWButton;

        private ToolStripButton adoptAllNewKWButton;

        /// <summary>
        /// Callback set by the owner that receives the scope of the adoption; while it is null,
        /// both buttons do nothing when clicked.
        /// </summary>
        public Action<bool> AdoptNewKeywords;

        private IContainer components;

        public AddWordsToolStrip()
            : base()
        {
            InitializeComponent();
            commandService = null;
            // cuture changed event.
            SubscribeCultureChangedEvent();
        }

        protected override void BuildMenuItems()
        {
            ToolStrip.StyleName = "EditorToolStrip";
            this.StyleName = "EditorUserControl";

            // Adpot All button
            adoptAllNewKWButton = new TraceToolStripButton("AOEditToolStrip->shiftKwButton");
            adoptAllNewKWButton.AccessibleName = "adoptAllKeywords";
            adoptAllNewKWButton.Text = SR.AO_Operation_Adopt_All;
            adoptAllNewKWButton.ToolTipText = SR.AO_Operation_Adopt_All;
            adoptAllNewKWButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AO_Adopt_All];
            adoptAllNewKWButton.Margin = new Padding(4, 4, 4, 4);
            // The lambda reads the field at click time, so a callback assigned after the buttons
            // are built still takes effect.
            adoptAllNewKWButton.Click += (a, c) =>
            {
                if (AdoptNewKeywords != null)
                    AdoptNewKeywords(true);
            };
            ToolStrip.Items.Add(adoptAllNewKWButton);

            // Adpot Selected button
            adoptNewKWButton = new TraceToolStripButton("AOEditToolStrip->shiftKwButton");
            adoptNewKWButton.AccessibleName = "adoptSelectedKeywords";
            adoptNewKWButton.Text = SR.AO_Operation_Adopt_Selected;
            adoptNewKWButton.ToolTipText = SR.AO_Operation_Adopt_Selected;
            adoptNewKWButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AO_Adopt_Selected];
            adoptNewKWButton.Margin = new Padding(4, 4, 4, 4);
            adoptNewKWButton.Click += (a, c) =>
            {
                if (AdoptNewKeywords != null)
                    AdoptNewKeywords(false);
            };
            ToolStrip.Items.Add(adoptNewKWButton);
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
        /// Resetting the adopt-all text drops any count added by SetAllWordsNumber; for example
        /// "(12)" disappears until that method is called again.
        /// </summary>
        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            adoptAllNewKWButton.Text = SR.AO_Operation_Adopt_All;
            adoptAllNewKWButton.ToolTipText = SR.AO_Operation_Adopt_All;

            adoptNewKWButton.Text = SR.AO_Operation_Adopt_Selected;
            adoptNewKWButton.ToolTipText = SR.AO_Operation_Adopt_Selected;
        }

        /// <summary>
        /// Set ToolStrip Items Status
        /// </summary>
        /// <param name="hasSelectedItem"></param>
        /// <param name="hasItem"></param>
        public void SetToolStripItemStatus(bool hasSelectedItem, bool hasItem)
        {
            // The two flags are independent: the adopt-all button depends on whether there are any
            // items, and the adopt-selected button depends only on whether there is a selection.
            adoptAllNewKWButton.Enabled = hasItem;
            adoptNewKWButton.Enabled = hasSelectedItem;
        }

        public void SetAllWordsNumber(int totalNum)
        {
            // For totalNum 5 the label gets "(5)" appended with no space, while the tooltip keeps
            // the plain text.
            adoptAllNewKWButton.Text = string.Format("{0}({1})", SR.AO_Operation_Adopt_All, totalNum);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The handler is removed only on an explicit dispose, because the singleton's event
            // would otherwise keep this control referenced.
            if (disposing)
            {
                UnsubscribeCultureChangedEvent();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AddWordsToolStrip";
            this.Size = new System.Drawing.Size(487, 30);
            this.ResumeLayout(false);
        }
    }
}

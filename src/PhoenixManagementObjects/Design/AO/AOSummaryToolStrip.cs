/*
 * A user control that holds one tool strip with an apply-suggestions button, a gray comment label
 * and a right-aligned summary label. The summary label shows how many suggestions are listed and
 * when their package was last updated. Owners call UpdateSummary with the current idea list, can
 * toggle the button through EnableApply, and receive button clicks through the
 * ApplySelectedSuggestions delegate. The control subscribes to the shared culture-change singleton
 * when it is built, so localized texts follow language switches, and it unsubscribes in Dispose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement.AO;
using System.ComponentModel;
using GarveRel.Shared.TraceControl;


namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    public class AOSummaryToolStrip : UserControl
    {
        private ToolStripLabel lblSummary;
        private ToolStripLabel lblComments;
        private ToolStripButton btnApplySuggestions;

        /// <summary>
        /// Called with no arguments on each click of the apply button; if it is left unassigned,
        /// clicks do nothing.
        /// </summary>
        public Action ApplySelectedSuggestions;

        private IContainer components;
        private GarveRel.Search.Presentation.Controls.SageToolStrip sageToolStrip;

        public AOSummaryToolStrip()
        {
            // This must run before InitControls, because InitControls adds its items to
            // sageToolStrip, which is only created here.
            InitializeComponent();
            SubscribeCultureChangedEvent();
            InitControls();
            this.sageToolStrip.StyleName = "EditorToolStrip";
        }

        protected void InitControls()
        {
            lblSummary = new ToolStripLabel();
            lblSummary.Text = string.Empty;
            lblSummary.Font = new Font("Tahoma", 9);
            lblSummary.Padding = new Padding(4);
            // Right alignment pins the summary to the far end of the strip, while the button and
            // comments stack from the left.
            lblSummary.Alignment = ToolStripItemAlignment.Right;

            btnApplySuggestions = new TraceToolStripButton("ChartToolStrip->saveAsImage");
            btnApplySuggestions.Text = SR.AO_Apply_Selected_Suggestions;
            btnApplySuggestions.Click += new System.EventHandler(btnApplySuggestions_Click);
            btnApplySuggestions.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Apply_Suggestion_16x16];
            btnApplySuggestions.Alignment = ToolStripItemAlignment.Left;

            lblComments = new ToolStripLabel();
            lblComments.Text = string.Empty;
            lblComments.Font = new Font("Tahoma", 9);
            lblComments.ForeColor = Color.DarkGray;
            lblComments.Padding = new Padding(2);
            lblComments.Alignment = ToolStripItemAlignment.Left;

            this.sageToolStrip.Items.Add(btnApplySuggestions);
            this.sageToolStrip.Items.Add(lblComments);
            this.sageToolStrip.Items.Add(lblSummary);
        }

        public void UpdateSummary(List<AOIdeaBase> ideaList)
        {
            // A null or empty list clears both labels and disables applying, so text from an
            // earlier call does not linger.
            if (ideaList == null || ideaList.Count == 0)
            {
                lblSummary.Text = "";
                lblComments.Text = "";
                this.btnApplySuggestions.Enabled = false;
                return;
            }
            this.btnApplySuggestions.Enabled = true;
            lblComments.Text = SR.AO_Updated_Suggestion_Comments;

            // The whole list is reported against the package of its first idea, so the shown
            // update time comes from that package only.
            AOPackage package = AOIdeaEngine.Instance.CurrentAOIdeaManager.GetAOPackage(ideaList[0].PackageType);
            int count = 0;
            foreach (AOIdeaBase idea in ideaList)
            {
                // Ideas with these IDs add their sub-ideas to the count instead of counting as
                // one. For example, an ID 202 idea with 3 sub-ideas plus two other ideas gives 5.
                // A null SubIdeaList adds 0.
                if (idea.ID == 202 || idea.ID == 103 || idea.ID == 104)
                {
                    count += idea.SubIdeaList != null ? idea.SubIdeaList.Count : 0;
                }
                else
                {
                    count++;
                }
            }
            // The time is shown as year-month-day with hours and minutes in 24-hour form.
            lblSummary.Text = string.Format(SR.AO_Suggestions_Get_Time, count, package.LastUpdateTime.ToString("yyyy-MM-dd HH:mm"));
        }

        /// <summary>
        /// Lets owners override the enabled state that UpdateSummary set, for example while an
        /// apply is running.
        /// </summary>
        public bool EnableApply
        {
            get
            {
                return btnApplySuggestions.Enabled;
            }
            set
            {
                btnApplySuggestions.Enabled = value;
            }
        }

        private void btnApplySuggestions_Click(object sender, EventArgs e)
        {
            if (ApplySelectedSuggestions != null)
                ApplySelectedSuggestions();
        }

        private void UnregisterEvent()
        {
            UnsubscribeCultureChangedEvent();
        }

        private void UnsubscribeCultureChangedEvent()
        {
            GarveRel.Shared.CultureChanger.CultureChanger.Instance.cultureChanged -= new GarveRel.Shared.CultureChanger.CultureChangedEventHandler(CultureChangedHandler);
        }

        private void SubscribeCultureChangedEvent()
        {
            GarveRel.Shared.CultureChanger.CultureChanger.Instance.cultureChanged += new GarveRel.Shared.CultureChanger.CultureChangedEventHandler(CultureChangedHandler);
        }

        private void CultureChangedHandler(object sender, GarveRel.Shared.CultureChanger.CultureChangeEvent e)
        {
            // Only the fixed texts are refreshed here; the summary keeps its old language until
            // the next UpdateSummary call.
            btnApplySuggestions.Text = SR.AO_Apply_Selected_Suggestions;
            lblComments.Text = SR.AO_Updated_Suggestion_Comments;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // This removes the singleton's reference to this control's handler, so the handler no
            // longer runs after the control is disposed.
            UnregisterEvent();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.sageToolStrip = new GarveRel.Search.Presentation.Controls.SageToolStrip();
            this.SuspendLayout();
            // 
            // sageToolStrip
            // 
            this.sageToolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sageToolStrip.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sageToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.sageToolStrip.Location = new System.Drawing.Point(0, 0);
            this.sageToolStrip.Name = "sageToolStrip";
            this.sageToolStrip.Size = new System.Drawing.Size(500, 35);
            this.sageToolStrip.TabIndex = 0;
            this.sageToolStrip.Text = "sageToolStrip1";
            // 
            // AOSummaryToolStrip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sageToolStrip);
            this.Name = "AOSummaryToolStrip";
            this.Size = new System.Drawing.Size(405, 35);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

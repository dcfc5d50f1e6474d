using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.SEMObjectManagement.AO;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.Controls
{
    /// <summary>
    /// The optimisation tip strip under an object grid: shows the idea at the head of the
    /// optimisation queue for the current page, lets the user apply it or move on to the next
    /// one, and says how many ideas are left.
    /// </summary>
    public class IdeaInfoView : UserControl
    {
        private readonly Label ideaLabel;
        private readonly LinkLabel applyLink;
        private readonly LinkLabel nextLink;
        private bool hasBorder = true;

        public IdeaInfoView()
        {
            this.BackColor = Color.FromArgb(255, 252, 232);
            this.Padding = new Padding(6, 3, 6, 3);

            applyLink = new LinkLabel();
            applyLink.AutoSize = true;
            applyLink.Dock = DockStyle.Right;
            applyLink.Text = "Apply";
            applyLink.LinkClicked += new LinkLabelLinkClickedEventHandler(ApplyLink_LinkClicked);

            nextLink = new LinkLabel();
            nextLink.AutoSize = true;
            nextLink.Dock = DockStyle.Right;
            nextLink.Text = "Next";
            nextLink.LinkClicked += new LinkLabelLinkClickedEventHandler(NextLink_LinkClicked);

            ideaLabel = new Label();
            ideaLabel.AutoSize = false;
            ideaLabel.AutoEllipsis = true;
            ideaLabel.Dock = DockStyle.Fill;
            ideaLabel.TextAlign = ContentAlignment.MiddleLeft;

            Controls.Add(ideaLabel);
            Controls.Add(nextLink);
            Controls.Add(applyLink);
        }

        /// <summary>
        /// Whether a border line is drawn around the strip.
        /// </summary>
        public bool HasBorder
        {
            get { return hasBorder; }
            set { hasBorder = value; Invalidate(); }
        }

        /// <summary>
        /// Shows the idea now at the head of the queue, or hides the links when none is left.
        /// </summary>
        public void DoRefresh()
        {
            AOQueueManager queue = AOQueueManager.Instance;
            if (queue.Count == 0)
            {
                ideaLabel.Text = string.Empty;
                applyLink.Visible = false;
                nextLink.Visible = false;
                return;
            }
            AOIdeaBase idea = queue.Peek();
            ideaLabel.Text = string.Format("({0}) {1}", queue.Count, idea.DisplayText);
            applyLink.Visible = true;
            nextLink.Visible = queue.Count > 1;
        }

        /// <summary>
        /// Clears the strip when its page is left, so a stale idea is never shown on return.
        /// </summary>
        public void OnLeave()
        {
            ideaLabel.Text = string.Empty;
            applyLink.Visible = false;
            nextLink.Visible = false;
        }

        private void ApplyLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (AOQueueManager.Instance.Count == 0)
                return;
            AOQueueManager.Instance.Dequeue().PerformOptimization();
            DoRefresh();
        }

        private void NextLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            AOQueueManager queue = AOQueueManager.Instance;
            if (queue.Count < 2)
                return;
            // The skipped idea goes to the back of the queue.
            queue.Enqueue(queue.Dequeue());
            DoRefresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (hasBorder)
            {
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.FromArgb(183, 193, 208), ButtonBorderStyle.Solid);
            }
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.PhoenixManagementObjects.Design.KT.KRTool
{
    /// <summary>
    /// Search bar of the keyword library's recommendation pane in bulk mode: tells that the
    /// recommendations are for the selected keywords, with a "Cancel" link back to the quick search
    /// box.
    /// </summary>
    public class BulkRecommendInfo : UserControl
    {
        /// <summary>
        /// Raised when the user clicks "Cancel".
        /// </summary>
        public event EventHandler OnCancel;

        public BulkRecommendInfo()
        {
            var infoLabel = new Label();
            infoLabel.AutoSize = true;
            infoLabel.Location = new Point(10, 10);
            infoLabel.Text = "Recommendations for the selected keywords";
            this.Controls.Add(infoLabel);

            var cancelLink = new LinkLabel();
            cancelLink.AutoSize = true;
            cancelLink.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cancelLink.Text = "Cancel";
            cancelLink.Location = new Point(this.Width - 50, 10);
            cancelLink.LinkClicked += (s, e) =>
            {
                if (OnCancel != null)
                {
                    OnCancel(this, EventArgs.Empty);
                }
            };
            this.Controls.Add(cancelLink);
        }
    }
}

/*
 * Shows a centred grey failure message with a Retry link under it, in the same four-row centring
 * layout as the no-results panel: the outer rows split the spare height, the message sits in row 1
 * and the link in row 2. Clicking the link calls the OnRetry delegate.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.PhoenixManagementObjects.Design.KT.KRTool
{
    /// <summary>
    /// Shown in the keyword library's recommendation pane when the query failed; Retry runs it again.
    /// </summary>
    public class KRFetchFailed : UserControl
    {
        /// <summary>
        /// Called when the user clicks "Retry"; nothing happens while it is null.
        /// </summary>
        public Action OnRetry;

        private readonly LinkLabel retryLink;

        private readonly Label messageLabel;

        public KRFetchFailed()
        {
            this.BackColor = Color.White;
            var layout = new TableLayoutPanel();
            layout.Dock = DockStyle.Fill;
            layout.ColumnCount = 1;
            layout.RowCount = 4;
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));

            messageLabel = new Label();
            messageLabel.AutoSize = true;
            messageLabel.Anchor = AnchorStyles.None;
            messageLabel.ForeColor = Color.DimGray;
            messageLabel.Text = "Getting keyword recommendations failed.";
            layout.Controls.Add(messageLabel, 0, 1);

            retryLink = new LinkLabel();
            retryLink.AutoSize = true;
            retryLink.Anchor = AnchorStyles.None;
            retryLink.Text = "Retry";
            // OnRetry is checked at click time, not at construction, so the owner may assign or
            // replace it at any time.
            retryLink.LinkClicked += (s, e) =>
            {
                if (OnRetry != null)
                {
                    OnRetry();
                }
            };
            // Row 2 places the link directly under the message, and both stay centred as the
            // control resizes.
            layout.Controls.Add(retryLink, 0, 2);

            this.Controls.Add(layout);
        }
    }
}

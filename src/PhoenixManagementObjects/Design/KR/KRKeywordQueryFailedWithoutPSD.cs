using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.PhoenixManagementObjects.Design.KR
{
    /// <summary>
    /// Shown by the keyword query of the editor when no query could run or it failed: without a password, with a refused password, or for another fault. Retry asks for the password where needed and runs the query again.
    /// </summary>
    public class KRKeywordQueryFailedWithoutPSD : UserControl
    {
        /// <summary>
        /// Called when the user clicks "Retry"; nothing happens while it is null.
        /// </summary>
        public Action OnRetry;

        private readonly LinkLabel retryLink;

        private readonly Label messageLabel;

        public KRKeywordQueryFailedWithoutPSD()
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
            messageLabel.Text = "Enter the account password to get keyword recommendations.";
            layout.Controls.Add(messageLabel, 0, 1);

            retryLink = new LinkLabel();
            retryLink.AutoSize = true;
            retryLink.Anchor = AnchorStyles.None;
            retryLink.Text = "Retry";
            retryLink.LinkClicked += (s, e) =>
            {
                if (OnRetry != null)
                {
                    OnRetry();
                }
            };
            layout.Controls.Add(retryLink, 0, 2);

            this.Controls.Add(layout);
        }

        /// <summary>
        /// Shows the message of the failure: no password held, password refused, or any other
        /// failure.
        /// </summary>
        public void SetResultType(KRQueryResultType resultType)
        {
            switch (resultType)
            {
                case KRQueryResultType.FailedWithoutPSd:
                    messageLabel.Text = "Enter the account password to get keyword recommendations.";
                    break;
                case KRQueryResultType.FailedWithErrorPSd:
                    messageLabel.Text = "The account password was refused.";
                    break;
                default:
                    messageLabel.Text = "Getting keyword recommendations failed.";
                    break;
            }
        }
    }
}

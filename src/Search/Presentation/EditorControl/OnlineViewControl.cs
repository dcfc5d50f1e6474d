/*
 * Builds a fixed 300×56 layout of a bold title, a flat close button at the top right and a link
 * label below. LinkUrl keeps the raw value apart from the label's text. A click on the link adds a
 * scheme when one is missing and passes the result to Process.Start. The close button only hands
 * off to CloseAction.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.EditorControl
{
    /// <summary>
    /// Small panel that shows the URL an object has online under a title: the URL opens in the
    /// browser when clicked, the close button runs CloseAction (e.g. to close the popup holding
    /// the panel).
    /// </summary>
    public class OnlineViewControl : UserControl
    {
        private readonly Label titleLabel;
        private readonly LinkLabel urlLink;
        private readonly Button closeButton;
        private string linkUrl;

        public OnlineViewControl()
        {
            this.titleLabel = new Label();
            this.urlLink = new LinkLabel();
            this.closeButton = new Button();
            // Layout stays suspended while the children are positioned and added;
            // ResumeLayout(false) then resumes it without forcing an immediate layout pass.
            this.SuspendLayout();

            this.titleLabel.AutoSize = false;
            this.titleLabel.Location = new Point(6, 6);
            this.titleLabel.Size = new Size(260, 18);
            // The bold font is derived from the control's font as it is at construction.
            this.titleLabel.Font = new Font(this.Font, FontStyle.Bold);
            this.titleLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            this.closeButton.Text = "\u00d7";
            this.closeButton.FlatStyle = FlatStyle.Flat;
            this.closeButton.FlatAppearance.BorderSize = 0;
            // At x 272 with width 22 the button ends at 294, leaving 6 px to the 300-wide edge;
            // the right anchor keeps that gap when the panel is resized.
            this.closeButton.Location = new Point(272, 3);
            this.closeButton.Size = new Size(22, 22);
            this.closeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.closeButton.Click += CloseButton_Click;

            this.urlLink.AutoSize = false;
            this.urlLink.AutoEllipsis = true;
            this.urlLink.Location = new Point(6, 30);
            // Spanning 6 to 294 matches the title's side margins; AutoEllipsis trims a URL too
            // long to fit.
            this.urlLink.Size = new Size(288, 20);
            this.urlLink.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.urlLink.LinkClicked += UrlLink_LinkClicked;

            this.BackColor = Color.White;
            this.Size = new Size(300, 56);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.urlLink);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Run when the close button is clicked.
        /// </summary>
        public Action CloseAction { get; set; }

        /// <summary>
        /// The URL shown (empty: none).
        /// </summary>
        public string LinkUrl
        {
            get { return this.linkUrl; }
            set
            {
                // The field may hold null, while the label shows an empty text for it.
                this.linkUrl = value;
                this.urlLink.Text = value ?? string.Empty;
            }
        }

        public void SetTitle(string title)
        {
            this.titleLabel.Text = title ?? string.Empty;
        }

        private void UrlLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (string.IsNullOrEmpty(this.linkUrl))
            {
                return;
            }
            string url = this.linkUrl.StartsWith("http://", StringComparison.OrdinalIgnoreCase)
                || this.linkUrl.StartsWith("https://", StringComparison.OrdinalIgnoreCase)
                ? this.linkUrl : "http://" + this.linkUrl;
            Process.Start(url);
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            // With no CloseAction set, the click does nothing.
            Action close = this.CloseAction;
            if (close != null)
            {
                close();
            }
        }
    }
}

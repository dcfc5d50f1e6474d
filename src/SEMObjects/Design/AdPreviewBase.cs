using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Preview of an ad in the page styles it can show in: a row of links, one per style, above
    /// a browser showing the HTML the subclass builds for the chosen style. Choosing a link
    /// switches the style (SwitchPreviewStyle) and shows the preview again.
    /// </summary>
    public abstract class AdPreviewBase : UserControl
    {
        private readonly FlowLayoutPanel stylePanel;
        private readonly WebBrowser webBrowser;
        private readonly Dictionary<AdPreviewStyle, LinkLabel> styleLinks = new Dictionary<AdPreviewStyle, LinkLabel>();
        private AdPreviewStyle currentStyle;

        protected AdPreviewBase()
            : this(new AdPreviewStyle[0])
        {
        }

        /// <summary>
        /// A preview offering the given styles; the first one is chosen.
        /// </summary>
        protected AdPreviewBase(AdPreviewStyle[] styles)
        {
            this.stylePanel = new FlowLayoutPanel();
            this.stylePanel.Dock = DockStyle.Top;
            this.stylePanel.Height = 24;
            this.stylePanel.WrapContents = false;

            this.webBrowser = new WebBrowser();
            this.webBrowser.Dock = DockStyle.Fill;
            this.webBrowser.AllowWebBrowserDrop = false;
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.ScriptErrorsSuppressed = true;

            this.Controls.Add(this.webBrowser);
            this.Controls.Add(this.stylePanel);

            foreach (AdPreviewStyle style in styles ?? new AdPreviewStyle[0])
            {
                LinkLabel link = new LinkLabel();
                link.AutoSize = true;
                link.Text = style.ToString();
                link.Tag = style;
                link.LinkClicked += StyleLink_LinkClicked;
                this.styleLinks[style] = link;
                this.stylePanel.Controls.Add(link);
            }
            if (styles != null && styles.Length > 0)
            {
                this.currentStyle = styles[0];
                MarkCurrentStyle();
            }
        }

        /// <summary>
        /// The style shown.
        /// </summary>
        public AdPreviewStyle CurrentPreviewStyle
        {
            get { return this.currentStyle; }
        }

        /// <summary>
        /// Prepares the HTML of a style.
        /// </summary>
        protected abstract void SwitchPreviewStyle(AdPreviewStyle style);

        /// <summary>
        /// The HTML of the preview in the current style.
        /// </summary>
        protected abstract string GetPreivewHtmlString();

        /// <summary>
        /// Shows the preview again (after the ad changed).
        /// </summary>
        public void UpdatePreview()
        {
            this.webBrowser.DocumentText = GetPreivewHtmlString() ?? string.Empty;
        }

        /// <summary>
        /// Shows only the links of the given styles.
        /// </summary>
        protected void ShowLinkLabels(AdPreviewStyle[] styles)
        {
            HashSet<AdPreviewStyle> shown = new HashSet<AdPreviewStyle>(styles ?? new AdPreviewStyle[0]);
            foreach (KeyValuePair<AdPreviewStyle, LinkLabel> pair in this.styleLinks)
            {
                pair.Value.Visible = shown.Contains(pair.Key);
            }
        }

        /// <summary>
        /// Chooses a style as if its link had been clicked.
        /// </summary>
        protected void PerformChoosePreviewStyle(AdPreviewStyle style)
        {
            this.currentStyle = style;
            MarkCurrentStyle();
            SwitchPreviewStyle(style);
            UpdatePreview();
        }

        /// <summary>
        /// Whether the browser shows scroll bars.
        /// </summary>
        protected void SetWebBrowserScroolBarEnabled(bool enabled)
        {
            this.webBrowser.ScrollBarsEnabled = enabled;
        }

        /// <summary>
        /// Space around the row of style links.
        /// </summary>
        protected void InitFlowPanelPadding(int left, int top, int right, int bottom)
        {
            this.stylePanel.Padding = new Padding(left, top, right, bottom);
        }

        /// <summary>
        /// Marks a style's link as the chosen one without showing the preview again.
        /// </summary>
        protected void HighLightPreviewStyle(AdPreviewStyle style)
        {
            this.currentStyle = style;
            MarkCurrentStyle();
        }

        private void StyleLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PerformChoosePreviewStyle((AdPreviewStyle)((LinkLabel)sender).Tag);
        }

        private void MarkCurrentStyle()
        {
            foreach (KeyValuePair<AdPreviewStyle, LinkLabel> pair in this.styleLinks)
            {
                // The chosen style is shown as plain text, the others as links.
                pair.Value.LinkBehavior = pair.Key == this.currentStyle ? LinkBehavior.NeverUnderline : LinkBehavior.SystemDefault;
                pair.Value.LinkColor = pair.Key == this.currentStyle ? SystemColors.ControlText : SystemColors.HotTrack;
            }
        }
    }
}

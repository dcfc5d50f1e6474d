using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Beidou.Entity;

namespace GarveRel.Beidou.Design.EditTool.CopyTool
{
    /// <summary>
    /// Popup with the details of a text creative, shown under the hovered cell of the copy tool:
    /// its title, the two description lines and the show URL, laid out like the ad itself.
    /// The caller opens and closes it (AutoClose off).
    /// </summary>
    public class DetailPopup : ToolStripDropDown
    {
        private const int ContentWidth = 300;
        private readonly Label titleLabel;
        private readonly Label descriptionLabel;
        private readonly Label showUrlLabel;
        private readonly FlowLayoutPanel panel;
        private readonly ToolStripControlHost host;

        public DetailPopup()
        {
            this.titleLabel = CreateLabel(Color.FromArgb(0, 0, 204), FontStyle.Underline);
            this.descriptionLabel = CreateLabel(Color.Black, FontStyle.Regular);
            this.showUrlLabel = CreateLabel(Color.FromArgb(0, 128, 0), FontStyle.Regular);
            this.panel = new FlowLayoutPanel();
            this.panel.FlowDirection = FlowDirection.TopDown;
            this.panel.WrapContents = false;
            this.panel.AutoSize = true;
            this.panel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panel.BackColor = Color.White;
            this.panel.Padding = new Padding(6);
            this.panel.Controls.Add(this.titleLabel);
            this.panel.Controls.Add(this.descriptionLabel);
            this.panel.Controls.Add(this.showUrlLabel);
            this.host = new ToolStripControlHost(this.panel);
            this.host.Margin = Padding.Empty;
            this.host.Padding = Padding.Empty;
            this.Padding = new Padding(1);
            this.AutoSize = true;
            this.Items.Add(this.host);
            this.FocusOnOpen = true;
        }

        /// <summary>
        /// Whether the popup takes the keyboard focus when it opens; when off, the control it is
        /// shown over keeps the focus.
        /// </summary>
        public bool FocusOnOpen { get; set; }

        /// <summary>
        /// Opens the popup at position (in the coordinates of control) with the creative's texts;
        /// nothing is shown for a null creative.
        /// </summary>
        public void Show(Control control, Point position, BeidouWordCreative wordAd)
        {
            if (wordAd == null)
            {
                return;
            }
            this.titleLabel.Text = wordAd.Title ?? string.Empty;
            this.descriptionLabel.Text = string.Join(Environment.NewLine,
                new[] { wordAd.Description1, wordAd.Description2 }).Trim();
            this.showUrlLabel.Text = wordAd.ShowUrl ?? string.Empty;
            this.host.Size = this.panel.GetPreferredSize(Size.Empty);
            this.Show(control, position);
            if (!this.FocusOnOpen)
            {
                control.Focus();
            }
        }

        private static Label CreateLabel(Color color, FontStyle style)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.MaximumSize = new Size(ContentWidth, 0);
            label.ForeColor = color;
            label.Font = new Font(Control.DefaultFont, style);
            label.Margin = new Padding(0, 2, 0, 2);
            return label;
        }
    }
}

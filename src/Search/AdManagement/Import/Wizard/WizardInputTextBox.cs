using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.Import.Wizard
{
    /// <summary>
    /// The bulk input box of the import wizards: a multi-line box the rows are typed or pasted
    /// into (tab- or comma-separated), with a panel that shows the expected data format and one
    /// that shows an example.
    /// </summary>
    public class WizardInputTextBox : UserControl
    {
        private readonly TextBox bulkInputTextBox;
        private readonly Panel formatPanel;
        private readonly Label formatLabel;
        private readonly Panel examplePanel;
        private readonly Label exampleLabel;

        public WizardInputTextBox()
        {
            bulkInputTextBox = new TextBox();
            bulkInputTextBox.Multiline = true;
            bulkInputTextBox.AcceptsTab = true;
            bulkInputTextBox.AcceptsReturn = true;
            bulkInputTextBox.WordWrap = false;
            bulkInputTextBox.ScrollBars = ScrollBars.Both;
            bulkInputTextBox.MaxLength = 0;
            bulkInputTextBox.BorderStyle = BorderStyle.None;
            bulkInputTextBox.Dock = DockStyle.Fill;

            formatLabel = CreateInfoLabel();
            formatPanel = CreateInfoPanel(formatLabel);
            exampleLabel = CreateInfoLabel();
            exampleLabel.ForeColor = Color.Gray;
            examplePanel = CreateInfoPanel(exampleLabel);

            // Docked controls added last sit uppermost: format, then example, then the box.
            Controls.Add(bulkInputTextBox);
            Controls.Add(examplePanel);
            Controls.Add(formatPanel);
        }

        /// <summary>
        /// The box the rows are typed into.
        /// </summary>
        public TextBox BulkInputTextBox
        {
            get { return bulkInputTextBox; }
        }

        public void SetDataFormatPanelVisible(bool visible)
        {
            formatPanel.Visible = visible;
        }

        public void SetDataExamplePanelVisible(bool visible)
        {
            examplePanel.Visible = visible;
        }

        public void SetDataFormatInfo(string info)
        {
            SetInfo(formatPanel, formatLabel, info);
        }

        public void SetDataExampleInfo(string info)
        {
            SetInfo(examplePanel, exampleLabel, info);
        }

        private static Label CreateInfoLabel()
        {
            Label label = new Label();
            label.AutoSize = false;
            label.Dock = DockStyle.Fill;
            label.Padding = new Padding(3, 2, 3, 2);
            return label;
        }

        private static Panel CreateInfoPanel(Label label)
        {
            Panel panel = new Panel();
            panel.Dock = DockStyle.Top;
            panel.Height = 20;
            panel.Visible = false;
            panel.Controls.Add(label);
            return panel;
        }

        /// <summary>
        /// Sizes the panel to the lines of its text.
        /// </summary>
        private void SetInfo(Panel panel, Label label, string info)
        {
            label.Text = info ?? string.Empty;
            int width = panel.Width > 0 ? panel.Width : this.Width;
            Size size = TextRenderer.MeasureText(label.Text, label.Font, new Size(System.Math.Max(width - 6, 1), 0), TextFormatFlags.WordBreak);
            panel.Height = size.Height + label.Padding.Vertical + 2;
        }
    }
}

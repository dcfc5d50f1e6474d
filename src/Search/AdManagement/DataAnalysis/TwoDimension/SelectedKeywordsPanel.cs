/*
 * Lays out a top strip, a read-only grid and a bottom strip by docking, adding the grid first so
 * that it fills whatever space the two docked panels leave. The grid is exposed through the
 * DataGridView property for filling, and the count and suggestion are set through their own
 * methods. GetSuggestionSuitableHeight measures a suggestion so the caller can pass a fitting
 * height to SetPanelBottomHeight. UpdateEditButtonText reloads the resource texts and moves the
 * edit link back to the right edge.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.DataAnalysis.TwoDimension
{
    /// <summary>
    /// The pop-up shown for the keywords selected in the two-dimension chart: their count and an
    /// edit button on top (the button takes the keywords back to the account management view),
    /// the keyword grid in the middle (filled by SelectedKeywordsManager) and the suggestion
    /// text at the bottom.
    /// </summary>
    public class SelectedKeywordsPanel : UserControl
    {
        private const int SuggestionMargin = 8;

        private readonly Panel panelTop;
        private readonly Label labelCount;
        private readonly LinkLabel buttonEdit;
        private readonly DataGridView dataGridView;
        private readonly Panel panelBottom;
        private readonly Label labelSuggestion;
        /// <summary>
        /// Kept so that UpdateEditButtonText can rebuild the count text in the new language without
        /// being told the count again.
        /// </summary>
        private int keywordsCount;

        public SelectedKeywordsPanel()
        {
            panelTop = new Panel();
            labelCount = new Label();
            buttonEdit = new LinkLabel();
            dataGridView = new DataGridView();
            panelBottom = new Panel();
            labelSuggestion = new Label();
            SuspendLayout();

            panelTop.Dock = DockStyle.Top;
            panelTop.Height = 30;
            labelCount.AutoSize = true;
            labelCount.Location = new Point(6, 8);
            buttonEdit.AutoSize = true;
            // Anchored right so it follows the strip's right edge on resize; its starting x of 200
            // is replaced by UpdateEditButtonText.
            buttonEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonEdit.Location = new Point(200, 8);
            buttonEdit.LinkClicked += new LinkLabelLinkClickedEventHandler(buttonEdit_LinkClicked);
            panelTop.Controls.Add(labelCount);
            panelTop.Controls.Add(buttonEdit);

            dataGridView.Dock = DockStyle.Fill;
            // No added or deleted rows and no editing, so the grid only displays data, and a click
            // selects a whole keyword row.
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.ReadOnly = true;
            dataGridView.RowHeadersVisible = false;
            dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView.BackgroundColor = Color.White;
            dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridView.RowTemplate.Height = 24;

            panelBottom.Dock = DockStyle.Bottom;
            panelBottom.Height = 44;
            labelSuggestion.Dock = DockStyle.Fill;
            // The same margin is subtracted on both sides in GetSuggestionSuitableHeight, so the
            // measured wrap width matches the padded label.
            labelSuggestion.Padding = new Padding(SuggestionMargin);
            labelSuggestion.ForeColor = Color.FromArgb(102, 102, 102);
            panelBottom.Controls.Add(labelSuggestion);

            Controls.Add(dataGridView);
            Controls.Add(panelBottom);
            Controls.Add(panelTop);
            BackColor = Color.White;
            Size = new Size(290, 300);
            ResumeLayout(false);
            // Sets the link text and position and the count text for a count of 0 when the panel
            // is created.
            UpdateEditButtonText();
        }

        public DataGridView DataGridView
        {
            get { return dataGridView; }
        }

        public void SetKeywordsCount(int count)
        {
            keywordsCount = count;
            // The resource text is a format string whose {0} receives the count, and a missing
            // resource gives an empty label because GetResource returns empty.
            labelCount.Text = string.Format(GetResource("labelCount.Text"), count);
        }

        /// <summary>
        /// Reloads the texts in the current UI language.
        /// </summary>
        public void UpdateEditButtonText()
        {
            buttonEdit.Text = GetResource("buttonEdit.Text");
            // Right-aligned with a 6-pixel margin using the link's preferred width; a
            // 300-pixel-wide strip with a 40-pixel link gives Left 254.
            buttonEdit.Left = panelTop.ClientSize.Width - buttonEdit.PreferredWidth - 6;
            SetKeywordsCount(keywordsCount);
        }

        public void SetSuggestion(string text)
        {
            labelSuggestion.Text = text ?? string.Empty;
        }

        /// <summary>
        /// The height the suggestion text takes when wrapped to the panel's width.
        /// </summary>
        public int GetSuggestionSuitableHeight(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                // Null or empty text needs no space.
                return 0;
            }
            // The wrap width is the client width less the padding on both sides, and at least 1; a
            // 290-pixel panel gives 274.
            int width = Math.Max(1, ClientSize.Width - 2 * SuggestionMargin);
            // An unbounded height with WordBreak makes MeasureText return the height of the
            // wrapped text, and the label's vertical padding is not added to it.
            Size size = TextRenderer.MeasureText(text, labelSuggestion.Font, new Size(width, int.MaxValue),
                TextFormatFlags.WordBreak);
            return size.Height;
        }

        public void SetPanelBottomHeight(int height)
        {
            panelBottom.Height = height;
        }

        private void buttonEdit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DataAnalysisManager.Manager.TakeKeywordsBackToAccountManagement();
        }

        private static string GetResource(string name)
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectedKeywordsPanel));
            return resources.GetString(name) ?? string.Empty;
        }
    }
}

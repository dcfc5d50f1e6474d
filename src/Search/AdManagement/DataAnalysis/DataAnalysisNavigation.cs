/*
 * Shows a one-line breadcrumb: a bold account label that lasts as long as the control, followed by
 * labels rebuilt from NavigationLevelInfo items. SetNevigationLevels disposes the previous level
 * labels before adding new ones, and the account label is never touched by that rebuild. Labels
 * flow left to right without wrapping, each sized to its text with a 4-pixel right margin.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.DataAnalysis
{
    /// <summary>
    /// The navigation bar over the data analysis: the account's name, then the levels that lead to
    /// the analysed keywords (folder, campaign, ad group, selected keywords), each after its
    /// prefix (">").
    /// </summary>
    public class DataAnalysisNavigation : UserControl
    {
        private static readonly Color PrefixColor = Color.FromArgb(153, 153, 153);
        private static readonly Color ContentColor = Color.FromArgb(51, 51, 51);

        private readonly FlowLayoutPanel flowPanel;
        private readonly Label buttonAccount;
        /// <summary>
        /// Holds only the labels created by AddLabel, so a rebuild removes exactly these and leaves
        /// buttonAccount in place.
        /// </summary>
        private readonly List<Label> levelLabels = new List<Label>();

        public DataAnalysisNavigation()
        {
            flowPanel = new FlowLayoutPanel();
            buttonAccount = new Label();
            SuspendLayout();
            flowPanel.Dock = DockStyle.Fill;
            flowPanel.FlowDirection = FlowDirection.LeftToRight;
            flowPanel.WrapContents = false;
            flowPanel.Padding = new Padding(6, 9, 6, 0);
            buttonAccount.AutoSize = true;
            // The bold font is made from the control's font as it stands at construction.
            buttonAccount.Font = new Font(Font, FontStyle.Bold);
            buttonAccount.ForeColor = ContentColor;
            buttonAccount.Margin = new Padding(0, 0, 4, 0);
            buttonAccount.Name = "buttonAccount";
            flowPanel.Controls.Add(buttonAccount);
            Controls.Add(flowPanel);
            ResumeLayout(false);
        }

        public void SetButtonAccountText(string text)
        {
            buttonAccount.Text = text ?? string.Empty;
        }

        /// <summary>
        /// Replaces the levels shown after the account.
        /// </summary>
        public void SetNevigationLevels(IEnumerable<NavigationLevelInfo> levels)
        {
            // Layout is suspended so that all removals and additions lead to a single relayout at
            // ResumeLayout(true).
            flowPanel.SuspendLayout();
            foreach (Label label in levelLabels)
            {
                flowPanel.Controls.Remove(label);
                // Removed labels are disposed here, since the panel keeps no other reference to
                // them.
                label.Dispose();
            }
            levelLabels.Clear();
            // A null sequence only clears the levels and leaves the account label showing.
            if (levels != null)
            {
                foreach (NavigationLevelInfo level in levels)
                {
                    // A level with an empty prefix shows just its content, so no separator label
                    // appears before it.
                    if (!string.IsNullOrEmpty(level.PrefixText))
                    {
                        AddLabel(level.PrefixText, PrefixColor);
                    }
                    AddLabel(level.ContentText, ContentColor);
                }
            }
            flowPanel.ResumeLayout(true);
        }

        private void AddLabel(string text, Color color)
        {
            Label label = new Label();
            label.AutoSize = true;
            // Null content is shown as an empty label instead of failing.
            label.Text = text ?? string.Empty;
            label.ForeColor = color;
            label.Margin = new Padding(0, 0, 4, 0);
            levelLabels.Add(label);
            flowPanel.Controls.Add(label);
        }
    }
}

/*
 * Shows a single grey message centred in a white control. The table has one full-width column and
 * four rows: the two outer rows split the spare height 50/50, so the auto-sized middle rows sit
 * vertically centred, and a label anchored to None centres itself within its cell.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.PhoenixManagementObjects.Design.KR
{
    /// <summary>
    /// Shown by the keyword query of the editor when the server recommended no keywords for the words entered.
    /// </summary>
    public class KRKeywordQueryNoResults : UserControl
    {

        private readonly Label messageLabel;

        public KRKeywordQueryNoResults()
        {
            this.BackColor = Color.White;
            var layout = new TableLayoutPanel();
            layout.Dock = DockStyle.Fill;
            layout.ColumnCount = 1;
            // Row 2 is left empty here, so only the message in row 1 sits between the two
            // stretching rows.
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
            messageLabel.Text = "No keywords were recommended for these words.";
            layout.Controls.Add(messageLabel, 0, 1);

            this.Controls.Add(layout);
        }
    }
}
